/*
 * Runs the client's numbered commands by opening the matching dialogs and calling operations on
 * the shared VCApp.BizLogic state: the open plan NowSolution, the schedule Engine and the plan
 * manager SolutionMng. Commands that create or switch plans first check Engine.IsModified and
 * offer to save through SaveSchedule. They stop on Cancel or on a failed save. Results come back
 * as ValueText, where Value holds success or the new object and Text holds the message shown on
 * failure. Most base-data, lesson and rule dialogs are followed by SynchronizationClientModule.
 * The two print helpers build one schedule for each distinct selected squad or teacher and hand
 * the list to PrintDoc.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorsaRen.Extend;
using Evrinia.SimpleVC.Model;
using Evrinia.SimpleVC.Drawing;
using System.Windows.Forms;
using TorsaRen;
using Evrinia.SimpleVC.ClientApp.ScheduleV1;

namespace Evrinia.SimpleVC.ClientApp
{
    /// <summary>
    /// Static class with no fields of its own. Every command reads and changes state through
    /// VCApp.BizLogic, VCApp.ViewStyle and the dialogs it opens.
    /// </summary>
    public static class TransactionResponse
    {
        /// <summary>
        /// 保存课表；失败时显示其原因并返回false
        /// </summary>
        public static bool SaveSchedule()
        {
            // In Response, this is reached only inside an Engine != null && IsModified check, so
            // Engine is not null on those paths.
            ValueText<bool> saved = VCApp.BizLogic.Engine.Save();
            if (!saved.Value)
                ExUI.ShowErrInfo("保存失败，信息：" + saved.Text);
            return saved.Value;
        }

        /// <summary>
        /// Compares tcode with constants from TrueValue and TransactionCodeTree.ProcessManage. Any
        /// other code shows an error that names the command, using
        /// TransactionCodeTree.GetDescription. Nothing is returned, and all outcomes are reported
        /// through message boxes.
        /// </summary>
        public static void Response(int tcode)
        {
            switch (tcode)
            {
                case TrueValue.Rcon2NewSln:
                    {
                        // The save question is asked only when an engine exists and has unsaved
                        // changes. Otherwise the new-plan dialog opens straight away.
                        if (VCApp.BizLogic.Engine != null && VCApp.BizLogic.Engine.IsModified)
                        {
                            DialogResult r = ExUI.ConfirmYesNoCancel("方案 " + VCApp.BizLogic.NowSolution.Name + " 的课表已经改变，是否保存？");//在关闭方案的时候询问用户是否要保存已经改变的数据
                            // Yes saves. Cancel, or a failed save, aborts the whole command so
                            // no new plan is made; any other answer continues without saving.
                            if (r == DialogResult.Yes)
                            {
                                if (!SaveSchedule())
                                    return;
                            }
                            else if (r == DialogResult.Cancel)
                            {
                                return;
                            }
                        }
                        // Unlike the Rcon2Config case, no Value is passed in before the dialog is
                        // shown. On OK, fm.Value is the plan to be created.
                        SolutionEditFm fm = new SolutionEditFm();
                        if (fm.ShowDialog() == DialogResult.OK)
                        {
                            // AddSolution returns the created plan in Value, or null with the
                            // reason in Text. On success the new plan is opened at once, replacing
                            // the current one.
                            ValueText<EnVCSolution> v = VCApp.BizLogic.SolutionMng.AddSolution(fm.Value);
                            if (v.Value == null)
                            {
                                ExUI.ShowErrInfo("新建排课方案失败, 信息: " + v.Text);
                            }
                            else
                            {
                                ExUI.ShowInfo("新建排课方案成功");
                                VCApp.BizLogic.OpenSolution(v.Value);
                            }
                        }
                        break;
                    }
                case TrueValue.Rcon2OpenSln:
                    {
                        SolutionMngFm fm = new SolutionMngFm();
                        // The management dialog is given the open plan so it can show the current
                        // choice.
                        fm.Value = VCApp.BizLogic.NowSolution;
                        if (fm.ShowDialog() == DialogResult.OK)
                        {
                            // A switch happens only for a non-null result whose AutoId differs
                            // from the open plan's. For example, choosing plan 3 while plan 3 is
                            // open does nothing, while choosing plan 4 goes on to the save
                            // question.
                            if (fm.Value != null && (VCApp.BizLogic.NowSolution == null || VCApp.BizLogic.NowSolution.AutoId != fm.Value.AutoId))
                            {
                                if (VCApp.BizLogic.Engine != null && VCApp.BizLogic.Engine.IsModified)
                                {
                                    DialogResult r = ExUI.ConfirmYesNoCancel("方案 " + VCApp.BizLogic.NowSolution.Name + " 的课表已经改变，是否保存？");//在打开新方案的时候询问用户是否要保存旧方案
                                    // A failed save keeps the open plan, as Cancel does.
                                    if (r == DialogResult.Yes)
                                    {
                                        if (!SaveSchedule())
                                            return;
                                    }
                                    else if (r == DialogResult.Cancel)
                                    {
                                        return;
                                    }
                                }
                                // Reached only after the save question was answered with something
                                // other than Cancel and any save succeeded.
                                VCApp.BizLogic.OpenSolution(fm.Value);
                            }
                        }
                        break;
                    }
                case TrueValue.Rcon2Config:
                    {
                        SolutionEditFm fm = new SolutionEditFm();
                        // The edit dialog is reused here with the current plan passed in, so this
                        // command changes that plan instead of creating one.
                        fm.Value = VCApp.BizLogic.NowSolution;
                        if (fm.ShowDialog() == DialogResult.OK)
                        {
                            fm.Value.UserId = VCApp.BizLogic.LoginInfo.User.AutoId;//用于权限检查，记录当前修改方案的用户
                            // Whether the change was accepted is read from v.Value. A false result
                            // shows v.Text, and the dialog's edits are not applied.
                            ValueText<bool> v = VCApp.BizLogic.SolutionMng.ModifySolution_Schedule(fm.Value);
                            if (!v.Value)
                            {
                                ExUI.ShowErrInfo("修改排课方案失败, 信息: " + v.Text);
                            }
                        }
                        break;
                    }
                case TrueValue.RconSlnSvAs:
                    {
                        SolutionNameInputFm fm = new SolutionNameInputFm();
                        fm.SolutionName = VCApp.BizLogic.NowSolution.Name;
                        if (fm.ShowDialog() == DialogResult.OK)
                        {
                            // Save As copies the current plan under the new name and passes along
                            // only the lesson acts the engine reports as modified. The loop copies
                            // those VcLsnAct items one by one into a List<EnVCLessonAct>, the type
                            // CloneSolution takes.
                            List<EnVCLessonAct> acts = new List<EnVCLessonAct>();
                            IList<VcLsnAct> modifiedActs = VCApp.BizLogic.Engine.GetModifiedActs();
                            foreach (VcLsnAct act in modifiedActs)
                            {
                                acts.Add(act);
                            }
                            ValueText<EnVCSolution> s = VCApp.BizLogic.SolutionMng.CloneSolution(VCApp.BizLogic.NowSolution, fm.SolutionName, acts);
                            if (s.Value == null)
                            {
                                ExUI.ShowErrInfo("另存排课方案失败, 信息: " + s.Text);
                                // Leaving the case here means a failed copy neither opens the copy
                                // nor reports success.
                                break;
                            }

                            // OpenIt, set in the name dialog, decides between switching to the new
                            // copy and only confirming the save. In the second case the current
                            // plan stays open.
                            if (fm.OpenIt)
                            {
                                VCApp.BizLogic.OpenSolution(s.Value);
                            }
                            else
                            {
                                ExUI.ShowInfo("排课方案成功另存为: " + fm.SolutionName);
                            }
                        }
                        break;
                    }
                case TrueValue.RconGdMng:
                    {
                        // Each base-data manager runs modally and is followed by
                        // SynchronizationClientModule, whatever the dialog returned.
                        new BaseDataMng.GradeMngFm().ShowDialog();
                        VCApp.BizLogic.SynchronizationClientModule();
                        break;
                    }
                case TrueValue.RconSquMng:
                    {
                        new BaseDataMng.SquadMngFm().ShowDialog();
                        VCApp.BizLogic.SynchronizationClientModule();
                        break;
                    }
                case TrueValue.RconCseMng:
                    {
                        new BaseDataMng.CourseMngFm().ShowDialog();
                        VCApp.BizLogic.SynchronizationClientModule();
                        break;
                    }
                case TrueValue.RconTchMng:
                    {
                        new BaseDataMng.TeacherMngFm().ShowDialog();
                        VCApp.BizLogic.SynchronizationClientModule();
                        break;
                    }
                case TrueValue.RconClsMng:
                    {
                        new BaseDataMng.ClassroomMngFm().ShowDialog();
                        VCApp.BizLogic.SynchronizationClientModule();
                        break;
                    }
                case TrueValue.RconBdExp:
                    {
                        // Unlike the import command below, the base-data export is not followed by
                        // SynchronizationClientModule.
                        new BaseDataMng.BaseDataExportFm().ShowDialog();

                        break;
                    }
                case TrueValue.RconBdImp:
                    {
                        new BaseDataMng.BaseDataImportFm().ShowDialog();
                        VCApp.BizLogic.SynchronizationClientModule();
                        break;
                    }
                case TrueValue.RconSgLsnMng:
                    {
                        // The grade lesson dialogs follow the same pattern of a modal dialog then
                        // SynchronizationClientModule, and this includes the grade lesson export.
                        new LessonMngV3.GradeLessonMngFm().ShowDialog();
                        VCApp.BizLogic.SynchronizationClientModule();
                        break;
                    }
                case TrueValue.RconSgFxLsnMng:
                    {
                        new LessonMngV3.GradeFixedLsnMngFm().ShowDialog();
                        VCApp.BizLogic.SynchronizationClientModule();
                        break;
                    }
                case TrueValue.RconSgTchMng:
                    {
                        new LessonMngV3.AppointTeacherFm().ShowDialog();
                        VCApp.BizLogic.SynchronizationClientModule();
                        break;
                    }
                case TrueValue.RconSgClsMng:
                    {
                        new LessonMngV3.AppointClassroomFm().ShowDialog();
                        VCApp.BizLogic.SynchronizationClientModule();
                        break;
                    }
                case TrueValue.RconSgLsnExp:
                    {
                        new LessonMngV3.GradeLessonExportFm().ShowDialog();
                        VCApp.BizLogic.SynchronizationClientModule();
                        break;
                    }
                case TrueValue.RconSgLsnImp:
                    {
                        new LessonMngV3.GradeLessonImportFm().ShowDialog();
                        VCApp.BizLogic.SynchronizationClientModule();
                        break;
                    }
                case TrueValue.RconComLsnMng:
                    {
                        new LessonMngV3.CommonLessonMngFm().ShowDialog();
                        VCApp.BizLogic.SynchronizationClientModule();
                        break;
                    }
                case TrueValue.RconComLsnExp:
                    {
                        // The common lesson export is the only lesson dialog here without a
                        // SynchronizationClientModule call after it.
                        new LessonMngV3.CommonLsnExportFm().ShowDialog();
                        break;
                    }
                case TrueValue.RconLsnKdRuleReset:
                    {
                        // Rule dialogs also call SynchronizationClientModule after closing,
                        // regardless of the dialog result.
                        new RuleMng.LessonKindRuleFm().ShowDialog();
                        VCApp.BizLogic.SynchronizationClientModule();
                        break;
                    }
                case TrueValue.RconSqBasRule:
                    {
                        new RuleMng.BaseDataRuleFm().ShowDialog();
                        VCApp.BizLogic.SynchronizationClientModule();
                        break;
                    }
                case TrueValue.RconGroupMng:
                    {
                        new RuleMng.GroupMngFmV2().ShowDialog();
                        VCApp.BizLogic.SynchronizationClientModule();
                        break;
                    }
                case TrueValue.RconSgLsnRule:
                    {
                        new RuleMng.GradeLessonRuleFm().ShowDialog();
                        VCApp.BizLogic.SynchronizationClientModule();
                        break;
                    }
                case TrueValue.RconComLsnRule:
                    {
                        new RuleMng.CommonLessonRuleFm().ShowDialog();
                        VCApp.BizLogic.SynchronizationClientModule();
                        break;
                    }
                case TrueValue.RconDblLsnModify:
                    {
                        RuleMng.DblLessonStartTimeFm fm = new RuleMng.DblLessonStartTimeFm();
                        fm.ShowDialog();

                        VCApp.BizLogic.SynchronizationClientModule();
                        break;
                    }
                case TrueValue.Rcon2Auto:
                    {
                        // The two automatic scheduling commands both open ScheduleFm. They differ
                        // only in VcSchedulePara.OnlyPerfect, which is false here and true for
                        // Rcon2onlyAuto.
                        ScheduleFm fm = new ScheduleFm();
                        fm.SchedulePara = new VcSchedulePara() { OnlyPerfect = false };
                        fm.ShowDialog();
                        break;
                    }
                case TrueValue.Rcon2onlyAuto:
                    {
                        ScheduleFm fm = new ScheduleFm();
                        fm.SchedulePara = new VcSchedulePara() { OnlyPerfect = true };
                        fm.ShowDialog();
                        break;
                    }
                case TrueValue.Rcon2LockMng:
                    {
                        ScheduleV1.LockActMngFm fm = new ScheduleV1.LockActMngFm();
                        fm.ShowDialog();
                        break;
                    }
                case TrueValue.Rcon2PrintSqdSome:
                    {
                        PrintSomeSqd();
                        break;
                    }
                case TrueValue.Rcon2PrintTchSome:
                    {
                        PrintSomeTch();
                        break;
                    }
                case TrueValue.Rcon2xlsExp:
                    {
                        // The suggested file name is the open plan's name followed by "_课表". A
                        // null or empty result ends the command without exporting.
                        string fileName = ExIO.GetSaveFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*",
                            VCApp.BizLogic.NowSolution.Name + "_课表", null);
                        if (String.IsNullOrEmpty(fileName))
                        {
                            return;
                        }

                        // The open plan is exported to the chosen path. Success is shown with the
                        // file name, and failure shows the reason from v.Text.
                        ValueText<bool> v = VCApp.BizLogic.SolutionMng.ExportSolution_Excel(VCApp.BizLogic.NowSolution, fileName);
                        if (v.Value)
                        {
                            ExUI.ShowInfo("成功导出课表到文件 " + fileName);
                        }
                        else
                        {
                            ExUI.ShowErrInfo("导出课表失败, 信息: " + v.Text);
                        }
                        break;
                    }
                case TrueValue.Rcon2Publish: 
                    {
                        new ExportMng.WebPublishMngFm().ShowDialog();
                        break;
                    }
                // These two codes come from TransactionCodeTree.ProcessManage rather than
                // TrueValue. Each only shows a message that the feature is still being developed.
                case TransactionCodeTree.ProcessManage.ActExchangeMng:
                    {
                        ExUI.ShowInfo("功能开发中");
                        break;
                    }
                case TransactionCodeTree.ProcessManage.TchReplaceMng:
                    {
                        ExUI.ShowInfo("功能开发中");
                        break;
                    }
                case TrueValue.Rcon2SqdLsnCount:
                    {
                        // The per-squad and per-teacher lesson count dialogs are shown modally
                        // with no call after them.
                        new ExportMng.SquadLsnActCountFm().ShowDialog();
                        break;
                    }
                case TrueValue.Rcon2TchLsnCount:
                    {
                        new ExportMng.TeacherLsnActCountFm().ShowDialog();
                        break;
                    }
                case TrueValue.Rcon2UserInfoView:
                    {
                        // User info, profile editing and password changes use dialogs from
                        // Evrinia.K12EM.UICommon. Nothing runs after they close.
                        new Evrinia.K12EM.UICommon.ViewUserInfoFm().ShowDialog();
                        break;
                    }
                case TrueValue.Rcon2MdUserInfo:
                    {
                        new Evrinia.K12EM.UICommon.ModifyUserInfoFm().ShowDialog();
                        break;
                    }
                case TrueValue.Rcon2ModifyPassword:
                    {
                        new Evrinia.K12EM.UICommon.ModifyPasswordFm().ShowDialog();
                        break;
                    }
                case TrueValue.Rcon2ScheduleCfg:
                    {
                        // ViewStyleChanged is sent to the UI handler only when the dialog returns
                        // OK. The colour dialog below works the same way.
                        if (new ScheduleConfigFm().ShowDialog() == DialogResult.OK)
                        {
                            VCApp.BizLogic.UI.UIMessageHandler(Message_UI.ViewStyleChanged, null);
                        }

                        break;
                    }
                case TrueValue.Rcon2ChgClrStyle:
                    {
                        if (new ColorConfigFm().ShowDialog() == DialogResult.OK)
                        {
                            VCApp.BizLogic.UI.UIMessageHandler(Message_UI.ViewStyleChanged, null);
                        }

                        break;
                    }
                default:
                    {
                        // Any code not matched above ends here, and the message names it through
                        // its description.
                        ExUI.ShowErrInfo("功能 " + TransactionCodeTree.GetDescription(tcode) + " 尚未实现");
                        break;
                    }
            }
        }

        /// <summary>
        /// Lets the user pick squads in a tree dialog and prints one schedule for each distinct
        /// squad. Cancel or an empty selection prints nothing.
        /// </summary>
        public static void PrintSomeSqd()
        {
            BaseDataSelect.TreeMultiSltFm_Squad fm = new BaseDataSelect.TreeMultiSltFm_Squad();
            if (fm.ShowDialog() != DialogResult.OK || fm.Values.Count == 0)
            {
                return;
            }
            // ids skips repeated AutoIds. A selection with AutoIds 5, 7, 5 gives two schedules,
            // for 5 and 7, in the order they were first seen.
            HashSet20<long> ids = new HashSet20<long>();
            List<EntitySchedule<IViewEntity>> li = new List<EntitySchedule<IViewEntity>>();
            foreach (EnVCSquad sqd in fm.Values)
            {
                if (!ids.Contains(sqd.AutoId))
                {
                    ids.Add(sqd.AutoId);
                    li.Add(ScheduleFmComm.GetPrintSchedule(sqd));
                }
            }
            // Only the printing is inside the try. Building the schedules above happens before it,
            // and any exception from PrintDoc is shown as a message instead of reaching the
            // caller.
            try
            {
                // Config, BaseData, DocumentName and Schedules are all set on the instance from
                // GetInstance before Print is called.
                PrintDoc pd = PrintDoc.GetInstance();
                pd.Config = VCApp.ViewStyle.PrintCfg;
                pd.BaseData = VCApp.BizLogic.BaseDataMng.BaseDataProvider;
                pd.DocumentName = "班级课表";
                pd.Schedules = li;
                pd.Print();
            }
            catch (System.Exception err)
            {
                ExUI.ShowErrInfo("打印出错, 信息: " + err.Message);
            }
        }

        /// <summary>
        /// Works like PrintSomeSqd but for teachers. It removes duplicates by teacher AutoId and
        /// prints under the document name "教师课表".
        /// </summary>
        public static void PrintSomeTch()
        {
            BaseDataSelect.TreeMultiSltFm_Teacher fm = new BaseDataSelect.TreeMultiSltFm_Teacher();
            if (fm.ShowDialog() != DialogResult.OK || fm.Values.Count == 0)
            {
                return;
            }
            // As in PrintSomeSqd, a teacher selected more than once adds only one schedule.
            HashSet20<long> ids = new HashSet20<long>();
            List<EntitySchedule<IViewEntity>> li = new List<EntitySchedule<IViewEntity>>();
            foreach (EnVCTeacher tch in fm.Values)
            {
                if (!ids.Contains(tch.AutoId))
                {
                    ids.Add(tch.AutoId);
                    li.Add(ScheduleFmComm.GetPrintSchedule(tch));
                }
            }
            try
            {
                // The print settings, base data and schedule list are set again on every call
                // before Print, in the same way as for squads.
                PrintDoc pd = PrintDoc.GetInstance();
                pd.Config = VCApp.ViewStyle.PrintCfg;
                pd.BaseData = VCApp.BizLogic.BaseDataMng.BaseDataProvider;
                pd.DocumentName = "教师课表";
                pd.Schedules = li;
                pd.Print();
            }
            catch (System.Exception err)
            {
                ExUI.ShowErrInfo("打印出错, 信息: " + err.Message);
            }
        }
    }
}
