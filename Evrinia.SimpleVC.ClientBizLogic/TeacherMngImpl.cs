/*
 * Edits and queries teachers for the current solution. The server adapter is called first, and a
 * successful result is then mirrored into the parent's cached TeacherList, which also sets the
 * parent's IsModified. Searches filter the cache by teacher name and by main course, where the
 * main course is given either as text or as a course entity whose Name or ShortName is matched
 * inside the teacher's MainCourse text.
 */
using System;
using System.Collections.Generic;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientBizLogic
{
    /// <summary>
    /// 员工管理接口实现
    /// </summary>
    internal class TeacherMngImpl : Evrinia.SimpleVC.Model.ITeacherMng_Client
    {
        #region 声明
        /// <summary>
        /// 从模块
        /// </summary>
        internal BaseDataMngImpl Parent { get; private set; }
        #endregion

        #region 构造
        /// <summary>
        /// 构造
        /// </summary>
        public TeacherMngImpl(BaseDataMngImpl parent)
        {
            this.Parent = parent;            
        }
        #endregion
        
        #region 方法一：增删改

        /// <summary>
        /// 新增教师信息
        /// </summary>
        public TorsaRen.Extend.ValueText<Evrinia.SimpleVC.Model.EnVCTeacher> Add(Evrinia.SimpleVC.Model.EnVCTeacher value)
        {
            // Every new teacher is tied to the solution currently open in ThisModule.
            value.SolutionId = Parent.ThisModule.NowSolution.AutoId;//认为解决方案始终是一致的
            var ret = Parent.ThisModule.ServerAdapter.BaseData.TeacherMng.Add(value);
            // Only a non-null returned entity is added to the cache; a null Value leaves the cache
            // and IsModified untouched.
            if (ret.Value != null)
            {//更新到缓冲
                Parent.BaseDataCtn.TeacherList.Add(ret.Value);
                Parent.IsModified = true;
            }
            return ret;            
        }

        /// <summary>
        /// 移除教师信息
        /// </summary>
        public TorsaRen.Extend.ValueText<bool> Remove(Evrinia.SimpleVC.Model.EnVCTeacher value)
        {
            // A teacher from another solution is refused before the server call.
            if (value.SolutionId != Parent.ThisModule.NowSolution.AutoId) throw new Exception("SolutionId不正确");
            var ret = Parent.ThisModule.ServerAdapter.BaseData.TeacherMng.Remove(value);
            if (ret.Value == true)
            {
                Parent.IsModified = true;
                // The cached teacher is found by AutoId, because the caller's instance may differ
                // from the cached one.
                var clientItem = Parent.BaseDataCtn.TeacherList.First(x => x.AutoId == value.AutoId);
                Parent.BaseDataCtn.TeacherList.Remove(clientItem);
            }
            return ret;
        }

        /// <summary>
        /// 修改教师信息
        /// </summary>
        public TorsaRen.Extend.ValueText<bool> Modify(Evrinia.SimpleVC.Model.EnVCTeacher value)
        {
            if (value.SolutionId != Parent.ThisModule.NowSolution.AutoId) throw new Exception("SolutionId不正确");
            var ret = Parent.ThisModule.ServerAdapter.BaseData.TeacherMng.Modify(value);
            if (ret.Value == true)
            {
                Parent.IsModified = true;                
                // The cached teacher is found by AutoId and stays in the list; it is passed to
                // CopyProperty together with the edited value.
                var clientItem = Parent.BaseDataCtn.TeacherList.First(x => x.AutoId == value.AutoId);
                value.CopyProperty<Model.EnVCTeacher, Model.EnVCTeacher>(clientItem);
            }
            return ret;
        }       
       
        #endregion

        #region 方法二：查

        /// <summary>
        /// 判定指定名称信息是否存在，忽略自身
        /// </summary>
        public bool IsExist(Evrinia.SimpleVC.Model.EnVCTeacher value)
        {
            // Only the incoming name is passed through SafeTrim before the exact comparison.
            var name = value.Name.SafeTrim();

            // Another teacher with the same name counts; the teacher's own record, identified by
            // AutoId, does not.
            return Parent.BaseDataCtn.TeacherList.Any(x => x.Name == name && x.AutoId != value.AutoId);
        }

        /// <summary>
        /// 根据名字与主讲科目名字模糊查询
        /// </summary>
        IList<EnVCTeacher> Query(string name, string mainCourseName)
        {
            // With both filters empty, a copy of the whole list is returned.
            if ((string.IsNullOrEmpty(name) && string.IsNullOrEmpty(mainCourseName)))
                return new List<EnVCTeacher>(Parent.BaseDataCtn.TeacherList);

            // Filters are chained lazily and combine with AND; ToList at the end builds the
            // result.
            IEnumerable<EnVCTeacher> list = Parent.BaseDataCtn.TeacherList;

            // The name filter applies only when a name is given and skips teachers with a null
            // Name.
            if (string.IsNullOrEmpty(name) == false)
                list = list.Where(x => x.Name != null && x.Name.Contains(name));

            // MainCourse is matched as a substring of the teacher's text, not against a course
            // record.
            if (string.IsNullOrEmpty(mainCourseName) == false)
                list = list.Where(x => x.MainCourse != null && x.MainCourse.Contains(mainCourseName));

            return list.ToList();
        }

        /// <summary>
        /// 根据名字与主讲科目查询
        /// </summary>
        public IList<EnVCTeacher> Query(string name, Model.EnVCCourse mainCourse)
        {
            // A null course and an empty name together return a copy of the full list.
            if ((string.IsNullOrEmpty(name) && mainCourse == null))
                return new List<EnVCTeacher>(Parent.BaseDataCtn.TeacherList);

            IEnumerable<EnVCTeacher> list = Parent.BaseDataCtn.TeacherList;
            // A teacher matches if MainCourse contains the course's Name or its ShortName. For
            // example, with Name "Mathematics" and ShortName "Math", a MainCourse of "Math" fails
            // the first test but passes the second.
            if (mainCourse != null)
                list = list.Where(x => x.MainCourse != null  //课程名匹配
                    && ( (mainCourse.Name != null && x.MainCourse.Contains(mainCourse.Name))
                     ||  (mainCourse.ShortName != null && x.MainCourse.Contains(mainCourse.ShortName))));

            // The name filter is applied on top of the course filter, so both must hold.
            if (string.IsNullOrEmpty(name) == false)
                list = list.Where(x => x.Name != null && x.Name.Contains(name));

            return list.ToList();
        }

        /// <summary>
        /// 查询全量
        /// </summary>
        public IList<EnVCTeacher> ListTeacher()
        {
            // Returns a new list holding the same teacher objects as the cache.
            return new List<EnVCTeacher>(Parent.BaseDataCtn.TeacherList);
        }

        #endregion
    }
}
