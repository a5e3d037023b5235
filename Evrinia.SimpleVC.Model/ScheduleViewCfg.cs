/*
 * Keeps nine display switches for timetables as one string of '1' and '0', one character per
 * property in declaration order. The constructor and the ValueStr setter parse the string into
 * Flags, each property reads or writes one flag, and the getter rebuilds the string.
 */
namespace Evrinia.SimpleVC.Model
{
    /// <summary>
    /// 课表显示的设置。ValueStr为各开关依属性次序的'1'/'0'字符串，缺少的位取默认值
    /// </summary>
    public class ScheduleViewCfg
    {
        private const string DefaultStr = "010110110";
        /// <summary>
        /// The array length comes from DefaultStr, so a new switch needs both a new default
        /// character and a new property at the next index.
        /// </summary>
        private readonly bool[] Flags = new bool[DefaultStr.Length];

        public ScheduleViewCfg(string valueStr)
        {
            ValueStr = valueStr;
        }

        public string ValueStr
        {
            get
            {
                var chars = new char[Flags.Length];
                for (int i = 0; i < Flags.Length; i++)
                    chars[i] = Flags[i] ? '1' : '0';
                return new string(chars);
            }
            set
            {
                // Null counts as empty and gives "010110110"; "1" keeps its first character and
                // takes the rest from the default, giving "110110110". Any character other than
                // '1' reads as false, and characters past the ninth are ignored, so the getter
                // always returns exactly nine.
                string s = value ?? "";
                for (int i = 0; i < Flags.Length; i++)
                    Flags[i] = (i < s.Length ? s[i] : DefaultStr[i]) == '1';
            }
        }

        /// <summary>
        /// 节次作为列（否则天作为列）
        /// </summary>
        public bool SectionsOrderIsColumn { get => Flags[0]; set => Flags[0] = value; }
        public bool SelfStudyCourseIsShow { get => Flags[1]; set => Flags[1] = value; }
        public bool Squad_CourseIsShortName { get => Flags[2]; set => Flags[2] = value; }
        public bool Squad_TeacherIsShow { get => Flags[3]; set => Flags[3] = value; }
        public bool Teacher_SquadIsShortName { get => Flags[4]; set => Flags[4] = value; }
        public bool Teacher_CourseIsShortName { get => Flags[5]; set => Flags[5] = value; }
        public bool Classroom_SquadIsShortName { get => Flags[6]; set => Flags[6] = value; }
        public bool Classroom_CourseIsShow { get => Flags[7]; set => Flags[7] = value; }
        public bool Classroom_CourseIsShortName { get => Flags[8]; set => Flags[8] = value; }
    }
}
