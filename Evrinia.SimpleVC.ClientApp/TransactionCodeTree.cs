/*
 * Declares the application's function codes as a tree. Each nested class is a group node and each
 * int constant is a leaf, both labelled by a ConstNode attribute that gives display text and
 * optionally Sequence, ToolTipText and EnabledBizScene. GetDescription turns a code back into its
 * text through ConstTree over this type, so codes are looked up by value, and all of them are
 * distinct. Most codes are the group's Sequence times 1000 plus an index, with nested groups
 * adding a hundreds digit. The output and process-management groups also use three-digit codes.
 */
using TorsaRen.Framework;

namespace Evrinia.SimpleVC.ClientApp
{
    /// <summary>
    /// 功能列表
    /// </summary>
    [ConstNode(Text = "功能列表", EnabledBizScene = new int[] { 2 })]
    public class TransactionCodeTree
    {
        public TransactionCodeTree() { }

        public static string GetDescription(int tcode)
        {
            // Only the Text of the found node is returned; other attribute values such as
            // ToolTipText are dropped.
            return ConstTree<TransactionCodeTree>.GetDescription(tcode).Text;
        }

        [ConstNode(Text = "排课方案", Sequence = 1)]
        public class VCSolution
        {
            public VCSolution() { }

            /// <summary>
            /// These two leaves carry EnabledBizScene { 1 }, unlike the root's { 2 }; the System
            /// group at the end carries { 1 } as well.
            /// </summary>
            [ConstNode(Text = "新建", EnabledBizScene = new int[] { 1 })]
            public const int New = 1001;
            [ConstNode(Text = "打开", EnabledBizScene = new int[] { 1 })]
            public const int Open = 1002;
            [ConstNode(Text = "当前方案另存")]
            public const int SlnSaveAs = 1003;
            [ConstNode(Text = "当前方案属性")]
            public const int SlnProperty = 1004;
        }

        [ConstNode(Text = "基础数据维护", Sequence = 2)]
        public class BaseData
        {
            public BaseData() { }

            /// <summary>
            /// Leaves number from 1 upward after the group's thousand, here 2001 to 2007.
            /// </summary>
            [ConstNode(Text = "年级")]
            public const int Grade = 2001;
            [ConstNode(Text = "班级")]
            public const int Squde = 2002;
            [ConstNode(Text = "课程")]
            public const int Course = 2003;
            [ConstNode(Text = "教师")]
            public const int Teacher = 2004;
            [ConstNode(Text = "场地")]
            public const int Classroom = 2005;
            [ConstNode(Text = "基础数据导出")]
            public const int Export = 2006;
            [ConstNode(Text = "基础数据导入")]
            public const int Import = 2007;
        }

        [ConstNode(Text = "课务安排", Sequence = 3)]
        public class Lesson
        {
            public Lesson() { }

            /// <summary>
            /// This subgroup has no Sequence. Its sibling CommonLesson has Sequence 4 and codes
            /// from 4001, matching its own Sequence rather than the enclosing Lesson group's 3.
            /// </summary>
            [ConstNode(Text = "年级课务")]
            public class GradeLesson
            {
                public GradeLesson() { }

                [ConstNode(Text = "年级课务安排")]
                public const int Manage = 3001;
                [ConstNode(Text = "年级固定课")]
                public const int Fix = 3002;
                [ConstNode(Text = "安排教师")]
                public const int AppointTeacher = 3003;
                [ConstNode(Text = "安排场地")]
                public const int AppointClassroom = 3004;
                [ConstNode(Text = "年级课务导出")]
                public const int Export = 3005;
                [ConstNode(Text = "年级课务导入")]
                public const int Import = 3006;
            }

            [ConstNode(Text = "特殊课务", Sequence = 4)]
            public class CommonLesson
            {
                public CommonLesson() { }

                [ConstNode(Text = "特殊课务安排", ToolTipText = "辅导课、合班课、多教师、多场地、同年级课时不同等")]
                public const int Manage = 4001;
                [ConstNode(Text = "特殊课务导出")]
                public const int Export = 4002;
            }
        }

        [ConstNode(Text = "规则", Sequence = 5)]
        public class Rule
        {
            public Rule() { }

