/*
 * Moves classroom, course, squad and teacher base data between Excel .xls files and the business
 * layer of the current solution, and builds short name summaries for display. Each parameterless
 * Import method asks for a file and reads it into Etp row objects through
 * VCApp.ExcelImportExport.ImportPlane. It then hands the rows to the overload of the same name,
 * which matches each row to a stored record by trimmed Name and either modifies that record or
 * adds a new one. Each Export method asks for a target file, wraps each entity in its Etp row type
 * and writes the rows with ExportPlane. Squad import first registers the squads' grade names
 * through ImportGrade, so grade ids exist before any squad refers to them. Results come back as
 * ValueText<bool>, which carries a success flag and a message, or as null when no file name was
 * chosen.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using TorsaRen;
using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.ClientBizLogic;
using Evrinia.SimpleVC.ClientApp;
using System.Collections;
using Evrinia.SimpleVC.Drawing;
using TorsaRen.Extend;
using TorsaRen.ExcelImportExport;

namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    #region 基础数据辅助类
    /// <summary>
    /// 基础数据辅助类
    /// </summary>
    static class BaseDataComm
    {
        #region 获取业务数据名称的简列表，在后面附加总数
        /// <summary>
        /// 获取业务数据名称的简列表，在后面附加总数
        /// </summary>
        /// <param name="values">业务数据值列表</param>
        /// <returns></returns>
        public static string GetBaseDataNameList<T>(IList<T> values)
            where T : IViewEntity
        {
            // Null or empty input gives null rather than an empty string, so callers must handle a
            // null result.
            if (values == null || values.Count == 0)
            {
                return null;
            }

            // The first name is written without a separator, and the loop starts at index 1, so at
            // most two more names follow it.
            string text = values[0].Name;
            for (int i = 1; i < values.Count; i++)
            {
                // At index 3 the total is appended and the loop stops. For five items A to E the
                // result is "A, B, C,...等(5)". For three items it is "A, B, C" with no total,
                // because the loop ends before index 3 is reached.
                if (i >= 3)
                {
                    text += ",...等(" + values.Count + ")";
                    break;
                }
                else
                {
                    text += ", " + values[i].Name;
                }
            }

            return text;
        }
        #endregion
        #region 导入、导出基础数据
        #region 导入、导出课室
        #region 导入课室
        /// <summary>
        /// 导入课室。
        /// </summary>
        internal static ValueText<bool> ImportClassroom()
        {
            // An empty name means the dialog gave no file. The method then returns null, which
            // callers must tell apart from a failed import (Value false).
            string filename = ExIO.GetOpenFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*", "", "");

            if (string.IsNullOrEmpty(filename))
            {
                return null;
            }

            //导入Excel中的数据
            ValueText<IList<EtpClassroom>> resultValue = VCApp.ExcelImportExport.ImportPlane<EtpClassroom>(filename);
            // ImportPlane reports a failed read with a null Value and puts its message in Text,
            // which becomes the failure message here.
            if (resultValue.Value == null)
            {
                return new ValueText<bool>(false, resultValue.Text);
            }

            // The rows go to the list overload of ImportClassroom, which does the matching and
            // saving.
            return BaseDataComm.ImportClassroom(resultValue.Value);
        }
        #endregion
        #region 导出课室
        /// <summary>
        /// 导出课室
        /// </summary>
        /// <param name="values">要导出的课室</param>
        /// <param name="defaultFileName">对话框默认文件名。</param>
        internal static ValueText<bool> ExportClassroom(IList<EnVCClassroom> values, string defaultFileName)
        {
            // defaultFileName pre-fills the dialog, and an empty result again yields null rather
            // than a failure.
            string fileName = ExIO.GetSaveFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*", defaultFileName, null);

            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            List<EtpClassroom> classroomEntityList = new List<EtpClassroom>();
            // values must not be null, because it is enumerated after the dialog closes. Each
            // entity is wrapped in an EtpClassroom through its Value property, which is the row
            // shape ExportPlane writes.
            foreach (EnVCClassroom value in values)
            {
                classroomEntityList.Add(new EtpClassroom { Value = value });
            }

            ValueText<bool> resultValue = VCApp.ExcelImportExport.ExportPlane<EtpClassroom>(fileName, classroomEntityList);
            if (resultValue.Value)
            {
                // The message reports values.Count, the number of entities passed in, together
                // with the chosen path. On failure the exporter's own Text is passed on.
                return new ValueText<bool>(true, "导出数据 " + values.Count + "行到文件：" + fileName);
            }
            else
            {
                return new ValueText<bool>(false, resultValue.Text);
            }
        }
        #endregion
        #endregion
        #region 导入、导出课程
        #region 导入课程
        /// <summary>
        /// 导入课程。
        /// </summary>
        internal static ValueText<bool> ImportCourse()
        {
            // Same flow as ImportClassroom, but the file is read as EtpCourse rows.
            string filename = ExIO.GetOpenFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*", "", "");

            if (string.IsNullOrEmpty(filename))
            {
                return null;
            }

            //导入Excel中的数据
            ValueText<IList<EtpCourse>> resultValue = VCApp.ExcelImportExport.ImportPlane<EtpCourse>(filename);
            if (resultValue.Value == null)
            {
                return new ValueText<bool>(false, resultValue.Text);
            }

            // Course rows are matched and saved by the list overload of ImportCourse.
            return BaseDataComm.ImportCourse(resultValue.Value);
        }
        #endregion
        #region 导出课程数据
        /// <summary>
        /// 导出课程数据
        /// </summary>
        /// <param name="values">要导出的课程</param>
        /// <param name="defaultFileName">对话框默认文件名。</param>
        internal static ValueText<bool> ExportCourse(IList<EnVCCourse> values, string defaultFileName)
        {
            string fileName = ExIO.GetSaveFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*", defaultFileName, null);

            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            // Each course is wrapped in an EtpCourse row before export, as with classrooms.
            List<EtpCourse> courseEntityList = new List<EtpCourse>();
            foreach (EnVCCourse value in values)
            {
                courseEntityList.Add(new EtpCourse { Value = value });
            }

            ValueText<bool> resultValue = VCApp.ExcelImportExport.ExportPlane<EtpCourse>(fileName, courseEntityList);
            if (resultValue.Value)
            {
                return new ValueText<bool>(true, "导出数据 " + values.Count + "行到文件：" + fileName);
            }
            else
            {
                return new ValueText<bool>(false, resultValue.Text);
            }
        }
        #endregion
        #endregion
        #region 导入、导出班级
        #region 导入班级
        /// <summary>
        /// 导入班级。
        /// </summary>
        internal static ValueText<bool> ImportSquad()
        {
            // Same flow as ImportClassroom, but the file is read as EtpSquad rows.
            string filename = ExIO.GetOpenFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*", "", "");

            if (string.IsNullOrEmpty(filename))
            {
                return null;
            }

            //导入Excel中的数据
            ValueText<IList<EtpSquad>> resultValue = VCApp.ExcelImportExport.ImportPlane<EtpSquad>(filename);
            if (resultValue.Value == null)
            {
                return new ValueText<bool>(false, resultValue.Text);
            }

            // The list overload of ImportSquad also creates any grades the rows name.
            return BaseDataComm.ImportSquad(resultValue.Value);
        }
        #endregion
        #region 导出班级
        /// <summary>
        /// 导出班级
        /// </summary>
        /// <param name="values">要导出的班级</param>
        /// <param name="defaultFileName">对话框默认文件名。</param>
        internal static ValueText<bool> ExportSquad(IList<EnVCSquad> values, string defaultFileName)
        {
            string fileName = ExIO.GetSaveFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*", defaultFileName, null);

            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            // Each squad is wrapped in an EtpSquad row before export.
            List<EtpSquad> squadEntityList = new List<EtpSquad>();
            foreach (EnVCSquad value in values)
            {
                squadEntityList.Add(new EtpSquad { Value = value });
            }

            ValueText<bool> resultValue = VCApp.ExcelImportExport.ExportPlane<EtpSquad>(fileName, squadEntityList);
            if (resultValue.Value)
            {
                return new ValueText<bool>(true, "导出数据 " + values.Count + "行到文件：" + fileName);
            }
            else
            {
                return new ValueText<bool>(false, resultValue.Text);
            }
        }
        #endregion
        #endregion
        #region 导入、导出教师
        #region 导入教师
        /// <summary>
        /// 导入教师。
        /// </summary>
        internal static ValueText<bool> ImportTeacher()
        {
            // Same flow as ImportClassroom, but the file is read as EtpTeacher rows.
            string filename = ExIO.GetOpenFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*", "", "");

            if (string.IsNullOrEmpty(filename))
            {
                return null;
            }

            //导入Excel中的数据
            ValueText<IList<EtpTeacher>> resultValue = VCApp.ExcelImportExport.ImportPlane<EtpTeacher>(filename);
            if (resultValue.Value == null)
            {
                return new ValueText<bool>(false, resultValue.Text);
            }

            return BaseDataComm.ImportTeacher(resultValue.Value);
        }
        #endregion
        #region 导出教师
        /// <summary>
        /// 导出教师
        /// </summary>
        /// <param name="values">要导出的教师</param>
        /// <param name="defaultFileName">对话框默认文件名。</param>
        internal static ValueText<bool> ExportTeacher(IList<EnVCTeacher> values, string defaultFileName)
        {
            string fileName = ExIO.GetSaveFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*", defaultFileName, null);

            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            // Each teacher is wrapped in an EtpTeacher row before export.
            List<EtpTeacher> teacherEntityList = new List<EtpTeacher>();
            foreach (EnVCTeacher value in values)
            {
                teacherEntityList.Add(new EtpTeacher { Value = value });
            }

            ValueText<bool> resultValue = VCApp.ExcelImportExport.ExportPlane<EtpTeacher>(fileName, teacherEntityList);
            if (resultValue.Value)
            {
                return new ValueText<bool>(true, "导出数据 " + values.Count + "行到文件：" + fileName);
            }
            else
            {
                return new ValueText<bool>(false, resultValue.Text);
            }
        }
        #endregion
        #endregion
        #endregion
        #region 导入方法
        #region 导入课室
        /// <summary>
        /// 导入课室。
        /// </summary>
        /// <returns></returns>
        internal static ValueText<bool> ImportClassroom(IList<EtpClassroom> values)
        {
            //先将数据库中已有的课室先取出来
            Dictionary<string, EnVCClassroom> existedEntityDict = VCApp.BizLogic.BaseDataMng.ClassroomMng.ListClassroom().ToDictionary(x => x.Name);

            // addCount counts only rows that created a new classroom. The total in the message is
            // values.Count, so it still includes rows that updated an existing classroom and rows
            // skipped for a blank name.
            int addCount = 0;
            foreach (EtpClassroom entity in values)
            {
                // The trimmed name is written back to the row, so the lookup key and the stored
                // name match. A name that trims to empty is skipped.
                entity.Name = entity.Name.SafeTrim();
                if (!string.IsNullOrEmpty(entity.Name))
                {
                    // TheTypeText is turned into a ClassroomType by ExEnum.TryGetValue, with
                    // ClassroomType.NormalDisperse given as the default. Every new entity belongs
                    // to the currently open solution.
                    EnVCClassroom valueEntity = new EnVCClassroom()
                    {
                        SolutionId = VCApp.BizLogic.NowSolution.AutoId,
                        Name = entity.Name,
                        Sequence = entity.Sequence,
                        TheType = ExEnum.TryGetValue<ClassroomType>(entity.TheTypeText, ClassroomType.NormalDisperse)
                    };
                    //更新或添加文件内每行数据
                    if (existedEntityDict.ContainsKey(valueEntity.Name))
                    {
                        // The new entity takes the stored AutoId, so Modify updates the existing
                        // record instead of creating another one.
                        valueEntity.AutoId = existedEntityDict[valueEntity.Name].AutoId;

                        VCApp.BizLogic.BaseDataMng.ClassroomMng.Modify(valueEntity);
                    }
                    else
                    {
                        // The record returned by Add is put into the dictionary, so a later row
                        // with the same name in the same file updates it instead of adding a
                        // duplicate. For example, with {A} stored and file rows A, B, B, the code
                        // does Modify A, Add B, Modify B, and reports 总数据行：3, 成功导入：1.
                        existedEntityDict.Add(valueEntity.Name, VCApp.BizLogic.BaseDataMng.ClassroomMng.Add(valueEntity).Value);
                        addCount++;
                    }
                }
            }


            //最后返回数据导入成功的页面提示
            return new ValueText<bool>(true, "总数据行：" + values.Count + ", 成功导入：" + addCount);
        }
        #endregion
        #region 导入课程
        /// <summary>
        /// 导入课程。
        /// </summary>
        /// <returns></returns>
        internal static ValueText<bool> ImportCourse(IList<EtpCourse> values)
        {
            //先将数据库中已有的课程先取出来
            Dictionary<string, EnVCCourse> existedEntityDict = VCApp.BizLogic.BaseDataMng.CourseMng.ListCourse().ToDictionary(x => x.Name);

            // Counts only added courses, exactly as in the classroom import.
            int addCount = 0;
            foreach (EtpCourse entity in values)
            {
                // Trimmed in place, because Name is the matching key. ShortName and Sequence are
                // copied unchanged.
                entity.Name = entity.Name.SafeTrim();

                if (!string.IsNullOrEmpty(entity.Name))
                {
                    EnVCCourse valueEntity = new EnVCCourse()
                    {
                        SolutionId = VCApp.BizLogic.NowSolution.AutoId,
                        Name = entity.Name,
                        ShortName = entity.ShortName,
                        Sequence = entity.Sequence
                    };
                    //更新或添加文件内每行数据
                    if (existedEntityDict.ContainsKey(valueEntity.Name))
                    {
                        // An existing course keeps its AutoId and is overwritten through Modify.
                        valueEntity.AutoId = existedEntityDict[valueEntity.Name].AutoId;

                        VCApp.BizLogic.BaseDataMng.CourseMng.Modify(valueEntity);
                    }
                    else
                    {
                        // The new course is recorded by name, so a repeated name later in the file
                        // becomes an update.
                        existedEntityDict.Add(valueEntity.Name, VCApp.BizLogic.BaseDataMng.CourseMng.Add(valueEntity).Value);
                        addCount++;
                    }
                }
            }


            //最后返回数据导入成功的页面提示
            return new ValueText<bool>(true, "总数据行：" + values.Count + ", 成功导入：" + addCount);
        }
        #endregion
        #region 导入年级
        /// <summary>
        /// 导入年级。
        /// </summary>
        /// <returns></returns>
        internal static ValueText<bool> ImportGrade(IList<EnVCGrade> values)
        {
            //先将数据库中已有的年级先取出来
            Dictionary<string, EnVCGrade> existedEntityDict = VCApp.BizLogic.BaseDataMng.GradeMng.ListGrade().ToDictionary(x => x.Name);

            // Only grade names not yet stored are added. A stored grade is never modified, and
            // nothing is counted or reported.
            foreach (EnVCGrade item in values)
            {
                // Name and Sequence are trimmed on the passed items themselves, so the caller's
                // list changes. A new grade stores only Name and the current solution id.
                item.Name = item.Name.SafeTrim();
                item.Sequence = item.Sequence.SafeTrim();
                if (!string.IsNullOrEmpty(item.Name))
                {
                    if (!existedEntityDict.ContainsKey(item.Name))
                    {
                        EnVCGrade valueEntity = new EnVCGrade
                        {
                            SolutionId = VCApp.BizLogic.NowSolution.AutoId,
                            Name = item.Name
                        };
                        // The entity returned by Add replaces the local one and is keyed by its
                        // Name, so a name repeated in values is added once.
                        valueEntity = VCApp.BizLogic.BaseDataMng.GradeMng.Add(valueEntity).Value;
                        existedEntityDict.Add(valueEntity.Name, valueEntity);
                    }
                }
            }

            // The result is true with no message in every path shown here.
            return new ValueText<bool>(true);
        }
        #endregion
        #region 导入班级
        /// <summary>
        /// 导入班级。
        /// </summary>
        /// <returns></returns>
        internal static ValueText<bool> ImportSquad(IList<EtpSquad> values)
        {
            //先将文档中的年级数据读取出来，并添加到系统
            List<EnVCGrade> gradeList = new List<EnVCGrade>();
            // This first pass trims both names in place. The second loop depends on that, because
            // it tests and looks up the values without trimming them again.
            foreach (EtpSquad entity in values)
            {
                entity.Name = entity.Name.SafeTrim();
                entity.GradeName = entity.GradeName.SafeTrim();
                // Every row contributes a grade entry, including blank and repeated grade names.
                // ImportGrade drops the blanks and adds each distinct name once.
                gradeList.Add(new EnVCGrade()
                {
                    Name = entity.GradeName
                });
            }
            // Grades must be stored before squads, so that squads can be given grade ids. A false
            // result stops the import before any squad is saved.
            ValueText<bool> vtResult = ImportGrade(gradeList);
            if (!vtResult.Value)
            {
                return vtResult;
            }

            // Both dictionaries are built after ImportGrade, so gradeDict includes the grades just
            // added, with their stored AutoId.
            Dictionary<string, EnVCSquad> existedEntityDict = VCApp.BizLogic.BaseDataMng.SquadMng.ListSquad().ToDictionary(x => x.Name);
            Dictionary<string, EnVCGrade> gradeDict = VCApp.BizLogic.BaseDataMng.GradeMng.ListGrade().ToDictionary(x => x.Name);

            #region 循环导入班级
            int addCount = 0;
            foreach (EtpSquad entity in values)
            {
                // A blank squad name is skipped but is still counted in the total.
                if (string.IsNullOrEmpty(entity.Name))
                {
                    continue;
                }

                EnVCSquad valueEntity = new EnVCSquad
                {
                    SolutionId = VCApp.BizLogic.NowSolution.AutoId,
                    Name = entity.Name,//班级名称
                    ShortName = entity.ShortName,//班级简称
                    Sequence = entity.Sequence//顺序
                };
                // A blank grade name leaves GradeId unset. A non-blank name is looked up with the
                // indexer, which relies on ImportGrade having stored that same trimmed name.
                if (!string.IsNullOrEmpty(entity.GradeName))
                {
                    valueEntity.GradeId = gradeDict[entity.GradeName].AutoId;
                }

                // This is the same update-or-add by name as in the other imports. A name repeated
                // within the file updates the squad added earlier.
                if (existedEntityDict.ContainsKey(valueEntity.Name))
                {
                    valueEntity.AutoId = existedEntityDict[valueEntity.Name].AutoId;

                    VCApp.BizLogic.BaseDataMng.SquadMng.Modify(valueEntity);
                }
                else
                {
                    existedEntityDict.Add(valueEntity.Name, VCApp.BizLogic.BaseDataMng.SquadMng.Add(valueEntity).Value);
                    addCount++;
                }
            }
            #endregion

            //最后返回数据导入成功的页面提示
            return new ValueText<bool>(true, "总数据行：" + values.Count + ", 成功导入：" + addCount);
        }
        #endregion
        #region 导入教师
        /// <summary>
        /// 导入教师。
        /// </summary>
        /// <returns></returns>
        internal static ValueText<bool> ImportTeacher(IList<EtpTeacher> values)
        {
            //先将数据库中已有的教师先取出来
            Dictionary<string, EnVCTeacher> existedEntityDict = VCApp.BizLogic.BaseDataMng.TeacherMng.ListTeacher().ToDictionary(x => x.Name);

            // Counts only added teachers. Updated and skipped rows appear only in the total.
            int addCount = 0;
            foreach (EtpTeacher entity in values)
            {
                entity.Name = entity.Name.SafeTrim();
                if (!string.IsNullOrEmpty(entity.Name))
                {
                    // Only Name is trimmed and used as the key. MainCourse and Sequence are copied
                    // from the row as given.
                    EnVCTeacher valueEntity = new EnVCTeacher()
                    {
                        SolutionId = VCApp.BizLogic.NowSolution.AutoId,
                        Name = entity.Name,
                        MainCourse = entity.MainCourse,
                        Sequence = entity.Sequence
                    };
                    //更新或添加文件内每行数据
                    if (existedEntityDict.ContainsKey(valueEntity.Name))
                    {
                        // An existing teacher keeps its AutoId, so Modify overwrites that record.
                        valueEntity.AutoId = existedEntityDict[valueEntity.Name].AutoId;

                        VCApp.BizLogic.BaseDataMng.TeacherMng.Modify(valueEntity);
                    }
                    else
                    {
                        // The added teacher is recorded by name, so a later duplicate row in the
                        // file updates it.
                        existedEntityDict.Add(valueEntity.Name, VCApp.BizLogic.BaseDataMng.TeacherMng.Add(valueEntity).Value);
                        addCount++;
                    }
                }
            }


            //最后返回数据导入成功的页面提示
            return new ValueText<bool>(true, "总数据行：" + values.Count + ", 成功导入：" + addCount);
        }
        #endregion
        #endregion
    }
    #endregion
}
