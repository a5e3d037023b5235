/*
 * CommonLsnQueryUc is a query panel with four code-picker criteria: lesson kind, course, grade and
 * squad. Their item lists are filled on demand from BaseDataProvider, and Filtrate applies the
 * resulting WhereList to a sequence of EnVCSquadLesson. BaseDataProvider must be assigned before
 * the pickers load, because while it is null each LoadItems handler adds nothing. Choosing a grade
 * hands its code to the squad picker's ParentItem, which narrows the squad list that loads
 * afterwards.
 */
using TorsaRen.Extend;
using TorsaRen.Framework;
using TorsaRen.Framework.Criterion;
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.Drawing
{
    public partial class CommonLsnQueryUc : WhereControlPanel
    {
        public CommonLsnQueryUc()
        {
            InitializeComponent();
        }


        /// <summary>
        /// 基础数据资料
        /// </summary>
        public IDataProviderBaseData BaseDataProvider { get; set; }

        private void CourseWhere_LoadItems(object sender, WhereCodeEventArgsInt e)
        {
            if (BaseDataProvider == null) return;
            // An item shows only the name when it equals the short name; otherwise it shows
            // "Name(ShortName)". For example, a course with Name "Mathematics" and ShortName
            // "Math" shows as "Mathematics(Math)".
            foreach (EnVCCourse course in BaseDataProvider.EachCourse())
                e.Value.Add(new ValueText<long>(course.AutoId,
                                       course.Name == course.ShortName
                                           ? course.Name
                                           : course.Name + "(" + course.ShortName + ")"));
        }

        private void LsnKindWhereCtl_LoadItems(object sender, WhereCodeEventArgsInt e)
        {
            if (BaseDataProvider == null) return;
            // Items come from the LessonKind enum descriptions, and each value is the enum's int
            // code widened to long. Filtrate casts that code back to LessonKind when it compares.
            foreach (ValueText<LessonKind> vt in ExEnum.ListDescription<LessonKind>())
                e.Value.Add(new ValueText<long>((int)vt.Value, vt.Text));
        }

        private void GradeWhere_LoadItems(object sender, WhereCodeEventArgsInt e)
        {
            if (BaseDataProvider == null) return;
            foreach (var grade in BaseDataProvider.EachGrade())
                e.Value.Add(new ValueText<long>(grade.AutoId, grade.Name));
        }
        private void SquadWhere_LoadItems(object sender, WhereCodeEventArgsInt e)
        {
            if (BaseDataProvider == null) return;
            // ParentItem holds the grade code set by GradeWhere_WhereChanged, and 0 is passed to
            // TryToInt64 as the fallback. When parentId is 0 the grade test is skipped and every
            // squad is listed.
            long parentId = SquadWhere.ParentItem.TryToInt64(0L);
            foreach (var squad in BaseDataProvider.EachSquad())
                if (parentId == 0 || squad.GradeId == parentId)
                    e.Value.Add(new ValueText<long>(squad.AutoId,
                                           squad.Name == squad.ShortName ? squad.Name : squad.Name + "(" + squad.ShortName + ")"));
        }

        private void GradeWhere_WhereChanged(object sender, WhereNodeEventArgs e)
        {
            if (BaseDataProvider == null) return;
            // Storing the chosen grade's code here scopes the squads that SquadWhere_LoadItems
            // adds later to that grade.
            SquadWhere.ParentItem = (e.Value as WhereNodeCodeInt).CompareValue;
        }

        #region 筛选

        /// <summary>
        /// 筛选
        /// </summary>
        /// <param name="values"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public IEnumerable<EnVCSquadLesson> Filtrate(IEnumerable<EnVCSquadLesson> values, WhereList where)
        {
            // Each criterion that is present and enabled narrows datas in turn, and a missing or
            // disabled node leaves the sequence as it is. With no enabled nodes, values comes back
            // unchanged.
            IEnumerable<EnVCSquadLesson> datas = values;
            //类型筛选
            WhereNodeCodeInt LessonKindWhere = where["LessonKind"] as WhereNodeCodeInt;
            if (LessonKindWhere != null && LessonKindWhere.Enabled)
                datas = datas.Where(x => x.LessonKind == (LessonKind)LessonKindWhere.CompareValue);
            //课程筛选
            WhereNodeCodeInt courseWhere = where["CourseId"] as WhereNodeCodeInt;
            if (courseWhere != null && courseWhere.Enabled)
                datas = datas.Where(x => x.CourseId == courseWhere.CompareValue);
            //班级筛选只筛选选择年级下的班级
            WhereNodeCodeInt gradeWhere = where["GradeId"] as WhereNodeCodeInt;
            WhereNodeCodeInt squadWhere = where["SquadId"] as WhereNodeCodeInt;
            // Grade and squad filters are exclusive. The grade test runs only when no squad
            // criterion is enabled, so an enabled squad wins: with grade 3 and squad 12 both
            // enabled, only lessons that include squad 12 are kept.
            if (gradeWhere != null && gradeWhere.Enabled && (squadWhere == null || !squadWhere.Enabled))
            {
                // This collects the ids of all squads in the chosen grade, and a lesson is kept if
                // any of its squad ids is in that set. Unlike the LoadItems handlers, this branch
                // reads BaseDataProvider without a null check.
                HashSet20<long> squadIdSet = BaseDataProvider.EachSquad().Where(x => x.GradeId == gradeWhere.CompareValue)
                    .ToHashSet(x => x.AutoId);
                datas = datas.Where(x => squadIdSet.Overlaps(x.EachSquadId().ToHashSet()));
            }
            else if (squadWhere != null && squadWhere.Enabled)
            {
                datas = datas.Where(x => x.EachSquadId().ToHashSet().Contains(squadWhere.CompareValue));
            }
            return datas;
        }

        #endregion

    }
}
