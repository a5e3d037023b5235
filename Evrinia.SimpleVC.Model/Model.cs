/*
 * Declares the contracts and enums for a scheduling program built around solutions, grades,
 * squads, teachers, lessons, rule groups and rule values. The contracts come in two families:
 * server managers (suffix _Svr), gathered under IServerBizLogic, and client managers (suffix
 * _Client), which IVCClientBizLogic exposes for the managers it uses. Next to them sit the
 * IVcEngine schedule surface and the message enums that the UI and module handlers receive. Most
 * client managers mirror a server manager but take no EnVCSolution argument and add ReLoadBuf,
 * IsModified and a data-provider property. Entities tie to a solution through
 * ISlnEntity.SolutionId.
 */
using System.Collections.Generic;
using System.ComponentModel;
using TorsaRen.Framework.Criterion;
using TorsaRen.Framework.GridBind;
using Evrinia.K12EM.Model;
using TorsaRen.Extend;

namespace Evrinia.SimpleVC.Model
{
    /// <summary>
    /// Server contract for grades. Add returns the stored value inside a ValueText, Remove and
    /// Modify report through ValueText&lt;bool&gt;, IsExist gives a plain bool, and Query filters
    /// with a WhereList. ISquadMng_Svr and ITeacherMng_Svr repeat this shape for their own entity
    /// types.
    /// </summary>
    public interface IGradeMng_Svr
    {
        ValueText<EnVCGrade> Add(EnVCGrade value);
        ValueText<bool> Remove(EnVCGrade value);
        ValueText<bool> Modify(EnVCGrade value);
        bool IsExist(EnVCGrade value);
        IList<EnVCGrade> Query(WhereList where);
        EnVCGrade GetGrade(long id);
    }

    public interface ISquadMng_Svr 
    {
        ValueText<EnVCSquad> Add(EnVCSquad value);
        ValueText<bool> Remove(EnVCSquad value);
        ValueText<bool> Modify(EnVCSquad value);
        bool IsExist(EnVCSquad value);
        IList<EnVCSquad> Query(WhereList where);
        EnVCSquad GetSquad(long id);
    }

    /// <summary>
    /// Same shape as the grade and squad contracts, plus GetCount, which takes the same WhereList
    /// type that Query filters with.
    /// </summary>
    public interface ITeacherMng_Svr 
    {
        ValueText<EnVCTeacher> Add(EnVCTeacher value);
        ValueText<bool> Remove(EnVCTeacher value);
        ValueText<bool> Modify(EnVCTeacher value);
        bool IsExist(EnVCTeacher value);
        IList<EnVCTeacher> Query(WhereList where);
        EnVCTeacher GetTeacher(long id);
        int GetCount(WhereList where);
    }

    /// <summary>
    /// Server lesson contract. Solution-wide writes (SetGradeLesson, AppointLessonTeacher,
    /// AppointLessonClassroom, ModifyLessonActStateAndTime) take the EnVCSolution explicitly. Fixed
    /// lessons are keyed by EnVCGrade, and common lessons by the EnVCSquadLesson itself.
    /// </summary>
    public interface ILessonMng_Svr
    {
        IList<EnVCGradeLesson> QueryGradeLesson(WhereList where);
        IList<EnVCSquadLesson> QuerySquadLesson(WhereList where);
        IList<EnVCLessonAct> QueryLessonAct(WhereList where);
        IList<EnVCGradeFixedLsnAct> QueryGradeFixedLesson(WhereList where);
        EnVCGradeLesson GetGradeLesson(long gradeLessonId);
        EnVCSquadLesson GetSquadLesson(long squadLessonId);
        /// <summary>
        /// Returns the resulting list of grade lessons inside the ValueText rather than a bool.
        /// </summary>
        ValueText<IList<EnVCGradeLesson>> SetGradeLesson(EnVCSolution solution, IList<EnVCGradeLesson> values);
        ValueText<bool> AppointLessonTeacher(EnVCSolution solution, IList<EnVCSquadLesson> values);
        ValueText<bool> AppointLessonClassroom(EnVCSolution solution, IList<EnVCSquadLesson> values);
        IList<EnVCGradeFixedLsnAct> GetGradeFixedLesson(EnVCGrade grade);
        ValueText<bool> SetGradeFixedLesson(EnVCGrade grade, IList<EnVCGradeFixedLsnAct> values);
        ValueText<EnVCSquadLesson> AddCommonLesson(EnVCSquadLesson value);
        ValueText<bool> ModifyCommonLesson(EnVCSquadLesson value);
        ValueText<bool> DeleteCommonLesson(EnVCSquadLesson value);
        /// <summary>
        /// Only the server side declares this; ILessonMng_Client has no matching member.
        /// </summary>
        ValueText<bool> TimeAppointed_CommonLesson(EnVCSquadLesson squadLesson, IList<EnVCLessonAct> values);
        ValueText<bool> ModifyLessonActStateAndTime(EnVCSolution solution, IList<EnVCLessonAct> values);
    }

