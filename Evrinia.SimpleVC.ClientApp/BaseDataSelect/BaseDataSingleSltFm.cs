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
    /// 基础数据单选：查询、双击或确定选中当前行；AllowNull时可“不选”返回NULL
    /// </summary>
    public abstract partial class BaseDataSingleSltFm<T> : Form
        where T : class, IViewEntity
    {
        private IGridViewBind<T> Bind;
        private bool IsNone;

        /// <summary>
        /// 所选的数据
        /// </summary>
        protected readonly BaseDataQuery<T> Source;

        protected BaseDataSingleSltFm(BaseDataQuery<T> source)
        {
            Source = source;
            InitializeComponent();
            Name = GetType().Name;
            Source.Created();
        }

        /// <summary>
        /// 是否允许不选
        /// </summary>
        public bool AllowNull { get; set; }

        /// <summary>
        /// 初始选中的值（按AutoId），确定后为选中的值
        /// </summary>
        public T Value { get; set; }

        private NameQueryPanel NewQueryPanel() => Source.NewQueryPanel();

        private void BaseDataSingleSltFm_Load(object sender, EventArgs e)
        {
            Source.Loading();
            Bind = new GridViewBind<T>(MainGrid, VCApp.UserConfig, VCApp.BindToExcel);
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
            NoneBtn.Visible = AllowNull;
            QueryUc.DoQuery();
        }

        private void QueryUc_Query(object sender, QueryEventArgs e)
        {
            T current = Bind.Current ?? Value;
            Bind.Binding(Source.Query(e.Value), Source.BindName);
            // 保持原选中的行
            for (int i = 0; current != null && i < Bind.Count; i++)
                if (Bind.DataSource[i].AutoId == current.AutoId) Bind.Position = i;
        }

        private void NoneBtn_Click(object sender, EventArgs e)
        {
            IsNone = true;
            DialogResult = DialogResult.OK;
        }

        private void MainGrid_DoubleClick(object sender, EventArgs e)
        {
            if (Bind.Current != null) DialogResult = DialogResult.OK;
        }

        private void BaseDataSingleSltFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK) return;
            T value = IsNone ? null : Bind.Current;
            if (value == null && !AllowNull)
            {
                ExUI.ShowErrInfo("请选择一项");
                e.Cancel = true;
                return;
            }
            Value = value;
        }
    }

    /// <summary>
    /// 年级单选
    /// </summary>
    public class GradeSingleSltFm : BaseDataSingleSltFm<EnVCGrade>
    {
        public GradeSingleSltFm() : base(BaseDataQuery.Grade()) { Text = "选择年级"; }
    }

    /// <summary>
    /// 班级单选
    /// </summary>
    public class SquadSingleSltFm : BaseDataSingleSltFm<EnVCSquad>
    {
        public SquadSingleSltFm() : base(BaseDataQuery.Squad()) { Text = "选择班级"; }
    }

    /// <summary>
    /// 场地单选
    /// </summary>
    public class ClassroomSingleSltFm : BaseDataSingleSltFm<EnVCClassroom>
    {
        public ClassroomSingleSltFm() : base(BaseDataQuery.Classroom()) { Text = "选择场地"; }
    }

    /// <summary>
    /// 课程单选
    /// </summary>
    public class CourseSingleSltFm : BaseDataSingleSltFm<EnVCCourse>
    {
        public CourseSingleSltFm() : base(BaseDataQuery.Course()) { Text = "选择课程"; }
    }

    /// <summary>
    /// 教师单选，可只查主授课程为MainCourse的教师
    /// </summary>
    public class TeacherSingleSltFm : BaseDataSingleSltFm<EnVCTeacher>
    {
        public TeacherSingleSltFm() : base(new TeacherQuery()) { Text = "选择教师"; }

        /// <summary>
        /// 主授课程，可为NULL
        /// </summary>
        public EnVCCourse MainCourse
        {
            get { return ((TeacherQuery)Source).MainCourse; }
            set { ((TeacherQuery)Source).MainCourse = value; }
        }
    }
}
