/*
 * Lets the user assign a grade's fixed lessons to timetable slots by dragging them between a list
 * of unplaced lessons and the cells of an edit grid. Choosing a grade loads its lessons through
 * Mng. Lessons with an enabled time go onto the cells, and the rest go into the list. Every drag
 * carries a ViewEntity, and the same instance fills both cells of a double lesson. A drop writes
 * the new slot into the wrapped lesson's TimeValue. Saving goes through Mng, from the Save button,
 * the OK button or the prompt shown on closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.SimpleVC.Drawing;
using Evrinia.SimpleVC.Model;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using TorsaRen.Framework.GridBind.WinForm;

namespace Evrinia.SimpleVC.ClientApp.LessonMngV3
{
    public class GradeFixedLsnMngFm : Form
    {
        /// <summary>
        /// Built at Load from the current solution. It answers whether a timetable time is enabled,
        /// both when loading a grade and when testing a double lesson's second section.
        /// </summary>
        VcSolution Solution { get; set; }

        /// <summary>
        /// Loads the selected grade's lessons, wraps them as ViewEntity rows, reports whether
        /// anything changed, and saves.
        /// </summary>
        GradeFixedLsnMng Mng { get; set; }

        IGridViewBind<EnVCGrade> GradeBind { get; set; }

        /// <summary>
        /// Holds the selected grade's lessons that have no enabled slot. Each row's Value is an
        /// EnVCGradeFixedLsnAct.
        /// </summary>
        IGridViewBind<ViewEntity> GradeLsnActBind { get; set; }

        /// <summary>
        /// Location of the last left-button press, in the pressed control's coordinates. The list
        /// and every cell share this one field.
        /// </summary>
        Point DownXY;

        public GradeFixedLsnMngFm()
        {
            InitializeComponent();
        }

        private void GradeLessonFixedMngFm_Load(object sender, EventArgs e)
        {
            Solution = new VcSolution(VCApp.BizLogic.NowSolution);
            Mng = new GradeFixedLsnMng();
            gradeFixedLsnEditGrid1.DrawGridCells(VCApp.BizLogic.NowSolution, VCApp.ViewStyle);

            // BindEvent runs after DrawGridCells, and it subscribes only to the cells that
            // EachCell yields at that point.
            BindEvent();
            // This bind must exist before GradeBind.Binding, because binding grades raises
            // SelectionChanged, which fills this list.
            GradeLsnActBind = new GridViewBind<ViewEntity>(GradeLsnActGrid, VCApp.UserConfig, VCApp.BindToExcel);
            GradeBind = new GridViewBind<EnVCGrade>(GradeGrid, VCApp.UserConfig, VCApp.BindToExcel);
            GradeBind.Binding(VCApp.BizLogic.BaseDataMng.BaseDataProvider.ListGrade());

            new FormMemoryImpl(this, Evrinia.K12EM.UICommon.EMClientApp.ClientConfig);
        }

        private void BindEvent()
        {
            // The list and every timetable cell share the same handlers, which tell them apart by
            // sender.
            GradeLsnActGrid.AllowDrop = true;
            GradeLsnActGrid.DragDrop += DragDropHandler;
            GradeLsnActGrid.DragEnter += DragEnterHandler;
            GradeLsnActGrid.QueryContinueDrag += QueryContinueDragHandler;
            GradeLsnActGrid.MouseDown += MouseDownHandler;
            GradeLsnActGrid.MouseMove += MouseMoveHandler;
            foreach (var i in gradeFixedLsnEditGrid1.EachCell())
            {
                i.AllowDrop = true;
                i.DragDrop += DragDropHandler;
                i.DragEnter += DragEnterHandler;
                i.QueryContinueDrag += QueryContinueDragHandler;
                i.MouseDown += MouseDownHandler;
                i.MouseMove += MouseMoveHandler;
            }
        }

        private void GradeFixedLsnMngFm_MouseMove(object sender, MouseEventArgs e)
        {
            MouseMoveHandler(sender, e);
        }

        /// <summary>
        /// Raised repeatedly on the drag source while a drag is in progress. Only the final Drop
        /// action is handled here.
        /// </summary>
        private void QueryContinueDragHandler(object sender, QueryContinueDragEventArgs e)
        {
            if (e.Action == DragAction.Drop)
            {
                // On drop, the drag highlight is cleared from every cell, including the second
                // slot of a double lesson.
                foreach (var i in gradeFixedLsnEditGrid1.EachFocusedCell())
                    i.IsFocused = false;
            }
        }

        private void MouseDownHandler(object sender, MouseEventArgs e)
        {
            // Only left presses update DownXY, so a right press leaves the previous point in
            // place.
            if (e.Button == MouseButtons.Left)
                DownXY = e.Location;
        }

        private void MouseMoveHandler(object sender, MouseEventArgs e)
        {
            // Movement within 5 px of the last left-button press is ignored, so a plain click
            // selects a row or cell without starting a drag.
            if (Math.Abs(e.X - DownXY.X) < 5 && Math.Abs(e.Y - DownXY.Y) < 5) return;
            if (e.Button != MouseButtons.Left) return;

            if (sender == GradeLsnActGrid)   //开始拖动列表中的固定课
            {
                if (GradeLsnActBind.Count > 0)
                {
                    // The row under the pointer becomes current, so the dragged item is the row
                    // that was pressed. Refresh repaints the new selection before DoDragDrop takes
                    // over the mouse.
                    var hit = GradeLsnActGrid.HitTest(e.X, e.Y);
                    GradeLsnActBind.Position = hit.RowIndex;
                    GradeLsnActGrid.Refresh();

                    var act = GradeLsnActBind.Current;

                    (sender as Control).DoDragDrop(act, DragDropEffects.Move);
                }
            }
            else if (sender is GradeFixedLsnEditCell)  //开始拖动课表中的固定课
            {
                var cell = sender as GradeFixedLsnEditCell;
                // An empty cell has a null Act and starts no drag.
                var viewAct = cell.Act;
                if (viewAct == null) return;
                var act = viewAct.Value as EnVCGradeFixedLsnAct;

                // A double lesson can only be dragged from its first slot, and its second slot is
                // highlighted with it. A press on the second slot starts no drag.
                if (act.IsDblLessonAct)
                    if (act.Time == cell.Time)
                        gradeFixedLsnEditGrid1[cell.Time.GetNext()].IsFocused = true;
                    else
                        return;

                cell.IsFocused = true;

                (sender as Control).DoDragDrop(viewAct, DragDropEffects.Move);
            }
        }

        private void DragEnterHandler(object sender, DragEventArgs e)
        {
            // The effect starts as None, so every early return refuses the drop.
            e.Effect = DragDropEffects.None;

            var tag = e.Data.GetData(typeof(ViewEntity)) as ViewEntity;
            if (tag == null) return;

            if (sender == GradeLsnActGrid)
            {
                // The list accepts any ViewEntity, including one dragged from the list itself,
                // which DragDrop then ignores.
                e.Effect = DragDropEffects.Move;
            }
            else if (sender is GradeFixedLsnEditCell)
            {
                var cell = sender as GradeFixedLsnEditCell;
                var viewAct = cell.Act;
                // A cell holding a different lesson refuses the drop. A cell already holding the
                // dragged lesson accepts it, so a lesson can be dropped back where it was.
                if (viewAct != null && viewAct != tag) return;
                var act = tag.Value as EnVCGradeFixedLsnAct;
                if (act.IsDblLessonAct == false)
                {
                    e.Effect = DragDropEffects.Move;
                    return;
                }
                else
                {
                    // A double lesson also needs the next section to be enabled and either empty
                    // or already holding this same lesson.
                    VcTime nextTime = cell.Time;
                    nextTime.SectionsOrder++;
                    // Example: moving a double lesson from sections 3–4 to 4–5. Section 4 already
                    // holds the dragged lesson and passes the earlier check. Section 5 must be
                    // enabled and either empty or holding the same lesson.
                    if (Solution.TimeIsEnabled(nextTime) &&
                        (gradeFixedLsnEditGrid1[nextTime].Act == null || gradeFixedLsnEditGrid1[nextTime].Act == tag))
                        e.Effect = DragDropEffects.Move;
                }
            }

        }

        private void DragDropHandler(object sender, DragEventArgs e)
        {
            ViewEntity sourceViewAct = e.Data.GetData(typeof(ViewEntity)) as ViewEntity;
            // DragEnter only allows a move for ViewEntity data, so any other data reaching a drop
            // is treated as a program error.
            if (sourceViewAct == null) throw new Exception("程序错误");

            // A drop on any other control changes nothing.
            if (sender != GradeLsnActGrid && !(sender is GradeFixedLsnEditCell)) return;

            var act = sourceViewAct.Value as EnVCGradeFixedLsnAct;

            // The lesson's cell is found by reference. Null means the dragged item comes from the
            // list, not the timetable.
            GradeFixedLsnEditCell currentCell = gradeFixedLsnEditGrid1.EachCell().FirstOrDefault(x => x.Act == sourceViewAct);

            if (sender == GradeLsnActGrid) //从课表移回列表
            {
                // Dropping a list item back onto the list changes nothing.
                if (currentCell == null) return;
                // This runs while TimeValue still holds the old placement. The reset follows it.
                if (act.IsDblLessonAct) gradeFixedLsnEditGrid1[act.Time.GetNext()].Act = null;

                // TimeValue 0 marks the lesson as unplaced. On reload, lessons whose time is not
                // enabled go to the list.
                act.TimeValue = 0;
                // Returns the lesson to the unplaced list.
                GradeLsnActBind.Add(sourceViewAct);
                currentCell.Act = null;
                currentCell.IsFocused = false;
            }
            else    //课表填充固定课
            {
                var thisCell = sender as GradeFixedLsnEditCell;
                if (currentCell == null) //如果来自列表
                {
                    // A lesson taken from the list leaves it before being placed on the timetable.
                    GradeLsnActBind.Remove(sourceViewAct);
                }
                else
                {
                    // The old cells are cleared before the new ones are filled. A double lesson
                    // moved by one section overlaps its old slots, and the reverse order would
                    // blank one of its new cells.
                    currentCell.Act = null;
                    currentCell.IsFocused = false;
                    if (act.IsDblLessonAct)
                    {
                        // Either slot of a double lesson can be currentCell, because both hold the
                        // same ViewEntity. If currentCell is the lesson's own time, its partner is
                        // the next section. Otherwise its partner is the previous section.
                        var otherCell = act.Time == currentCell.Time ? 
                            gradeFixedLsnEditGrid1[currentCell.Time.GetNext()] 
                            : gradeFixedLsnEditGrid1[currentCell.Time.GetPrevious()];
                        otherCell.Act = null;
                        otherCell.IsFocused = false;
                    }
                }
                // The new slot is written into the wrapped lesson. The cells themselves hold only
                // the ViewEntity.
                act.TimeValue = thisCell.Time.Int32Value;
                thisCell.Act = sourceViewAct;
                if(act.IsDblLessonAct)
                {
                    // The second slot is the section after the drop cell. DragEnter has already
                    // checked that it is enabled and free.
                    var nextCell = gradeFixedLsnEditGrid1[thisCell.Time.GetNext()]; 
                    nextCell.Act = sourceViewAct;
                }
            }
        }

        private void GradeGrid_SelectionChanged(object sender, EventArgs e)
        {
            // SelectionChanged can fire before Load has created GradeLsnActBind.
            if (GradeLsnActBind == null) return;
            // Lessons are fetched for the currently selected grade and wrapped as ViewEntity rows
            // before they are distributed.
            IList<EnVCGradeFixedLsnAct> fixedact = Mng.GetGradeFixedLesson(GradeBind.Current);
            IList<ViewEntity> viewActList = Mng.ConvertToView(fixedact);

            // Every cell is emptied first, so lessons of the previously selected grade do not stay
            // on the timetable.
            foreach (var cell in gradeFixedLsnEditGrid1.EachCell())
                cell.Act = null;

            // The loop runs backwards so that RemoveAt(i) does not shift entries that are still to
            // be visited. Lessons placed on the timetable are removed, and the rest are bound to
            // the list.
            for (int i = viewActList.Count - 1; i >= 0; i--)
            {
                var act = viewActList[i].Value as EnVCGradeFixedLsnAct;
                // Example: a grade with three lessons, one of them at an enabled time. That one is
                // placed on the timetable and removed, and the list is bound to the remaining two.
                if (Solution.TimeIsEnabled(act.TimeValue)) //分配至课表
                {
                    gradeFixedLsnEditGrid1[act.Time].Act = viewActList[i];
                    if (act.IsDblLessonAct)
                        gradeFixedLsnEditGrid1[act.Time.GetNext()].Act = viewActList[i];
                    viewActList.RemoveAt(i);
                }
            }

            GradeLsnActBind.Binding(viewActList);
        }

        private void SaveBtn_Click(object sender, EventArgs e)
        {
            // If Mng reports no change, the click does nothing and shows no message.
            if (!Mng.IsChanged) return;

            var rsl = Mng.Save();
            // Value reports success. Text carries the message shown when the save fails.
            if (rsl.Value)
            {
                ExUI.ShowInfo("年级固定课保存成功");
                // Reloads the current grade after a save. Both arguments are null because the
                // handler ignores them.
                GradeGrid_SelectionChanged(null, null);
            }
            else
                ExUI.ShowErrInfo("年级固定课保存失败，信息：" + rsl.Text);
        }

        private void GradeFixedLsnMngFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by any route other than OK asks first, and only when something changed.
            // Cancel, or a failed save, keeps the form open.
            if (DialogResult != DialogResult.OK)
            {
                if (!Mng.IsChanged) return;
                var rst = ExUI.ConfirmYesNoCancel("年级固定课设置变更，是否保存？");
                if (rst == System.Windows.Forms.DialogResult.Yes)
                {
                    var rsl = Mng.Save();
                    if (!rsl.Value)
                    {
                        ExUI.ShowErrInfo("年级固定课保存失败，信息：" + rsl.Text);
                        e.Cancel = true;
                        return;
                    }
                }
                else if (rst == System.Windows.Forms.DialogResult.No)
                {
                    // No closes the form without saving and skips the save further down.
                    return;
                }
                else
                {
                    e.Cancel = true;
                    return;
                }
            }

            // OK saves without asking. A failed save keeps the form open.
            var r2 = Mng.Save();
            if (!r2.Value)
            {
                ExUI.ShowErrInfo("年级固定课保存失败，信息：" + r2.Text);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Holds toolTip1 and is disposed together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// MainSplit fills the form. Its top holds InfoSplit, with grades on the left and unplaced
        /// lessons on the right, and its bottom holds the timetable. The hint text and the button
        /// panel are docked below it. OK and Cancel set DialogResult, which FormClosing reads. Save
        /// sets none, so it does not close the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.OkBtn = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.SaveBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.MainSplit = new System.Windows.Forms.SplitContainer();
            this.InfoSplit = new System.Windows.Forms.SplitContainer();
            this.GradeGrid = new System.Windows.Forms.DataGridView();
            this.GradeLsnActGrid = new System.Windows.Forms.DataGridView();
            this.gradeFixedLsnEditGrid1 = new GradeFixedLsnEditGrid();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.MainSplit.Panel1.SuspendLayout();
            this.MainSplit.Panel2.SuspendLayout();
            this.MainSplit.SuspendLayout();
            this.InfoSplit.Panel1.SuspendLayout();
            this.InfoSplit.Panel2.SuspendLayout();
            this.InfoSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GradeGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GradeLsnActGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // OkBtn
            // 
            this.OkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point(262, 18);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(66, 23);
            this.OkBtn.TabIndex = 0;
            this.OkBtn.Text = "确定";
            this.OkBtn.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.SaveBtn);
            this.panel1.Controls.Add(this.CancelBtn);
            this.panel1.Controls.Add(this.OkBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 300);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(412, 53);
            this.panel1.TabIndex = 33;
            // 
            // SaveBtn
            // 
            this.SaveBtn.Location = new System.Drawing.Point(12, 18);
            this.SaveBtn.Name = "SaveBtn";
            this.SaveBtn.Size = new System.Drawing.Size(75, 23);
            this.SaveBtn.TabIndex = 2;
            this.SaveBtn.Text = "保存";
            this.SaveBtn.UseVisualStyleBackColor = true;
            this.SaveBtn.Click += new System.EventHandler(this.SaveBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(334, 18);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(66, 23);
            this.CancelBtn.TabIndex = 1;
            this.CancelBtn.Text = "取消";
            this.CancelBtn.UseVisualStyleBackColor = true;
            // 
            // MainSplit
            // 
            this.MainSplit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.MainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.MainSplit.Location = new System.Drawing.Point(0, 0);
            this.MainSplit.Name = "MainSplit";
            this.MainSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // MainSplit.Panel1
            // 
            this.MainSplit.Panel1.Controls.Add(this.InfoSplit);
            // 
            // MainSplit.Panel2
            // 
            this.MainSplit.Panel2.AllowDrop = true;
            this.MainSplit.Panel2.Controls.Add(this.gradeFixedLsnEditGrid1);
            this.MainSplit.Size = new System.Drawing.Size(412, 257);
            this.MainSplit.SplitterDistance = 120;
            this.MainSplit.TabIndex = 35;
            // 
            // InfoSplit
            // 
            this.InfoSplit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.InfoSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InfoSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.InfoSplit.Location = new System.Drawing.Point(0, 0);
            this.InfoSplit.Name = "InfoSplit";
            // 
            // InfoSplit.Panel1
            // 
            this.InfoSplit.Panel1.Controls.Add(this.GradeGrid);
            // 
            // InfoSplit.Panel2
            // 
            this.InfoSplit.Panel2.Controls.Add(this.GradeLsnActGrid);
            this.InfoSplit.Size = new System.Drawing.Size(412, 120);
            this.InfoSplit.SplitterDistance = 182;
            this.InfoSplit.TabIndex = 0;
            // 
            // GradeGrid
            // 
            this.GradeGrid.AllowDrop = true;
            this.GradeGrid.AllowUserToAddRows = false;
            this.GradeGrid.AllowUserToDeleteRows = false;
            this.GradeGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.GradeGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GradeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GradeGrid.Location = new System.Drawing.Point(0, 0);
            this.GradeGrid.MultiSelect = false;
            this.GradeGrid.Name = "GradeGrid";
            this.GradeGrid.ReadOnly = true;
            this.GradeGrid.RowTemplate.Height = 23;
            this.GradeGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GradeGrid.Size = new System.Drawing.Size(178, 116);
            this.GradeGrid.TabIndex = 0;
            this.GradeGrid.SelectionChanged += new System.EventHandler(this.GradeGrid_SelectionChanged);
            // 
            // GradeLsnActGrid
            // 
            this.GradeLsnActGrid.AllowUserToAddRows = false;
            this.GradeLsnActGrid.AllowUserToDeleteRows = false;
            this.GradeLsnActGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GradeLsnActGrid.Location = new System.Drawing.Point(0, 0);
            this.GradeLsnActGrid.MultiSelect = false;
            this.GradeLsnActGrid.Name = "GradeLsnActGrid";
            this.GradeLsnActGrid.ReadOnly = true;
            this.GradeLsnActGrid.RowTemplate.Height = 23;
            this.GradeLsnActGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.GradeLsnActGrid.Size = new System.Drawing.Size(222, 116);
            this.GradeLsnActGrid.TabIndex = 0;
            // 
            // gradeFixedLsnEditGrid1
            // 
            this.gradeFixedLsnEditGrid1.AllowDrop = true;
            this.gradeFixedLsnEditGrid1.BackColor = System.Drawing.SystemColors.Control;
            this.gradeFixedLsnEditGrid1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gradeFixedLsnEditGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradeFixedLsnEditGrid1.Location = new System.Drawing.Point(0, 0);
            this.gradeFixedLsnEditGrid1.Name = "gradeFixedLsnEditGrid1";
            this.gradeFixedLsnEditGrid1.Size = new System.Drawing.Size(408, 129);
            this.gradeFixedLsnEditGrid1.TabIndex = 0;
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.SystemColors.Control;
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBox2.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox2.ForeColor = System.Drawing.Color.Blue;
            this.textBox2.Location = new System.Drawing.Point(0, 257);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(412, 43);
            this.textBox2.TabIndex = 56;
            this.textBox2.Text = "拖动课程定义固定课\r\n年级固定课 > 特殊课务的指定上课时间 > 锁定课 > 普通课";
            // 
            // GradeFixedLsnMngFm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, 353);
            this.Controls.Add(this.MainSplit);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.panel1);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(420, 380);
            this.Name = "GradeFixedLsnMngFm";
            this.Text = "年级固定课设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GradeFixedLsnMngFm_FormClosing);
            this.Load += new System.EventHandler(this.GradeLessonFixedMngFm_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GradeFixedLsnMngFm_MouseMove);
            this.panel1.ResumeLayout(false);
            this.MainSplit.Panel1.ResumeLayout(false);
            this.MainSplit.Panel2.ResumeLayout(false);
            this.MainSplit.ResumeLayout(false);
            this.InfoSplit.Panel1.ResumeLayout(false);
            this.InfoSplit.Panel2.ResumeLayout(false);
            this.InfoSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GradeGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GradeLsnActGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolTip toolTip1;
        protected System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.Button SaveBtn;
        protected System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.SplitContainer MainSplit;
        private System.Windows.Forms.SplitContainer InfoSplit;
        /// <summary>
        /// Single-row selection. Its SelectionChanged reloads the timetable and the list for the
        /// chosen grade.
        /// </summary>
        private System.Windows.Forms.DataGridView GradeGrid;
        private System.Windows.Forms.DataGridView GradeLsnActGrid;
        private GradeFixedLsnEditGrid gradeFixedLsnEditGrid1;
        private System.Windows.Forms.TextBox textBox2;
    }
}
