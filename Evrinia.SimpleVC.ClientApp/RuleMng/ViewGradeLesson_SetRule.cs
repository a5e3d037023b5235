/*
 * Wraps one grade lesson as a row for a bound grid. The constructor looks up the lesson's grade
 * and course through the base-data provider and copies their names, short name and sequence into
 * string properties. The column attributes on those properties give the grid titles and, for the
 * grade, a width of 150. Value exposes the wrapped lesson itself and has no column attribute.
 */
using System.Windows.Forms;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.GridBind;

namespace Evrinia.SimpleVC.ClientApp.RuleMng
{
    public class ViewGradeLesson_SetRule
    {
        public ViewGradeLesson_SetRule(EnVCGradeLesson value, IDataProviderBaseData baseDataView)
        {
            Value = value;
            EnVCGrade grade = baseDataView.TryGetGrade(value.GradeId);
            // When the provider finds no grade or course for the id, the lookup returns null and
            // the matching columns get empty strings instead of throwing, so the lesson still
            // shows as a row.
            GroupName = grade == null ? "" : grade.Name;
            Sequence = grade == null ? "" : grade.Sequence;
            EnVCCourse course = baseDataView.TryGetCourse(value.CourseId);
            CourseName = course == null ? "" : course.Name;
            CourseShortName = course == null ? "" : course.ShortName;
        }
        EnVCGradeLesson gradeLesson;
        public EnVCGradeLesson Value
        {
            get { return gradeLesson; }
            set { gradeLesson = value; }
        }

        string groupName;
        [GridBindColumnAttribute(Title = "年级", Width = 150)]
        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        string courseName;
        [GridBindColumnAttribute(Title = "课程名称")]
        public string CourseName
        {
            get { return courseName; }
            set { courseName = value; }
        }

        string courseShortName;
        [GridBindColumnAttribute(Title = "课程简称")]
        public string CourseShortName
        {
            get { return courseShortName; }
            set { courseShortName = value; }
        }

        string sequence;
        [GridBindColumnAttribute(Title = "次序")]
        public string Sequence
        {
            get { return sequence; }
            set { sequence = value; }
        }
    }
}
