/*
 * Adds teachers from a list of names through the shared wizard base, giving every new teacher the
 * main course chosen in a combo box added to the top panel; existence checks and adds go to
 * TeacherMng.
 */
using System.Windows.Forms;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    /// <summary>
    /// 教师向导导入：按名称列表新增同一主授课程的教师
    /// </summary>
    public class TeacherWizardFm : BaseDataWizardFm<EnVCTeacher>
    {
        private readonly ComboBox MainCourseCb = new ComboBox { Left = 80, Top = 12, Width = 200 };

        public TeacherWizardFm()
        {
            Text = "教师向导导入";
            foreach (EnVCCourse c in VCApp.BizLogic.BaseDataMng.CourseMng.ListCourse())
                MainCourseCb.Items.Add(c.Name);
            TopPanel.Height = 40;
            TopPanel.Controls.Add(new Label { Text = "主授课程：", Left = 12, Top = 16, AutoSize = true });
            TopPanel.Controls.Add(MainCourseCb);
        }

        protected override EnVCTeacher NewValue(string name, int index)
        {
            // The name fills both Name and ShortName, the index becomes the sequence text, and
            // MainCourse is the trimmed combo text, empty when no course is chosen.
            return new EnVCTeacher { Name = name, ShortName = name, Sequence = index.ToString(), MainCourse = MainCourseCb.Text.Trim() };
        }

        protected override bool IsExist(EnVCTeacher value) => VCApp.BizLogic.BaseDataMng.TeacherMng.IsExist(value);
        protected override ValueText<EnVCTeacher> Add(EnVCTeacher value) => VCApp.BizLogic.BaseDataMng.TeacherMng.Add(value);
    }
}
