/*
 * Turns schedule model objects into display values for class, teacher and classroom views. The
 * BuildText overloads choose which names go into a cell's text by the viewed entity type and the
 * ScheduleViewCfg flags; the activity overloads unwrap each activity to its lesson.
 * BuildScheduleCell wraps that text with a focus key and an optional tooltip. GetTextLineNum gives
 * the number of lines a cell is sized for, and GetViewEntity maps a solution entity to a common
 * ViewEntity with a type label, names and sequence. BuildText, BuildScheduleCell and GetViewEntity
 * throw for types they do not handle, while GetTextLineNum falls back to 1.
 */
using System;
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.Drawing
{
    public static class ViewBuilder
    {
        /// <summary>
        /// 构造显示的文本
        /// </summary>
        public static string BuildText(ViewSquadLesson sqdLsn, Type entityType, ScheduleViewCfg config, string lineSplit = "\r\n")
        {
            // A null lesson yields null text rather than an exception.
            if (sqdLsn == null)
                return null;
            // entityType is compared by exact type, so any other type, including a subclass,
            // reaches the exception.
            if (entityType == typeof(EnVCSquad))
            {
                // Class view: the course, short or full per config, then the teacher names on a
                // new line when enabled and not empty, e.g. course + lineSplit + teachers.
                string text = config.Squad_CourseIsShortName ? sqdLsn.CourseShortName : sqdLsn.CourseName;
                if (config.Squad_TeacherIsShow && !string.IsNullOrEmpty(sqdLsn.TeacherNames))
                    text += lineSplit + sqdLsn.TeacherNames;
                return text;
            }
            else if (entityType == typeof(EnVCTeacher))
            {
                // Teacher view: class names, then the course on a second line in the form chosen
                // by Teacher_CourseIsShortName; that line is skipped when the chosen name is
                // empty.
                string text = config.Teacher_SquadIsShortName ? sqdLsn.SquadShortNames : sqdLsn.SquadNames;
                if (config.Teacher_CourseIsShortName && !string.IsNullOrEmpty(sqdLsn.CourseShortName))
                    text += lineSplit + sqdLsn.CourseShortName;
                else if (!config.Teacher_CourseIsShortName && !string.IsNullOrEmpty(sqdLsn.CourseName))
                    text += lineSplit + sqdLsn.CourseName;
                return text;
            }
            else if (entityType == typeof(EnVCClassroom))
            {
                // Classroom view: class names, then the teacher names on a new line when there are
                // any.
                string text = config.Classroom_SquadIsShortName ? sqdLsn.SquadShortNames : sqdLsn.SquadNames;
                if (!string.IsNullOrEmpty(sqdLsn.TeacherNames))
                    text += lineSplit + sqdLsn.TeacherNames;
                if (config.Classroom_CourseIsShow)
                {
                    // The course is only added when Classroom_CourseIsShow is set and the chosen
                    // name is not empty.
                    string tmpCourse = config.Classroom_CourseIsShortName ? sqdLsn.CourseShortName : sqdLsn.CourseName;
                    if (!string.IsNullOrEmpty(tmpCourse))
                        text += (string.IsNullOrEmpty(sqdLsn.TeacherNames) ? lineSplit : " ") + tmpCourse;
                }
                return text;
            }
            else
                throw new Exception("不能处理的类型：" + entityType.Name);
        }

        public static string BuildText(ViewSquadLessonAct act, Type entityType, ScheduleViewCfg config, string lineSplit = "\r\n")
        {
            if (act == null)
                return null;
            // Only the lesson text is built here; unlike the list overload, no lock or fix marker
            // is added.
            return BuildText(act.SquadLesson, entityType, config, lineSplit);
        }

        public static string BuildText(IEnumerable<ViewSquadLessonAct> acts, Type entityType, ScheduleViewCfg config, string lineSplit = "\r\n")
        {
            if (acts == null)
                return null;
            // text starts null, and concatenation treats null as empty, so the first entry needs
            // no separator. An empty sequence returns null.
            string text = null;
            foreach (ViewSquadLessonAct act in acts)
            {
                // Entries are always split by \r\n, whatever lineSplit is; lineSplit only
                // separates lines within one entry.
                if (!string.IsNullOrEmpty(text))
                    text += "\r\n";
                // Locked activities get a θ prefix and fixed ones a ⊙ prefix; locked wins when
                // both are set, and neither adds nothing.
                text += (act.Value.IsLocked ? "θ " : act.Value.IsFixed ? "⊙ " : null) + BuildText(act.SquadLesson, entityType, config, lineSplit);
            }
            return text;
        }

        public static ViewScheduleCell BuildScheduleCell(ViewSquadLesson sqdLsn, Type entityType, ScheduleViewCfg config, string lineSplit = "\r\n")
        {
            if (sqdLsn == null)
                return null;
            // Text is built first because the tooltip tests below use its length.
            ViewScheduleCell cell = new ViewScheduleCell() { Text = BuildText(sqdLsn, entityType, config, lineSplit) };
            if (entityType == typeof(EnVCSquad))
            {
                // FocusKey is the course id in class view and the class names in teacher and
                // classroom views.
                cell.FocusKey = sqdLsn.Value.CourseId.ToString();
                // The full lesson description becomes a tooltip for combined lessons or for text
                // longer than 8 characters, with line breaks counted in that length.
                if (sqdLsn.Value.IsCombinaLsn || (cell.Text != null && cell.Text.Length > 8))
                    cell.TipText = sqdLsn.ToString();
                return cell;
            }
            else if (entityType == typeof(EnVCTeacher))
            {
                cell.FocusKey = sqdLsn.SquadNames;
                if (sqdLsn.Value.IsCombinaLsn || (cell.Text != null && cell.Text.Length > 8))
                    cell.TipText = sqdLsn.ToString();
                return cell;
            }
            else if (entityType == typeof(EnVCClassroom))
            {
                cell.FocusKey = sqdLsn.SquadNames;
                if (sqdLsn.Value.IsCombinaLsn || (cell.Text != null && cell.Text.Length > 8))
                    cell.TipText = sqdLsn.ToString();
                return cell;
            }
            else
                throw new Exception("不能处理的类型：" + entityType.Name);
        }

        /// <summary>
        /// 得到应该定义的显示格子文本行数
        /// </summary>
        public static int GetTextLineNum(Type entityType, ScheduleViewCfg config)
        {
            // Matches BuildText's layout: class view has a teacher line only when shown, while
            // teacher and classroom views always reserve two lines.
            if (entityType == typeof(EnVCSquad))
                return config.Squad_TeacherIsShow ? 2 : 1;
            else if (entityType == typeof(EnVCTeacher))
                return 2;
            else if (entityType == typeof(EnVCClassroom))
                return 2;
            else
                return 1;
        }

        public static ViewEntity GetViewEntity(IDataProviderBaseData baseDataView, ISlnEntity entity)
        {
            // Null is rejected up front, and unknown types throw below, so any returned ViewEntity
            // has Value set.
            if (entity == null)
                throw new Exception("试图用null创建ViewEntity");
            ViewEntity viewEntity = new ViewEntity();
            viewEntity.Value = entity;
            // Each branch copies name, short name and sequence. The type label is fixed text for
            // most types, taken from the entity for classrooms and rule groups, and for teachers
            // it has the main course appended.
            if (entity is EnVCSquad)
            {
                EnVCSquad val = entity as EnVCSquad;
                viewEntity.TheTypeText = "班级";
                viewEntity.Name = val.Name;
                viewEntity.ShortName = val.ShortName;
                viewEntity.Sequence = val.Sequence;
            }
            else if (entity is EnVCClassroom)
            {
                EnVCClassroom val = entity as EnVCClassroom;
                viewEntity.TheTypeText = val.TheTypeText;
                viewEntity.Name = val.Name;
                viewEntity.ShortName = val.ShortName;
                viewEntity.Sequence = val.Sequence;
            }
            else if (entity is EnVCCourse)
            {
                EnVCCourse val = entity as EnVCCourse;
                viewEntity.TheTypeText = "课程";
                viewEntity.Name = val.Name;
                viewEntity.ShortName = val.ShortName;
                viewEntity.Sequence = val.Sequence;
            }
            else if (entity is EnVCGrade)
            {
                EnVCGrade val = entity as EnVCGrade;
                viewEntity.TheTypeText = "年级";
                viewEntity.Name = val.Name;
                viewEntity.ShortName = val.ShortName;
                viewEntity.Sequence = val.Sequence;
            }
            else if (entity is EnVCTeacher)
            {
                EnVCTeacher val = entity as EnVCTeacher;
                viewEntity.TheTypeText = "教师 " + val.MainCourse;
                viewEntity.Name = val.Name;
                viewEntity.ShortName = val.ShortName;
                viewEntity.Sequence = val.Sequence;
            }
            else if (entity is EnVCSquadLesson)
            {
                // Lessons are named by joining course, classes and teachers with "/", and are
                // sorted by course sequence; the short form still uses the full teacher names.
                ViewSquadLesson sqdLsn = new ViewSquadLesson(baseDataView, entity as EnVCSquadLesson);
                viewEntity.TheTypeText = "课务安排";
                viewEntity.Name = sqdLsn.CourseName + "/" + sqdLsn.SquadNames + "/" + sqdLsn.TeacherNames;
                viewEntity.ShortName = sqdLsn.CourseShortName + "/" + sqdLsn.SquadShortNames + "/" + sqdLsn.TeacherNames;
                viewEntity.Sequence = sqdLsn.CourseSequence;
            }
            else if (entity is EnVCGradeLesson)
            {
                // Grade lessons combine grade and course, and the short form keeps the grade's
                // full name.
                ViewGradeLesson gradeLsn = new ViewGradeLesson(baseDataView, entity as EnVCGradeLesson);
                viewEntity.TheTypeText = "年级课务安排";
                viewEntity.Name = gradeLsn.GradeName + "/" + gradeLsn.CourseName;
                viewEntity.ShortName = gradeLsn.GradeName + "/" + gradeLsn.CourseShortName;
                viewEntity.Sequence = gradeLsn.CourseSequence;
            }
            else if (entity is EnVCSolution)
            {
                EnVCSolution val = entity as EnVCSolution;
                viewEntity.TheTypeText = "排课方案";
                viewEntity.Name = val.Name;
                // Name is reused as the short name for solutions.
                viewEntity.ShortName = val.Name;
                viewEntity.Sequence = val.Sequence;
            }
            else if (entity is EnVCRuleGroup)
            {
                EnVCRuleGroup val = entity as EnVCRuleGroup;
                viewEntity.TheTypeText = val.TheTypeText;
                viewEntity.Name = val.Name;
                viewEntity.ShortName = val.ShortName;
                viewEntity.Sequence = val.Sequence;
            }
            else
                throw new Exception("不能识别的数据：" + entity);
            return viewEntity;
        }
    }
}
