/*
 * Keeps a client-side cache of the current solution's base data, together with five sub-managers
 * for classrooms, courses, grades, squads and teachers that edit it. The constructor gives each
 * sub-manager a reference back to this object, then loads the cache from the server adapter's
 * solution data packet. Sub-managers write to BaseDataCtn and set IsModified. Once the flag is
 * set, BaseDataProvider throws until ReLoadBuf loads a fresh container and clears the flag.
 */
using System;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;
using TorsaRen;

namespace Evrinia.SimpleVC.ClientBizLogic
{
    /// <summary>
    /// 基本信息管理模块
    /// </summary>
    internal class BaseDataMngImpl : IBaseDataMng_Client
    {
        #region 声明
        /// <summary>
        /// 从模块
        /// </summary>
        internal VCClientBizLogicImpl ThisModule { get; private set; }

        /// <summary>
        /// 基本数据Provider
        /// </summary>
        IDataProviderBaseData _BaseDataProvider = null;
        #endregion

        #region 构造
        /// <summary>
        /// 构造
        /// </summary>
        public BaseDataMngImpl(VCClientBizLogicImpl thisModule)
        {
            // ThisModule must be assigned before ReLoadBuf runs, because loading reads
            // ThisModule.ServerAdapter and ThisModule.NowSolution.
            this.ThisModule = thisModule;
            // Each sub-manager receives this instance, so all of them share one BaseDataCtn and
            // one IsModified flag.
            this.ClassroomMng = new ClassroomMngImpl(this);
            this.CourseMng = new CourseMngImpl(this);
            this.GradeMng = new GradeMngImpl(this);
            this.SquadMng = new SquadMngImpl(this);
            this.TeacherMng = new TeacherMngImpl(this);
            // Runs last, after the sub-managers exist, so the cache and the provider state start
            // in a known condition.
            this.ReLoadBuf();
        }
        #endregion

        #region 接口 IBaseDataMng_Client

        public Evrinia.SimpleVC.Model.IClassroomMng_Client ClassroomMng { get; private set; }

        public Evrinia.SimpleVC.Model.ICourseMng_Client CourseMng { get; private set; }

        public Evrinia.SimpleVC.Model.IGradeMng_Client GradeMng { get; private set; }

        public Evrinia.SimpleVC.Model.ISquadMng_Client SquadMng { get; private set; }
        
        public Evrinia.SimpleVC.Model.ITeacherMng_Client TeacherMng { get; private set; }

        /// <summary>
        /// 基本信息数据容器
        /// </summary>
        internal Evrinia.SimpleVC.Model.DataContainerBaseData BaseDataCtn { get; private set; }

        /// <summary>
        /// 本地数据是否被修改过
        /// </summary>
        public bool IsModified { get; internal set; }

        /// <summary>
        /// 基本数据Provider
        /// </summary>
        public IDataProviderBaseData BaseDataProvider 
        {
            // Once any sub-manager has changed the cache, reading the provider is refused until
            // ReLoadBuf resets IsModified.
            get 
            {
                if (IsModified) throw new Exception("数据已变更");

                // Built lazily over the current BaseDataCtn and reused on later reads; ReLoadBuf
                // clears it so the next read wraps the newly loaded container.
                if (_BaseDataProvider == null)
                    _BaseDataProvider = new DataProviderBaseDataImpl(BaseDataCtn);

                return _BaseDataProvider;
            }            
        }

        /// <summary>
        /// 强制重新加载
        /// </summary>
        public void ReLoadBuf()
        {            
            // Replaces the whole container, so any entities held by callers from the old container
            // are no longer in the cache.
            BaseDataCtn = ThisModule.ServerAdapter.SolutionDataPacket.GetBaseDataCtn(ThisModule.NowSolution);
            // Dropped because the old provider still wraps the replaced container.
            _BaseDataProvider = null;
            IsModified = false;
        }
        #endregion
    }
}
