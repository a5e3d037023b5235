/*
 * A name-search user control that raises Query with the trimmed text-box text when the button is
 * clicked, Enter is pressed in the box, or, with IsAutoDoQuery set, on every text change. DoQuery
 * raises it from code, and Resize keeps the row centred.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms; 

namespace Evrinia.SimpleVC.Drawing
{

    [DefaultEvent("Query")]
    public partial class NameQueryPanel : UserControl
    {
        public NameQueryPanel()
        {
            InitializeComponent();
        }

		bool bAutoQuery;
		public bool IsAutoDoQuery {
			get { return bAutoQuery; }
			set { bAutoQuery = value; }
		}
		void NameTb_TextChanged(object sender, EventArgs e)
		{
			if( IsAutoDoQuery && Query!=null ) Query(this, new QueryEventArgs(){Value=NameTb.Text.Trim()} );
		}

		void NameTb_KeyPress(object sender, KeyPressEventArgs e)
		{
			// A KeyChar of '\r' means the Enter key.
			if( e.KeyChar=='\r' && Query!=null ) Query(this, new QueryEventArgs(){Value=NameTb.Text.Trim()} );
		}

		void QueryBtn_Click(object sender, EventArgs e)
		{
			if( Query!=null ) Query(this, new QueryEventArgs(){Value=NameTb.Text.Trim()} );
		}

		public event EventHandler<QueryEventArgs> Query;

		public void DoQuery()
		{
			QueryBtn_Click(this, null);
		}
		/// <summary>
		/// Hides Control.Text, so setting Text changes the label caption rather than the control's
		/// own text.
		/// </summary>
		public new string Text {
			get { return NameLab.Text; }
			set { NameLab.Text = value; }
		}

		void NameQueryPanel_Resize(object sender, EventArgs e)
		{
			NameLab.Top = (this.Height - NameLab.Height) / 2;
			NameTb.Top = (this.Height - NameTb.Height) / 2;
			QueryBtn.Top = (this.Height - QueryBtn.Height) / 2;
			// With the designer sizes, 363 - 72 - 75 - 15 = 201, which lies inside the 80 to 240
			// clamp. The button then sits 5 pixels right of the box.
			int w = this.Width - NameTb.Left - QueryBtn.Width - 5 - 10;
			if( w<80 ) w = 80;
			else if( w > 240 ) w = 240;
			NameTb.Width = w;
			QueryBtn.Left = NameTb.Left + NameTb.Width + 5;
		}
	}

}