    /// <summary>
    /// ListGroups accepts any ISlnEntity, so groups are looked up from whatever entity implements
    /// that interface. SetMembers takes the whole member list for one group in a single call.
    /// </summary>
    public interface IRuleGroupMng_Svr
    {
        ValueText<EnVCRuleGroup> AddGroup(EnVCRuleGroup value);
        ValueText<bool> RemoveGroup(EnVCRuleGroup value);
        ValueText<bool> ModifyGroup(EnVCRuleGroup value);
        bool GroupIsExist(EnVCRuleGroup value);
        IList<EnVCRuleGroup> QueryGroup(WhereList where);
        EnVCRuleGroup GetRuleGroup(long id);
        IEnumerable<EnVCRuleGroup> ListGroups(ISlnEntity entity);
        IList<EnVCRuleGroupMember> GetMembers(EnVCRuleGroup group);
        ValueText<bool> SetMembers(EnVCRuleGroup group, IList<EnVCRuleGroupMember> values);
        IList<EnVCRuleGroupMember> QueryRuleGroupMember(WhereList where);
    }
    
    /// <summary>
    /// Rule values are keyed three ways: per solution for double-lesson start times, per solution
    /// and LessonKind for lesson-kind rules, and per ISlnEntity for entity rules.
    /// </summary>
    public interface IRuleValueMng_Svr
    {
        IList<VcTime> GetDoubleLessonStartTime(EnVCSolution solution);
        ValueText<bool> SetDoubleLessonStartTime(EnVCSolution solution, IList<VcTime> values);
        IList<VcTimeValue<AbsRule>> GetLessonKindRule(EnVCSolution solution, LessonKind lessonKind);
        /// <summary>
        /// Unlike the other setters in this contract, this returns void, so the caller gets no
        /// ValueText result.
        /// </summary>
        void SetLessonKindRule(EnVCSolution solution, LessonKind lessonKind,IList<VcTimeValue<AbsRule>> values);
        IList<VcTimeValue<AbsRule>> GetEntityRule(ISlnEntity entity);
        ValueText<bool> SetEntityRule(ISlnEntity entity,IList<VcTimeValue<AbsRule>> values);
        IList<EnVCEntityRuleItem> QueryEntityRule(WhereList where);
    }

    /// <summary>
    /// Server solution contract. ModifySolution_Schedule and ModifySolution_WebPublish sit beside
    /// the general ModifySolution, and CleanUpSolution returns a list of strings rather than a
    /// ValueText.
    /// </summary>
    public interface ISolutionMng_Svr
    {
        ValueText<EnVCSolution> AddSolution(EnVCSolution value);
        /// <summary>
        /// Takes the source solution, the new name and a list of lesson acts passed alongside it.
        /// </summary>
        ValueText<EnVCSolution> CloneSolution(EnVCSolution value, string newName, IList<EnVCLessonAct> transientActs);
        ValueText<bool> DeleteSolution(EnVCSolution value);
        ValueText<bool> ModifySolution(EnVCSolution value);
        ValueText<bool> ModifySolution_Schedule(EnVCSolution value);
        ValueText<bool> ModifySolution_WebPublish(EnVCSolution value);
        IList<string> CleanUpSolution(EnVCSolution value);
        EnVCSolution GetSolution(long id);
        IList<EnVCSolution> QuerySolution(WhereList where);
        ValueText<bool> DeliverSolution(EnVCSolution value, string deliverTo);
        IList<VcSolutionSummary> QuerySolutionSummary(WhereList where);
    }

