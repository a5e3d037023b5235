/*
 * Teacher editor for BaseDataEditFm whose extra combo holds the main course as free text. Course
 * names fill the list for picking, but any text, such as several courses, can be typed. NewValue
 * stores the trimmed text in MainCourse, and SetExtra shows a loaded teacher's value.
 */
using System.Windows.Forms;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    /// <summary>
    /// 教师编辑窗体，附加项为主授课程（可选课程，也可输入多门）
    /// </summary>
    public class TeacherEditFm : BaseDataEditFm<EnVCTeacher>
    {
        public TeacherEditFm()
        {
            Text = "教师编辑";
            ExtraLab.Text = "主授课程：";
            // DropDown allows typing text that is not in the list.
            ExtraCb.DropDownStyle = ComboBoxStyle.DropDown;
            // Only course names are stored, so the teacher keeps text, not a course id.
            foreach (EnVCCourse c in VCApp.BizLogic.BaseDataMng.CourseMng.ListCourse())
                ExtraCb.Items.Add(c.Name);
        }

        protected override EnVCTeacher NewValue(long autoId, string name, string shortName, string sequence)
        {
            return new EnVCTeacher
            {
                AutoId = autoId, SolutionId = VCApp.BizLogic.NowSolution.AutoId, Name = name, ShortName = shortName, Sequence = sequence,
                MainCourse = ExtraCb.Text.Trim()
            };
        }

        protected override void SetExtra(EnVCTeacher value)
        {
            // A null value leaves the typed course in place for the next add.
            if (value != null) ExtraCb.Text = value.MainCourse;
        }

        protected override bool IsExist(EnVCTeacher value) => VCApp.BizLogic.BaseDataMng.TeacherMng.IsExist(value);
        protected override ValueText<EnVCTeacher> Add(EnVCTeacher value) => VCApp.BizLogic.BaseDataMng.TeacherMng.Add(value);
        protected override ValueText<bool> Modify(EnVCTeacher value) => VCApp.BizLogic.BaseDataMng.TeacherMng.Modify(value);
    }
}
