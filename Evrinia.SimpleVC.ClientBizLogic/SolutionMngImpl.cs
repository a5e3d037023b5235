/*
 * Each operation that takes a solution first checks that it belongs to the logged-in user, then
 * delegates to the server adapter's solution manager, and after success notifies the module so its
 * open state can react. Export builds two DataTables: one timetable row per class, grouped by
 * grade, and one per teacher, with a column for every enabled time slot. The DataSet is then
 * turned into Excel bytes and can be written to a file. When the exported solution is the one open
 * in the engine, its unsaved lesson-act placements override the stored times.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;
using TorsaRen.Framework.Criterion;
using System.Data;
using Evrinia.SimpleVC.Drawing;
using TorsaRen.Framework.Config;
using TorsaRen.BindToExcel_Aspose;

namespace Evrinia.SimpleVC.ClientBizLogic
{
    class SolutionMngImpl : ISolutionMng_Client
    {
        internal VCClientBizLogicImpl ThisModule
        {
            get;
            private set;
        }
        public SolutionMngImpl(VCClientBizLogicImpl thisModule)
        {
            this.ThisModule = thisModule;
        }

        public ValueText<EnVCSolution> AddSolution(EnVCSolution value)
        {
            // The owner is always set to the logged-in user, whatever the caller supplied.
            value.UserId = ThisModule.LoginInfo.User.AutoId;
            return ThisModule.ServerAdapter.SolutionMng.AddSolution(value);
        }

        public ValueText<bool> DeleteSolution(EnVCSolution value)
        {
            if (value.UserId != ThisModule.LoginInfo.User.AutoId) throw new Exception("UserId不正确");
            ValueText<bool> vt = ThisModule.ServerAdapter.SolutionMng.DeleteSolution(value);
            if (vt.Value) ThisModule.OnDeleteSolution(value);
            return vt;
        }

        public ValueText<bool> DeliverSolution(Model.EnVCSolution solution, string deliverTo)
        {
            if (solution.UserId != ThisModule.LoginInfo.User.AutoId) throw new Exception("UserId不正确");
            // 发布前先保存当前方案
            if (ThisModule.NowSolution != null && solution.AutoId == ThisModule.NowSolution.AutoId)
            {
                // The save happens only when the delivered solution is the one open in the engine,
                // and only if the engine holds unsaved edits.
                if   (ThisModule.Engine.IsModified) ThisModule.Engine.Save();
            }
            ValueText<bool> vt = ThisModule.ServerAdapter.SolutionMng.DeliverSolution(solution, deliverTo);
            // On success this raises the same OnDeleteSolution notification as DeleteSolution, so
            // the client handles a delivered solution as it does a deleted one.
            if (vt.Value) ThisModule.OnDeleteSolution(solution);
            return vt;
        }

        public IList<EnVCSolution> QuerySolution(WhereList where)
        {
            // The UserId filter is appended to the caller's WhereList object itself, so results
            // are always limited to the logged-in user's solutions.
            if (where == null) where = new WhereList();
            where.AddAndNode(new WhereNodeInt("UserId", ThisModule.LoginInfo.User.AutoId));
            return ThisModule.ServerAdapter.SolutionMng.QuerySolution(where);
        }

        public ValueText<EnVCSolution> CloneSolution(EnVCSolution value, string newName, IList<EnVCLessonAct> transientActs)
        {
            if (value.UserId != ThisModule.LoginInfo.User.AutoId) throw new Exception("UserId不正确");
            return ThisModule.ServerAdapter.SolutionMng.CloneSolution(value, newName, transientActs);
        }

        public ValueText<bool> ModifySolution_Schedule(EnVCSolution value)
        {
            if (value.UserId != ThisModule.LoginInfo.User.AutoId) throw new Exception("UserId不正确");
            // The stored copy is read before the change so the old schedule settings can be
            // compared afterwards.
            EnVCSolution nowSln = ThisModule.ServerAdapter.SolutionMng.GetSolution(value.AutoId);
            if (nowSln == null) return new ValueText<bool>(false, "排课方案不存在");
            ValueText<bool> vt = ThisModule.ServerAdapter.SolutionMng.ModifySolution_Schedule(value);
            if (vt.Value)
            {
                // Placements are cleared only when recycle mode, section sizes or active days
                // change, each compared with !=. Editing only other fields passes false to
                // OnModifySolution.
                bool isCleanAct = (value.RecycleMode != nowSln.RecycleMode) || (value.SectionSizeArrRv != nowSln.SectionSizeArrRv) || (value.ActiveDayArrRv != nowSln.ActiveDayArrRv);
                ThisModule.OnModifySolution(value, isCleanAct);
            }
            return vt;
        }

        public EnVCSolution GetSolution(long id)
        {
            EnVCSolution value = ThisModule.ServerAdapter.SolutionMng.GetSolution(id);
            // A solution owned by another user comes back as null, the same as a missing one,
            // instead of throwing.
            if (value != null && value.UserId != ThisModule.LoginInfo.User.AutoId) return null;
            return value;
        }

        public IList<string> CleanUpSolution(EnVCSolution value)
        {
            if (value.UserId != ThisModule.LoginInfo.User.AutoId) throw new Exception("UserId不正确");
            return ThisModule.ServerAdapter.SolutionMng.CleanUpSolution(value);
        }

        /// <summary>
        /// 将 排课方案 导出成 Excel文件
        /// </summary>
        /// <param name="solution">排课方案</param>
        /// <param name="excelFileName">Excel文件名</param>
        /// <returns></returns>
        public ValueText<bool> ExportSolution_Excel(EnVCSolution solution, string excelFileName)
        {
            IList<VcLsnAct> lstLsnAct = null;
            // 如果为本方案则再获取 客户端处于编程中，尚未保存的待排课时安排
            if (ThisModule.NowSolution != null && ThisModule.NowSolution.AutoId == solution.AutoId)
            {
                // Only the open solution has an engine. For any other solution transientActs stays
                // empty and the stored times are used.
                lstLsnAct = ThisModule.Engine.GetModifiedActs();
            }
            List<EnVCLessonAct> transientActs = new List<EnVCLessonAct>();
            if (lstLsnAct != null)
            {
                foreach (VcLsnAct act in lstLsnAct)
                {
                    transientActs.Add(act);
                }
            }
            ValueText<byte[]> vt = ExportSolution_Excel(solution, transientActs);
            // A null payload becomes a failed result carrying the message from the byte export.
            if (vt.Value == null) return new ValueText<bool>(false, vt.Text);
            try
            {
                // FileMode.Create overwrites an existing file. Only errors from opening or writing
                // the file are caught, and they are returned as a failed result with the exception
                // message.
                using (FileStream file = new FileStream(excelFileName, System.IO.FileMode.Create))
                {
                    file.Write(vt.Value, 0, vt.Value.Length);
                    file.Close();
                }
                return new ValueText<bool>(true);
            }
            catch (Exception x)
            {
                return new ValueText<bool>(false, x.Message);
            }
        }

        /// <summary>
        /// 在线资源中发布的网络文件夹名称
        /// </summary>
        /// <param name="value">排课方案</param>
        /// <returns></returns>
        public ValueText<bool> ModifySolution_WebPublish(EnVCSolution value)
        {
            return ThisModule.ServerAdapter.SolutionMng.ModifySolution_WebPublish(value);
        }

        /// <summary>
        /// 获取 将 排课方案 导出成 Excel文件的内容
        /// </summary>
        /// <param name="solution">排课方案</param>
        /// <returns></returns>
        public ValueText<byte[]> ExportSolution_Excel(EnVCSolution solution,
            IList<EnVCLessonAct> transientActs)
        {
            // Display options come from the user's config entry for the export view kind.
            IConfig config = ThisModule.GetUserConfig();
            string strScheduleViewCfg = config.ReadString(
                typeof(ScheduleViewCfg).Name,
                ScheduleViewKind.Export.GetDescription());
            ScheduleViewCfg cfg = new ScheduleViewCfg(strScheduleViewCfg);
            DataSet ds = ExportSolution_DataSet(solution, transientActs, cfg);
            // The DataSet is converted by the Aspose-based BindToExcelImpl, and the stream's
            // contents are returned as bytes.
            return new ValueText<byte[]>(new BindToExcelImpl().DataSetToExcel(ds).ToArray());
        }

        /// <summary>
        /// Lesson and act data come from ThisModule.LessonMng rather than from the solution
        /// argument. Here the solution only supplies enabled times, the time columns and the
        /// recycle mode used for the day text.
        /// </summary>
        DataSet ExportSolution_DataSet(EnVCSolution solution, IList<EnVCLessonAct> transientActs, ScheduleViewCfg config)
        {
            VcSolution sln = new VcSolution(solution);
            // 开展数据
            IEnumerable<EnVCSquadLesson> lstSquadLsn = ThisModule.LessonMng.LessonProvider.EachSquadLesson();
            IEnumerable<EnVCLessonAct> lstLsnAct = ThisModule.LessonMng.LessonProvider.EachSquadLessonAct();
            // ToDictionary throws on duplicate AutoIds, so squad lessons and transient acts must
            // each be unique by AutoId.
            Dictionary<long, EnVCSquadLesson> dictLsnId = lstSquadLsn.ToDictionary(x => x.AutoId);
            Dictionary<long, VcTimeValueMatrix<EnVCSquadLesson>> squadScheduleDict =
                new Dictionary<long, VcTimeValueMatrix<EnVCSquadLesson>>();
            Dictionary<long, VcTimeValueMatrix<EnVCSquadLesson>> teacherScheduleDict =
                new Dictionary<long, VcTimeValueMatrix<EnVCSquadLesson>>();
            Dictionary<long, EnVCLessonAct> transientActsDict =
                transientActs.ToDictionary(x => x.AutoId);
            foreach (EnVCLessonAct act in lstLsnAct)
            {
                int time = act.TimeValue;
                // A transient act overrides the stored time: if act 7 is stored at time X but the
                // engine has moved it to Y, it is placed at Y.
                if (transientActsDict != null && transientActsDict.ContainsKey(act.AutoId)) time = transientActsDict[act.AutoId].TimeValue;
                // 只统计启用的排课时间
                if (sln.TimeIsEnabled(time) == false) continue;
                // Every counted act must reference a squad lesson from the same provider, or the
                // indexer throws KeyNotFoundException.
                EnVCSquadLesson sqdLsn = dictLsnId[act.SquadLessonId];
                AddLsnToSchedule(squadScheduleDict, teacherScheduleDict, time, sqdLsn, act.IsDblLessonAct);
            }
            IDataProviderBaseData bd = ThisModule.BaseDataMng.BaseDataProvider;
            // 创建年级+班级课表
            Dictionary<long, ViewSquadLesson> viewSquadLessonIdDict = 
                new Dictionary<long,ViewSquadLesson>();
            foreach (EnVCSquadLesson lsn in lstSquadLsn)
            {
                // Wrappers built with the base-data provider supply the course, teacher and class
                // names used in cell text. There is one per squad lesson, shared by both tables.
                viewSquadLessonIdDict.Add(lsn.AutoId, new ViewSquadLesson(bd, lsn));
            }
            // 列名
            DataTable sc_Squad = new DataTable("班级课表");
            sc_Squad.Columns.Add(new DataColumn("年级名称", typeof(string)));
            sc_Squad.Columns.Add(new DataColumn("年级序号", typeof(string)));
            sc_Squad.Columns.Add(new DataColumn("班级名称", typeof(string)));
            sc_Squad.Columns.Add(new DataColumn("班级简称", typeof(string)));
            sc_Squad.Columns.Add(new DataColumn("班级序号", typeof(string)));
            foreach (VcTime t in sln.EachTime())
            {
                // There is one column per time from sln.EachTime. The same enumeration fills the
                // cells below, which keeps header and cell positions aligned.
                string name = VcTime.DayToText(t.Day, solution.RecycleMode) + " " + t.Section.GetDescription() + " " + t.SectionsOrder;
                sc_Squad.Columns.Add(name, typeof(string));
            }
            foreach (EnVCGrade grade in bd.EachGrade())
            {
                foreach (EnVCSquad squad in bd.EachSquad())
                {
                    // Classes are emitted grouped by grade in base-data order, and a class with no
                    // placed lesson gets no row.
                    if (squad.GradeId != grade.AutoId) continue;
                    if (squadScheduleDict.ContainsKey(squad.AutoId) == false) continue;
                    VcTimeValueMatrix<EnVCSquadLesson> matrixLsn = squadScheduleDict[squad.AutoId];
                    object[] LineOfData = new object[sc_Squad.Columns.Count];
                    LineOfData[0] = grade.Name;
                    LineOfData[1] = grade.Sequence;
                    LineOfData[2] = squad.Name;
                    LineOfData[3] = squad.ShortName;
                    LineOfData[4] = squad.Sequence;
                    // Cells start after the five fixed columns. colIndex advances even for empty
                    // slots, so each value stays under its own time column.
                    int colIndex = 5;
                    foreach (VcTime t in sln.EachTime())
                    {
                        EnVCSquadLesson sqdLsn = matrixLsn[t];
                        if (sqdLsn != null)
                        {
                            ViewSquadLesson lsn = viewSquadLessonIdDict[sqdLsn.AutoId];
                            string txt =
                                (config.Squad_CourseIsShortName) ? lsn.CourseShortName : lsn.CourseName;
                            // With teacher display on, the cell holds the course name, a CRLF,
                            // then TeacherNames; otherwise it holds the course name alone.
                            txt =
                                (config.Squad_TeacherIsShow) ? txt + "\r\n" + lsn.TeacherNames : txt;
                            LineOfData[colIndex] = txt;
                        }
                        colIndex++;
                    }
                    sc_Squad.Rows.Add(LineOfData);
                }
            }
            // 创建教师表
            DataTable sc_Teacher = new DataTable("教师课表");
            sc_Teacher.Columns.Add(new DataColumn("主授课程", typeof(string)));
            sc_Teacher.Columns.Add(new DataColumn("教师姓名", typeof(string)));
            sc_Teacher.Columns.Add(new DataColumn("教师序号", typeof(string)));
            foreach (VcTime t in sln.EachTime())
            {
                string name = VcTime.DayToText(t.Day, solution.RecycleMode) + " " + t.Section.GetDescription() + " " + t.SectionsOrder;
                sc_Teacher.Columns.Add(name, typeof(string));
            }
            foreach (EnVCTeacher teacher in bd.EachTeacher())
            {
                // Teachers with no placed lesson are skipped. The fixed columns are type text,
                // name and sequence, so cells start at index 3.
                if (teacherScheduleDict.ContainsKey(teacher.AutoId))
                {
                    VcTimeValueMatrix<EnVCSquadLesson> matrixLsn = teacherScheduleDict[teacher.AutoId];
                    object[] LineOfData = new object[sc_Teacher.Columns.Count];
                    LineOfData[0] = teacher.TheTypeText;
                    LineOfData[1] = teacher.Name;
                    LineOfData[2] = teacher.Sequence;
                    int colIndex = 3;
                    foreach (VcTime t in sln.EachTime())
                    {
                        EnVCSquadLesson sqdLsn = matrixLsn[t];
                        if (sqdLsn != null)
                        {
                            ViewSquadLesson lsn = viewSquadLessonIdDict[sqdLsn.AutoId];
                            string txt =
                                (config.Teacher_CourseIsShortName) ? lsn.CourseShortName : lsn.CourseName;
                            // Teacher cells hold the course name and the class names separated by
                            // a space, each in short or full form as configured.
                            txt += " " + ((config.Teacher_SquadIsShortName) ? lsn.SquadShortNames : lsn.SquadNames); 
                            LineOfData[colIndex] = txt;
                        }
                        colIndex++;
                    }
                    sc_Teacher.Rows.Add(LineOfData);
                }

            }//创建教师表结束
            DataSet ds = new DataSet();
            ds.Tables.Add(sc_Squad);
            ds.Tables.Add(sc_Teacher);
            return ds;
        }

        /// <summary>
        /// Writes one lesson into the matrix of each of its classes and each of its teachers,
        /// creating a matrix on first use. A later act at the same slot overwrites the earlier one.
        /// For a double-lesson act the lesson also fills the slot returned by VcTime.GetNext, so an
        /// act at time t occupies both t and the next slot.
        /// </summary>
        private void AddLsnToSchedule(Dictionary<long, VcTimeValueMatrix<EnVCSquadLesson>> squadScheduleDict, Dictionary<long, VcTimeValueMatrix<EnVCSquadLesson>> teacherScheduleDict, int time, EnVCSquadLesson sqdLsn, bool isDblLessonAct)
        {
            foreach (long id in sqdLsn.EachSquadId())
            {
                if (squadScheduleDict.ContainsKey(id) == false) squadScheduleDict.Add(id, new VcTimeValueMatrix<EnVCSquadLesson>());
                squadScheduleDict[id][time] = sqdLsn;
                if (isDblLessonAct)
                {
                    VcTime t = new VcTime(time);
                    t = t.GetNext();
                    squadScheduleDict[id][t.Int32Value] = sqdLsn;
                }
            }
            foreach (long id in sqdLsn.EachTeacherId())
            {
                if (teacherScheduleDict.ContainsKey(id) == false) teacherScheduleDict.Add(id, new VcTimeValueMatrix<EnVCSquadLesson>());
                teacherScheduleDict[id][time] = sqdLsn;
                if (isDblLessonAct)
                {
                    VcTime t = new VcTime(time);
                    t = t.GetNext();
                    teacherScheduleDict[id][t.Int32Value] = sqdLsn;
                }
            }
        }
    }
}
