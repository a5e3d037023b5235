/*
 * Settings dialog that moves schedule display options between VCApp.ViewStyle and the checkboxes
 * on four tabs: program operation, print, export and web publish. On load, each tab's checkboxes
 * are filled from the matching config section (UICfg, PrintCfg, ExportCfg, PublishCfg), along with
 * the auto-save and "all like UI" flags. On closing, the values are written back and persisted
 * only when the dialog ends with OK. The "all like UI" checkbox removes or restores the three
 * output tabs through SetControlEnabled. The grid-reset button acts at once, whether or not the
 * dialog is later confirmed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend;
using Evrinia.K12EM.UICommon;
namespace Evrinia.SimpleVC.ClientApp {
	public partial class ScheduleConfigFm : Form {
		public ScheduleConfigFm() {
			InitializeComponent();
        }
		#region 函数（事件）
		private void ColorPnl_DoubleClick(object sender,EventArgs e) {
			Panel ColorPnl = sender as Panel;
			ColorDialog ColorDlg = new ColorDialog();
			ColorDlg.Color = ColorPnl.BackColor;
			if(ColorDlg.ShowDialog() == DialogResult.OK)
				ColorPnl.BackColor = ColorDlg.Color;
			return;
		}
		/// <summary>
		/// Runs for every way the form can close. Cancel, the close box or any other non-OK result
		/// leaves VCApp.ViewStyle untouched, so edits made in the dialog are discarded.
		/// </summary>
		private void ConfigViewFm_FormClosing(object sender,FormClosingEventArgs e) {
			// Checked before any assignment, so a cancelled dialog never writes a partial mix of
			// old and new values.
			if(DialogResult != DialogResult.OK)
				return;
			#region UI
			VCApp.ViewStyle.UICfg.SectionsOrderIsColumn = this.UISectionsOrderIsColumnCb.Checked;
			VCApp.ViewStyle.UICfg.SelfStudyCourseIsShow = this.UISelfStudyCourseIsShowCb.Checked;

			VCApp.ViewStyle.UICfg.Squad_CourseIsShortName = this.UISquad_CourseIsShortNameCb.Checked;
			VCApp.ViewStyle.UICfg.Squad_TeacherIsShow = this.UISquad_TeacherIsShowCb.Checked;

			VCApp.ViewStyle.UICfg.Teacher_SquadIsShortName = this.UITeacher_SquadIsShortNameCb.Checked;
			VCApp.ViewStyle.UICfg.Teacher_CourseIsShortName = this.UITeacher_CourseIsShortNameCb.Checked;

			VCApp.ViewStyle.UICfg.Classroom_SquadIsShortName = this.UIClassroom_SquadIsShortNameCb.Checked;
			VCApp.ViewStyle.UICfg.Classroom_CourseIsShow = this.UIClassroom_CourseIsShowCb.Checked;
			VCApp.ViewStyle.UICfg.Classroom_CourseIsShortName = this.UIClassroom_CourseIsShortNameCb.Checked;
			#endregion
			#region Print
			// These are written even when AllLikeUICfg hides the print, export and publish tabs.
			// The off-tab checkboxes still hold what Load put in them, so the stored values pass
			// through unchanged unless the user edited them before hiding the tabs.
			VCApp.ViewStyle.PrintCfg.SectionsOrderIsColumn = this.PrintSectionsOrderIsColumnCb.Checked;
			VCApp.ViewStyle.PrintCfg.SelfStudyCourseIsShow = this.PrintSelfStudyCourseIsShowCb.Checked;

			VCApp.ViewStyle.PrintCfg.Squad_CourseIsShortName = this.PrintSquad_CourseIsShortNameCb.Checked;
			VCApp.ViewStyle.PrintCfg.Squad_TeacherIsShow = this.PrintSquad_TeacherIsShowCb.Checked;

			VCApp.ViewStyle.PrintCfg.Teacher_SquadIsShortName = this.PrintTeacher_SquadIsShortNameCb.Checked;
			VCApp.ViewStyle.PrintCfg.Teacher_CourseIsShortName = this.PrintTeacher_CourseIsShortNameCb.Checked;

			VCApp.ViewStyle.PrintCfg.Classroom_SquadIsShortName = this.PrintClassroom_SquadIsShortNameCb.Checked;
			VCApp.ViewStyle.PrintCfg.Classroom_CourseIsShow = this.PrintClassroom_CourseIsShowCb.Checked;
			VCApp.ViewStyle.PrintCfg.Classroom_CourseIsShortName = this.PrintClassroom_CourseIsShortNameCb.Checked;
			#endregion
			#region Export
			// The export tab has no sections-as-columns checkbox, so
			// ExportCfg.SectionsOrderIsColumn is neither read nor written by this form.
			VCApp.ViewStyle.ExportCfg.SelfStudyCourseIsShow = this.ExportSelfStudyCourseIsShowCb.Checked;

			VCApp.ViewStyle.ExportCfg.Squad_CourseIsShortName = this.ExportSquad_CourseIsShortNameCb.Checked;
			VCApp.ViewStyle.ExportCfg.Squad_TeacherIsShow = this.ExportSquad_TeacherIsShowCb.Checked;

			VCApp.ViewStyle.ExportCfg.Teacher_SquadIsShortName = this.ExportTeacher_SquadIsShortNameCb.Checked;
			VCApp.ViewStyle.ExportCfg.Teacher_CourseIsShortName = this.ExportTeacher_CourseIsShortNameCb.Checked;

			VCApp.ViewStyle.ExportCfg.Classroom_SquadIsShortName = this.ExportClassroom_SquadIsShortNameCb.Checked;
			VCApp.ViewStyle.ExportCfg.Classroom_CourseIsShow = this.ExportClassroom_CourseIsShowCb.Checked;
			VCApp.ViewStyle.ExportCfg.Classroom_CourseIsShortName = this.ExportClassroom_CourseIsShortNameCb.Checked;
			#endregion
			#region Publish
			VCApp.ViewStyle.PublishCfg.SectionsOrderIsColumn = this.PublishSectionsOrderIsColumnCb.Checked;
			VCApp.ViewStyle.PublishCfg.SelfStudyCourseIsShow = this.PublishSelfStudyCourseIsShowCb.Checked;

			VCApp.ViewStyle.PublishCfg.Squad_CourseIsShortName = this.PublishSquad_CourseIsShortNameCb.Checked;
			VCApp.ViewStyle.PublishCfg.Squad_TeacherIsShow = this.PublishSquad_TeacherIsShowCb.Checked;

			VCApp.ViewStyle.PublishCfg.Teacher_SquadIsShortName = this.PublishTeacher_SquadIsShortNameCb.Checked;
			VCApp.ViewStyle.PublishCfg.Teacher_CourseIsShortName = this.PublishTeacher_CourseIsShortNameCb.Checked;

			VCApp.ViewStyle.PublishCfg.Classroom_SquadIsShortName = this.PublishClassroom_SquadIsShortNameCb.Checked;
			VCApp.ViewStyle.PublishCfg.Classroom_CourseIsShow = this.PublishClassroom_CourseIsShowCb.Checked;
			VCApp.ViewStyle.PublishCfg.Classroom_CourseIsShortName = this.PublishClassroom_CourseIsShortNameCb.Checked;
			#endregion

			VCApp.ViewStyle.AutoSave = this.AutoSaveCb.Checked;
			// Only the flag is stored here. How it overrides the print, export and publish
			// sections is left to the code that reads ViewStyle.
			VCApp.ViewStyle.AllLikeUICfg = this.AllLikeUICfgCb.Checked;

			// Called after every field is assigned, so the persisted config reflects the whole
			// dialog at once and never one section alone.
			VCApp.ViewStyle.SaveScheduleViewCfg();
			return;
		}
		/// <summary>
		/// Mirrors the closing handler field by field. A setting added to one handler needs the
		/// same line in the other, or it will either reset on every OK or never load.
		/// </summary>
		private void ConfigViewFm_Load(object sender,EventArgs e) {
			#region UI
			this.UISectionsOrderIsColumnCb.Checked = VCApp.ViewStyle.UICfg.SectionsOrderIsColumn;
			this.UISelfStudyCourseIsShowCb.Checked = VCApp.ViewStyle.UICfg.SelfStudyCourseIsShow;

			this.UISquad_CourseIsShortNameCb.Checked = VCApp.ViewStyle.UICfg.Squad_CourseIsShortName;
			this.UISquad_TeacherIsShowCb.Checked = VCApp.ViewStyle.UICfg.Squad_TeacherIsShow;

			this.UITeacher_SquadIsShortNameCb.Checked = VCApp.ViewStyle.UICfg.Teacher_SquadIsShortName;
			this.UITeacher_CourseIsShortNameCb.Checked = VCApp.ViewStyle.UICfg.Teacher_CourseIsShortName;

			this.UIClassroom_SquadIsShortNameCb.Checked = VCApp.ViewStyle.UICfg.Classroom_SquadIsShortName;
			this.UIClassroom_CourseIsShowCb.Checked = VCApp.ViewStyle.UICfg.Classroom_CourseIsShow;
			this.UIClassroom_CourseIsShortNameCb.Checked = VCApp.ViewStyle.UICfg.Classroom_CourseIsShortName;
			#endregion
			#region Print
			this.PrintSectionsOrderIsColumnCb.Checked = VCApp.ViewStyle.PrintCfg.SectionsOrderIsColumn;
			this.PrintSelfStudyCourseIsShowCb.Checked = VCApp.ViewStyle.PrintCfg.SelfStudyCourseIsShow;

			this.PrintSquad_CourseIsShortNameCb.Checked = VCApp.ViewStyle.PrintCfg.Squad_CourseIsShortName;
			this.PrintSquad_TeacherIsShowCb.Checked = VCApp.ViewStyle.PrintCfg.Squad_TeacherIsShow;

			this.PrintTeacher_SquadIsShortNameCb.Checked = VCApp.ViewStyle.PrintCfg.Teacher_SquadIsShortName;
			this.PrintTeacher_CourseIsShortNameCb.Checked = VCApp.ViewStyle.PrintCfg.Teacher_CourseIsShortName;

			this.PrintClassroom_SquadIsShortNameCb.Checked = VCApp.ViewStyle.PrintCfg.Classroom_SquadIsShortName;
			this.PrintClassroom_CourseIsShowCb.Checked = VCApp.ViewStyle.PrintCfg.Classroom_CourseIsShow;
			this.PrintClassroom_CourseIsShortNameCb.Checked = VCApp.ViewStyle.PrintCfg.Classroom_CourseIsShortName;
			#endregion
			#region Export
			this.ExportSelfStudyCourseIsShowCb.Checked = VCApp.ViewStyle.ExportCfg.SelfStudyCourseIsShow;

			this.ExportSquad_CourseIsShortNameCb.Checked = VCApp.ViewStyle.ExportCfg.Squad_CourseIsShortName;
			this.ExportSquad_TeacherIsShowCb.Checked = VCApp.ViewStyle.ExportCfg.Squad_TeacherIsShow;

			this.ExportTeacher_SquadIsShortNameCb.Checked = VCApp.ViewStyle.ExportCfg.Teacher_SquadIsShortName;
			this.ExportTeacher_CourseIsShortNameCb.Checked = VCApp.ViewStyle.ExportCfg.Teacher_CourseIsShortName;

			this.ExportClassroom_SquadIsShortNameCb.Checked = VCApp.ViewStyle.ExportCfg.Classroom_SquadIsShortName;
			this.ExportClassroom_CourseIsShowCb.Checked = VCApp.ViewStyle.ExportCfg.Classroom_CourseIsShow;
			this.ExportClassroom_CourseIsShortNameCb.Checked = VCApp.ViewStyle.ExportCfg.Classroom_CourseIsShortName;
			#endregion
			#region Publish
			this.PublishSectionsOrderIsColumnCb.Checked = VCApp.ViewStyle.PublishCfg.SectionsOrderIsColumn;
			this.PublishSelfStudyCourseIsShowCb.Checked = VCApp.ViewStyle.PublishCfg.SelfStudyCourseIsShow;

			this.PublishSquad_CourseIsShortNameCb.Checked = VCApp.ViewStyle.PublishCfg.Squad_CourseIsShortName;
			this.PublishSquad_TeacherIsShowCb.Checked = VCApp.ViewStyle.PublishCfg.Squad_TeacherIsShow;

			this.PublishTeacher_SquadIsShortNameCb.Checked = VCApp.ViewStyle.PublishCfg.Teacher_SquadIsShortName;
			this.PublishTeacher_CourseIsShortNameCb.Checked = VCApp.ViewStyle.PublishCfg.Teacher_CourseIsShortName;

			this.PublishClassroom_SquadIsShortNameCb.Checked = VCApp.ViewStyle.PublishCfg.Classroom_SquadIsShortName;
			this.PublishClassroom_CourseIsShowCb.Checked = VCApp.ViewStyle.PublishCfg.Classroom_CourseIsShow;
			this.PublishClassroom_CourseIsShortNameCb.Checked = VCApp.ViewStyle.PublishCfg.Classroom_CourseIsShortName;
			#endregion

			this.AutoSaveCb.Checked = VCApp.ViewStyle.AutoSave;
			// Assigning true here raises CheckedChanged and so already hides the tabs. Assigning
			// false onto the designer default of false raises nothing, which is one reason
			// SetControlEnabled is also called explicitly below.
			this.AllLikeUICfgCb.Checked = VCApp.ViewStyle.AllLikeUICfg;

			// Runs after the checkboxes are filled. The created instance is not kept in a field;
			// it is given this form, EMClientApp.ClientConfig and the key "FormRem".
			new TorsaRen.Extend.ControlEx.FormMemoryImpl(this,EMClientApp.ClientConfig,"FormRem");
			// Makes the visible tab set match the loaded AllLikeUICfg value, whether or not the
			// assignment above raised CheckedChanged.
			SetControlEnabled();
			return;
		}
		/// <summary>
		/// Takes effect immediately and is independent of OK or Cancel. Pressing Cancel afterwards
		/// does not undo the reset.
		/// </summary>
		private void ResetGridBtn_Click(object sender,EventArgs e) {
			// rp.Value reports success and rp.Text carries the failure message that is appended to
			// the error box.
			var rp = VCApp.BizLogic.ResetUserConfig();
			if(rp.Value)
				ExUI.ShowInfo("所有表格已重置，清保存课表并重新启动此程序");
			else
				ExUI.ShowErrInfo("表格重置失败，信息：" + rp.Text);
			return;
		}
		/// <summary>
		/// Decides the tabs from the checkbox state alone, so calling it repeatedly with the same
		/// state is meant to leave the tab set unchanged, relying on the Try variants of remove and
		/// add.
		/// </summary>
		private void SetControlEnabled() {
			bool isEnabled = this.AllLikeUICfgCb.Checked;
			// When checked, only the program-operation tab remains. The output tabs and their
			// checkboxes stay as fields of the form, so their values survive and are still saved
			// on OK.
			if(isEnabled) {
				this.ConfigTc.TryRemove(PrintTp);
				this.ConfigTc.TryRemove(ExportTp);
				this.ConfigTc.TryRemove(PublishTp);
			} else {
				// Adds the tabs back in print, export, publish order after the program-operation
				// tab.
				this.ConfigTc.TryAdd(PrintTp);
				this.ConfigTc.TryAdd(ExportTp);
				this.ConfigTc.TryAdd(PublishTp);
			}
			return;
		}
		/// <summary>
		/// Tab visibility follows the checkbox live. The stored AllLikeUICfg itself changes only
		/// when the form closes with OK.
		/// </summary>
		private void AllLikeUICfgCb_CheckedChanged(object sender,EventArgs e) {
			SetControlEnabled();
			return;
		}
		#endregion
	}
}
