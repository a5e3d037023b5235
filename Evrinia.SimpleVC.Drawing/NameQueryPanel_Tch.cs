/*
 * Extends the name query panel with a checkbox that limits teacher queries to a main course.
 * Toggling the box reruns DoQuery, and so does changing MainCourse while the box is checked; the
 * box label always shows the current course name.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.Drawing
{
    /// <summary>
    /// 教师查询面板：名称查询加“只查主授课程”选项
    /// </summary>
    public class NameQueryPanel_Tch : NameQueryPanel
    {
        CheckBox MainCourseCb;
        EnVCCourse _MainCourse;

        public NameQueryPanel_Tch()
        {
            MainCourseCb = new CheckBox() { Dock = DockStyle.Bottom, Padding = new Padding(25, 0, 0, 0), Name = "MainCourseCb" };
            MainCourseCb.CheckedChanged += MainCourseCb_CheckedChanged;
            Controls.Add(MainCourseCb);
            // The checkbox must already exist here, because the label is written into it; no
            // course is assigned yet.
            ShowMainCourse();
        }

        /// <summary>
        /// 是否只查主授课程为 MainCourse 的教师
        /// </summary>
        public bool IsMainCourse
        {
            get { return MainCourseCb.Checked; }
        }

        /// <summary>
        /// 主授课程；选中“只查主授课程”时，改变即重新查询
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EnVCCourse MainCourse
        {
            get { return _MainCourse; }
            set
            {
                _MainCourse = value;
                ShowMainCourse();
                // Changing the course while the filter is off only relabels the box.
                if (IsMainCourse) DoQuery();
            }
        }

        void ShowMainCourse()
        {
            // With no course set, the label is just the base text with no course name after it.
            MainCourseCb.Text = "只查主授课程" + (MainCourse == null ? "" : "：" + MainCourse.Name);
        }

        void MainCourseCb_CheckedChanged(object sender, EventArgs e)
        {
            // Reruns the query both when the box is checked and when it is unchecked.
            DoQuery();
        }
    }
}
