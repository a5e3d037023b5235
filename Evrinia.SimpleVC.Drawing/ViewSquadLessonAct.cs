/*
 * ViewSquadLessonAct is a grid row that wraps a VcLsnAct and builds a ViewSquadLesson for the
 * act's squad lesson. It copies that row onto itself and then fills in the time, double-lesson and
 * lesson-kind text, and the GridBindColumn Sequence values order the columns: time 30, double
 * lesson 40, kind 60, course 70–90, squad 120–160. ViewScheduleCell is a plain holder for a cell's
 * focus key, tip and text. PrtBorderCell is a cell that is not a control; it keeps its layout in
 * fields and draws its own border and bold text into a Graphics when printing.
 */
using Evrinia.SimpleVC.Model;
using TorsaRen.Framework.GridBind;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.Drawing
{
    /// <summary>
    /// 课务显示行数据类型（比ViewSquadLesson行数据类型多出时间和连堂列，同时使用读入对象）
    /// </summary>
    public class ViewSquadLessonAct
    {
        VcLsnAct _Value;                   // 值
        ViewSquadLesson _SquadLesson;      // 班级课务列表
        public ViewSquadLessonAct(IDataProviderBaseData baseDataCnt, VcLsnAct lsnAct)
        {
            Value = lsnAct;
            SquadLesson = new ViewSquadLesson(baseDataCnt, Value.SquadLesson);
            // CopyProperty runs before the three text assignments below. Since those assignments
            // run last, they override anything the copy wrote to TimeTxt, IsDblLessonActTxt or
            // LessonKindTxt.
            ExClone.CopyProperty<ViewSquadLesson, ViewSquadLessonAct>(SquadLesson, this);
            // Acts that are not double lessons get null here, which leaves their cell blank.
            IsDblLessonActTxt = Value.IsDblLessonAct ? "连堂" : null;
            LessonKindTxt = lsnAct.SquadLesson.LessonKind.GetDescription();
            // A TimeValue of 0 gives an empty string instead of formatting Time.
            TimeTxt = Value.TimeValue == 0 ? "" : Value.Time.ToString();
        }
        /// <summary>
        /// This constructor wraps a raw EnVCLessonAct in a VcLsnAct using lessonCnt, then follows
        /// the same path as the main constructor.
        /// </summary>
        public ViewSquadLessonAct(IDataProviderBaseData baseDataCnt, IDataProviderLesson lessonCnt, EnVCLessonAct lsnAct)
            : this(baseDataCnt, new VcLsnAct(lessonCnt, lsnAct))
        {
        }
        /// <summary>
        /// 值
        /// </summary>
        public VcLsnAct Value
        {
            get { return _Value; }
            private set { _Value = value; }
        }
        /// <summary>
        /// 班级课务列表
        /// </summary>
        public ViewSquadLesson SquadLesson
        {
            get { return _SquadLesson; }
            private set { _SquadLesson = value; }
        }

        #region 需要复制的属性

        /// <summary>
        /// 时间
        /// </summary>
        [GridBindColumn(Title = "时间", Sequence = 30)]
        public string TimeTxt { get; set; }
        /// <summary>
        /// 是否连堂
        /// </summary>
        [GridBindColumn(Title = "连堂", Sequence = 40)]
        public string IsDblLessonActTxt { get; set; }
        /// <summary>
        /// 课务类型
        /// </summary>
        [GridBindColumn(Title = "课务类型", Sequence = 60)]
        public string LessonKindTxt { get; set; }
        #region 教学计划列(Sequence 从 70 开始，各10 递增)

        /// <summary>
        /// 课程名称
        /// </summary>
        [GridBindColumn(Title = "课程名称", Sequence = 70)]
        public string CourseName { get; set; }
        /// <summary>
        /// 课程简称
        /// </summary>
        [GridBindColumn(Title = "课程简称", Sequence = 80)]
        public string CourseShortName { get; set; }
        /// <summary>
        /// 课程顺序
        /// </summary>
        [GridBindColumn(Title = "课程顺序", Sequence = 90)]
        public string CourseSequence { get; set; }

        #endregion

        #region 班级课务列(Sequence 从 120 开始，各10 递增)

        /// <summary>
        /// 班级名称
        /// </summary>
        [GridBindColumn(Title = "班级名称", Sequence = 120)]
        public string SquadNames { get; set; }
        /// <summary>
        /// 班级简称
        /// </summary>
        [GridBindColumn(Title = "班级简称", Sequence = 130)]
        public string SquadShortNames { get; set; }
        /// <summary>
        /// 教师
        /// </summary>
        [GridBindColumn(Title = "教师", Sequence = 140)]
        public string TeacherNames { get; set; }
        /// <summary>
        /// 场地
        /// </summary>
        [GridBindColumn(Title = "场地", Sequence = 150)]
        public string ClassroomNames { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [GridBindColumn(Title = "备注", Sequence = 160)]
        public string Remark { get; set; }

        #endregion

        #endregion
    }

    /// <summary>
    /// 课务显示单元视图类型
    /// </summary>
    public class ViewScheduleCell
    {
        /// <summary>
        /// 焦点标识
        /// </summary>
        public string FocusKey { get; set; }
        /// <summary>
        /// 头提示文本
        /// </summary>
        public string TipText { get; set; }
        /// <summary>
        /// 文本
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// For example, Text "Math" gives "Cell: Math", and a null Text gives "Cell: ".
        /// </summary>
        public override string ToString()
        {
            return "Cell: " + Text;
        }
    }

    /// <summary>
    /// 打印框列（单元格）
    /// </summary>
    public class PrtBorderCell : IScheduleBorderCell
    {
        /// <summary>
        /// These fields start at zero, false and null, so a new cell sits at the origin with no
        /// size and Visible false until layout sets them. Draw does not read Visible.
        /// </summary>
        int _Left, _Top, _Height, _Width;
        bool _Visible;
        string _Text;
        /// <summary>
        /// 横坐标（左侧）
        /// </summary>
        public int Left
        {
            get { return _Left; }
            set { _Left = value; }
        }
        /// <summary>
        /// 纵坐标（顶部）
        /// </summary>
        public int Top
        {
            get { return _Top; }
            set { _Top = value; }
        }
        /// <summary>
        /// 高度
        /// </summary>
        public int Height
        {
            get { return _Height; }
            set { _Height = value; }
        }
        /// <summary>
        /// 宽度
        /// </summary>
        public int Width
        {
            get { return _Width; }
            set { _Width = value; }
        }
        /// <summary>
        /// 可视
        /// </summary>
        public bool Visible
        {
            get { return _Visible; }
            set { _Visible = value; }
        }
        /// <summary>
        /// 文本
        /// </summary>
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }
        /// <summary>
        /// 绘制
        /// </summary>
        /// <param name="graphics"></param>
        public void Draw(System.Drawing.Graphics graphics)
        {
            // For example, Left 10, Top 20, Width 80 and Height 30 give a border from (10,20) to
            // (90,50).
            System.Drawing.Rectangle area = new System.Drawing.Rectangle(Left, Top, Width, Height);
            graphics.DrawRectangle(DrawComm.PrintBorderPen, area);
            // DrawComm.SuitFontSize gets the cell height and 1 to size the font. The font is
            // disposed after the single DrawString, and the text is laid out in the same rectangle
            // with DrawComm.PrintTextFormat.
            using (System.Drawing.Font font = new System.Drawing.Font("宋体", DrawComm.SuitFontSize(area.Height, 1), 
                    System.Drawing.FontStyle.Bold))
                graphics.DrawString(Text, font,
                    System.Drawing.Brushes.Black,
                    area, DrawComm.PrintTextFormat);

        }
    }

}
