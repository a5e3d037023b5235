/*
 * Static helpers here wrap the modal picker forms for classrooms, courses, grades, squads and
 * teachers, plus an AutoId comparison for sorting entities. Every helper follows one order: create
 * the form in a using block, and set its options (AllowNull for single pickers, MaxCount for multi
 * pickers, MainCourse for the two plain teacher pickers). It then replaces the caption when a
 * title is given, presets the old value or values, shows the form modally and reads the result
 * back before the form is disposed. No state is kept between calls, and each call builds a fresh
 * form.
 */
using Evrinia.SimpleVC.ClientApp;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;
using System.Collections.Generic;
using TorsaRen.Extend.ControlEx;

namespace Evrinia.SimpleVC.ClientApp.BaseDataSelect
{
    /// <summary>
    /// Each helper opens a modal picker preset with the old value or values. Single pickers return
    /// key true only on OK, and the value may then be null when allowNull is set. Multi pickers
    /// return the chosen list on OK and null otherwise, so null means cancelled, not an empty
    /// choice.
    /// </summary>
    class BaseDataSelectCommon
    {
        /// <summary>
        /// Comparison&lt;T&gt; that orders entities by the difference of their AutoId values cast
        /// to int.
        /// </summary>
        public static int BaseDataComparison<T>(T x, T y)
            where T : ISlnEntity
        {
            // Only the sign of the result matters to a Comparison: AutoIds 7 and 3 give 4, so x
            // sorts after y, and equal ids give 0.
            return (int)(x.AutoId - y.AutoId);
        }

        /// <summary>
        /// 选择教室
        /// </summary>
        public static KeyValue<bool, EnVCClassroom> SelectClassroom(string title, EnVCClassroom oldValue, bool allowNull)
        {
            // The using block disposes the form on both return paths, and dlg.Value is read inside
            // it, before disposal.
            using (ClassroomSingleSltFm dlg = new ClassroomSingleSltFm())
            {
                // Set before the dialog is shown, so it is in force when the picker opens.
                dlg.AllowNull = allowNull;
                // A null or empty title keeps the dialog's own caption.
                if (!string.IsNullOrEmpty(title))
                    dlg.Text = title;
                // The old value may be null, and it is what the picker starts from.
                dlg.Value = oldValue;
                // Any result other than OK, such as Cancel or closing the window, takes the false
                // branch, which builds the pair without a value. Callers must check Key before
                // reading Value.
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    return new KeyValue<bool, EnVCClassroom>(true, dlg.Value);
                else
                    return new KeyValue<bool, EnVCClassroom>(false);
            }
        }

        /// <summary>
        /// 选择多个教室
        /// </summary>
        public static IList<EnVCClassroom> SelectClassrooms(string title, IList<EnVCClassroom> oldValues, int maxCount)
        {
            // Same steps as SelectClassroom, but for a list: options, caption, preset, show, read
            // back.
            using (ClassroomMultiSltFm dlg = new ClassroomMultiSltFm())
            {
                // The limit is passed through unchanged; the dialog decides how it applies.
                dlg.MaxCount = maxCount;
                if (!string.IsNullOrEmpty(title))
                    dlg.Text = title;
                // A null oldValues is passed straight to the dialog, and this method does not
                // check it.
                dlg.Values = oldValues;
                // The list is read from the form before the using block disposes it.
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    return dlg.Values;
                else
                    return null;
            }
        }

        /// <summary>
        /// 选择一门课程
        /// </summary>
        public static KeyValue<bool, EnVCCourse> SelectCourse(string title, EnVCCourse oldValue, bool allowNull)
        {
            // Mirrors SelectClassroom for courses, and only the form type and the entity type
            // differ.
            using (CourseSingleSltFm dlg = new CourseSingleSltFm())
            {
                dlg.AllowNull = allowNull;
                if (!string.IsNullOrEmpty(title))
                    dlg.Text = title;
                // The preset must come before ShowDialog, which blocks until the picker closes.
                dlg.Value = oldValue;
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    return new KeyValue<bool, EnVCCourse>(true, dlg.Value);
                else
                    return new KeyValue<bool, EnVCCourse>(false);
            }
        }

        /// <summary>
        /// 选择多门课程
        /// </summary>
        public static IList<EnVCCourse> SelectCourses(string title, IList<EnVCCourse> oldValues, int maxCount)
        {
            // Course counterpart of SelectClassrooms, and the returned list comes from the form,
            // not from oldValues.
            using (CourseMultiSltFm dlg = new CourseMultiSltFm())
            {
                dlg.MaxCount = maxCount;
                if (!string.IsNullOrEmpty(title))
                    dlg.Text = title;
                dlg.Values = oldValues;
                // A cancelled pick returns null even when oldValues held courses, so callers keep
                // their old list themselves.
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    return dlg.Values;
                else
                    return null;
            }
        }

        /// <summary>
        /// 选择一个年级
        /// </summary>
        public static KeyValue<bool, EnVCGrade> SelectGrade(string title, EnVCGrade oldValue, bool allowNull)
        {
            // Grade picker, with the same order of steps as the other single pickers.
            using (GradeSingleSltFm dlg = new GradeSingleSltFm())
            {
                dlg.AllowNull = allowNull;
                if (!string.IsNullOrEmpty(title))
                    dlg.Text = title;
                dlg.Value = oldValue;
                // Because only DialogResult.OK is tested, Cancel and a window close behave the
                // same.
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    return new KeyValue<bool, EnVCGrade>(true, dlg.Value);
                else
                    return new KeyValue<bool, EnVCGrade>(false);
            }
        }

