/*
 * Adds many base-data records at once from a multi-line name list, for the classroom, course and
 * squad wizards. When the form closes with OK it reads Names and calls Prepare once. For each name
 * it builds an entity with NewValue, giving the name and its 1-based position. It skips names for
 * which IsExist is true, calls Add for the rest, and then shows the counts plus any per-name
 * failure messages. Subclasses put their extra controls in TopPanel and read them in NewValue or
 * Prepare.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evrinia.K12EM.UICommon;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    /// <summary>
    /// 向导导入：按名称列表（每行一个）一次新增多个，已有的名称跳过；子类在TopPanel放附加项
    /// </summary>
    public abstract partial class BaseDataWizardFm<T> : Form
        where T : class, IViewEntity
    {
        protected BaseDataWizardFm()
        {
            InitializeComponent();
            Name = GetType().Name;
        }

        /// <summary>
        /// 第index个（从1起）名称的新实体
        /// </summary>
        protected abstract T NewValue(string name, int index);
        protected abstract bool IsExist(T value);
        protected abstract ValueText<T> Add(T value);

        /// <summary>
        /// 新增前的准备（如取得或新建年级），返回false时不新增
        /// </summary>
        protected virtual bool Prepare()
        {
            // The default always allows adding; a false return cancels the close, and the override
            // shows its own message.
            return true;
        }

        /// <summary>
        /// 输入的名称，去空行与重复
        /// </summary>
        protected IList<string> Names
        {
            get
            {
                // Lines are trimmed, blank ones dropped and repeats kept only once, in first-seen
                // order: "一班", "", " 一班 ", "二班" gives ["一班", "二班"].
                var list = new List<string>();
                foreach (string line in NamesTb.Lines)
                    if (line.Trim() != "" && !list.Contains(line.Trim())) list.Add(line.Trim());
                return list;
            }
            // Replaces the whole text box with the given lines.
            set { NamesTb.Lines = new List<string>(value).ToArray(); }
        }

        private void BaseDataWizardFm_Load(object sender, EventArgs e)
        {
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        private void BaseDataWizardFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK) return;
            IList<string> names = Names;
            // An empty list keeps the dialog open.
            if (names.Count == 0)
            {
                ExUI.ShowErrInfo("请输入名称，每行一个");
                e.Cancel = true;
                return;
            }
            if (!Prepare())
            {
                e.Cancel = true;
                return;
            }
            int addCount = 0, existCount = 0;
            string err = "";
            for (int i = 0; i < names.Count; i++)
            {
                // The position is counted in the cleaned list, so the third distinct name gets 3.
                T v = NewValue(names[i], i + 1);
                if (IsExist(v))
                {
                    existCount++;
                    continue;
                }
                ValueText<T> vt = Add(v);
                // A failed Add does not stop the loop or cancel the close; its name and message
                // are collected for the summary.
                if (vt.Value != null) addCount++;
                else err += "\n" + names[i] + "：" + vt.Text;
            }
            // E.g. five names with two existing, two added and one failed gives "成功新增：2，名称已存在：2"
            // plus the failure line.
            string text = "成功新增：" + addCount + "，名称已存在：" + existCount;
            if (err == "") ExUI.ShowInfo(text);
            else ExUI.ShowErrInfo(text + "，新增失败：" + err);
        }
    }
}
