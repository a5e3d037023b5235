/*
 * Checkbox list of the current solution's special lessons, built in code without a designer.
 * Callers may set Values before showing the form to pre-check lessons. Load binds all special
 * lessons and applies that preselection, and closing turns the checked rows back into lessons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.GridBind.WinForm;

namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    /// <summary>
    /// 选择多个特殊课务（课务组的成员）；确定时Values为勾选的课务，否则为null
    /// </summary>
    public class CommonLessonMultiSltFm : Form
    {
        DataGridView MainGrid;
        /// <summary>
        /// Created in Load, so the double-click and closing handlers rely on the form having
        /// loaded.
        /// </summary>
        GridCheckBind<ViewEntity> Bind;

        public CommonLessonMultiSltFm()
        {
            MainGrid = new DataGridView() { Dock = DockStyle.Fill, AllowUserToAddRows = false, ReadOnly = true, Name = "MainGrid" };
            // Double-click toggles the check of the current row.
            MainGrid.DoubleClick += (s, e) => Bind.CurrentSelected = !Bind.CurrentSelected;
            AnchorStyles right = AnchorStyles.Top | AnchorStyles.Right;
            Panel bottom = new Panel() { Size = new Size(480, 53), Dock = DockStyle.Bottom };
            bottom.Controls.Add(new Button() { Text = "确定", Location = new Point(330, 18), Size = new Size(66, 23), Anchor = right, DialogResult = DialogResult.OK });
            bottom.Controls.Add(new Button() { Text = "取消", Location = new Point(402, 18), Size = new Size(66, 23), Anchor = right, DialogResult = DialogResult.Cancel });
            ClientSize = new Size(480, 400);
            Controls.AddRange(new Control[] { MainGrid, bottom });
            MinimizeBox = false;
            Name = "CommonLessonMultiSltFm";
            Text = "选择特殊课务";
            Load += CommonLessonMultiSltFm_Load;
            // Any close other than OK, including the window's close box, yields null. The cast
            // holds because every row wraps a special lesson listed in Load.
            FormClosing += (s, e) => Values = DialogResult == DialogResult.OK
                ? Bind.SelectedObjects.Select(x => (EnVCSquadLesson)x.Value).ToList() : null;
        }

        public IList<EnVCSquadLesson> Values { get; set; }

        private void CommonLessonMultiSltFm_Load(object sender, EventArgs e)
        {
            IDataProviderBaseData baseData = VCApp.BizLogic.BaseDataMng.BaseDataProvider;
            Bind = new GridCheckBind<ViewEntity>(MainGrid, VCApp.UserConfig, VCApp.BindToExcel);
            Bind.Comparison = (x, y) => x.AutoId.CompareTo(y.AutoId);
            Bind.Binding(VCApp.BizLogic.LessonMng.ListCommonLesson().Select(x => ViewBuilder.GetViewEntity(baseData, x)).ToList(),
                VCApp.BizLogic.NowSolution.Name + "_特殊课务");
            if (Values != null)
                Bind.SelectedObjects = Values.Select(x => new ViewEntity() { Value = x }).ToList();
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }
    }
}
