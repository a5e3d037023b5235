namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    partial class BaseDataEditFm<T>
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.NameTb = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ShortNameTb = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SequenceTb = new System.Windows.Forms.TextBox();
            this.ExtraLab = new System.Windows.Forms.Label();
            this.ExtraCb = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.SaveAndAddBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(65, 31);
            this.label1.Text = "名称：";
            // 
            // NameTb
            // 
            this.NameTb.Location = new System.Drawing.Point(130, 29);
            this.NameTb.Name = "NameTb";
            this.NameTb.Size = new System.Drawing.Size(209, 21);
            this.NameTb.TabIndex = 0;
            this.NameTb.TextChanged += new System.EventHandler(this.NameTb_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(65, 79);
            this.label3.Text = "简称：";
            // 
            // ShortNameTb
            // 
            this.ShortNameTb.Location = new System.Drawing.Point(130, 76);
            this.ShortNameTb.Name = "ShortNameTb";
            this.ShortNameTb.Size = new System.Drawing.Size(209, 21);
            this.ShortNameTb.TabIndex = 1;
            this.ShortNameTb.TextChanged += new System.EventHandler(this.NameTb_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(65, 127);
            this.label2.Text = "次序：";
            // 
            // SequenceTb
            // 
            this.SequenceTb.Location = new System.Drawing.Point(130, 124);
            this.SequenceTb.Name = "SequenceTb";
            this.SequenceTb.Size = new System.Drawing.Size(209, 21);
            this.SequenceTb.TabIndex = 2;
            // 
            // ExtraLab
            // 
            this.ExtraLab.AutoSize = true;
            this.ExtraLab.Location = new System.Drawing.Point(41, 175);
            this.ExtraLab.Name = "ExtraLab";
            // 
            // ExtraCb
            // 
            this.ExtraCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ExtraCb.Location = new System.Drawing.Point(130, 172);
            this.ExtraCb.Name = "ExtraCb";
            this.ExtraCb.Size = new System.Drawing.Size(209, 20);
            this.ExtraCb.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.SaveAndAddBtn);
            this.panel1.Controls.Add(this.OkBtn);
            this.panel1.Controls.Add(this.CancelBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Size = new System.Drawing.Size(404, 53);
            // 
            // SaveAndAddBtn
            // 
            this.SaveAndAddBtn.Location = new System.Drawing.Point(12, 18);
            this.SaveAndAddBtn.Name = "SaveAndAddBtn";
            this.SaveAndAddBtn.Size = new System.Drawing.Size(75, 23);
            this.SaveAndAddBtn.TabIndex = 4;
            this.SaveAndAddBtn.Text = "保存并新增";
            this.SaveAndAddBtn.Click += new System.EventHandler(this.SaveAndAddBtn_Click);
            // 
            // OkBtn
            // 
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point(254, 18);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(66, 23);
            this.OkBtn.TabIndex = 5;
            this.OkBtn.Text = "确定";
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(326, 18);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(66, 23);
            this.CancelBtn.TabIndex = 6;
            this.CancelBtn.Text = "取消";
            // 
            // BaseDataEditFm
            // 
            this.AcceptButton = this.OkBtn;
            this.CancelButton = this.CancelBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 268);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.NameTb);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.ShortNameTb);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.SequenceTb);
            this.Controls.Add(this.ExtraLab);
            this.Controls.Add(this.ExtraCb);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BaseDataEditFm_FormClosing);
            this.Load += new System.EventHandler(this.BaseDataEditFm_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox NameTb;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox ShortNameTb;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox SequenceTb;
        /// <summary>
        /// 附加项（年级、类型、主授课程），子类填充或隐藏
        /// </summary>
        protected System.Windows.Forms.Label ExtraLab;
        protected System.Windows.Forms.ComboBox ExtraCb;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button SaveAndAddBtn;
        private System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Button CancelBtn;
    }
}
