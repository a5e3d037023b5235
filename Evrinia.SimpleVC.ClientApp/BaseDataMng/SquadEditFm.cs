/*
 * Squad editor for BaseDataEditFm whose extra combo picks the owning grade. Items are
 * ValueText<long> pairs of grade AutoId and name, with 0 for none. NewValue copies the selected id
 * into GradeId, and SetExtra selects the loaded squad's grade.
 */
using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    /// <summary>
    /// 班级编辑窗体，附加项为所属年级（可为无）
    /// </summary>
    public class SquadEditFm : BaseDataEditFm<EnVCSquad>
    {
        public SquadEditFm()
        {
            Text = "班级编辑";
            ExtraLab.Text = "所属年级：";
            // Value 0 stands for no grade and is saved as GradeId 0.
            ExtraCb.Items.Add(new ValueText<long>(0, "(无)"));
            // Grades are read once, so grades added while the form is open are not listed.
            foreach (EnVCGrade g in VCApp.BizLogic.BaseDataMng.GradeMng.ListGrade())
                ExtraCb.Items.Add(new ValueText<long>(g.AutoId, g.Name));
            // 新增时默认第一个年级
            ExtraCb.SelectedIndex = ExtraCb.Items.Count > 1 ? 1 : 0;
        }

        protected override EnVCSquad NewValue(long autoId, string name, string shortName, string sequence)
        {
            return new EnVCSquad
            {
                AutoId = autoId, SolutionId = VCApp.BizLogic.NowSolution.AutoId, Name = name, ShortName = shortName, Sequence = sequence,
                GradeId = ((ValueText<long>)ExtraCb.SelectedItem).Value
            };
        }

        protected override void SetExtra(EnVCSquad value)
        {
            if (value == null) return;
            // Resetting to none first means a GradeId not in the list, e.g. 7, shows "(无)" and
            // would be saved as 0.
            ExtraCb.SelectedIndex = 0;
            foreach (ValueText<long> item in ExtraCb.Items)
                if (item.Value == value.GradeId) ExtraCb.SelectedItem = item;
        }

        protected override bool IsExist(EnVCSquad value) => VCApp.BizLogic.BaseDataMng.SquadMng.IsExist(value);
        protected override ValueText<EnVCSquad> Add(EnVCSquad value) => VCApp.BizLogic.BaseDataMng.SquadMng.Add(value);
        protected override ValueText<bool> Modify(EnVCSquad value) => VCApp.BizLogic.BaseDataMng.SquadMng.Modify(value);
    }
}
