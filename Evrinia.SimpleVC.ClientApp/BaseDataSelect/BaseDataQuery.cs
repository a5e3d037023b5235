/*
 * Describes each kind of base data the single and multi select forms offer: a display name, the
 * grid binding name, a query panel and a name query. The generic class wraps a query delegate;
 * TeacherQuery overrides the panel and query to add a main-course filter, and the static
 * BaseDataQuery class builds the grade, squad, classroom and course instances. MaxCountLimit holds
 * the checks the multi-select form uses on load and on closing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataSelect
{
    /// <summary>
    /// 单选、多选窗体所选的一种基础数据：名称、查询面板与按名称的查询
    /// </summary>
    public class BaseDataQuery<T>
        where T : class, IViewEntity
    {
        /// <summary>
        /// Null for TeacherQuery, which overrides Query and never calls it.
        /// </summary>
        private readonly Func<string, IList<T>> ByName;

        public BaseDataQuery(string dataName, Func<string, IList<T>> byName)
        {
            DataName = dataName;
            ByName = byName;
        }

        /// <summary>
        /// 数据名称，用于表格导出，如“班级”
        /// </summary>
        public string DataName { get; }

        /// <summary>
        /// 表格绑定的名称：方案名_数据名称
        /// </summary>
        public string BindName => VCApp.BizLogic.NowSolution.Name + "_" + DataName;

        /// <summary>
        /// 查询面板，教师的可按主授课程
        /// </summary>
        public virtual NameQueryPanel NewQueryPanel()
        {
            return new NameQueryPanel();
        }

        /// <summary>
        /// 窗体建好之后
        /// </summary>
        public virtual void Created() { }

        /// <summary>
        /// 窗体载入时，查询之前
        /// </summary>
        public virtual void Loading() { }

        /// <summary>
        /// 按名称查询，空名称为全部
        /// </summary>
        public virtual IList<T> Query(string name) => ByName(name);
    }

    /// <summary>
    /// 教师，可只查主授课程为MainCourse的教师
    /// </summary>
    class TeacherQuery : BaseDataQuery<EnVCTeacher>
    {
        /// <summary>
        /// Set by NewQueryPanel; Created, Loading and Query dereference it, so the form must build
        /// its panel first, as InitializeComponent does.
        /// </summary>
        private NameQueryPanel_Tch Panel;

        public TeacherQuery() : base("教师", null) { }

        /// <summary>
        /// 主授课程，可为NULL
        /// </summary>
        public EnVCCourse MainCourse { get; set; }

        public override NameQueryPanel NewQueryPanel() => Panel = new NameQueryPanel_Tch();
        public override void Created() => Panel.Height = 84;
        public override void Loading() => Panel.MainCourse = MainCourse;

        public override IList<EnVCTeacher> Query(string name)
        {
            // When the panel's main-course option is off, a null course is passed, as the
            // management form's all-courses item does.
            return VCApp.BizLogic.BaseDataMng.TeacherMng.Query(name, Panel.IsMainCourse ? MainCourse : null);
        }
    }

    /// <summary>
    /// 年级、班级、场地、课程
    /// </summary>
    static class BaseDataQuery
    {
        public static BaseDataQuery<EnVCGrade> Grade() => new BaseDataQuery<EnVCGrade>("年级", name => VCApp.BizLogic.BaseDataMng.GradeMng.Query(name));
        public static BaseDataQuery<EnVCSquad> Squad() => new BaseDataQuery<EnVCSquad>("班级", name => WithGradeName(VCApp.BizLogic.BaseDataMng.SquadMng.Query(name)));
        public static BaseDataQuery<EnVCClassroom> Classroom() => new BaseDataQuery<EnVCClassroom>("教室", name => VCApp.BizLogic.BaseDataMng.ClassroomMng.Query(name));
        public static BaseDataQuery<EnVCCourse> Course() => new BaseDataQuery<EnVCCourse>("课程", name => VCApp.BizLogic.BaseDataMng.CourseMng.Query(name));

        /// <summary>
        /// 按GradeId填写显示用的年级名称
        /// </summary>
        private static IList<EnVCSquad> WithGradeName(IList<EnVCSquad> squads)
        {
            // Grades are keyed by AutoId; a squad whose GradeId has no grade gets a null
            // GradeName. The squads are filled in place and the same list is returned.
            IDictionary<long, EnVCGrade> grades = VCApp.BizLogic.BaseDataMng.GradeMng.ListGrade().ToDictionary(x => x.AutoId);
            foreach (EnVCSquad sqd in squads)
                sqd.GradeName = grades.ContainsKey(sqd.GradeId) ? grades[sqd.GradeId].Name : null;
            return squads;
        }
    }

    /// <summary>
    /// 多选的数量限制，0为无限制
    /// </summary>
    static class MaxCountLimit
    {
        /// <summary>
        /// 载入时：有限制时显示于lab之后，否则隐藏lab
        /// </summary>
        public static void Show(Label lab, int maxCount)
        {
            // Example: maxCount 5 turns 数量限制： into 数量限制：5; zero or negative hides the label.
            if (maxCount > 0)
                lab.Text += maxCount;
            else
                lab.Visible = false;
        }

        /// <summary>
        /// 关闭时：确定而选择数超过限制则提示并取消关闭，返回false
        /// </summary>
        public static bool Allows(Form fm, FormClosingEventArgs e, int maxCount, int count)
        {
            // Only OK is checked, so cancelling always closes; with maxCount 3 and 4 checked, OK
            // shows the error and keeps the form open.
            if (fm.DialogResult == DialogResult.OK && maxCount > 0 && count > maxCount)
            {
                ExUI.ShowErrInfo("选择数不得大于：" + maxCount);
                e.Cancel = true;
                return false;
            }
            return true;
        }
    }
}
