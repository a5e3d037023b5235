/*
 * Maps one class row of an Excel sheet to and from EnVCSquad. The four string properties carry the
 * titled columns, and Value converts between them and the model object.
 */
using TorsaRen.ExcelImportExport;
using Evrinia.SimpleVC.Model;


namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    [ExcelSheet(Name = "班级")]
    public class EtpSquad
    {
        public EtpSquad() { }

        /// <summary>
        /// Each get builds a new EnVCSquad from the current properties, so edits to the returned
        /// object do not flow back. Setting null clears all four fields.
        /// </summary>
        public EnVCSquad Value
        {
            get
            {
                return new EnVCSquad
                {
                    Name = this.Name,
                    ShortName = this.ShortName,
                    Sequence = this.Sequence,
                    GradeName = this.GradeName
                };
            }
            set
            {
                this.Name = value == null ? null : value.Name;
                this.ShortName = value == null ? null : value.ShortName;
                this.Sequence = value == null ? null : value.Sequence;
                this.GradeName = value == null ? null : value.GradeName;
            }
        }

        [ExcelColumn(Title = "年级名称")]
        public string GradeName { get; set; }
        [ExcelColumn(Title = "班级全称")]
        public string Name { get; set; }
        [ExcelColumn(Title = "班级简称")]
        public string ShortName { get; set; }
        [ExcelColumn(Title = "次序")]
        public string Sequence { get; set; }
    }
}
