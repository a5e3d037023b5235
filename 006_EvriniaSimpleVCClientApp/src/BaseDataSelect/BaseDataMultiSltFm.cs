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

        protected BaseDataMultiSltFm()
        {
            InitializeComponent();
            Name = GetType().Name;
        }

        /// <summary>
        /// 初始勾选的值（按AutoId），确定后为勾选的值，其它关闭为NULL
        /// </summary>
        public IList<T> Values { get; set; }

        /// <summary>设置最大值，0为无限制</summary>
        public int MaxCount { get; set; }

        /// <summary>
        /// 数据名称，用于表格导出，如“班级”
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

        private void BaseDataMultiSltFm_Load(object sender, EventArgs e)
        {
            Bind = new GridCheckBind<T>(MainGrid, VCApp.UserConfig, VCApp.BindToExcel);
            Bind.Comparison = BaseDataSelectCommon.BaseDateComparison;
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
            Bind.Binding(Query(""), VCApp.BizLogic.NowSolution.Name + "_" + DataName);
            if (Values != null)
                Bind.SelectedObjects = Values;

            if (MaxCount > 0)
                MaxCountLab.Text += MaxCount;
            else
                MaxCountLab.Visible = false;
        }

        private void QueryUc_Query(object sender, QueryEventArgs e)
        {
            // 已勾选的项保留在前，查询结果中不再重复
            IList<T> selected = Bind.SelectedObjects;
            IList<T> list = new List<T>(selected);
            foreach (T item in Query(e.Value))
                if (!selected.Any(x => x.AutoId == item.AutoId)) list.Add(item);
            Bind.Binding(list, VCApp.BizLogic.NowSolution.Name + "_" + DataName);
            Bind.SelectedObjects = selected;
        }

        private void BaseDataMultiSltFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK && MaxCount > 0 && Bind.SelectedObjects.Count > MaxCount)
            {
                ExUI.ShowErrInfo("选择数不得大于：" + MaxCount);
                e.Cancel = true;
            }
            else
            {
                Values = DialogResult == DialogResult.OK ? Bind.SelectedObjects : null;
            }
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
        public GradeMultiSltFm() { Text = "年级多选"; }
        protected override string DataName => "年级";
        protected override IList<EnVCGrade> Query(string name) => VCApp.BizLogic.BaseDataMng.GradeMng.Query(name);
    }

    /// <summary>
    /// 班级多选
    /// </summary>
    public class SquadMultiSltFm : BaseDataMultiSltFm<EnVCSquad>
    {
        public SquadMultiSltFm() { Text = "班级多选"; }
        protected override string DataName => "班级";
        protected override IList<EnVCSquad> Query(string name) => SquadSingleSltFm.WithGradeName(VCApp.BizLogic.BaseDataMng.SquadMng.Query(name));
    }

    /// <summary>
    /// 场地多选
    /// </summary>
    public class ClassroomMultiSltFm : BaseDataMultiSltFm<EnVCClassroom>
    {
        public ClassroomMultiSltFm() { Text = "场地多选"; }
        protected override string DataName => "教室";
        protected override IList<EnVCClassroom> Query(string name) => VCApp.BizLogic.BaseDataMng.ClassroomMng.Query(name);
    }

    /// <summary>
    /// 教师多选，可只查主授课程为MainCourse的教师
    /// </summary>
    public class TeacherMultiSltFm : BaseDataMultiSltFm<EnVCTeacher>
    {
        public TeacherMultiSltFm()
        {
            Text = "教师多选";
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
