/*
 * Serializable base-data entities of a solution: grades, classes, teachers, courses and
 * classrooms. Each carries an AutoId, used as the lookup key by DataProviderBaseDataImpl, and the
 * SolutionId it belongs to. Display properties are marked with GridBindColumn for grid binding.
 * TheTypeText supplies the IViewEntity category text, which is fixed per type except for teachers
 * and classrooms.
 */
using System;
using TorsaRen.Extend;
using TorsaRen.Framework.GridBind;

namespace Evrinia.SimpleVC.Model
{
    /// <summary>
    /// 年级
    /// </summary>
    [Serializable]
    public class EnVCGrade : IViewEntity
    {
        /// <summary>
        /// Key for DataProviderBaseDataImpl's dictionaries and matched against EntityId for entity
        /// rules; it must be unique within its list.
        /// </summary>
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        public string TheTypeText => "年级";
        /// <summary>
        /// Name, short name and sequence get column attributes with these titles; AutoId and
        /// SolutionId carry none.
        /// </summary>
        [GridBindColumn(Title = "年级名称", Width = 150)]
        public string Name { get; set; }
        [GridBindColumn(Title = "简称")]
        public string ShortName { get; set; }
        [GridBindColumn(Title = "次序")]
        public string Sequence { get; set; }
    }

    /// <summary>
    /// 班级，GradeId为0时不属于任何年级
    /// </summary>
    [Serializable]
    public class EnVCSquad : IViewEntity
    {
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        public string TheTypeText => "班级";
        [GridBindColumn(Title = "班级名称", Width = 150)]
        public string Name { get; set; }
        [GridBindColumn(Title = "班级简称")]
        public string ShortName { get; set; }
        [GridBindColumn(Title = "次序")]
        public string Sequence { get; set; }
        /// <summary>
        /// Id of the owning EnVCGrade, resolvable with TryGetGrade; it has no column attribute, and
        /// GradeName is the shown text.
        /// </summary>
        public long GradeId { get; set; }
        /// <summary>
        /// 仅供显示，由界面按GradeId填写
        /// </summary>
        [GridBindColumn(Title = "年级")]
        public string GradeName { get; set; }
    }

    /// <summary>
    /// 教师，MainCourse为主授课程的文本（可列多门）
    /// </summary>
    [Serializable]
    public class EnVCTeacher : IViewEntity
    {
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        /// <summary>
        /// 教师按主授课程分类
        /// </summary>
        public string TheTypeText => MainCourse;
        [GridBindColumn(Title = "教师名称", Width = 150)]
        public string Name { get; set; }
        [GridBindColumn(Title = "简称")]
        public string ShortName { get; set; }
        [GridBindColumn(Title = "次序")]
        public string Sequence { get; set; }
        [GridBindColumn(Title = "主授课程")]
        public string MainCourse { get; set; }
    }

    /// <summary>
    /// 课程，Color为显示颜色的ARGB值
    /// </summary>
    [Serializable]
    public class EnVCCourse : IViewEntity
    {
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        public string TheTypeText => "课程";
        [GridBindColumn(Title = "课程名称", Width = 150)]
        public string Name { get; set; }
        [GridBindColumn(Title = "课程简称")]
        public string ShortName { get; set; }
        [GridBindColumn(Title = "次序")]
        public string Sequence { get; set; }
        /// <summary>
        /// Has no column attribute, so it is not shown as a grid column.
        /// </summary>
        public int Color { get; set; }
    }

    /// <summary>
    /// 教室（场地）
    /// </summary>
    [Serializable]
    public class EnVCClassroom : IViewEntity
    {
        public long AutoId { get; set; }
        public long SolutionId { get; set; }
        [GridBindColumn(Title = "教室名称", Width = 150)]
        public string Name { get; set; }
        [GridBindColumn(Title = "简称")]
        public string ShortName { get; set; }
        [GridBindColumn(Title = "次序")]
        public string Sequence { get; set; }
        /// <summary>
        /// The bound 类型 column shows this enum's GetDescription() text through TheTypeText, which
        /// also serves as the category.
        /// </summary>
        public ClassroomType TheType { get; set; }
        /// <summary>
        /// TheType的描述文本
        /// </summary>
        [GridBindColumn(Title = "类型")]
        public string TheTypeText => TheType.GetDescription();
    }
}
