/*
 * Maps a classroom to one row of the "教室" Excel sheet, with each column held as text. The Value
 * getter builds a new EnVCClassroom from these strings. The setter copies a classroom's fields
 * back and clears all three columns when given null.
 */
#region

using TorsaRen.ExcelImportExport;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;

#endregion

namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    [ExcelSheetAttribute(Name = "教室")]
    public class EtpClassroom
    {
        #region Base

        public EnVCClassroom Value
        {
            get
            {
                var value = new EnVCClassroom();
                value.Name = Name;
                value.Sequence = Sequence;
                // If the type text doesn't match a ClassroomType value, ClassroomType.ClassRoom is
                // used instead.
                value.TheType = ExEnum.TryGetValue(TheTypeText, ClassroomType.ClassRoom);
                return value;
            }
            set
            {
                Name = value == null ? null : value.Name;
                Sequence = value == null ? null : value.Sequence;
                TheTypeText = value == null ? null : value.TheTypeText;
            }
        }

        #endregion

        [ExcelColumn(Title = "教室名称")]
        public string Name { get; set; }

        [ExcelColumn(Title = "次序")]
        public string Sequence { get; set; }

        [ExcelColumn(Title = "类型(填：专业教室 或 共享教室)")]
        public string TheTypeText { get; set; }
    }
}
