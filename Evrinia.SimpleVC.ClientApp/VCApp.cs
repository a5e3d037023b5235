/*
 * Holds the client's process-wide services as static properties and finds a usable server.
 * GetClientBizLogic walks a URL list in order. For each address it builds a business-logic object
 * and returns the first one whose service version check passes, collecting every failure into one
 * message. TrueValue republishes the function codes of TransactionCodeTree under the client's own
 * names.
 */
using System;
using System.Collections.Generic;
using Evrinia.K12EM.Model;
using Evrinia.SimpleVC.ClientBizLogic;
using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.WSAdapter;
using TorsaRen.ExcelImportExport;
using TorsaRen.Extend;
using TorsaRen.Framework.Config;
using TorsaRen.Framework.Criterion;
using TorsaRen.Framework.GridBind;

namespace Evrinia.SimpleVC.ClientApp
{
    /// <summary>
    /// 客户端程序的全局对象
    /// </summary>
    public static class VCApp
    {
        /// <summary>
        /// 缺省的服务地址：本机
        /// </summary>
        public const string DefaultVC4WSUrl = "http://localhost:8090/VC4WS";

        /// <summary>
        /// 本程序接受的服务版本（前缀）
        /// </summary>
        public const string AllowWebServiceVersion = "4.1";

        /// <summary>
        /// Read by forms such as the floating schedule, through NowSolution and BaseDataMng;
        /// nothing here assigns it.
        /// </summary>
        public static IVCClientBizLogic BizLogic { get; set; }
        public static IConfig UserConfig { get; set; }
        public static IWhereRem UserWhereRem { get; set; }
        /// <summary>
        /// Supplies the UI and colour settings that the schedule forms read when they build and
        /// colour cells.
        /// </summary>
        public static ViewStyleMng ViewStyle { get; set; }
        public static IBindToExcel BindToExcel { get; set; }
        public static IExcelImportExport ExcelImportExport { get; set; }

        /// <summary>
        /// 打开实体（班级、教师、课程、场地）的课表界面
        /// </summary>
        public static EventHandler<EventArgs<ISlnEntity>> OpenScheduleFm { get; set; }

        /// <summary>
        /// 依次连接各地址，取第一个应答且版本相符的服务的客户端业务对象；都不成功时Text为各地址的失败信息
        /// </summary>
        public static ValueText<IEMClientBizLogic> GetClientBizLogic(IList<WSUrl> urlList)
        {
            // Each failed address adds its URL on one line and the reason on the next.
            string errors = "";
            foreach (WSUrl url in urlList)
            {
                // Blank addresses are skipped without adding an error entry.
                if (string.IsNullOrEmpty(url.Url))
                    continue;
                try
                {
                    var bizLogic = new VCClientBizLogicImpl(new WSAdapterImpl(url.Url), AllowWebServiceVersion, null);
                    // A false Value means the server answered but the check rejected it; its Text
                    // becomes the error for this address.
                    ValueText<bool> check = bizLogic.CheckServiceVersion();
                    // The first passing address wins; later ones are never tried, and the errors
                    // gathered so far are dropped.
                    if (check.Value)
                        return new ValueText<IEMClientBizLogic>(bizLogic);
                    errors += url.Url + "\r\n" + check.Text + "\r\n";
                }
                catch (Exception e)
                {
                    // Any exception from building the adapter or checking the version is recorded,
                    // and the next address is tried.
                    errors += url.Url + "\r\n" + e.Message + "\r\n";
                }
            }
            // Reached when every address failed or none was usable. Value is null, and when no
            // address was tried the text holds only the header.
            return new ValueText<IEMClientBizLogic>(null, "无法连接到服务器：\r\n" + errors);
        }
    }

