/*
 * Course wizard with no extra controls: each name becomes a course whose short name is the same
 * text.
 */
using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    /// <summary>
    /// 课程向导导入：按名称列表新增课程
    /// </summary>
    public class CourseWizardFm : BaseDataWizardFm<EnVCCourse>
    {
        public CourseWizardFm()
        {
            Text = "课程向导导入";
        }

        protected override EnVCCourse NewValue(string name, int index)
        {
            // Sequence follows list position, so "语文", "数学" give "1" and "2".
            return new EnVCCourse { Name = name, ShortName = name, Sequence = index.ToString() };
        }

        protected override bool IsExist(EnVCCourse value) => VCApp.BizLogic.BaseDataMng.CourseMng.IsExist(value);
        protected override ValueText<EnVCCourse> Add(EnVCCourse value) => VCApp.BizLogic.BaseDataMng.CourseMng.Add(value);
    }
}
