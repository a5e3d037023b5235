/*
 * Classroom editor for BaseDataEditFm that uses ExtraCb to choose a ClassroomType. The combo holds
 * ValueText items from ExEnum.ListDescription. NewValue reads the selected item's Value into
 * TheType, and SetExtra selects the item that matches a loaded record.
 */
using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    /// <summary>
    /// 教室（场地）编辑窗体，附加项为类型
    /// </summary>
    public class ClassroomEditFm : BaseDataEditFm<EnVCClassroom>
    {
        public ClassroomEditFm()
        {
            Text = "场地编辑";
            ExtraLab.Text = "类型：";
            foreach (ValueText<ClassroomType> item in ExEnum.ListDescription<ClassroomType>())
                ExtraCb.Items.Add(item);
            // A new classroom starts with the first listed type, so SelectedItem is set when
            // NewValue casts it.
            ExtraCb.SelectedIndex = 0;
        }

        protected override EnVCClassroom NewValue(long autoId, string name, string shortName, string sequence)
        {
            // SolutionId always comes from the current solution, for adds and modifies alike.
            return new EnVCClassroom
            {
                AutoId = autoId, SolutionId = VCApp.BizLogic.NowSolution.AutoId, Name = name, ShortName = shortName, Sequence = sequence,
                TheType = ((ValueText<ClassroomType>)ExtraCb.SelectedItem).Value
            };
        }

        protected override void SetExtra(EnVCClassroom value)
        {
            if (value == null) return;
            // If no item matches TheType, the previous selection stays.
            foreach (ValueText<ClassroomType> item in ExtraCb.Items)
                if (item.Value == value.TheType) ExtraCb.SelectedItem = item;
        }

        protected override bool IsExist(EnVCClassroom value) => VCApp.BizLogic.BaseDataMng.ClassroomMng.IsExist(value);
        protected override ValueText<EnVCClassroom> Add(EnVCClassroom value) => VCApp.BizLogic.BaseDataMng.ClassroomMng.Add(value);
        protected override ValueText<bool> Modify(EnVCClassroom value) => VCApp.BizLogic.BaseDataMng.ClassroomMng.Modify(value);
    }
}