    /// <summary>
    /// 功能代码，与TransactionCodeTree中的代码一致
    /// </summary>
    public static class TrueValue
    {
        /// <summary>
        /// These values are const, so they are copied into this assembly at compile time and match
        /// TransactionCodeTree only as of the last build.
        /// </summary>
        public const int Rcon2NewSln = TransactionCodeTree.VCSolution.New;
        public const int Rcon2OpenSln = TransactionCodeTree.VCSolution.Open;
        public const int RconSlnSvAs = TransactionCodeTree.VCSolution.SlnSaveAs;
        public const int Rcon2Config = TransactionCodeTree.VCSolution.SlnProperty;
        public const int RconGdMng = TransactionCodeTree.BaseData.Grade;
        public const int RconSquMng = TransactionCodeTree.BaseData.Squde;
        public const int RconCseMng = TransactionCodeTree.BaseData.Course;
        public const int RconTchMng = TransactionCodeTree.BaseData.Teacher;
        public const int RconClsMng = TransactionCodeTree.BaseData.Classroom;
        public const int RconBdExp = TransactionCodeTree.BaseData.Export;
        public const int RconBdImp = TransactionCodeTree.BaseData.Import;
        public const int RconSgLsnMng = TransactionCodeTree.Lesson.GradeLesson.Manage;
        public const int RconSgFxLsnMng = TransactionCodeTree.Lesson.GradeLesson.Fix;
        public const int RconSgTchMng = TransactionCodeTree.Lesson.GradeLesson.AppointTeacher;
        public const int RconSgClsMng = TransactionCodeTree.Lesson.GradeLesson.AppointClassroom;
        public const int RconSgLsnExp = TransactionCodeTree.Lesson.GradeLesson.Export;
        public const int RconSgLsnImp = TransactionCodeTree.Lesson.GradeLesson.Import;
        public const int RconComLsnMng = TransactionCodeTree.Lesson.CommonLesson.Manage;
        public const int RconComLsnExp = TransactionCodeTree.Lesson.CommonLesson.Export;
        public const int RconDblLsnModify = TransactionCodeTree.Rule.DblLessonActStatrTime;
        public const int RconLsnKdRuleReset = TransactionCodeTree.Rule.Absolute.LessonKind;
        public const int RconSqBasRule = TransactionCodeTree.Rule.Absolute.BaseData;
        public const int RconGroupMng = TransactionCodeTree.Rule.Absolute.BaseDataGroup;
        public const int RconSgLsnRule = TransactionCodeTree.Rule.Absolute.GradeLesson;
        public const int RconComLsnRule = TransactionCodeTree.Rule.Absolute.CommonLesson;
        public const int Rcon2Auto = TransactionCodeTree.Schedule.ScheduleSome;
        public const int Rcon2onlyAuto = TransactionCodeTree.Schedule.PerfectSome;
        public const int Rcon2LockMng = TransactionCodeTree.Schedule.LockLsnActManage;
        public const int Rcon2PrintSqdSome = TransactionCodeTree.Output.Print.SquadSchedule;
        public const int Rcon2PrintTchSome = TransactionCodeTree.Output.Print.TeacherSchedule;
        public const int Rcon2xlsExp = TransactionCodeTree.Output.Export.ExportToExcel;
        public const int Rcon2Publish = TransactionCodeTree.Output.WebPublish;
        public const int Rcon2TchLsnCount = TransactionCodeTree.Output.Statistics.TeacherLsnActCount;
        public const int Rcon2SqdLsnCount = TransactionCodeTree.Output.Statistics.SquadLsnActCount;
        public const int Rcon2UserInfoView = TransactionCodeTree.System.UserInfo;
        public const int Rcon2MdUserInfo = TransactionCodeTree.System.ModifyUserInfo;
        public const int Rcon2ModifyPassword = TransactionCodeTree.System.ModifyPassword;
        public const int Rcon2ScheduleCfg = TransactionCodeTree.System.ViewConfig;
        public const int Rcon2ChgClrStyle = TransactionCodeTree.System.ColorConfig;
    }
}