    /// <summary>
    /// Client solution contract. Compared with ISolutionMng_Svr it lacks the general ModifySolution
    /// and QuerySolutionSummary, and it adds ExportSolution_Excel, which takes a target file name.
    /// </summary>
    public interface ISolutionMng_Client
    {
        ValueText<EnVCSolution> AddSolution(EnVCSolution value);
        ValueText<EnVCSolution> CloneSolution(EnVCSolution value, string newName, IList<EnVCLessonAct> transientActs);
        ValueText<bool> DeleteSolution(EnVCSolution value);
        ValueText<bool> ModifySolution_Schedule(EnVCSolution value);
        ValueText<bool> ModifySolution_WebPublish(EnVCSolution value);
        ValueText<bool> DeliverSolution(EnVCSolution solution, string deliverTo);
        IList<string> CleanUpSolution(EnVCSolution value);
        EnVCSolution GetSolution(long id);
        IList<EnVCSolution> QuerySolution(WhereList where);
        ValueText<bool> ExportSolution_Excel(EnVCSolution solution, string excelFileName);
    }

    /// <summary>
    /// Each member's integer is set explicitly, so reordering the members does not renumber them.
    /// Unknown is zero, so a default-initialized value reads as Unknown. The Description attributes
    /// carry the display text.
    /// </summary>
    public enum SolutionAnalysisValue
    {
        [Description("未知的")]
        Unknown = 0,
        [Description("无意义的")]
        Pointless = 1,
        [Description("有效的")]
        Effective = 2,
    }

    /// <summary>
    /// Names the four targets a schedule view can be built for; each member's Description repeats
    /// its own name.
    /// </summary>
    public enum ScheduleViewKind
    {
        [Description("UI")]
        UI = 0,
        [Description("Print")]
        Print = 1,
        [Description("Export")]
        Export = 2,
        [Description("Publish")]
        Publish = 3,
    }

    /// <summary>
    /// Selects which lesson-kind rule list GetLessonKindRule and SetLessonKindRule read or write,
    /// on both the server and client contracts.
    /// </summary>
    public enum LessonKind
    {
        [Description("正课")]
        Normal = 0,
        [Description("辅导课")]
        SelfStudy = 1,
    }

    /// <summary>
    /// IVCClientBizLogic.UI holds one IUIModule. UIMessageHandler receives a Message_UI code
    /// together with a data value typed as object, which the handler must cast itself.
    /// </summary>
    public interface IUIModule
    {
        void UIMessageHandler(Message_UI message, object data);
    }

    /// <summary>
    /// Client-side entry point. NowSolution sits beside OpenSolution and CloseSolution, and the
    /// base-data, rule-group, rule-value and lesson managers hang off it together with the engine.
    /// UI has a setter, so the UI module can be attached after this object exists.
    /// </summary>
    public interface IVCClientBizLogic
    {
        EnUserAndCurrentSln LoginInfo { get; }
        string GetUserName(string loginId);
        TorsaRen.Framework.Config.IConfig GetUserConfig();
        IWhereRem GetUserWhereRem();
        ValueText<bool> ResetUserConfig();

        ISolutionMng_Client SolutionMng { get; }

        EnVCSolution NowSolution { get; }
        ValueText<bool> OpenSolution(EnVCSolution solution);
        void CloseSolution();

        IBaseDataMng_Client BaseDataMng { get; }
        IRuleGroupMng_Client RuleGroupMng { get; }
        IRuleValueMng_Client RuleValueMng { get; }
        ILessonMng_Client LessonMng { get; }

        IVcEngine Engine { get; }

        IUIModule UI { get; set; }
        void SynchronizationClientModule();
        /// <summary>
        /// BuileWebPublishTempKey and TestGetSolutionContainer also appear on IServerAdapter with
        /// identical signatures.
        /// </summary>
        string BuileWebPublishTempKey(long solutionId);
        ValueText<bool> TestGetSolutionContainer(long solutionId, string publishKey, string tempKey);
    }

    /// <summary>
    /// Extends IServerBizLogic with the service URL and info, user lookup, and Login/Logout. Login
    /// takes a login name and password and returns an EnLoginResult inside a ValueText.
    /// </summary>
    public interface IServerAdapter:IServerBizLogic
    {
        string ServiceUrl { get; }
        EnServiceInfo GetServiceInfo();
        IList<ViewEMUser> QueryUser(WhereList where);
        ValueText<EnLoginResult> Login(string loginName,string password);
        void Logout();
        string BuileWebPublishTempKey(long solutionId);
        ValueText<bool> TestGetSolutionContainer(long solutionId, string publishKey, string tempKey);
    }

    /// <summary>
    /// Minimal identity exposed by each solution-scoped entity: its own AutoId and the SolutionId
    /// of the solution it belongs to. Rule, rule-group and engine lookups accept this interface.
    /// </summary>
    public interface ISlnEntity
    {
        long AutoId { get; }
        long SolutionId { get; }
    }

