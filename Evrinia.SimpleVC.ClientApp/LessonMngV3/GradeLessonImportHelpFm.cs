/*
 * Read-only help dialog that describes the two-sheet layout of the grade lesson import file. The
 * sheet names are taken from GradeLessonImportExportMng fields, so the text follows them if they
 * change.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    /// <summary>
    /// 年级课务导入的数据文件格式说明
    /// </summary>
    public class GradeLessonImportHelpFm : Form
    {
        public GradeLessonImportHelpFm()
        {
            InitializeComponent();
            // Lines are joined with CRLF because a multiline TextBox breaks lines on that
            // sequence.
            HelpTb.Text = string.Join("\r\n", new[]
            {
                "数据文件为Excel文件(*.xls)，必须包含两个Sheet：“" + GradeLessonImportExportMng.GradeCorseActCount
                    + "”和“" + GradeLessonImportExportMng.SquadCorseTeacher + "”。第一行为列名，其后每行一条数据。",
                "",
                "一、" + GradeLessonImportExportMng.GradeCorseActCount,
                "    列：年级，然后每门课程一列，列名为课程名称或简称。",
                "    行：每个年级一行，课程列填该年级每周的课节数(1-29)，空白或0的不导入。",
                "    年级不能重复，列名也不能重复。",
                "",
                "二、" + GradeLessonImportExportMng.SquadCorseTeacher,
                "    列：年级，班级全称，然后与第一个Sheet相同的课程列。",
                "    行：每个班级一行，课程列填该班此课的授课教师姓名，空白表示不安排教师。",
                "    年级可以不填，此时按班级全称的开头匹配年级；班级的课节数取自其年级。",
                "    只有第一个Sheet中出现的课程列有效，其它列忽略。",
                "",
                "三、导入",
                "    “下一步”检查数据，列出无效的行和将新增的年级、班级、课程、教师。",
                "    “导入”时先新增这些基础数据，再设置年级课节数和班级的授课教师。",
                "    可先“导出空白的模版文件”或“导出当前数据”，在其上编辑。",
            });
        }

        private TextBox HelpTb;
        private Button CloseBtn;

        /// <summary>
        /// CloseBtn is both the accept and the cancel button, so Enter and Esc also close the
        /// dialog with OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.HelpTb = new TextBox();
            this.CloseBtn = new Button();
            this.SuspendLayout();
            // 
            // HelpTb
            // 
            this.HelpTb.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.HelpTb.Location = new Point(12, 12);
            this.HelpTb.Multiline = true;
            this.HelpTb.Name = "HelpTb";
            this.HelpTb.ReadOnly = true;
            this.HelpTb.ScrollBars = ScrollBars.Vertical;
            this.HelpTb.Size = new Size(560, 330);
            this.HelpTb.TabIndex = 1;
            // 
            // CloseBtn
            // 
            this.CloseBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.CloseBtn.DialogResult = DialogResult.OK;
            this.CloseBtn.Location = new Point(497, 352);
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.Size = new Size(75, 23);
            this.CloseBtn.TabIndex = 0;
            this.CloseBtn.Text = "关闭";
            // 
            // GradeLessonImportHelpFm
            // 
            this.AcceptButton = this.CloseBtn;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.CloseBtn;
            this.ClientSize = new Size(584, 387);
            this.Controls.Add(this.HelpTb);
            this.Controls.Add(this.CloseBtn);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GradeLessonImportHelpFm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "年级课务导入的数据文件格式说明";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
