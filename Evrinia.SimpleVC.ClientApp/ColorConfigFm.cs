/*
 * Lets the user edit the colours in VCApp.ViewStyle.ColorCfg through a column of clickable colour
 * swatches built in code. Each swatch's BackColor holds the pending choice. Only an OK close runs
 * the stored save actions, which write each swatch colour back to the config.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp
{
    /// <summary>
    /// 配色：课表与规则格子所用的颜色(VCApp.ViewStyle.ColorCfg)，单击色块选色，确定时保存
    /// </summary>
    public partial class ColorConfigFm : Form
    {
        /// <summary>
        /// 色块及确定时写回其颜色的方法
        /// </summary>
        readonly List<KeyValuePair<Panel, Action<Color>>> Items = new List<KeyValuePair<Panel, Action<Color>>>();

        public ColorConfigFm()
        {
            InitializeComponent();
            ColorConfig cfg = VCApp.ViewStyle.ColorCfg;
            // All background-colour rows come before all text-colour rows because there are two
            // separate loops. Each lambda captures its own r, so every row saves to its own rule.
            foreach (AbsRule r in Enum.GetValues(typeof(AbsRule)))
                AddItem("规则 " + r.GetDescription() + " 背景色", cfg.RuleToColor(r), c => cfg.SetRuleColor(r, c));
            foreach (AbsRule r in Enum.GetValues(typeof(AbsRule)))
                AddItem("规则 " + r.GetDescription() + " 文字色", cfg.AdvantageToColor(r), c => cfg.SetAdvantageColor(r, c));
            AddItem("冲突色", cfg.ClashColor, c => cfg.ClashColor = c);
            AddItem("焦点课节背景色", cfg.FocusedBackColor, c => cfg.FocusedBackColor = c);
            AddItem("相关课节背景色", cfg.LikeFocusedBackColor, c => cfg.LikeFocusedBackColor = c);
        }

        void AddItem(string text, Color color, Action<Color> save)
        {
            // Rows are 26 pixels apart. The third item (Count 2) gets top 16 + 52 = 68, with its
            // label at y 71 and its swatch at x 170.
            int top = 16 + Items.Count * 26;
            Controls.Add(new Label { Text = text, AutoSize = true, Location = new Point(20, top + 3) });
            Panel pnl = new Panel { BackColor = color, BorderStyle = BorderStyle.FixedSingle, Location = new Point(170, top), Size = new Size(60, 20), Cursor = Cursors.Hand };
            pnl.Click += ColorPnl_Click;
            Controls.Add(pnl);
            Items.Add(new KeyValuePair<Panel, Action<Color>>(pnl, save));
        }

        private void ColorPnl_Click(object sender, EventArgs e)
        {
            Panel pnl = (Panel)sender;
            // The dialog opens on the swatch's current colour. Cancelling it leaves the swatch
            // unchanged.
            ColorDialog dlg = new ColorDialog { Color = pnl.BackColor };
            if (dlg.ShowDialog() == DialogResult.OK)
                pnl.BackColor = dlg.Color;
        }

        private void ColorConfigFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel or the close box discards every swatch change, since no save action runs.
            if (DialogResult != DialogResult.OK) return;
            foreach (KeyValuePair<Panel, Action<Color>> item in Items)
                item.Value(item.Key.BackColor);
        }
    }
}
