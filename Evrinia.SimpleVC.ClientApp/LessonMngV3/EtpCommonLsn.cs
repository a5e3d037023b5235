/*
 * Describes one row of the special lesson arrangement sheet, used both for Excel import and export
 * and for grid display. Only the properties marked ExcelColumn map to sheet columns: lesson kind,
 * course, lesson and consecutive-lesson counts, up to six classes, four teachers and four rooms,
 * all held by name. Order has a grid column, and the check result and Changing appear in grid
 * business scene 1. IsEnabled has no Excel or grid attribute, so it is not exported and reaches
 * the grid only through IsEnabledText.
 */
using System.Windows.Forms;
using TorsaRen.ExcelImportExport;
using TorsaRen.Extend;
using TorsaRen.Framework.GridBind;
using TorsaRen.Framework.GridBind.WinForm;
using Evrinia.SimpleVC.ClientBizLogic;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    /// <summary>
    /// The sheet name here sets which worksheet the ExcelColumn properties are read from or written
    /// to.
    /// </summary>
    [ExcelSheet(Name = "特殊课务安排")]
    public class EtpCommonLsn
    {
        /// <summary>是否有效，不需要导出</summary>
        public bool IsEnabled { get; set; }

        /// <summary>顺序</summary>
        [GridBindColumn(Title = "顺序")]
        public int Order { get; set; }

        /// <summary>IsEnabled 的可读形式</summary>
        [GridBindBizScene(Title = "检查结果", BizSceneId = 1)]
        public string IsEnabledText { get { return IsEnabled ? "" : "无效"; } }

        /// <summary>无效值需要变动</summary>
        [GridBindBizScene(Title = "操作", BizSceneId = 1)]
        public string Changing { get; set; }

        /// <summary>课务类型</summary>
        [ExcelColumn(Title = "课务类型(正课/辅导课)")]
        public string LessonKind { get; set; }

        /// <summary>名称</summary>
        [ExcelColumn(Title = "课程")]
        public string CourseName { get; set; }

        /// <summary>节数</summary>
        [ExcelColumn(Title = "课节数")]
        public int LessonCount { get; set; }

        /// <summary>双节数</summary>
        [ExcelColumn(Title = "连堂节数")]
        public int DblLessonCount { get; set; }

        /// <summary>班级全称1</summary>
        [ExcelColumn(Title = "班级1全称")]
        public string Squad1Name { get; set; }

        /// <summary>班级全称2</summary>
        [ExcelColumn(Title = "班级2全称")]
        public string Squad2Name { get; set; }

        /// <summary>班级全称3</summary>
        [ExcelColumn(Title = "班级3全称")]
        public string Squad3Name { get; set; }

        /// <summary>班级全称4</summary>
        [ExcelColumn(Title = "班级4全称")]
        public string Squad4Name { get; set; }

        /// <summary>班级全称5</summary>
        [ExcelColumn(Title = "班级5全称")]
        public string Squad5Name { get; set; }

        /// <summary>班级全称6</summary>
        [ExcelColumn(Title = "班级6全称")]
        public string Squad6Name { get; set; }

        /// <summary>教师1</summary>
        [ExcelColumn(Title = "教师1")]
        public string Teacher1Name { get; set; }

        /// <summary>教师2</summary>
        [ExcelColumn(Title = "教师2")]
        public string Teacher2Name { get; set; }

        /// <summary>教师3</summary>
        [ExcelColumn(Title = "教师3")]
        public string Teacher3Name { get; set; }

        /// <summary>教师4</summary>
        [ExcelColumn(Title = "教师4")]
        public string Teacher4Name { get; set; }

        /// <summary>场地1</summary>
        [ExcelColumn(Title = "场地1")]
        public string Classroom1Name { get; set; }

        /// <summary>场地2</summary>
        [ExcelColumn(Title = "场地2")]
        public string Classroom2Name { get; set; }

        /// <summary>场地3</summary>
        [ExcelColumn(Title = "场地3")]
        public string Classroom3Name { get; set; }

        /// <summary>场地4</summary>
        [ExcelColumn(Title = "场地4")]
        public string Classroom4Name { get; set; }

        /// <summary>
        /// Copies the row so that one copy can be edited without touching the other.
        /// </summary>
        public EtpCommonLsn Clone()
        {
            // MemberwiseClone is shallow, but every field is a bool, int or string, so the copy
            // shares only immutable strings and no mutable state.
            return MemberwiseClone() as EtpCommonLsn;
        }
    }
}
