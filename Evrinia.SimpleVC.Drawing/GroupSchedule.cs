/*
 * Bundles a named rule group with the per-entity schedules of its members, each an EntitySchedule
 * of the same entity type T. There are only storage properties, and nothing here fills, sorts or
 * checks MemberList, which stays null until a caller assigns it.
 */
using System.Collections.Generic;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.Drawing
{
    public class GroupSchedule<T> where T : IViewEntity
    {
        string _ScheduleName;
        /// <summary>
        /// 组合功能排课方案名
        /// </summary>
        public string ScheduleName
        {
            get { return _ScheduleName; }
            set { _ScheduleName = value; }
        }

        EnVCRuleGroup _GroupEntity;
        /// <summary>
        /// 实体
        /// </summary>
        public EnVCRuleGroup GroupEntity
        {
            get { return _GroupEntity; }
            set { _GroupEntity = value; }
        }

        IList<EntitySchedule<T>> _MemberList;
        /// <summary>
        /// 组员
        /// </summary>
        public IList<EntitySchedule<T>> MemberList
        {
            get { return _MemberList; }
            set { _MemberList = value; }
        }
    }
}
