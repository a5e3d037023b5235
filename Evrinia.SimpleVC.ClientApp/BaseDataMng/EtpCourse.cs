/*
 * Maps one row of the course Excel sheet to three string columns and converts it to and from the
 * EnVCCourse model through Value, so import and export can work on plain columns.
 */
using TorsaRen.ExcelImportExport;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    [ExcelSheet(Name = "课程")]
    public class EtpCourse
    {
        /// <summary>
        /// Each read builds a new EnVCCourse, so changing the returned object leaves this row
        /// unchanged; assigning null clears all three columns.
        /// </summary>
        public EnVCCourse Value
        {
            get
            {
                return new EnVCCourse()
                {
                    Name = Name, ShortName = ShortName, Sequence = Sequence
                };
            }
            set
            {
                Name = (value == null ? null : value.Name);
                ShortName = (value == null ? null : value.ShortName);
                Sequence = (value == null ? null : value.Sequence);
            }
        }

        /// <summary>
        /// 课程名称
        /// </summary>
        [ExcelColumn(Title = "课程名称")]
        public string Name { get; set; }
        /// <summary>
        /// 课程简称
        /// </summary>
        [ExcelColumn(Title = "课程简称")]
        public string ShortName { get; set; }
        /// <summary>
        /// 次序
        /// </summary>
        [ExcelColumn(Title = "次序")]
        public string Sequence { get; set; }
    }
}
