/*
 * Rule editor over the current solution's special lessons, built on EntityListRuleFm through
 * ListRows and GetEntity, with a top-panel button for lesson groups.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    /// <summary>
    /// 特殊课务规则：逐个特殊课务编辑其规则；"课务分组"打开课务分组管理，编辑课务组及组的规则
    /// </summary>
    public class CommonLessonRuleFm : EntityListRuleFm<ViewEntity>
    {
        public CommonLessonRuleFm()
        {
            Text = "特殊课务规则";
            Button groupBtn = new Button() { Text = "课务分组", Location = new Point(12, 4), Size = new Size(75, 23) };
            groupBtn.Click += GroupBtn_Click;
            TopPanel.Controls.Add(groupBtn);
            TopPanel.Visible = true;
        }

        void GroupBtn_Click(object sender, System.EventArgs e)
        {
            // Opens the group manager in its special lesson mode and waits until it closes.
            new GroupMngFmV2() { IsCommonLessonGroupMng = true }.ShowDialog();
            // Called after the modal dialog returns, once the group edits made there are finished.
            VCApp.BizLogic.SynchronizationClientModule();
        }

        protected override IList<ViewEntity> ListRows()
        {
            IDataProviderBaseData baseData = VCApp.BizLogic.BaseDataMng.BaseDataProvider;
            List<ViewEntity> rows = new List<ViewEntity>();
            foreach (EnVCSquadLesson item in VCApp.BizLogic.LessonMng.ListCommonLesson())
                rows.Add(ViewBuilder.GetViewEntity(baseData, item));
            return rows;
        }

        protected override ISlnEntity GetEntity(ViewEntity row)
        {
            return row.Value;
        }
    }
}
