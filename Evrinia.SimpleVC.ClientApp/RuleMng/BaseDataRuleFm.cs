/*
 * Rule editor over one kind of base data at a time, built on EntityListRuleFm. The type box in the
 * top panel picks classes, teachers or classrooms. ListRows supplies the rows for the chosen kind,
 * and GetEntity maps a row back to its entity.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    /// <summary>
    /// 基础数据规则：选定类别（班级、教师、场地）后逐个编辑其规则
    /// </summary>
    public class BaseDataRuleFm : EntityListRuleFm<ViewEntity>
    {
        ComboBox TypeCb;

        public BaseDataRuleFm()
        {
            Text = "基础数据规则";
            TypeCb = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(60, 5), Width = 120 };
            TypeCb.Items.AddRange(new object[] { "班级", "教师", "场地" });
            // Set before the handler is attached, so construction does not trigger a rebind.
            TypeCb.SelectedIndex = 0;
            TypeCb.SelectedIndexChanged += (s, e) => ReBind();
            TopPanel.Controls.Add(new Label() { Text = "类别：", Location = new Point(12, 9), AutoSize = true });
            TopPanel.Controls.Add(TypeCb);
            TopPanel.Visible = true;
        }

        protected override IList<ViewEntity> ListRows()
        {
            IDataProviderBaseData baseData = VCApp.BizLogic.BaseDataMng.BaseDataProvider;
            IEnumerable<ISlnEntity> entities;
            // Index 0 is classes and 1 is teachers; any other index, including 2, falls through to
            // classrooms.
            if (TypeCb.SelectedIndex == 0) entities = baseData.ListSquad();
            else if (TypeCb.SelectedIndex == 1) entities = baseData.ListTeacher();
            else entities = baseData.ListClassroom();
            List<ViewEntity> rows = new List<ViewEntity>();
            foreach (ISlnEntity entity in entities)
                rows.Add(ViewBuilder.GetViewEntity(baseData, entity));
            return rows;
        }

        protected override ISlnEntity GetEntity(ViewEntity row)
        {
            return row.Value;
        }
    }
}
