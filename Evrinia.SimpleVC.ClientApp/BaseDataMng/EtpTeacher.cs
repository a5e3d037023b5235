/*
 * Converts one row of the "教师" Excel sheet to and from the EnVCTeacher model. The three string
 * properties hold the column values, and Value moves data between these columns and the model
 * object.
 */
using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.WSAdapter;
using TorsaRen.ExcelImportExport;
using System.Windows.Forms;

namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    [ExcelSheet(Name = "教师")]
    public class EtpTeacher
    {
        /// <summary>
        /// 程序执行需要的对象
        /// </summary>
        public EnVCTeacher Value
        {
            // Each read builds a new EnVCTeacher from the current column values. Changing the
            // returned object therefore leaves this row unchanged.
            get
            {
                return new EnVCTeacher()
                {
                    MainCourse = MainCourse, Name = Name, Sequence = Sequence
                };
            }
            // Assigning null clears all three columns.
            set
            {
                MainCourse = (value == null ? null : value.MainCourse);
                Name = (value == null ? null : value.Name);
                Sequence = (value == null ? null : value.Sequence);
            }
        }

        /// <summary>
        /// 主授课程
        /// </summary>
        [ExcelColumn(Title = "主授课程")]
        public string MainCourse { get; set; }
        /// <summary>
        ///教师名称 
        /// </summary>
        [ExcelColumn(Title = "教师名称")]
        public string Name { get; set; }
        /// <summary>
        /// 次序
        /// </summary>
        [ExcelColumn(Title = "次序")]
        public string Sequence { get; set; }
    }
}
