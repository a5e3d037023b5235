/*
 * Colour getters read only the in-memory dictionary, so later changes made to the config by other
 * code are not seen. Setters update the dictionary and the config together. Keys are a prefix plus
 * an AbsRule member name, or a property name.
 */
using System.Collections.Generic;
using System.Drawing;
using TorsaRen.Framework.Config;

namespace Evrinia.SimpleVC.Model
{
    /// <summary>
    /// 课表的配色，存于IConfig的"ColorConfig"节（ARGB值）；构造时读入，设置时写回
    /// </summary>
    public class ColorConfig
    {
        private const string Section = "ColorConfig";
        private readonly IConfig Config;
        /// <summary>
        /// Holds exactly the keys loaded in the constructor. A getter for any other key throws
        /// KeyNotFoundException, so only the four AbsRule members listed there have rule and
        /// advantage colours.
        /// </summary>
        private readonly Dictionary<string, Color> Colors = new Dictionary<string, Color>();

        /// <summary>
        /// Shared by all instances and never read from the config.
        /// </summary>
        public static Color DefaultBackColor => Color.White;

        public ColorConfig(IConfig config)
        {
            Config = config;
            // Keys combine the prefix with the enum member name, e.g. "Rule_Free".
            Load("Rule_" + AbsRule.无课安排, Color.White);
            Load("Rule_" + AbsRule.Free, Color.Beige);
            Load("Rule_" + AbsRule.L, Color.PaleGreen);
            Load("Rule_" + AbsRule.ILLEGALITY, Color.LightPink);
            Load("Advantage_" + AbsRule.无课安排, Color.Black);
            Load("Advantage_" + AbsRule.Free, Color.Black);
            Load("Advantage_" + AbsRule.L, Color.DarkGreen);
            Load("Advantage_" + AbsRule.ILLEGALITY, Color.Red);
            Load(nameof(ClashColor), Color.Red);
            Load(nameof(FocusedBackColor), Color.LightSkyBlue);
            Load(nameof(LikeFocusedBackColor), Color.LightCyan);
        }

        private void Load(string key, Color defaultColor)
        {
            // ToArgb of an opaque colour is negative because alpha 255 sets the high bit. It is
            // stored widened to Int64 and cast back to int here, which restores the same bits.
            Colors[key] = Color.FromArgb((int)Config.ReadInt64(Section, key, defaultColor.ToArgb()));
        }

        private void Save(string key, Color value)
        {
            Colors[key] = value;
            // Cache and config are updated together, so the getter returns the new colour at once.
            Config.WriteInt64(Section, key, value.ToArgb());
        }

        /// <summary>
        /// 规则的背景色
        /// </summary>
        public Color RuleToColor(AbsRule rule) => Colors["Rule_" + rule];
        public void SetRuleColor(AbsRule rule, Color value) => Save("Rule_" + rule, value);

        /// <summary>
        /// 规则优劣的文字色
        /// </summary>
        public Color AdvantageToColor(AbsRule rule) => Colors["Advantage_" + rule];
        public void SetAdvantageColor(AbsRule rule, Color value) => Save("Advantage_" + rule, value);

        public Color ClashColor
        {
            get => Colors[nameof(ClashColor)];
            set => Save(nameof(ClashColor), value);
        }

        public Color FocusedBackColor
        {
            get => Colors[nameof(FocusedBackColor)];
            set => Save(nameof(FocusedBackColor), value);
        }

        public Color LikeFocusedBackColor
        {
            get => Colors[nameof(LikeFocusedBackColor)];
            set => Save(nameof(LikeFocusedBackColor), value);
        }
    }
}