    /// <summary>
    /// Adds grid columns for display. Each GridBindColumn sets a column title, and only Name also
    /// sets a width (150). Sequence is exposed as a string, not a number.
    /// </summary>
    public interface IViewEntity:ISlnEntity
    {
        [GridBindColumn(Title = "类别")]
        string TheTypeText { get; }
        [GridBindColumn(Title = "名称", Width = 150)]
        string Name { get; }
        [GridBindColumn(Title = "简称")]
        string ShortName { get; }
        [GridBindColumn(Title = "次序")]
        string Sequence { get; }
    }

    /// <summary>
    /// Client rule-group contract. QueryGroup filters by name instead of a WhereList, and
    /// ReLoadBuf, IsModified and RuleGroupProvider have no counterpart on IRuleGroupMng_Svr.
    /// </summary>
    public interface IRuleGroupMng_Client
    {
        ValueText<EnVCRuleGroup> AddGroup(EnVCRuleGroup value);
        ValueText<bool> RemoveGroup(EnVCRuleGroup value);
        ValueText<bool> ModifyGroup(EnVCRuleGroup value);
        bool IsExist(EnVCRuleGroup value);
        IList<EnVCRuleGroup> QueryGroup(string name);
        IEnumerable<EnVCRuleGroup> GetGroups(ISlnEntity entity);
        IList<EnVCRuleGroupMember> GetMembers(EnVCRuleGroup group);
        ValueText<bool> SetMembers(EnVCRuleGroup group, IList<EnVCRuleGroupMember> values);
        IDataProviderRuleGroup RuleGroupProvider { get; }
        void ReLoadBuf();
        bool IsModified { get; }
        IList<EnVCRuleGroup> ListRuleGroup();
    }

    /// <summary>
    /// Client rule-value contract. GetLessonKindRule and SetLessonKindRule take no EnVCSolution
    /// here. Its setters return void, while the server's SetDoubleLessonStartTime and SetEntityRule
    /// return ValueText&lt;bool&gt;.
    /// </summary>
    public interface IRuleValueMng_Client
    {
        IList<VcTime> GetDoubleLessonStartTime(EnVCSolution solution);
        void SetDoubleLessonStartTime(EnVCSolution solution, IList<VcTime> values);//记录时间颗粒
        IList<VcTimeValue<AbsRule>> GetLessonKindRule(LessonKind lessonKind);
        void SetLessonKindRule(LessonKind lessonKind, IList<VcTimeValue<AbsRule>> values);
        IList<VcTimeValue<AbsRule>> GetEntityRule(ISlnEntity entity);
        void SetEntityRule(ISlnEntity entity, IList<VcTimeValue<AbsRule>> values);
        IDataProviderRuleValue RuleValueProvider { get; }
        void ReLoadBuf();
        bool IsModified { get; }
    }

    /// <summary>
    /// Client lesson contract. The two Appoint methods take a concrete List rather than IList, and
    /// DeleteCommonLesson returns void where the server returns ValueText&lt;bool&gt;. The List*
    /// and count-item methods have no server counterpart in these contracts.
    /// </summary>
    public interface ILessonMng_Client
    {
        IList<EnVCGradeLesson> GetGradeLesson(EnVCGrade grade);
        ValueText<IList<EnVCGradeLesson>> SetGradeLesson(IList<EnVCGradeLesson> values);
        ValueText<bool> AppointLessonTeacher(List<EnVCSquadLesson> values);
        ValueText<bool> AppointLessonClassroom(List<EnVCSquadLesson> valueList);
        IList<EnVCGradeFixedLsnAct> GetGradeFixedLesson(EnVCGrade grade);
        ValueText<bool> SetGradeFixedLesson(EnVCGrade grade, IList<EnVCGradeFixedLsnAct> values);
        ValueText<EnVCSquadLesson> AddCommonLesson(EnVCSquadLesson value);
        ValueText<bool> ModifyCommonLesson(EnVCSquadLesson value);
        void DeleteCommonLesson(EnVCSquadLesson value);
        IList<VcSqdLsnCountItem> ListSqdLsnCountItem();
        IList<VcTchLsnCountItem> ListTchLsnCountItem(EnVCRuleGroup group);
        ValueText<bool> ModifyLessonActStateAndTime(IList<EnVCLessonAct> values);
        IDataProviderLesson LessonProvider { get; }
        void ReLoadBuf();
        bool IsModified { get; }
        IList<EnVCGradeLesson> ListGradeLesson();
        IList<EnVCSquadLesson> ListSquadLesson();
        IList<EnVCLessonAct> ListSquadLessonAct();
        IList<EnVCSquadLesson> ListCommonLesson();
        IList<EnVCSquadLesson> ListNotCommonLsn();
    }

