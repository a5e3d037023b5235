/*
 * Squad wizard: the user picks or types a grade, and can fill the name list with generated names
 * through MakeBtn. On OK, Prepare looks the grade name up among existing grades or adds a new
 * grade, and stores its AutoId in GradeId. NewValue then gives every squad that GradeId. Prepare
 * must run before NewValue, and the base form calls it first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    /// <summary>
    /// 班级向导导入：为一个年级（没有则新建）按班级数生成班级名称并新增
    /// </summary>
    public class SquadWizardFm : BaseDataWizardFm<EnVCSquad>
    {
        /// <summary>
        /// The default DropDown style allows typing a grade name that is not listed yet; items are
        /// plain names.
        /// </summary>
        private readonly ComboBox GradeCb = new ComboBox { Left = 80, Top = 12, Width = 150 };
        /// <summary>
        /// Allows 1 to 50 squads and starts at 6.
        /// </summary>
        private readonly NumericUpDown CountNud = new NumericUpDown { Left = 80, Top = 44, Width = 60, Minimum = 1, Maximum = 50, Value = 6 };
        private readonly Button MakeBtn = new Button { Text = "生成名称", Left = 155, Top = 42, Width = 75 };
        /// <summary>
        /// Set only by a successful Prepare.
        /// </summary>
        private long GradeId;

        public SquadWizardFm()
        {
            Text = "班级向导导入";
            foreach (EnVCGrade g in VCApp.BizLogic.BaseDataMng.GradeMng.ListGrade())
                GradeCb.Items.Add(g.Name);
            TopPanel.Height = 76;
            TopPanel.Controls.Add(new Label { Text = "年级：", Left = 12, Top = 16, AutoSize = true });
            TopPanel.Controls.Add(GradeCb);
            TopPanel.Controls.Add(new Label { Text = "班级数：", Left = 12, Top = 48, AutoSize = true });
            TopPanel.Controls.Add(CountNud);
            TopPanel.Controls.Add(MakeBtn);
            MakeBtn.Click += MakeBtn_Click;
        }

        /// <summary>
        /// 生成“年级(n)班”
        /// </summary>
        private void MakeBtn_Click(object sender, EventArgs e)
        {
            var names = new List<string>();
            // E.g. grade "高一" with count 3 gives 高一(1)班, 高一(2)班 and 高一(3)班, replacing any existing
            // lines.
            for (int i = 1; i <= CountNud.Value; i++)
                names.Add(GradeCb.Text.Trim() + "(" + i + ")班");
            Names = names;
        }

        /// <summary>
        /// 取得年级，没有则新建
        /// </summary>
        protected override bool Prepare()
        {
            string name = GradeCb.Text.Trim();
            if (name == "")
            {
                ExUI.ShowErrInfo("请输入或选择年级");
                return false;
            }
            // Grades are matched by exact trimmed name in a freshly read list; the first match
            // wins.
            EnVCGrade grade = VCApp.BizLogic.BaseDataMng.GradeMng.ListGrade().FirstOrDefault(x => x.Name == name);
            if (grade == null)
            {
                // A new grade gets only its name as Name and ShortName.
                ValueText<EnVCGrade> vt = VCApp.BizLogic.BaseDataMng.GradeMng.Add(new EnVCGrade { Name = name, ShortName = name });
                if (vt.Value == null)
                {
                    ExUI.ShowErrInfo("新增年级失败，信息：" + vt.Text);
                    return false;
                }
                grade = vt.Value;
            }
            GradeId = grade.AutoId;
            return true;
        }

        protected override EnVCSquad NewValue(string name, int index)
        {
            // All squads in one import share the GradeId that Prepare stored.
            return new EnVCSquad { Name = name, ShortName = name, Sequence = index.ToString(), GradeId = GradeId };
        }

        protected override bool IsExist(EnVCSquad value) => VCApp.BizLogic.BaseDataMng.SquadMng.IsExist(value);
        protected override ValueText<EnVCSquad> Add(EnVCSquad value) => VCApp.BizLogic.BaseDataMng.SquadMng.Add(value);
    }
}