            /// <summary>
            /// This leaf and the Absolute subgroup carry Sequence 3 and 1, the reverse of their
            /// order in the source.
            /// </summary>
            [ConstNode(Text = "连堂课开始时间", Sequence = 3)]
            public const int DblLessonActStatrTime = 5001;

            [ConstNode(Text = "绝对时间", Sequence = 1)]
            public class Absolute
            {
                public Absolute() { }

                /// <summary>
                /// Codes under this nested group add a hundreds digit: 5100 plus an index, 5101 to
                /// 5105.
                /// </summary>
                [ConstNode(Text = "课务类型规则", ToolTipText = "定义正课与辅导课上课时间")]
                public const int LessonKind = 5101;
                [ConstNode(Text = "基础数据规则")]
                public const int BaseData = 5102;
                [ConstNode(Text = "基础数据分组及规则")]
                public const int BaseDataGroup = 5103;
                [ConstNode(Text = "年级课务规则")]
                public const int GradeLesson = 5104;
                [ConstNode(Text = "特殊课务规则")]
                public const int CommonLesson = 5105;
            }
        }

        [ConstNode(Text = "排课", Sequence = 6)]
        public class Schedule
        {
            public Schedule() { }

            [ConstNode(Text = "批量排课")]
            public const int ScheduleSome = 6001;
            [ConstNode(Text = "批量优化")]
            public const int PerfectSome = 6002;
            [ConstNode(Text = "锁定课管理")]
            public const int LockLsnActManage = 6003;
        }

        [ConstNode(Text = "输出", Sequence = 7)]
        public class Output
        {
            public Output() { }

            /// <summary>
            /// 740 breaks the four-digit pattern of its sibling subgroups' codes, 7101 to 7302,
            /// which take 7000 plus 100 per subgroup.
            /// </summary>
            [ConstNode(Text = "课表网上发布", Sequence = 4)]
            public const int WebPublish = 740;

            [ConstNode(Text = "打印", Sequence = 1)]
            public class Print
            {
                public Print() { }

                [ConstNode(Text = "打印班级课表")]
                public const int SquadSchedule = 7101;
                [ConstNode(Text = "打印教师课表")]
                public const int TeacherSchedule = 7102;
            }

            [ConstNode(Text = "导出", Sequence = 2)]
            public class Export
            {
                public Export() { }

                [ConstNode(Text = "导出为Excel文件")]
                public const int ExportToExcel = 7201;
            }

            [ConstNode(Text = "统计", Sequence = 3)]
            public class Statistics
            {
                public Statistics() { }

                [ConstNode(Text = "教师课时统计")]
                public const int TeacherLsnActCount = 7301;
                [ConstNode(Text = "班级课时统计")]
                public const int SquadLsnActCount = 7302;
            }
        }

        [ConstNode(Text = "调课代课管理", Sequence = 8)]
        public class ProcessManage
        {
            public ProcessManage() { }

            /// <summary>
            /// Three-digit codes here, unlike the four-digit codes of groups 1 to 7.
            /// </summary>
            [ConstNode(Text = "调课", Sequence = 1)]
            public const int ActExchangeMng = 811;
            [ConstNode(Text = "代课", Sequence = 2)]
            public const int TchReplaceMng = 812;
        }

        // The Sequence jumps from 8 to 10. Inside TransactionCodeTree a bare System names this
        // nested class, so code added here that needs the System namespace must write
        // global::System.
        [ConstNode(Text = "系统与设置", Sequence = 10, EnabledBizScene = new int[] { 1 })]
        public class System
        {
            public System() { }

            // Group 10 times 1000 gives five-digit codes, 10001 to 10005.
            [ConstNode(Text = "查看注册信息")]
            public const int UserInfo = 10001;
            [ConstNode(Text = "修改注册信息")]
            public const int ModifyUserInfo = 10002;
            [ConstNode(Text = "修改口令")]
            public const int ModifyPassword = 10003;
            [ConstNode(Text = "显示与操作习惯配置")]
            public const int ViewConfig = 10004;
            [ConstNode(Text = "配色")]
            public const int ColorConfig = 10005;
        }
    }
}
