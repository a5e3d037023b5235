/*
 * Moves two spreadsheet sheets between the lesson data and Excel: one holds lesson counts per
 * grade and course, the other the teacher of each course in each class. The static BuildExportData
 * fills both sheets from current data, and BuildTempletData gives the same columns with no rows.
 * The instance side is a sequence over shared state: LoadData reads the file into SourceData,
 * CheckSourceData parses it into two record lists and matches names against existing grades,
 * classes, courses and teachers, queuing unknown names in ImportBaseData, and Import saves the
 * queued base data, then the grade lessons, then the teacher changes. Each step reads what the one
 * before left, so the calls must come in that order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

using TorsaRen.ExcelImportExport;
using Evrinia.SimpleVC.ClientApp.BaseDataMng;
using TorsaRen.Extend;
using TorsaRen.Extend.DB;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    //20170626, 对年级课程课时和班级教师的导入导出提供支持，
    public class GradeLessonImportExportMng
    {
        /// <summary>
        /// 表1 -- ViewGradeLesson_ImportExport，OledbXlsSheetInfo
        /// </summary>
        //                          表1              年级1                       年级2              年级1的课程列..    年级2的课程列..
        public const string GradeCorseActCount = "年级课程课时";
        //                          表2              年级      班级全称     班级1的课程列..     班级1的教师列...
        public const string SquadCorseTeacher = "班级课程教师";



        // 得到的这个数据源对应的是OledbXlsSheetInfo
        private DataSet _SourceData;
        /// <summary>
        /// Grade lesson records parsed from table 0. CheckSourceData fills it and MatchSourceData
        /// resolves its ids.
        /// </summary>
        private IList<ViewGradeLesson_ImportExport> _GradeCorseActCountData;
        /// <summary>
        /// Class, course and teacher records parsed from table 1, one per class row and course
        /// column. MatchSourceData may remove entries from it.
        /// </summary>
        private IList<ViewGradeLesson_ImportExportAptTcher> _SquadCorseTeacherData;
        /// <summary>
        /// Grades, classes, courses and teachers named in the file but not found in existing data,
        /// queued for Import to create first.
        /// </summary>
        private IList<ViewEntity> _ImportBaseData;
        /// <summary>
        /// Set to true only when CheckSourceData finishes with a true result. LoadData and
        /// CheckSourceData reset it to false.
        /// </summary>
        private bool _SourceDataIsChecked;

        //导出文件的格式
        public static DataSet BuildExportData()
        {
            // Table 0 has a grade column and an int lesson-count column per course. Table 1 has
            // grade and class-name columns, then a string teacher column per course. Both tables
            // add course columns in the same order.
            DataSet ds = new DataSet();
            DataTable dt1 = new DataTable();
            DataTable dt2 = new DataTable();
            dt1.Columns.Add(new DataColumn("年级", typeof(string)));
            dt2.Columns.Add(new DataColumn("年级", typeof(string)));
            dt2.Columns.Add(new DataColumn("班级全称", typeof(string)));
            //获取课程列
            IList<EnVCCourse> allCourses = VCApp.BizLogic.BaseDataMng.BaseDataProvider.ListCourse();
            string columnName;
            IList<EnVCGradeLesson> gradelessons = VCApp.BizLogic.LessonMng.ListGradeLesson();
            HashSet20<string> CourseNameSet = new HashSet20<string>();
            // Course columns must have distinct names, because the import side finds courses by
            // column header. A course named like a fixed header gets its index appended. A name
            // already used gets the course AutoId appended, so two courses named 语文 with AutoIds 5
            // and 9 give columns 语文 and 语文9.
            for (int j = 0; j < allCourses.Count; j++)
            {
                var course = allCourses[j];
                // 最大程度保证导出的编码名称不同
                columnName = course.Name;
                if (columnName == "年级" || columnName == "班级全称")
                    columnName += j;

                if (CourseNameSet.Contains(columnName))
                    columnName += course.AutoId.ToString();
                else
                    CourseNameSet.Add(course.Name);

                // Both tables get the same header for a course, so CheckSourceData can pair a
                // teacher column in table 1 with the grade column of the same name in table 0.
                dt1.Columns.Add(new DataColumn(columnName, typeof(int)));
                dt2.Columns.Add(new DataColumn(columnName, typeof(string)));
            }
            // One row per grade. Cell j + 1 is course j, because the single grade column sits
            // before the course columns.
            foreach (var grade in VCApp.BizLogic.BaseDataMng.BaseDataProvider.EachGrade())
            {
                DataRow dr = dt1.NewRow();
                dr[0] = grade.Name;
                for (int j = 0; j < allCourses.Count; j++)
                {
                    // A grade and course pair with no grade lesson is written as 0.
                    // CheckSourceData later skips 0, so exporting and then importing does not
                    // create such lessons.
                    var cl = gradelessons.FirstOrDefault(x => x.GradeId == grade.AutoId && x.CourseId == allCourses[j].AutoId);
                    dr[j + 1] = cl == null ? 0 : cl.LessonActCount;
                }
                dt1.Rows.Add(dr);
            }
            dt1.TableName = GradeCorseActCount;
            ds.Tables.Add(dt1);
            //班级的
            IEnumerable<EnVCSquad> squads = VCApp.BizLogic.BaseDataMng.BaseDataProvider.EachSquad().Where(x => x.GradeId != 0);
            IList<EnVCSquadLesson> squadlessons = VCApp.BizLogic.LessonMng.ListNotCommonLsn();
            //得到教师实体对象
            IList<EnVCTeacher> teachers = VCApp.BizLogic.BaseDataMng.BaseDataProvider.ListTeacher();
            // ToDictionary throws if two teachers share an AutoId, and the indexer below throws if
            // a lesson names a teacher id that is not in this list.
            Dictionary<long, EnVCTeacher> teacherById = teachers.ToDictionary(x => x.AutoId);
            foreach (var grade in VCApp.BizLogic.BaseDataMng.BaseDataProvider.EachGrade())
            {
                // Class rows are grouped under their grade in the order EachGrade returns. Cell j
                // + 2 is course j, after the grade and class-name columns.
                foreach (var squad in squads.Where(x => x.GradeId == grade.AutoId))
                {
                    DataRow dr = dt2.NewRow();
                    dr[0] = grade.Name;
                    dr[1] = squad.Name;
                    for (int j = 0; j < allCourses.Count; j++)
                    {
                        // Only the first non-common lesson of a class for a course is read. A
                        // lesson without a teacher (Teacher1Id not above 0) leaves the cell empty.
                        var sl = squadlessons.FirstOrDefault(x => x.Squad1Id == squad.AutoId && x.CourseId == allCourses[j].AutoId);
                        if (sl != null && sl.Teacher1Id > 0)
                            dr[j + 2] = teacherById[sl.Teacher1Id].Name;
                    }
                    dt2.Rows.Add(dr);
                }
            }
            dt2.TableName = SquadCorseTeacher;
            ds.Tables.Add(dt2);
            return ds;
        }

        /// <summary>
        /// Returns the same two-sheet layout as BuildExportData, with headers only and no rows, for
        /// users to fill in.
        /// </summary>
        public static DataSet BuildTempletData()
        {
            DataSet ds = new DataSet();
            //获取课程列
            IList<EnVCCourse> allCourses = VCApp.BizLogic.BaseDataMng.CourseMng.Query(null);
            // With no courses defined, eight sample course names are added so the template still
            // has course columns. They are added to the list returned by Query.
            if (allCourses.Count == 0)
            {
                allCourses.Add(new EnVCCourse() { Name = "语文" });
                allCourses.Add(new EnVCCourse() { Name = "数学" });
                allCourses.Add(new EnVCCourse() { Name = "物理" });
                allCourses.Add(new EnVCCourse() { Name = "化学" });
                allCourses.Add(new EnVCCourse() { Name = "外语" });
                allCourses.Add(new EnVCCourse() { Name = "音乐" });
                allCourses.Add(new EnVCCourse() { Name = "体育" });
                allCourses.Add(new EnVCCourse() { Name = "美术" });
            }
            DataTable dt1 = new DataTable();
            DataTable dt2 = new DataTable();
            dt1.Columns.Add(new DataColumn("年级", typeof(string)));
            dt2.Columns.Add(new DataColumn("年级", typeof(string)));
            dt2.Columns.Add(new DataColumn("班级全称", typeof(string)));
            string columnName;
            HashSet20<string> CourseNameSet = new HashSet20<string>();
            foreach (var course in allCourses)
            {
                columnName = course.Name;
                // Unlike the export, course names equal to the fixed headers get no index suffix
                // here, and duplicates get AutoId appended as in the export.
                if (CourseNameSet.Contains(columnName))
                    columnName += course.AutoId.ToString();
                else
                    CourseNameSet.Add(course.Name);

                dt1.Columns.Add(new DataColumn(columnName, typeof(int)));
                dt2.Columns.Add(new DataColumn(columnName, typeof(string)));
            }
            dt1.TableName = GradeCorseActCount;
            ds.Tables.Add(dt1);
            //班级的
            var squads = VCApp.BizLogic.BaseDataMng.BaseDataProvider.EachSquad().Where(x => x.GradeId != 0);

            var squadlessons = VCApp.BizLogic.LessonMng.ListNotCommonLsn();
            var teachers = VCApp.BizLogic.BaseDataMng.BaseDataProvider.EachTeacher().ToDictionary(x => x.AutoId);
            dt2.TableName = SquadCorseTeacher;
            ds.Tables.Add(dt2);
            return ds;
        }

        #region 读入与检查
        /// <summary>
        /// Set only by LoadData. Table 0 is the grade-lesson sheet and table 1 the class-teacher
        /// sheet.
        /// </summary>
        public DataSet SourceData
        {
            get { return _SourceData; }
            private set { _SourceData = value; }
        }

        public IList<ViewGradeLesson_ImportExport> GradeCorseActCountData
        {
            get { return _GradeCorseActCountData; }
            private set { _GradeCorseActCountData = value; }
        }

        public IList<ViewGradeLesson_ImportExportAptTcher> SquadCorseTeacherData
        {
            get { return _SquadCorseTeacherData; }
            private set { _SquadCorseTeacherData = value; }
        }

        /// <summary>
        /// Unlike the other state properties, this one also has a public setter, so code outside
        /// the class can replace the queue before Import.
        /// </summary>
        public IList<ViewEntity> ImportBaseData
        {
            get { return _ImportBaseData; }
            set { _ImportBaseData = value; }
        }

        public bool SourceDataIsChecked
        {
            get { return _SourceDataIsChecked; }
            private set { _SourceDataIsChecked = value; }
        }

        /// <summary>
        /// Clears all state before reading, so a failed load never leaves data from an earlier
        /// file. On failure it returns false with the error text from the Excel reader.
        /// </summary>
        public ValueText<bool> LoadData(string fileName)
        {
            SourceData = null;
            SourceDataIsChecked = false;
            GradeCorseActCountData = null;
            SquadCorseTeacherData = null;
            ImportBaseData = null;


            ValueText<IList<OledbXlsSheetInfo>> sheetList = MicrosoftOledbXls.ListExcelSheets_Jet(fileName);
            if (sheetList.Value == null)
                return new ValueText<bool>(false, sheetList.Text);

            // Sheets are matched by name prefix, not exact name, so the sheet name read from the
            // file can carry a suffix. The first matching sheet is used.
            OledbXlsSheetInfo gradeLessonSheet = sheetList.Value.FirstOrDefault(x => x.TABLE_NAME.StartsWith(GradeCorseActCount));
            OledbXlsSheetInfo squadLessonSheet = sheetList.Value.FirstOrDefault(x => x.TABLE_NAME.StartsWith(SquadCorseTeacher)); //在导出表名称规则未修改之前，保留去掉$符号的逻辑

            // Both sheets are required. A file with only one of them is rejected before any data
            // is read.
            if (gradeLessonSheet == null || squadLessonSheet == null)
                return new ValueText<bool>(false, "文件必须包含：" + GradeCorseActCount + ", " + SquadCorseTeacher + " 两个Sheet");

            ValueText<System.Data.DataTable> tableGradeLssn = MicrosoftOledbXls.LoadExcelData_Jet(fileName, gradeLessonSheet.TABLE_NAME);
            if (tableGradeLssn.Value == null)
                return new ValueText<bool>(false, tableGradeLssn.Text);

            ValueText<System.Data.DataTable> tableSquadLssn = MicrosoftOledbXls.LoadExcelData_Jet(fileName, squadLessonSheet.TABLE_NAME);
            if (tableSquadLssn.Value == null)
                return new ValueText<bool>(false, tableSquadLssn.Text);

            // The tables are copied into a new set and renamed to the constants. This fixes their
            // order as table 0 and table 1, whatever order the sheets have in the file.
            DataSet dsNew = new DataSet();
            DataTable dtNew = tableGradeLssn.Value.Copy();
            dtNew.TableName = GradeCorseActCount;
            dsNew.Tables.Add(dtNew);

            dtNew = tableSquadLssn.Value.Copy();
            dtNew.TableName = SquadCorseTeacher;
            dsNew.Tables.Add(dtNew);

            SourceData = dsNew;
            // A new load always needs a new CheckSourceData before Import.
            SourceDataIsChecked = false;

            return new ValueText<bool>(true);
        }

        /// <summary>
        /// Rebuilds the two record lists and the base-data queue from SourceData, then matches
        /// them. Any early return leaves SourceDataIsChecked false and the lists partly filled.
        /// </summary>
        public ValueText<bool> CheckSourceData()
        {
            if (SourceData == null)
                return new ValueText<bool>(false, "请先装载数据");
            //20180501，此处设为false，避免检测中断情况下，上面装载的原始数据（如果有）也是未检测
            SourceDataIsChecked = false;
            GradeCorseActCountData = null;
            SquadCorseTeacherData = null;
            ImportBaseData = null;
            // Table 0 needs the grade column plus at least one course. Table 1 needs grade, class
            // name and at least one course.
            if (SourceData.Tables[0].Columns.Count < 2 || SourceData.Tables[1].Columns.Count < 3)
                return new ValueText<bool>(false, "表1数据缺乏足够的列");
            GradeCorseActCountData = new List<ViewGradeLesson_ImportExport>();
            SquadCorseTeacherData = new List<ViewGradeLesson_ImportExportAptTcher>();
            ImportBaseData = new List<ViewEntity>();


            List<string> exist_GradeName = new List<string>();
            // Pairs each course column index in table 0 with its trimmed header. The same list is
            // reused for table 1 by rewriting the indexes.
            List<KeyValue<int, string>> ContainedCols = new List<KeyValue<int, string>>();
            HashSet20<string> ColNames = new HashSet20<string>();
            // 1. 从表1中检查数据, 记下编码------------------
            DataColumn gradeColumn = null;
            // Blank headers are skipped, and repeated trimmed headers reject the file because a
            // course column must be unique. Every header other than 年级 counts as a course.
            for (int i = 0; i < SourceData.Tables[0].Columns.Count; i++)
            {
                DataColumn column = SourceData.Tables[0].Columns[i];
                string txt = column.ColumnName.Trim();
                //过滤掉空列
                if (string.IsNullOrEmpty(txt))
                    continue;
                //检查是否有重复的列名称，重复也不允许。
                if (ColNames.Contains(txt))
                    return new ValueText<bool>(false, "表1重复的列: " + txt);
                ColNames.Add(txt);
                if (txt == "年级")
                    gradeColumn = column;
                else
                    ContainedCols.Add(new KeyValue<int, string>(i, txt));
            }
            if (gradeColumn == null)
                return new ValueText<bool>(false, "表1关键的列<年级>没有发现");
            // Rows with a blank grade are skipped, and a grade repeated in a later row rejects the
            // whole file.
            foreach (DataRow dr in SourceData.Tables[0].Rows)
            {
                //年级
                string txt_grade = dr[gradeColumn] == DBNull.Value ? null : dr[gradeColumn].ToString();
                txt_grade = string.IsNullOrEmpty(txt_grade) ? null : txt_grade.Trim();
                if (string.IsNullOrEmpty(txt_grade))
                    continue;       //过滤掉循环

                //检查年级编码是否有重复
                if (exist_GradeName.IndexOf(txt_grade) >= 0)
                    return new ValueText<bool>(false, "表1重复的年级: " + txt_grade);
                exist_GradeName.Add(txt_grade);
                for (int i = 0; i < ContainedCols.Count; i++)
                {
                    // Non-numeric or empty cells convert to 0. Only counts from 1 to 29 become
                    // records: 5 is kept, while 0, -2, 30 and abc create nothing for that grade
                    // and course.
                    int courseLsn = ExConvert.TryToInt32(dr[ContainedCols[i].Key], 0);
                    if (courseLsn > 0 && courseLsn < 30)
                    {
                        ViewGradeLesson_ImportExport newAdd = new ViewGradeLesson_ImportExport();
                        newAdd.GradeName = txt_grade;
                        newAdd.CourseName = ContainedCols[i].Value;
                        newAdd.LessonActCount = courseLsn;
                        GradeCorseActCountData.Add(newAdd);
                    }
                }
            }
            // 2. 从表2中检查数据 ----------------------
            gradeColumn = null;
            DataColumn squadnameColumn = null;
            // Every course index is set to -1 first, so a course that has no column in table 1
            // stays -1 and is skipped for every row.
            foreach (var kv in ContainedCols)
                kv.Key = -1;
            for (int i = 0; i < SourceData.Tables[1].Columns.Count; i++)
            {
                DataColumn column = SourceData.Tables[1].Columns[i];
                string txt = column.ColumnName.Trim();
                //过滤掉空列
                if (string.IsNullOrEmpty(txt))
                    continue;
                if (txt == "年级")
                    gradeColumn = column;
                else if (txt == "班级全称")
                    squadnameColumn = column;
                else
                {
                    // Course columns are matched by header text against table 0. A table 1 column
                    // with no match in table 0 is ignored, and if a header repeats, the last index
                    // wins.
                    for (int j = 0; j < ContainedCols.Count; j++)
                        if (ContainedCols[j].Value == txt)
                            ContainedCols[j].Key = i;
                }
            }
            // A row needs a class name. The grade may stay null when the column is missing or the
            // cell is blank, and MatchSourceData then derives it from the class name.
            foreach (DataRow dr in SourceData.Tables[1].Rows)
            {
                //班级
                string txt_squad = squadnameColumn == null || (dr[squadnameColumn] == DBNull.Value) ? null : dr[squadnameColumn].ToString();
                txt_squad = string.IsNullOrEmpty(txt_squad) ? null : txt_squad.Trim();
                if (string.IsNullOrEmpty(txt_squad))
                    continue;
                //年级
                string txt_grade = gradeColumn == null || (dr[gradeColumn] == DBNull.Value) ? null : dr[gradeColumn].ToString();
                txt_grade = string.IsNullOrEmpty(txt_grade) ? null : txt_grade.Trim();
                // One record is made for each matched course column, even when the teacher cell is
                // blank. In that case TeacherName is null and MatchSourceData decides whether the
                // record stays.
                for (int i = 0; i < ContainedCols.Count; i++)
                    if (ContainedCols[i].Key >= 0)
                    {
                        string txt_teacher = dr[ContainedCols[i].Key] == DBNull.Value ? null : dr[ContainedCols[i].Key].ToString();
                        txt_teacher = string.IsNullOrEmpty(txt_teacher) ? null : txt_teacher.Trim();
                        ViewGradeLesson_ImportExportAptTcher newAdd = new ViewGradeLesson_ImportExportAptTcher();
                        newAdd.GradeName = txt_grade;
                        newAdd.SquadName = txt_squad;
                        newAdd.TeacherName = txt_teacher;
                        newAdd.CourseName = ContainedCols[i].Value;
                        SquadCorseTeacherData.Add(newAdd);
                    }
            }


            // SourceDataIsChecked takes the match result, so Import sees the data as checked only
            // when matching succeeded.
            ValueText<bool> ret = MatchSourceData();
            SourceDataIsChecked = ret.Value;

            return ret;
        }

        /// <summary>
        /// Resolves names to existing AutoIds. Each unknown name is queued once per entity type in
        /// ImportBaseData and its id left unset for Import to fill later. Records that pass are
        /// flagged IsEnabled, and records that cannot be placed get a Changing note instead.
        /// </summary>
        private ValueText<bool> MatchSourceData()
        {
            var grades = VCApp.BizLogic.BaseDataMng.BaseDataProvider.EachGrade();
            var squads = VCApp.BizLogic.BaseDataMng.BaseDataProvider.EachSquad();
            var courses = VCApp.BizLogic.BaseDataMng.BaseDataProvider.EachCourse();
            var teachers = VCApp.BizLogic.BaseDataMng.BaseDataProvider.EachTeacher();

            // 先处理年级课程表
            foreach (var item in GradeCorseActCountData)
            {
                // Grades are matched by Name only. Courses, classes and teachers below also accept
                // ShortName.
                var theGrade = grades.FirstOrDefault(x => x.Name == item.GradeName);
                if (theGrade == null)
                {
                    if (!ImportBaseData.Any(x => (x.Value is EnVCGrade) && x.Name == item.GradeName))
                        ImportBaseData.Add(new ViewEntity()
                        {
                            TheTypeText = "年级",
                            Name = item.GradeName,
                            ShortName = item.GradeName,
                            Value = new EnVCGrade()
                            {
                                Name = item.GradeName,
                                SolutionId = VCApp.BizLogic.NowSolution.AutoId
                            }
                        });
                }
                else
                    item.GradeId = theGrade.AutoId;
                var theCourse = courses.FirstOrDefault(x => (x.Name == item.CourseName) || (x.ShortName == item.CourseName));
                if (theCourse == null)
                {
                    if (!ImportBaseData.Any(x => (x.Value is EnVCCourse) && x.Name == item.CourseName))
                        ImportBaseData.Add(new ViewEntity()
                        {
                            TheTypeText = "课程",
                            Name = item.CourseName,
                            ShortName = item.CourseName,
                            Value = new EnVCCourse()
                            {
                                Name = item.CourseName,
                                ShortName = item.CourseName,
                                SolutionId = VCApp.BizLogic.NowSolution.AutoId
                            }
                        });
                }
                else
                    item.CourseId = theCourse.AutoId;

                // Every grade lesson record is enabled, including those whose grade or course is
                // only queued. Their zero ids are resolved by name in Import.
                item.IsEnabled = true;

            }

            // 再处理班级课程教师表
            for (int i = SquadCorseTeacherData.Count - 1; i >= 0; i--)    //删除元素需要从后往前
            {
                var item = SquadCorseTeacherData[i];

                ViewGradeLesson_ImportExport theGradeCls;
                // 处理班级的年级
                if (string.IsNullOrEmpty(item.GradeName))
                    theGradeCls = GradeCorseActCountData.FirstOrDefault(x => item.SquadName.StartsWith(x.GradeName) && x.CourseName == item.CourseName);
                else
                    theGradeCls = GradeCorseActCountData.FirstOrDefault(x => x.GradeName == item.GradeName && x.CourseName == item.CourseName);
                // No grade lesson for this grade and course means the class cannot get the course.
                // A row without a teacher is dropped quietly, and one with a teacher is kept,
                // flagged and not enabled.
                if (theGradeCls == null)
                {
                    if (string.IsNullOrEmpty(item.TeacherName))
                    {   //如果没有年级，教师也没有分配，则从导入映射表中删除。
                        SquadCorseTeacherData.RemoveAt(i);
                    }
                    else
                        item.Changing = "年级不正确";

                    continue;
                }
                //班级列
                var theSquad = squads.FirstOrDefault(x => (x.Name == item.SquadName) || (x.ShortName == item.SquadName));
                // A new class is queued with the grade id and name from the grade lesson record.
                // The id is 0 when the grade itself is only queued, and Import then links it by
                // GradeName.
                if (theSquad == null)
                {
                    if (!ImportBaseData.Any(x => (x.Value is EnVCSquad) && x.Name == item.SquadName))
                        ImportBaseData.Add(new ViewEntity()
                        {
                            TheTypeText = "班级全称",
                            Name = item.SquadName,
                            ShortName = item.SquadName,
                            Value = new EnVCSquad()
                            {
                                Name = item.SquadName,
                                ShortName = item.SquadName,
                                GradeId = theGradeCls.GradeId,
                                GradeName = theGradeCls.GradeName,
                                SolutionId = VCApp.BizLogic.NowSolution.AutoId
                            }
                        });
                }
                else
                {
                    // An existing class must belong to the resolved grade. If the grade is only
                    // queued, its GradeId is 0 here, so an existing class with a grade fails this
                    // test.
                    if (theSquad.GradeId != theGradeCls.GradeId)
                    {
                        item.Changing = "年级不一致";
                        continue;
                    }
                    item.SquadId = theSquad.AutoId;
                }
                // expand
                item.GradeName = theGradeCls.GradeName;
                item.CourseId = theGradeCls.CourseId;
                item.LessonActCount = theGradeCls.LessonActCount;

                //班级的教师可能为独立教师，故在前面不认为Changing的状态，下面没有数据就抛掉上面正确匹配的数据信息。
                if (!string.IsNullOrEmpty(item.TeacherName))
                {
                    // A blank teacher name leaves TeacherId untouched and still enables the
                    // record, which lets Import clear the teacher of a matching lesson.
                    var theTcher = teachers.FirstOrDefault(x => (x.Name == item.TeacherName) || (x.ShortName == item.TeacherName));
                    if (theTcher == null)
                    {
                        if (!ImportBaseData.Any(x => (x.Value is EnVCTeacher) && x.Name == item.TeacherName))
                            ImportBaseData.Add(new ViewEntity()
                            {
                                TheTypeText = "教师",
                                Name = item.TeacherName,
                                ShortName = item.TeacherName,
                                Value = new EnVCTeacher()
                                {
                                    Name = item.TeacherName,
                                    SolutionId = VCApp.BizLogic.NowSolution.AutoId
                                }
                            });
                    }
                    else
                        item.TeacherId = theTcher.AutoId;
                }
                item.IsEnabled = true;
            }

            return new ValueText<bool>(true);
        }

        /// <summary>
        /// Expects CheckSourceData to have filled ImportBaseData and both lists. It saves base
        /// data, then grade lessons, then teacher assignments, and returns the result of the last
        /// call or the error text of SetGradeLesson.
        /// </summary>
        public ValueText<bool> Import()
        {

            // 先导入基础数据 -----
            List<EnVCGrade> grades = new List<EnVCGrade>();
            foreach (var item in ImportBaseData)
            {
                if (item.Value is EnVCGrade)
                    grades.Add(item.Value as EnVCGrade);
            }
            // Grades are saved before classes so that queued classes, passed with GradeName, can
            // be linked to grades created in this same call.
            BaseDataComm.ImportGrade(grades);

            List<EtpSquad> squads = new List<EtpSquad>();
            foreach (var item in ImportBaseData)
            {
                if (item.Value is EnVCSquad)
                    squads.Add(new EtpSquad() { Value = item.Value as EnVCSquad, GradeName = (item.Value as EnVCSquad).GradeName });
            }
            BaseDataComm.ImportSquad(squads);

            List<EtpCourse> courses = new List<EtpCourse>();
            foreach (var item in ImportBaseData)
            {
                if (item.Value is EnVCCourse)
                    courses.Add(new EtpCourse() { Value = item.Value as EnVCCourse });
            }
            BaseDataComm.ImportCourse(courses);

            List<EtpTeacher> teachers = new List<EtpTeacher>();
            foreach (var item in ImportBaseData)
            {
                if (item.Value is EnVCTeacher)
                    teachers.Add(new EtpTeacher() { Value = item.Value as EnVCTeacher });
            }
            BaseDataComm.ImportTeacher(teachers);

            // Re-read after the base-data import so entities created just above have AutoIds.
            // The managers are read, not BaseDataProvider, which is refused once base data was
            // added. ToDictionary throws on duplicate names, so grade, class, course and teacher
            // names must each be unique.
            Dictionary<string, EnVCGrade> gradeByName = VCApp.BizLogic.BaseDataMng.GradeMng.ListGrade().ToDictionary(x => x.Name);
            Dictionary<string, EnVCSquad> squadByName = VCApp.BizLogic.BaseDataMng.SquadMng.ListSquad().ToDictionary(x => x.Name);
            Dictionary<string, EnVCCourse> courseByName = VCApp.BizLogic.BaseDataMng.CourseMng.ListCourse().ToDictionary(x => x.Name);
            Dictionary<string, EnVCTeacher> teacherByName = VCApp.BizLogic.BaseDataMng.TeacherMng.ListTeacher().ToDictionary(x => x.Name);

            // 导入年级课时
            List<EnVCGradeLesson> gradelessons = new List<EnVCGradeLesson>();
            foreach (var item in GradeCorseActCountData)
                if (item.IsEnabled)
                {
                    // A zero id marks a name queued during matching. It is resolved from the
                    // re-read dictionaries, and the indexer throws if the name is still missing
                    // after the base-data import.
                    gradelessons.Add(new EnVCGradeLesson()
                    {
                        CourseId = item.CourseId == 0 ? courseByName[item.CourseName].AutoId : item.CourseId,
                        GradeId = item.GradeId == 0 ? gradeByName[item.GradeName].AutoId : item.GradeId,
                        LessonActCount = item.LessonActCount,
                        SolutionId = VCApp.BizLogic.NowSolution.AutoId
                    });
                }
            var setResult = VCApp.BizLogic.LessonMng.SetGradeLesson(gradelessons);
            // A failed grade lesson save stops the import before any teacher is changed, but the
            // base data saved above stays.
            if (setResult.Value == null) return new ValueText<bool>(false, setResult.Text);

            // 导入班级教师
            foreach (var item in SquadCorseTeacherData)
                if (item.IsEnabled)
                {
                    // Fills ids left at 0 during matching from the re-read dictionaries. Records
                    // without a teacher name keep TeacherId 0.
                    if (item.SquadId == 0)
                        item.SquadId = squadByName[item.SquadName].AutoId;

                    if (item.CourseId == 0)
                        item.CourseId = courseByName[item.CourseName].AutoId;

                    if (item.TeacherId == 0)
                    {
                        if (!string.IsNullOrEmpty(item.TeacherName))
                            item.TeacherId = teacherByName[item.TeacherName].AutoId;
                    }
                }
            // squadlessons ----------------------------------
            var squadlessons = VCApp.BizLogic.LessonMng.ListNotCommonLsn();
            List<EnVCSquadLesson> changedSquadlessons = new List<EnVCSquadLesson>();

            foreach (var oldSquadlesson in squadlessons)
            {
                // Only existing lessons are updated, and no lesson is created for a class and
                // course without one. The first enabled record for the class and course wins. A
                // record with TeacherId 0 sets the lesson teacher to 0, and a lesson whose teacher
                // is unchanged is left out.
                var item = SquadCorseTeacherData.FirstOrDefault(x => x.IsEnabled && x.CourseId == oldSquadlesson.CourseId && x.SquadId == oldSquadlesson.Squad1Id);
                if (item == null || item.TeacherId == oldSquadlesson.Teacher1Id)
                    continue;
                oldSquadlesson.Teacher1Id = item.TeacherId;
                changedSquadlessons.Add(oldSquadlesson);
            }



            // Only the lessons whose teacher changed are passed on, so an import that changes no
            // teacher passes an empty list.
            return VCApp.BizLogic.LessonMng.AppointLessonTeacher(changedSquadlessons);
        }
        #endregion
    }
}
