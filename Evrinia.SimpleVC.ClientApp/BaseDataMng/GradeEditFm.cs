/*
 * Grade editor for BaseDataEditFm, with only name, short name and sequence. It has no extra item,
 * so the extra row is hidden and SetExtra does nothing.
 */
using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    /// <summary>
    /// 年级编辑窗体
    /// </summary>
    public class GradeEditFm : BaseDataEditFm<EnVCGrade>
    {
        public GradeEditFm()
        {
            Text = "年级编辑";
            // Hiding both controls keeps an empty, unused combo off the form.
            ExtraLab.Visible = ExtraCb.Visible = false;
        }

        protected override EnVCGrade NewValue(long autoId, string name, string shortName, string sequence)
        {
            // SolutionId comes from the current solution; AutoId 0 makes Save add.
            return new EnVCGrade { AutoId = autoId, SolutionId = VCApp.BizLogic.NowSolution.AutoId, Name = name, ShortName = shortName, Sequence = sequence };
        }

        protected override void SetExtra(EnVCGrade value) { }
        protected override bool IsExist(EnVCGrade value) => VCApp.BizLogic.BaseDataMng.GradeMng.IsExist(value);
        protected override ValueText<EnVCGrade> Add(EnVCGrade value) => VCApp.BizLogic.BaseDataMng.GradeMng.Add(value);
        protected override ValueText<bool> Modify(EnVCGrade value) => VCApp.BizLogic.BaseDataMng.GradeMng.Modify(value);
    }
}
