/*
 * A plain data row filled by whatever computes the counts. Each property only reads and writes its
 * private field, with no checks or derived values.
 */
using TorsaRen.BizStruts;
using TorsaRen.Extend;
using TorsaRen.Framework.GridBind;


namespace Evrinia.SimpleVC.Model
{
    /// <summary>
    /// One grid row per class, with its normal and self-study lesson counts. Each GridBindColumn
    /// title is that column's header.
    /// </summary>
    public class VcSqdLsnCountItem
    {
        private string gradeName;
        private string squadName;
        private string squadShortName;
        private string squadSequence;
        private int normalLessonCount;
        private int selfStudyLessonCount;

        [GridBindColumn(Title="年级")]
        public string GradeName
        {
            get { return gradeName; }
            set { gradeName = value; }
        }

        [GridBindColumn(Title = "班级名称")]
        public string SquadName
        {
            get { return squadName; }
            set { squadName = value; }
        }

        [GridBindColumn(Title = "班级简称")]
        public string SquadShortName
        {
            get { return squadShortName; }
            set { squadShortName = value; }
        }

        /// <summary>
        /// The sequence is a string, so sorting this column orders text: "10" comes before "9".
        /// </summary>
        [GridBindColumn(Title = "班级次序")]
        public string SquadSequence
        {
            get { return squadSequence; }
            set { squadSequence = value; }
        }

        /// <summary>
        /// Normal and self-study counts are kept apart, and no total is stored.
        /// </summary>
        [GridBindColumn(Title = "正课课节")]
        public int NormalLessonCount
        {
            get { return normalLessonCount; }
            set { normalLessonCount = value; }
        }

        [GridBindColumn(Title = "辅导课课节")]
        public int SelfStudyLessonCount
        {
            get { return selfStudyLessonCount; }
            set { selfStudyLessonCount = value; }
        }
    }
}
