/*
 * Builds in-memory data containers by hand and queries them through the provider interfaces,
 * checking lookups by id, by grade and by squad, and what unknown ids return. The last test checks
 * how solution settings turn into enabled time codes.
 */
using System.Collections.Generic;
using System.Linq;
using Evrinia.SimpleVC.Model;
using Xunit;

namespace SimpleVC.Tests
{
    public class ModelProviderTests
    {
        [Fact]
        public void LessonProviderFindsLessonsByIdGradeAndSquad()
        {
            var gradeLsn = new EnVCGradeLesson { AutoId = 11, GradeId = 1 };
            var squadLsn = new EnVCSquadLesson { AutoId = 21, GradeLessonId = 11, Squad1Id = 5 };
            // A common lesson that names its squads in SquadIdList instead of Squad1Id; it counts
            // as combined and leaves Squad3Id at 0.
            var commonLsn = new EnVCSquadLesson { AutoId = 22, SquadIdList = new List<long> { 5, 6 } };
            var fixedAct = new EnVCGradeFixedLsnAct { AutoId = 31, GradeLessonId = 11, TimeValue = 112 };
            var ctn = new DataContainerLesson();
            ctn.GradeLessonList.Add(gradeLsn);
            ctn.SquadLessonList.AddRange(new[] { squadLsn, commonLsn });
            ctn.LessonActList.Add(new EnVCLessonAct { AutoId = 41, SquadLessonId = 21 });
            ctn.GradeFixedLessonList.Add(fixedAct);

            IDataProviderLesson provider = new DataProviderLessonImpl(ctn);

            Assert.Same(squadLsn, provider.TryGetSquadLesson(21));
            // Unknown ids give null rather than throwing.
            Assert.Null(provider.TryGetSquadLesson(99));
            Assert.Null(provider.TryGetLessonAct(99));
            Assert.Equal(new[] { fixedAct }, provider.GetGradeFixedLessonActs(new EnVCGrade { AutoId = 1 }));
            // A grade with no fixed acts gives null, not an empty list.
            Assert.Null(provider.GetGradeFixedLessonActs(new EnVCGrade { AutoId = 2 }));
            Assert.Equal(new[] { commonLsn }, provider.ListCommonLsn());
            // EachSquadId covers both Squad1Id and SquadIdList, so squad 5 finds both lessons and
            // squad 6 only the common one.
            Assert.Equal(new[] { squadLsn, commonLsn }, provider.EachSquadLesson().Where(x => x.EachSquadId().Contains(5L)));
            Assert.Equal(new[] { commonLsn }, provider.EachSquadLesson().Where(x => x.EachSquadId().Contains(6L)));
            Assert.True(commonLsn.IsCombinaLsn);
            Assert.Equal(0L, commonLsn.Squad3Id);
        }

        [Fact]
        public void BaseDataProviderFindsEntitiesByIdAndAGradesSquads()
        {
            var ctn = new DataContainerBaseData();
            ctn.GradeList.Add(new EnVCGrade { AutoId = 1, Name = "初一" });
            ctn.SquadList.AddRange(new[] {
                new EnVCSquad { AutoId = 5, GradeId = 1 }, new EnVCSquad { AutoId = 6, GradeId = 0 }, new EnVCSquad { AutoId = 7, GradeId = 1 } });
            ctn.CourseList.Add(new EnVCCourse { AutoId = 9, Name = "数学" });

            IDataProviderBaseData provider = new DataProviderBaseDataImpl(ctn);

            Assert.Equal("初一", provider.TryGetGrade(1).Name);
            Assert.Equal("数学", provider.TryGetCourse(9).Name);
            // Lookups are per type: 9 is a course id, not a squad's, and 5 a squad id, not a
            // teacher's.
            Assert.Null(provider.TryGetSquad(9));
            Assert.Null(provider.TryGetTeacher(5));
            // The squad with GradeId 0 is left out, and the order follows insertion.
            Assert.Equal(new long[] { 5, 7 }, provider.EachSquad().Where(x => x.GradeId == 1).Select(x => x.AutoId));
        }

        [Fact]
        public void SolutionSettingsGiveTheEnabledTimes()
        {
            var sln = new EnVCSolution { SectionSizeArrRv = "0,4,2,0", ActiveDayArrRv = "1,3" };

            var times = new VcSolution(sln).EachTime().Select(t => t.Int32Value).ToList();
            // The list was taken before this change, so it reflects the default mode; the checks
            // below run under SDWeeks.
            sln.RecycleMode = ScheduleRecycleMode.SDWeeks;

            // Worked example: days 1 and 3, group 1 with 4 sections and group 2 with 2, give codes
            // day·100 + group·10 + section: 111 to 114, 121 and 122, then the same for day 3, 12
            // in all.
            Assert.Equal(new[] { 111, 112, 113, 114, 121, 122, 311, 312, 313, 314, 321, 322 }, times);
            // Under SDWeeks the code 1021 is enabled and 1023 is not; 0 is never enabled.
            Assert.True(new VcSolution(sln).TimeIsEnabled(1021));
            Assert.False(new VcSolution(sln).TimeIsEnabled(1023));
            Assert.False(new VcSolution(sln).TimeIsEnabled(0));
        }
    }
}
