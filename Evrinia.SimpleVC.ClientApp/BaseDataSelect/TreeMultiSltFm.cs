/*
 * Shows every item from ListAll as a checkable tree grouped under GroupOf's names and returns the
 * checked items through Values when the dialog closes. On load, items whose AutoId matches an
 * entry already in Values start checked. Checking a group node cascades down to its children. On
 * closing, the checked leaves are collected in tree order and checked against MaxCount. The two
 * subclasses only supply the item list and the grouping rule.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataSelect
{
    /// <summary>
    /// 按分组的树形多选：勾选分组即勾选其下全部
    /// </summary>
    public abstract partial class TreeMultiSltFm<T> : Form
        where T : class, IViewEntity
    {
        protected TreeMultiSltFm()
        {
            InitializeComponent();
            // Gives each concrete subclass its own form name, for example "TreeMultiSltFm_Squad",
            // instead of the base name.
            Name = GetType().Name;
        }

        /// <summary>
        /// 初始勾选的值（按AutoId），确定后为勾选的值，其它关闭为NULL
        /// </summary>
        public IList<T> Values { get; set; }

        /// <summary>设置最大值，0为无限制</summary>
        public int MaxCount { get; set; }

        /// <summary>
        /// 全部的项
        /// </summary>
        protected abstract IList<T> ListAll();
        /// <summary>
        /// 项所属分组的名称
        /// </summary>
        protected abstract string GroupOf(T value);

        private void TreeMultiSltFm_Load(object sender, EventArgs e)
        {
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
            // Maps a group name to its top-level node, so groups appear in order of first
            // occurrence. For items X(g1), Y(g2), Z(g1), node g1 comes first and holds X then Z,
            // followed by g2 holding Y.
            var groups = new Dictionary<string, TreeNode>();
            foreach (T item in ListAll())
            {
                string group = GroupOf(item);
                if (!groups.ContainsKey(group))
                    groups.Add(group, MainTv.Nodes.Add(group));
                TreeNode node = groups[group].Nodes.Add(item.Name);
                node.Tag = item;
                // Only leaves are pre-checked. A group whose children are all pre-checked stays
                // unchecked itself.
                node.Checked = Values != null && Values.Any(x => x.AutoId == item.AutoId);
            }
            MainTv.ExpandAll();

            MaxCountLimit.Show(MaxCountLab, MaxCount);
        }

        private void MainTv_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Changes made from code, including the cascade below and the pre-checking on load,
            // arrive with Action Unknown. Returning here stops them from cascading again, so only
            // a user's click on a group spreads down.
            if (e.Action == TreeViewAction.Unknown) return;
            foreach (TreeNode node in e.Node.Nodes)
                node.Checked = e.Node.Checked;
        }

        /// <summary>
        /// 勾选的项，按树中次序
        /// </summary>
        private IList<T> CheckedValues()
        {
            var list = new List<T>();
            // Reads only second-level nodes, so a group's own checkbox never adds an item.
            foreach (TreeNode group in MainTv.Nodes)
                foreach (TreeNode node in group.Nodes)
                    if (node.Checked) list.Add((T)node.Tag);
            return list;
        }

        private void TreeMultiSltFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            IList<T> list = CheckedValues();
            // Values is replaced only when Allows returns true. Then any close other than OK, such
            // as Cancel or the window's close box, sets it to null.
            if (MaxCountLimit.Allows(this, e, MaxCount, list.Count))
                Values = DialogResult == DialogResult.OK ? list : null;
        }
    }

    /// <summary>
    /// 按年级选择班级
    /// </summary>
    public class TreeMultiSltFm_Squad : TreeMultiSltFm<EnVCSquad>
    {
        /// <summary>
        /// Built by the field initializer, so the grade list is loaded once per form instance,
        /// before the constructor body runs.
        /// </summary>
        private readonly IDictionary<long, EnVCGrade> GradeDict = VCApp.BizLogic.BaseDataMng.GradeMng.ListGrade().ToDictionary(x => x.AutoId);

        public TreeMultiSltFm_Squad() { Text = "选择班级"; }

        protected override IList<EnVCSquad> ListAll() => VCApp.BizLogic.BaseDataMng.SquadMng.ListSquad();

        protected override string GroupOf(EnVCSquad value)
        {
            // A squad whose GradeId has no matching grade is placed under the "(无年级)" group.
            return GradeDict.ContainsKey(value.GradeId) ? GradeDict[value.GradeId].Name : "(无年级)";
        }
    }

    /// <summary>
    /// 按主授课程选择教师
    /// </summary>
    public class TreeMultiSltFm_Teacher : TreeMultiSltFm<EnVCTeacher>
    {
        public TreeMultiSltFm_Teacher() { Text = "选择教师"; }

        protected override IList<EnVCTeacher> ListAll() => VCApp.BizLogic.BaseDataMng.TeacherMng.ListTeacher();

        protected override string GroupOf(EnVCTeacher value)
        {
            // Teachers with a null or empty MainCourse share the "(未设主授课程)" group.
            return string.IsNullOrEmpty(value.MainCourse) ? "(未设主授课程)" : value.MainCourse;
        }
    }
}
