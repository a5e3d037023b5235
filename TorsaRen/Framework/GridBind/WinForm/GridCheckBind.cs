/*
 * Extends GridViewBind with a check-box column at display position 0. The checked items are kept
 * in a list of their own rather than in grid cells. Clicking a check cell toggles an item's
 * membership, and ShowChecks repaints the column from that list after every change and every data
 * binding. Binding again clears all checks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Framework.Config;

namespace TorsaRen.Framework.GridBind.WinForm
{
    /// <summary>
    /// 首列为勾选框的表格绑定，用于多选；单击勾选框切换勾选
    /// </summary>
    public class GridCheckBind<T> : GridViewBind<T>
    {
        /// <summary>
        /// ReadOnly stops the grid from toggling the cell itself, so only the CellClick handler
        /// changes check state.
        /// </summary>
        private readonly DataGridViewCheckBoxColumn CheckColumn = new DataGridViewCheckBoxColumn { HeaderText = "选择", Width = 40, ReadOnly = true };
        private readonly List<T> Checked = new List<T>();

        public GridCheckBind(DataGridView grid, IConfig userConfig, IBindToExcel bindToExcel)
            : base(grid, userConfig, bindToExcel)
        {
            Grid.Columns.Insert(0, CheckColumn);
            CheckColumn.DisplayIndex = 0;
            Grid.DataBindingComplete += (s, e) => ShowChecks();
            Grid.CellClick += (s, e) =>
            {
                // Header clicks have RowIndex -1 and are excluded, as is any row beyond the data.
                if (e.ColumnIndex == CheckColumn.Index && e.RowIndex >= 0 && e.RowIndex < Count)
                    SetChecked(DataSource[e.RowIndex], !Checked.Contains(DataSource[e.RowIndex]));
            };
        }

        /// <summary>
        /// 判断两项是否为同一对象（结果为0），未设置时用Equals
        /// </summary>
        public Comparison<T> Comparison { get; set; }

        /// <summary>
        /// 重新绑定时清除勾选
        /// </summary>
        public override void Binding(IList<T> dataSource, string dataSourceName)
        {
            Checked.Clear();
            base.Binding(dataSource, dataSourceName);
            ShowChecks();
        }

        /// <summary>
        /// 勾选的项（按行序）；设置时勾选与之相同的行
        /// </summary>
        public new IList<T> SelectedObjects
        {
            // Membership uses Contains, that is Equals, and results come in DataSource order. The
            // new modifier hides the base property, so code using the interface or a base-typed
            // reference gets the grid's row selection instead.
            get { return DataSource.Where(x => Checked.Contains(x)).ToList(); }
            set
            {
                Checked.Clear();
                foreach (T item in DataSource)
                    if (value.Any(x => Comparison == null ? Equals(x, item) : Comparison(x, item) == 0))
                        Checked.Add(item);
                ShowChecks();
            }
        }

        /// <summary>
        /// 当前行是否勾选
        /// </summary>
        public bool CurrentSelected
        {
            get { return Current != null && Checked.Contains(Current); }
            set { if (Current != null) SetChecked(Current, value); }
        }

        private void SetChecked(T item, bool value)
        {
            // Removing before adding prevents duplicates; the list's order does not matter because
            // the getter follows DataSource order.
            Checked.Remove(item);
            if (value) Checked.Add(item);
            ShowChecks();
        }

        /// <summary>
        /// 勾选列的值随勾选的项
        /// </summary>
        private void ShowChecks()
        {
            // The loop is bounded by both the row count and the item count, so a grid holding more
            // or fewer rows than the list never indexes out of range.
            for (int i = 0; i < Grid.Rows.Count && i < Count; i++)
                Grid.Rows[i].Cells[CheckColumn.Index].Value = Checked.Contains(DataSource[i]);
        }
    }
}
