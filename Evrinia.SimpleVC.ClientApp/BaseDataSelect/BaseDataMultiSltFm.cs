/*
 * Provides a checkbox multi-select dialog over one kind of base data, with the kind supplied as a
 * BaseDataQuery that builds the query panel and runs each query. The constructor and load handler
 * call into the query object in a fixed order: panel creation during InitializeComponent, Created
 * right after it, Loading before the first query. Checked items survive requeries, and on closing
 * the checked count is tested against MaxCount before Values is set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataSelect
{
    /// <summary>
    /// 基础数据多选，仿CourseMultiSltFm：勾选的项在查询后保留，确定时检查数量限制
    /// </summary>
    public abstract partial class BaseDataMultiSltFm<T> : Form
        where T : class, IViewEntity
    {
        private GridCheckBind<T> Bind;

        /// <summary>
        /// 所选的数据
        /// </summary>
        protected readonly BaseDataQuery<T> Source;

        protected BaseDataMultiSltFm(BaseDataQuery<T> source)
        {
            // Source must be set before InitializeComponent, which builds QueryUc through
            // NewQueryPanel; Created runs after it because TeacherQuery's Created uses the panel
            // made there.
            Source = source;
            InitializeComponent();
            Name = GetType().Name;
            Source.Created();
        }

        /// <summary>
        /// 初始勾选的值（按AutoId），确定后为勾选的值，其它关闭为NULL
        /// </summary>
        public IList<T> Values { get; set; }

        /// <summary>设置最大值，0为无限制</summary>
        public int MaxCount { get; set; }

        private NameQueryPanel NewQueryPanel() => Source.NewQueryPanel();

        private void BaseDataMultiSltFm_Load(object sender, EventArgs e)
        {
            Source.Loading();
            Bind = new GridCheckBind<T>(MainGrid, VCApp.UserConfig, VCApp.BindToExcel);
            Bind.Comparison = BaseDataSelectCommon.BaseDataComparison;
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
            Bind.Binding(Source.Query(""), Source.BindName);
            if (Values != null)
                Bind.SelectedObjects = Values;

            MaxCountLimit.Show(MaxCountLab, MaxCount);
        }

        private void QueryUc_Query(object sender, QueryEventArgs e)
        {
            // 已勾选的项保留在前，查询结果中不再重复
            IList<T> selected = Bind.SelectedObjects;
            // Example: with A (AutoId 1) checked and a query returning B (2) and A (1), the grid
            // shows A then B, and A is checked again after rebinding.
            IList<T> list = new List<T>(selected);
            foreach (T item in Source.Query(e.Value))
                if (!selected.Any(x => x.AutoId == item.AutoId)) list.Add(item);
            Bind.Binding(list, Source.BindName);
            Bind.SelectedObjects = selected;
        }

        private void BaseDataMultiSltFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When Allows refuses, closing is cancelled and Values keeps its old value; otherwise
            // OK stores the checked items and any other result stores null.
            if (MaxCountLimit.Allows(this, e, MaxCount, Bind.SelectedObjects.Count))
                Values = DialogResult == DialogResult.OK ? Bind.SelectedObjects : null;
        }

        private void MainGrid_DoubleClick(object sender, EventArgs e)
        {
            Bind.CurrentSelected = !Bind.CurrentSelected;
        }
    }

    /// <summary>
    /// 年级多选
    /// </summary>
    public class GradeMultiSltFm : BaseDataMultiSltFm<EnVCGrade>
    {
        public GradeMultiSltFm() : base(BaseDataQuery.Grade()) { Text = "年级多选"; }
    }

    /// <summary>
    /// 班级多选
    /// </summary>
    public class SquadMultiSltFm : BaseDataMultiSltFm<EnVCSquad>
    {
        public SquadMultiSltFm() : base(BaseDataQuery.Squad()) { Text = "班级多选"; }
    }

    /// <summary>
    /// 场地多选
    /// </summary>
    public class ClassroomMultiSltFm : BaseDataMultiSltFm<EnVCClassroom>
    {
        public ClassroomMultiSltFm() : base(BaseDataQuery.Classroom()) { Text = "场地多选"; }
    }

    /// <summary>
    /// 教师多选，可只查主授课程为MainCourse的教师
    /// </summary>
    public class TeacherMultiSltFm : BaseDataMultiSltFm<EnVCTeacher>
    {
        public TeacherMultiSltFm() : base(new TeacherQuery()) { Text = "教师多选"; }

        /// <summary>
        /// 主授课程，可为NULL
        /// </summary>
        public EnVCCourse MainCourse
        {
            get { return ((TeacherQuery)Source).MainCourse; }
            // Set this before the form loads, because TeacherQuery.Loading copies it into the
            // query panel.
            set { ((TeacherQuery)Source).MainCourse = value; }
        }
    }
}
