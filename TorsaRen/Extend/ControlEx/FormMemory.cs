using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TorsaRen.Framework.Config;

namespace TorsaRen.Extend.ControlEx
{
    /// <summary>
    /// 自定义记忆内容的窗体
    /// </summary>
    public interface IMemoryForm
    {
        /// <summary>
        /// 记忆的标识
        /// </summary>
        string GetIdentify();

        /// <summary>
        /// 要记忆的内容，null为不记
        /// </summary>
        string GetRemValue();

        void SetRemValue(string value);
    }

    /// <summary>
    /// 缺省的窗体记忆：以类型名为标识，记忆位置、大小、窗口状态及各SplitContainer的分隔位置
    /// </summary>
    public class DefMemoryFormImpl
    {
        private readonly Form Fm;

        public DefMemoryFormImpl(Form form)
        {
            Fm = form;
        }

        public string GetIdentify()
        {
            return Fm.GetType().FullName;
        }

        /// <summary>
        /// "状态;x;y;宽;高[;分隔名=位置...]"
        /// </summary>
        public string GetRemValue()
        {
            Rectangle r = Fm.WindowState == FormWindowState.Normal ? Fm.Bounds : Fm.RestoreBounds;
            var sb = new StringBuilder();
            sb.Append((int)Fm.WindowState).Append(';').Append(r.X).Append(';').Append(r.Y).Append(';').Append(r.Width).Append(';').Append(r.Height);
            foreach (SplitContainer split in EachSplit(Fm))
                sb.Append(';').Append(split.Name).Append('=').Append(split.SplitterDistance);
            return sb.ToString();
        }

        /// <param name="applyNow">false时待窗体显示后再恢复</param>
        public void SetRemValue(string value, bool applyNow)
        {
            if (!applyNow)
            {
                Fm.Shown += (s, e) => SetRemValue(value, true);
                return;
            }
            string[] parts = (value ?? "").Split(';');
            int state, x, y, w, h;
            if (parts.Length < 5 || !int.TryParse(parts[0], out state) || !int.TryParse(parts[1], out x) || !int.TryParse(parts[2], out y)
                || !int.TryParse(parts[3], out w) || !int.TryParse(parts[4], out h))
                return;
            Fm.Bounds = new Rectangle(x, y, w, h);
            if ((FormWindowState)state == FormWindowState.Maximized)
                Fm.WindowState = FormWindowState.Maximized;

            var splits = new Dictionary<string, SplitContainer>();
            foreach (SplitContainer split in EachSplit(Fm))
                splits[split.Name] = split;
            for (int i = 5; i < parts.Length; i++)
            {
                string[] kv = parts[i].Split('=');
                SplitContainer split;
                int distance;
                if (kv.Length != 2 || !splits.TryGetValue(kv[0], out split) || !int.TryParse(kv[1], out distance)) continue;
                int size = split.Orientation == Orientation.Vertical ? split.Width : split.Height;
                if (distance >= split.Panel1MinSize && distance <= size - split.Panel2MinSize - split.SplitterWidth)
                    split.SplitterDistance = distance;
            }
        }

        private static IEnumerable<SplitContainer> EachSplit(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                var split = c as SplitContainer;
                if (split != null && !string.IsNullOrEmpty(split.Name)) yield return split;
                foreach (SplitContainer sub in EachSplit(c))
                    yield return sub;
            }
        }
    }

    /// <summary>
    /// 窗体记忆：创建时（在Load中）从IConfig恢复，窗体关闭时存入；
    /// section为IConfig中的节名；窗体实现IMemoryForm时由它决定标识与内容
    /// </summary>
    public class FormMemoryImpl
    {
        private readonly Form Fm;
        private readonly IConfig Config;
        private readonly string Section;

        public FormMemoryImpl(Form form, IConfig config) : this(form, config, "FormMemory")
        {
        }

        public FormMemoryImpl(Form form, IConfig config, string section)
        {
            Fm = form;
            Config = config;
            Section = section;
            string value = Config.ReadString(Section, GetIdentify());
            if (!string.IsNullOrEmpty(value))
            {
                var memory = Fm as IMemoryForm;
                if (memory != null)
                    memory.SetRemValue(value);
                else
                    new DefMemoryFormImpl(Fm).SetRemValue(value, true);
            }
            Fm.FormClosed += Form_FormClosed;
        }

        private string GetIdentify()
        {
            var memory = Fm as IMemoryForm;
            return memory != null ? memory.GetIdentify() : new DefMemoryFormImpl(Fm).GetIdentify();
        }

        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            var memory = Fm as IMemoryForm;
            string value = memory != null ? memory.GetRemValue() : new DefMemoryFormImpl(Fm).GetRemValue();
            if (value != null)
                Config.WriteString(Section, GetIdentify(), value);
        }
    }
}
