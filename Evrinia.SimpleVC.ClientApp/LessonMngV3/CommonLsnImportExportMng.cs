/*
 * Turns the current solution's special lessons into export rows, replacing every course, class,
 * teacher and classroom id with its name. Each lesson yields one row with up to six classes, four
 * teachers and four classrooms. Ids that the base data cannot resolve become null names rather
 * than errors.
 */
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    /// <summary>
    /// 特殊课务导出
    /// </summary>
    public class CommonLsnImportExportMng
    {
        /// <summary>
        /// 当前方案的特殊课务，每个一行，编号换为名称
        /// </summary>
        public IList<EtpCommonLsn> BuildExportData()
        {
            IDataProviderBaseData bd = VCApp.BizLogic.BaseDataMng.BaseDataProvider;
            var rows = new List<EtpCommonLsn>();
            foreach (EnVCSquadLesson lsn in VCApp.BizLogic.LessonMng.ListCommonLesson())
            {
                EnVCCourse course = bd.TryGetCourse(lsn.CourseId);
                // Order is read before the row is added, so orders run 1, 2, 3 in list order.
                // Every row starts enabled, and the lesson kind is exported as its description
                // text.
                rows.Add(new EtpCommonLsn
                {
                    IsEnabled = true,
                    Order = rows.Count + 1,
                    LessonKind = lsn.LessonKind.GetDescription(),
                    CourseName = course == null ? null : course.Name,
                    LessonCount = lsn.LessonActCount,
                    DblLessonCount = lsn.DblLessonActCount,
                    Squad1Name = Name(bd.TryGetSquad(lsn.Squad1Id)),
                    Squad2Name = Name(bd.TryGetSquad(lsn.Squad2Id)),
                    Squad3Name = Name(bd.TryGetSquad(lsn.Squad3Id)),
                    Squad4Name = Name(bd.TryGetSquad(lsn.Squad4Id)),
                    Squad5Name = Name(bd.TryGetSquad(lsn.Squad5Id)),
                    Squad6Name = Name(bd.TryGetSquad(lsn.Squad6Id)),
                    Teacher1Name = Name(bd.TryGetTeacher(lsn.Teacher1Id)),
                    Teacher2Name = Name(bd.TryGetTeacher(lsn.Teacher2Id)),
                    Teacher3Name = Name(bd.TryGetTeacher(lsn.Teacher3Id)),
                    Teacher4Name = Name(bd.TryGetTeacher(lsn.Teacher4Id)),
                    Classroom1Name = Name(bd.TryGetClassroom(lsn.Classroom1Id)),
                    Classroom2Name = Name(bd.TryGetClassroom(lsn.Classroom2Id)),
                    Classroom3Name = Name(bd.TryGetClassroom(lsn.Classroom3Id)),
                    Classroom4Name = Name(bd.TryGetClassroom(lsn.Classroom4Id)),
                });
            }
            return rows;
        }

        /// <summary>
        /// Null when the lookup found nothing, so an unused or unknown slot leaves its name null;
        /// for example, a lesson with only Squad1Id set gets null for Squad2Name to Squad6Name.
        /// </summary>
        static string Name(IViewEntity entity)
        {
            return entity == null ? null : entity.Name;
        }
    }
}