    /// <summary>
    /// The client squad and teacher contracts filter by name (teachers also by main course) and add
    /// ListSquad and ListTeacher. IVCClientBizLogic does not expose either; it offers BaseDataMng
    /// instead.
    /// </summary>
    public interface ISquadMng_Client
    {
        ValueText<EnVCSquad> Add(EnVCSquad value);
        ValueText<bool> Remove(EnVCSquad value);
        ValueText<bool> Modify(EnVCSquad value);
        bool IsExist(EnVCSquad value);
        IList<EnVCSquad> Query(string name);
        IList<EnVCSquad> ListSquad();
    }

    public interface ITeacherMng_Client 
    {
        ValueText<EnVCTeacher> Add(EnVCTeacher value);
        ValueText<bool> Remove(EnVCTeacher value);
        ValueText<bool> Modify(EnVCTeacher value);
        bool IsExist(EnVCTeacher value);
        IList<EnVCTeacher> Query(string name, EnVCCourse mainCourse);
        IList<EnVCTeacher> ListTeacher();
    }

    /// <summary>
    /// Aggregates the server managers with BizLog, BizConfig, ConfigProvider, WhereRemProvider and
    /// SolutionDataPacket. The three user methods each take an EnEMUser and report through
    /// ValueText&lt;bool&gt;.
    /// </summary>
    public interface IServerBizLogic
    {
        TorsaRen.BizStruts.BizLog.IBizLogMng BizLog { get;}
        IEmBizConfig BizConfig { get; }
        IUserMng_Svr UserMng { get; }
        ISolutionMng_Svr SolutionMng { get; }
        IBaseDataMng_Svr BaseData { get; }
        ILessonMng_Svr LessonMng { get; }
        IRuleGroupMng_Svr RuleGroupMng { get; }
        IRuleValueMng_Svr RuleValueMng { get; }
        IDataPacketBuilder SolutionDataPacket { get; }
        TorsaRen.Framework.Config.IConfigProvider ConfigProvider { get; }
        IWhereRemProvider WhereRemProvider { get; }
        ValueText<bool> ResetUserConfig(EnEMUser user);
        ValueText<bool> AfterUserLogin(EnEMUser user);
        ValueText<bool> CanSaveLesson(EnEMUser user);
    }

    /// <summary>
    /// Read-only view over one solution. Solution identifies which one, and the getters take no
    /// solution argument, unlike the matching server manager methods.
    /// </summary>
    public interface ISlnDataReader
    {
        EnVCSolution Solution { get; }
        IList<EnVCGrade> ListGrade();
        IList<EnVCSquad> ListSquad();
        IList<EnVCCourse> ListCourse();
        IList<EnVCTeacher> ListTeacher();
        IList<EnVCClassroom> ListClassroom();
        IList<EnVCGradeLesson> ListGradeLesson();
        IList<EnVCSquadLesson> ListSquadLesson();
        IList<EnVCLessonAct> ListLessonAct();
        IList<EnVCGradeFixedLsnAct> ListGradeFixedLesson();
        IList<EnVCRuleGroup> ListRuleGroup();
        IList<EnVCRuleGroupMember> ListRuleGroupMember();
        IList<EnVCEntityRuleItem> ListEntityRule();
        IList<VcTime> GetDoubleLessonStartTime();
        IList<VcTimeValue<AbsRule>> GetLessonKindRule(LessonKind lessonKind);
    }

