/*
 * A bordered user control with no child controls. Apart from the standard designer setup, its only
 * behaviour is painting its own Name at design time.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    public class CommonLsnFixedEditGrid : UserControl
    {
        public CommonLsnFixedEditGrid()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.AutoScaleDimensions = new SizeF(6F, 12F);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BorderStyle = BorderStyle.Fixed3D;
            this.Name = "CommonLsnFixedEditGrid";
            this.Size = new Size(337, 246);
            base.ResumeLayout(false);  
        }

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// At design time the control draws its own Name, so it can be seen and located on the
        /// form. Either DesignMode or Ex.DesignMode triggers this.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (DesignMode || Ex.DesignMode)
            {
                using (System.Drawing.Font font = new System.Drawing.Font("宋体", 12f,  System.Drawing.FontStyle.Regular))
                    e.Graphics.DrawString(Name, font, Brushes.Black, ClientRectangle, DrawComm.PrintTextFormat);
            }
            // The base call comes after the name is drawn. Paint handlers therefore draw on top of
            // that text.
            base.OnPaint(e);
        }
    }
}