        /// <summary>
        /// 选择多个年级
        /// </summary>
        public static IList<EnVCGrade> SelectGrades(string title, IList<EnVCGrade> oldValues, int maxCount)
        {
            // Grade list picker, built like SelectCourses.
            using (GradeMultiSltFm dlg = new GradeMultiSltFm())
            {
                dlg.MaxCount = maxCount;
                if (!string.IsNullOrEmpty(title))
                    dlg.Text = title;
                dlg.Values = oldValues;
                // Null is the cancel signal, and on OK the form's Values list is returned as the
                // form gives it.
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    return dlg.Values;
                else
                    return null;
            }
        }

        /// <summary>
        /// 选择一个班级
        /// </summary>
        public static KeyValue<bool, EnVCSquad> SelectSquad(string title, EnVCSquad oldValue, bool allowNull)
        {
            // Squad picker, with the same steps as SelectGrade.
            using (SquadSingleSltFm dlg = new SquadSingleSltFm())
            {
                dlg.AllowNull = allowNull;
                if (!string.IsNullOrEmpty(title))
                    dlg.Text = title;
                dlg.Value = oldValue;
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    return new KeyValue<bool, EnVCSquad>(true, dlg.Value);
                else
                    return new KeyValue<bool, EnVCSquad>(false);
            }
        }

        /// <summary>
        /// 选择多个班级
        /// </summary>
        public static IList<EnVCSquad> SelectSquads(string title, IList<EnVCSquad> oldValues, int maxCount)
        {
            // Squad list picker through SquadMultiSltFm. TreeSelectSquad gives the same result
            // type through a tree form.
            using (SquadMultiSltFm dlg = new SquadMultiSltFm())
            {
                dlg.MaxCount = maxCount;
                if (!string.IsNullOrEmpty(title))
                    dlg.Text = title;
                dlg.Values = oldValues;
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    return dlg.Values;
                else
                    return null;
            }
        }

        /// <summary>
        /// 选择一位老师
        /// </summary>
        public static KeyValue<bool, EnVCTeacher> SelectTeacher(string title, EnVCCourse mainCourse, EnVCTeacher oldValue, bool allowNull)
        {
            // This is the only single picker with an extra input, MainCourse, which is set before
            // the common options.
            using (TeacherSingleSltFm dlg = new TeacherSingleSltFm())
            {
                // The main course is only handed to the dialog; it may be null.
                dlg.MainCourse = mainCourse;
                dlg.AllowNull = allowNull;
                if (!string.IsNullOrEmpty(title))
                    dlg.Text = title;
                // Preset after MainCourse and AllowNull, the same order the teacher list picker
                // uses.
                dlg.Value = oldValue;
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    return new KeyValue<bool, EnVCTeacher>(true, dlg.Value);
                else
                    return new KeyValue<bool, EnVCTeacher>(false);
            }
        }

        /// <summary>
        /// 选择多位老师
        /// </summary>
        public static IList<EnVCTeacher> SelectTeachers(string title, EnVCCourse mainCourse, IList<EnVCTeacher> oldValues, int maxCount)
        {
            // Teacher list counterpart of SelectTeacher. MainCourse is passed the same way, and
            // null still means cancelled.
            using (TeacherMultiSltFm dlg = new TeacherMultiSltFm())
            {
                dlg.MainCourse = mainCourse;
                dlg.MaxCount = maxCount;
                if (!string.IsNullOrEmpty(title))
                    dlg.Text = title;
                dlg.Values = oldValues;
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    return dlg.Values;
                else
                    return null;
            }
        }

        /// <summary>
        /// Tree-based teacher picker. Unlike SelectTeachers it takes no main course. It returns null
        /// unless closed with OK.
        /// </summary>
        public static IList<EnVCTeacher> TreeSelectTeachers(string title, IList<EnVCTeacher> oldValues, int maxCount)
        {
            // Same steps as SelectTeachers minus MainCourse, so the tree form gets only the limit,
            // caption and preset list.
            using (TreeMultiSltFm_Teacher dlg = new TreeMultiSltFm_Teacher())
            {
                dlg.MaxCount = maxCount;
                if (!string.IsNullOrEmpty(title))
                    dlg.Text = title;
                dlg.Values = oldValues;
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    return dlg.Values;
                else
                    return null;
            }
        }

        /// <summary>
        /// Tree-based squad picker. It returns null unless closed with OK.
        /// </summary>
        public static IList<EnVCSquad> TreeSelectSquad(string title,IList<EnVCSquad> oldValues,int maxCount)
        {
            // The result has the same meaning as in SelectSquads, with null for cancel.
            using (TreeMultiSltFm_Squad dlg = new TreeMultiSltFm_Squad())
            {
                dlg.MaxCount = maxCount;
                if (!string.IsNullOrEmpty(title))
                    dlg.Text = title;
                dlg.Values = oldValues;
                // The chosen list is read back before disposal, as in the other helpers.
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    return dlg.Values;
                else
                    return null;
            }
        }
    }
}