    /// <summary>
    /// Schedule engine surface. IsModified, Save and Cancel sit beside the edit methods LockActs,
    /// UnLockActs and DragAct. The matrix getters return VcTimeValueMatrix of AbsRule for rules, or
    /// of bool for clashes and allowed drops.
    /// </summary>
    public interface IVcEngine
    {
        int MaxLsnSquadCombina { get; }
        bool IsModified { get; }
        ValueText<bool> Save();
        void Cancel();
        IList<VcLsnAct> GetModifiedActs();
        IList<ViewEntity> ListGroup();
        IList<ViewEntity> ListMember(ViewEntity group);
        Bag_SquadSchedule GetScheduleBag_Squad(EnVCSquad squad);
        Bag_Schedule<ISlnEntity> GetScheduleBag(ISlnEntity entity);
        IList<VcLsnAct> GetLockedActs();
        IList<EnVCSquadLesson> ListSquadLesson(ISlnEntity entity);
        IList<Bag_GroupMember> ListGroupMember();
        IList<VcLsnActRuleSourceItem> ListRuleSource(VcLsnAct act);
        IList<VcLsnActClashSourceItem> ListClashSource(VcLsnAct act);
        VcTimeValueMatrix<AbsRule> GetRuleMatrix(ISlnEntity entity);
        VcTimeValueMatrix<bool> GetClashMatrix(ISlnEntity entity);
        /// <summary>
        /// GetRuleMatrixAtDrap and GetAllowDropMatrix are keyed by the act being dragged, whereas
        /// GetRuleMatrix and GetClashMatrix are keyed by an entity.
        /// </summary>
        VcTimeValueMatrix<AbsRule> GetRuleMatrixAtDrap(VcLsnAct sourceAct);
        VcTimeValueMatrix<bool> GetAllowDropMatrix(VcLsnAct sourceAct);
        VcFailLsnActContainer GetFailedActList();
        ValueText<bool> LockActs(IList<VcLsnAct> value);
        ValueText<bool> UnLockActs(IList<VcLsnAct> value);
        ValueText<bool> DragAct(VcLsnAct sourceAct, VcTime targetTime);
        void ScheduleFailActs(EnVCSquad squad);
        void Schedule(VcSchedulePara schedulePara);
        void Close();
        /// <summary>
        /// Receives Message_Module codes; it is the module-level counterpart of
        /// IUIModule.UIMessageHandler and likewise passes data as object.
        /// </summary>
        void ModuleMessageHandler(Message_Module message, object data);
    }

    /// <summary>
    /// Three week-cycle modes, as the Description texts state: a single-week cycle, a
    /// big/small-week cycle, and an odd/even-week cycle.
    /// </summary>
    public enum ScheduleRecycleMode
    {
        [Description("单周循环")]
        SingleWeek = 0,
        [Description("大小周循环")]
        DoubleWeeks = 1,
        [Description("单双周循环")]
        SDWeeks = 2,
    }

    /// <summary>
    /// Message_UI and Message_Module share names but not numbers. BaseDataChanged is 2 here and 1
    /// in Message_Module, so converting through the integer value picks a different message: 2 read
    /// as Message_Module is LessonChanged.
    /// </summary>
    public enum Message_UI
    {
        SolutionChanged = 0,
        NowSlnPropertyChanged = 1,
        BaseDataChanged = 2,
        LessonChanged = 3,
        RuleGroupChanged = 4,
        RuleValueChanged = 5,
        ScheduleChanged = 6,
        ScheduleIsModifiedChanged = 7,
        ViewStyleChanged = 8,
        FocuseActChanged = 9,
        ReferenceEntityChanged = 10,
        ScheduleReset = 11,
        LsnActChanged = 12,
    }

    /// <summary>
    /// Five module messages, covering schedule, base data, lesson, rule-group and rule-value
    /// changes. UI-only codes such as ViewStyleChanged have no counterpart here.
    /// </summary>
    public enum Message_Module
    {
        NowSlnScheduleChanged = 0,
        BaseDataChanged = 1,
        LessonChanged = 2,
        RuleGroupChanged = 3,
        RuleValueChanged = 4,
    }
    /// <summary>
    /// The failure members name the solution id, PublishKey and TempKey, which are the same three
    /// inputs TestGetSolutionContainer takes. Others cover network failure and a busy server, and
    /// Invalid is the zero value.
    /// </summary>
    public enum VcWebPublishResultKind
    {
        [Description("无效")]
        Invalid = 0,
        [Description("有效")]
        IsEnabled = 1,
        [Description("网络失败")]
        NetworkIsDisable = 2,
        [Description("频繁预览，服务被拒绝")]
        ServerIsBusy = 3,
        [Description("排课方案Id无效")]
        SolutionIdIsDisable = 4,
        [Description("排课方案未发布")]
        SolutionIsInternal = 5,
        [Description("PublishKey无效")]
        PublishKeyIsDisable = 6,
        [Description("TempKey无效")]
        TempKeyIsDisable = 7,
    }
    /// <summary>
    /// Zero is Invalid, so a default-initialized field of this type reads as Invalid rather than as
    /// Office or Personal.
    /// </summary>
    public enum TchReplaceKind
    {
        [Description("无效")]
        Invalid = 0,
        [Description("公务")]
        Office = 1,
        [Description("个人")]
        Personal = 2,
    }
}
