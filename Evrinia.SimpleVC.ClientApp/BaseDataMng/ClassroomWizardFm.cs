/*
 * Classroom wizard that adds a type combo to TopPanel and gives every imported name the type
 * chosen there. Name and ShortName are both the line itself, and Sequence is its position in the
 * list.
 */
using System.Windows.Forms;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    /// <summary>
    /// 场地向导导入：按名称列表新增同一类型的教室
    /// </summary>
    public class ClassroomWizardFm : BaseDataWizardFm<EnVCClassroom>
    {
        /// <summary>
        /// DropDownList lets only listed ValueText items be chosen, so the cast in NewValue matches
        /// what the combo holds.
        /// </summary>
        private readonly ComboBox TypeCb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 80, Top = 12, Width = 200 };

        public ClassroomWizardFm()
        {
            Text = "场地向导导入";
            foreach (ValueText<ClassroomType> item in ExEnum.ListDescription<ClassroomType>())
                TypeCb.Items.Add(item);
            TypeCb.SelectedIndex = 0;
            // TopPanel is 0 high in the designer and is sized here to fit the type row.
            TopPanel.Height = 40;
            TopPanel.Controls.Add(new Label { Text = "类型：", Left = 12, Top = 16, AutoSize = true });
            TopPanel.Controls.Add(TypeCb);
        }

        protected override EnVCClassroom NewValue(string name, int index)
        {
            // Sequence is the 1-based position as text, e.g. the second name gets "2".
            return new EnVCClassroom { Name = name, ShortName = name, Sequence = index.ToString(), TheType = ((ValueText<ClassroomType>)TypeCb.SelectedItem).Value };
        }

        protected override bool IsExist(EnVCClassroom value) => VCApp.BizLogic.BaseDataMng.ClassroomMng.IsExist(value);
        protected override ValueText<EnVCClassroom> Add(EnVCClassroom value) => VCApp.BizLogic.BaseDataMng.ClassroomMng.Add(value);
    }
}
