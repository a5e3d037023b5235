/*
 * Edits an EnVCSolution's name, sequence, recycle mode, lessons per section and teaching days in a
 * fixed dialog. The constructor builds the section and day editors in code. Load copies the
 * solution's comma-separated strings into them, and FormClosing validates the input and writes it
 * back only when the dialog closes with OK. When Value is null, a blank solution is shown and a
 * new one is created on OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp
{
    /// <summary>
    /// 排课方案属性：名称、次序、循环方式、各节课节数与上课日
    /// </summary>
    public partial class SolutionEditFm : Form
    {
        /// <summary>
        /// 各节(早晨、上午、下午、晚上)的课节数
        /// </summary>
        readonly NumericUpDown[] SectionSizeNud = new NumericUpDown[4];
        /// <summary>
        /// 星期几(0=周日)是否上课
        /// </summary>
        readonly CheckBox[] DayCb = new CheckBox[7];

        public SolutionEditFm()
        {
            InitializeComponent();
            // Four sections, each a label from DaysSection's description followed by a
            // NumericUpDown capped at 6.
            for (int i = 0; i < 4; i++)
            {
                SectionsPnl.Controls.Add(new Label { Text = ((DaysSection)i).GetDescription(), AutoSize = true, Margin = new Padding(3, 6, 0, 0) });
                SectionSizeNud[i] = new NumericUpDown { Maximum = 6, Width = 40 };
                SectionsPnl.Controls.Add(SectionSizeNud[i]);
            }
            // 周一在前，周日在后
            for (int d = 1; d <= 7; d++)
            {
                // DayCb is indexed by DayOfWeek value, but d runs from 1 to 7, so d % 7 adds
                // Monday (1) first and Sunday (0) last.
                DayCb[d % 7] = new CheckBox { Text = ExDateTime.DayOfWeekToChiese((DayOfWeek)(d % 7), "周"), AutoSize = true };
                DaysPnl.Controls.Add(DayCb[d % 7]);
            }
            // Items follow Enum.GetValues order; Load and FormClosing convert between the selected
            // index and the enum by a plain cast.
            foreach (ScheduleRecycleMode m in Enum.GetValues(typeof(ScheduleRecycleMode)))
                RecycleModeCb.Items.Add(m.GetDescription());
        }

        /// <summary>
        /// 编辑的排课方案，确定后写回；为null时新建一个
        /// </summary>
        public EnVCSolution Value { get; set; }

        private void SolutionEditFm_Load(object sender, EventArgs e)
        {
            EnVCSolution v = Value ?? new EnVCSolution();
            Text = Value == null ? "新建排课方案" : "排课方案属性";
            NameTb.Text = v.Name;
            SequenceTb.Text = v.Sequence;
            RecycleModeCb.SelectedIndex = (int)v.RecycleMode;
            // Values are clamped into 0..6 because setting NumericUpDown.Value outside its range
            // throws. For example, "2, 5,,9" parses to [2,5,9] and gives sections 2, 5, 6 and 0.
            int[] sizes = ToInts(v.SectionSizeArrRv);
            for (int i = 0; i < 4; i++)
                SectionSizeNud[i].Value = i < sizes.Length ? Math.Max(0, Math.Min(6, sizes[i])) : 0;
            // Day numbers outside 0..6 are ignored; the boxes start unchecked, so only the listed
            // days are ticked.
            foreach (int d in ToInts(v.ActiveDayArrRv))
                if (d >= 0 && d < 7) DayCb[d].Checked = true;
            // Sets the OK button's state for the loaded name.
            NameTb_TextChanged(null, null);
        }

        static int[] ToInts(string text)
        {
            List<int> li = new List<int>();
            // Null reads as empty, and pieces that are not integers are dropped, so later values
            // move up one place.
            foreach (string s in (text ?? "").Split(','))
                if (int.TryParse(s.Trim(), out int i)) li.Add(i);
            return li.ToArray();
        }

        private void NameTb_TextChanged(object sender, EventArgs e)
        {
            OkBtn.Enabled = NameTb.Text.Trim().Length > 0;
        }

        private void SolutionEditFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling, or closing by any other means, skips validation and leaves Value
            // untouched.
            if (DialogResult != DialogResult.OK) return;
            List<string> sizes = new List<string>(), days = new List<string>();
            int total = 0;
            foreach (NumericUpDown nud in SectionSizeNud)
            {
                sizes.Add(((int)nud.Value).ToString());
                total += (int)nud.Value;
            }
            for (int d = 0; d < 7; d++)
                if (DayCb[d].Checked) days.Add(d.ToString());
            if (total == 0 || days.Count == 0)
            {
                ExUI.ShowErrInfo(total == 0 ? "请至少设置一节课" : "请至少选择一个上课日");
                // Setting e.Cancel keeps the dialog open so the input can be corrected.
                e.Cancel = true;
                return;
            }
            if (Value == null) Value = new EnVCSolution();
            Value.Name = NameTb.Text.Trim();
            Value.Sequence = SequenceTb.Text;
            Value.RecycleMode = (ScheduleRecycleMode)RecycleModeCb.SelectedIndex;
            // Stored as comma-joined text: sizes 0,4,4,2 become "0,4,4,2", and ticking Monday to
            // Friday gives "1,2,3,4,5".
            Value.SectionSizeArrRv = string.Join(",", sizes);
            Value.ActiveDayArrRv = string.Join(",", days);
        }
    }
}
