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

        protected BaseDataSingleSltFm()
        {
            InitializeComponent();
            Name = GetType().Name;
        }

        /// <summary>
        /// 是否允许不选
        /// </summary>
        public bool AllowNull { get; set; }

        /// <summary>
        /// 初始选中的值（按AutoId），确定后为选中的值
        /// </summary>
        public T Value { get; set; }

        /// <summary>
        /// 数据名称，用于表格导出，如“课程”
        /// </summary>
        protected abstract string DataName { get; }
        /// <summary>
        /// 按名称查询，空名称为全部
        /// </summary>
        protected abstract IList<T> Query(string name);

        /// <summary>
        /// 查询面板，教师的可按主授课程
        /// </summary>
        protected virtual NameQueryPanel NewQueryPanel()
        {
            return new NameQueryPanel();
        }

        private void BaseDataSingleSltFm_Load(object sender, EventArgs e)
        {
            Bind = new GridViewBind<T>(MainGrid, VCApp.UserConfig, VCApp.BindToExcel);
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
            NoneBtn.Visible = AllowNull;
            QueryUc.DoQuery();
        }

        private void QueryUc_Query(object sender, QueryEventArgs e)
        {
            T current = Bind.Current ?? Value;
            Bind.Binding(Query(e.Value), VCApp.BizLogic.NowSolution.Name + "_" + DataName);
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
        public GradeSingleSltFm() { Text = "选择年级"; }
        protected override string DataName => "年级";
        protected override IList<EnVCGrade> Query(string name) => VCApp.BizLogic.BaseDataMng.GradeMng.Query(name);
    }

    /// <summary>
    /// 班级单选
    /// </summary>
    public class SquadSingleSltFm : BaseDataSingleSltFm<EnVCSquad>
    {
        public SquadSingleSltFm() { Text = "选择班级"; }
        protected override string DataName => "班级";
        protected override IList<EnVCSquad> Query(string name) => WithGradeName(VCApp.BizLogic.BaseDataMng.SquadMng.Query(name));

        /// <summary>
        /// 按GradeId填写显示用的年级名称
        /// </summary>
        internal static IList<EnVCSquad> WithGradeName(IList<EnVCSquad> squads)
        {
            IDictionary<long, EnVCGrade> grades = VCApp.BizLogic.BaseDataMng.GradeMng.ListGrade().ToDictionary(x => x.AutoId);
            foreach (EnVCSquad sqd in squads)
                sqd.GradeName = grades.ContainsKey(sqd.GradeId) ? grades[sqd.GradeId].Name : null;
            return squads;
        }
    }

    /// <summary>
    /// 场地单选
    /// </summary>
    public class ClassroomSingleSltFm : BaseDataSingleSltFm<EnVCClassroom>
    {
        public ClassroomSingleSltFm() { Text = "选择场地"; }
        protected override string DataName => "教室";
        protected override IList<EnVCClassroom> Query(string name) => VCApp.BizLogic.BaseDataMng.ClassroomMng.Query(name);
    }

    /// <summary>
    /// 课程单选
    /// </summary>
    public class CourseSingleSltFm : BaseDataSingleSltFm<EnVCCourse>
    {
        public CourseSingleSltFm() { Text = "选择课程"; }
        protected override string DataName => "课程";
        protected override IList<EnVCCourse> Query(string name) => VCApp.BizLogic.BaseDataMng.CourseMng.Query(name);
    }

    /// <summary>
    /// 教师单选，可只查主授课程为MainCourse的教师
    /// </summary>
    public class TeacherSingleSltFm : BaseDataSingleSltFm<EnVCTeacher>
    {
        public TeacherSingleSltFm()
        {
            Text = "选择教师";
            QueryUc.Height = 84;
        }

        /// <summary>
        /// 主授课程，可为NULL
        /// </summary>
        public EnVCCourse MainCourse { get; set; }

        protected override string DataName => "教师";
        protected override NameQueryPanel NewQueryPanel() => new NameQueryPanel_Tch();

        protected override void OnLoad(EventArgs e)
        {
            ((NameQueryPanel_Tch)QueryUc).MainCourse = MainCourse;
            base.OnLoad(e);
        }

        protected override IList<EnVCTeacher> Query(string name)
        {
            return VCApp.BizLogic.BaseDataMng.TeacherMng.Query(name, ((NameQueryPanel_Tch)QueryUc).IsMainCourse ? MainCourse : null);
        }
    }
}
