/*
 * Defines the base-data contracts for grades, classes, teachers, courses and classrooms on the
 * client and server sides, plus a builder that fetches all of one solution's data. Client managers
 * query by a name string and can list every record; server managers take WhereList criteria and
 * fetch one record by id. Changes return a ValueText that pairs the result with a text, which
 * carries a message on failure. On the client, changes set IsModified, and ReLoadBuf must be
 * called before BaseDataProvider is read again.
 */
using System.Collections.Generic;
using TorsaRen.Extend;
using TorsaRen.Framework.Criterion;

namespace Evrinia.SimpleVC.Model
{
    /// <summary>
    /// 客户端的基本数据管理。BaseDataProvider在IsModified时不可用，须先ReLoadBuf
    /// </summary>
    public interface IBaseDataMng_Client
    {
        IGradeMng_Client GradeMng { get; }
        ISquadMng_Client SquadMng { get; }
        ITeacherMng_Client TeacherMng { get; }
        ICourseMng_Client CourseMng { get; }
        IClassroomMng_Client ClassroomMng { get; }
        /// <summary>
        /// Reading this while IsModified is true is not allowed; call ReLoadBuf first.
        /// </summary>
        IDataProviderBaseData BaseDataProvider { get; }
        bool IsModified { get; }
        void ReLoadBuf();
    }

    public interface IGradeMng_Client
    {
        /// <summary>
        /// Add returns the entity inside its ValueText, while Remove and Modify return only success
        /// or failure with its text.
        /// </summary>
        ValueText<EnVCGrade> Add(EnVCGrade value);
        ValueText<bool> Remove(EnVCGrade value);
        ValueText<bool> Modify(EnVCGrade value);
        bool IsExist(EnVCGrade value);
        IList<EnVCGrade> Query(string name);
        IList<EnVCGrade> ListGrade();
    }

    public interface ICourseMng_Client
    {
        ValueText<EnVCCourse> Add(EnVCCourse value);
        ValueText<bool> Remove(EnVCCourse value);
        ValueText<bool> Modify(EnVCCourse value);
        bool IsExist(EnVCCourse value);
        IList<EnVCCourse> Query(string name);
        IList<EnVCCourse> ListCourse();
    }

    public interface IClassroomMng_Client
    {
        ValueText<EnVCClassroom> Add(EnVCClassroom value);
        ValueText<bool> Remove(EnVCClassroom value);
        ValueText<bool> Modify(EnVCClassroom value);
        bool IsExist(EnVCClassroom value);
        IList<EnVCClassroom> Query(string name);
        IList<EnVCClassroom> ListClassroom();
    }

    /// <summary>
    /// 服务器端的基本数据管理
    /// </summary>
    public interface IBaseDataMng_Svr
    {
        IGradeMng_Svr GradeMng { get; }
        ISquadMng_Svr SquadMng { get; }
        ITeacherMng_Svr TeacherMng { get; }
        ICourseMng_Svr CourseMng { get; }
        IClassroomMng_Svr ClassroomMng { get; }
    }

    public interface ICourseMng_Svr
    {
        ValueText<EnVCCourse> Add(EnVCCourse value);
        ValueText<bool> Remove(EnVCCourse value);
        ValueText<bool> Modify(EnVCCourse value);
        bool IsExist(EnVCCourse value);
        /// <summary>
        /// Filtering uses WhereList criteria here, where the client interface takes only a name.
        /// </summary>
        IList<EnVCCourse> Query(WhereList where);
        EnVCCourse GetCourse(long id);
    }

    public interface IClassroomMng_Svr
    {
        ValueText<EnVCClassroom> Add(EnVCClassroom value);
        ValueText<bool> Remove(EnVCClassroom value);
        ValueText<bool> Modify(EnVCClassroom value);
        bool IsExist(EnVCClassroom value);
        IList<EnVCClassroom> Query(WhereList where);
        EnVCClassroom GetClassroom(long id);
    }

    /// <summary>
    /// 一次取得一个方案的全部数据
    /// </summary>
    public interface IDataPacketBuilder
    {
        /// <summary>
        /// Each method takes the whole EnVCSolution and returns one part of its data, so a client
        /// can load a solution in a few calls.
        /// </summary>
        DataContainerBaseData GetBaseDataCtn(EnVCSolution solution);
        DataContainerLesson GetLessonData(EnVCSolution solution);
        IList<EnVCLessonAct> ListLessonActs(EnVCSolution solution);
        DataContainerRuleGroup GetRuleGroupDatam(EnVCSolution solution);
        DataContainerRuleValue GetRuleValueData(EnVCSolution solution);
    }
}
