/*
 * Turns a click on either button group into a transaction request: both groups share the ItemClick
 * handler, which matches the clicked item's value against fixed labels and passes the matching
 * transaction code to TransactionResponse.Response.
 */
using TorsaRen.Extend.ControlEx;

namespace Evrinia.SimpleVC.ClientApp.DirectoryFm
{
    /// <summary>
    /// 课务安排
    /// </summary>
    public partial class LessonDirectFm : BaseDirectFm
    {
        /// <summary>
        /// 课务安排
        /// </summary>
        public LessonDirectFm()
        {
            InitializeComponent();
        }

        private void ItemClick(object sender, ButtonGroupEventArgs e)
        {
            // Matching is an exact string comparison on e.Value; a value with no case here, such
            // as a label changed in the designer without updating this switch, does nothing.
            switch (e.Value)
            {
                case "年级课务安排":
                    TransactionResponse.Response(TransactionCodeTree.Lesson.GradeLesson.Manage);
                    break;
                case "年级固定课":
                    TransactionResponse.Response(TransactionCodeTree.Lesson.GradeLesson.Fix);
                    break;
                case "安排教师":
                    TransactionResponse.Response(TransactionCodeTree.Lesson.GradeLesson.AppointTeacher);
                    break;
                case "安排场地":
                    TransactionResponse.Response(TransactionCodeTree.Lesson.GradeLesson.AppointClassroom);
                    break;
                case "年级课务导出":
                    TransactionResponse.Response(TransactionCodeTree.Lesson.GradeLesson.Export);
                    break;
                case "年级课务导入":
                    TransactionResponse.Response(TransactionCodeTree.Lesson.GradeLesson.Import);
                    break;
                // The last two cases serve the second button group; the others serve the first.
                case "特殊课务安排":
                    TransactionResponse.Response(TransactionCodeTree.Lesson.CommonLesson.Manage);
                    break;
                case "特殊课务导出":
                    TransactionResponse.Response(TransactionCodeTree.Lesson.CommonLesson.Export);
                    break;
            }
        }
    }
}
