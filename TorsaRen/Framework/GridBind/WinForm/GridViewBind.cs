/*
 * Binds a caller-owned IList<T> to a DataGridView through a BindingList wrapper that exposes only
 * the properties chosen by a column manager. The constructor creates one column per chosen
 * property, restores saved widths and display order from IConfig, and hooks mouse and column
 * events so that only user-driven layout changes are saved. It also adds an export item to the
 * context menu. Binding creates the wrapper, and Current, Add, Remove and Refresh work through it
 * so list changes reach the grid. Export turns the visible bound columns, in display order, into a
 * DataTable for IBindToExcel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using TorsaRen.Extend;
using TorsaRen.Framework.Config;

namespace TorsaRen.Framework.GridBind.WinForm
{
    /// <summary>
    /// 把对象列表绑定到表格
    /// </summary>
    public interface IGridViewBind<T>
    {
        void Binding(IList<T> dataSource);
        void Binding(IList<T> dataSource, string dataSourceName);
        IList<T> DataSource { get; }
        string DataSourceName { get; }
        T Current { get; set; }
        T CurrentSelect { get; }
        IList<T> SelectedObjects { get; }
        bool HasSelected { get; }
        bool IsOnlyOneSelect { get; }
        int Count { get; }
        int Position { get; set; }
        void Add(T item);
        void Remove();
        void Remove(T item);
        void Refresh();
    }

    /// <summary>
    /// 把IList&lt;T&gt;绑定到DataGridView：每个列特性一列（标题、宽度、只读、次序），
    /// 可编辑列写回对象；列宽与列序记于IConfig；右键菜单"导出Excel"导出绑定的行
    /// </summary>
    public class GridViewBind<T> : IGridViewBind<T>
    {
        /// <summary>
        /// Protected so that subclasses such as GridCheckBind can add their own columns and
        /// handlers.
        /// </summary>
        protected readonly DataGridView Grid;
        private readonly IConfig Config;
        private readonly IBindToExcel BindToExcel;
        /// <summary>
        /// The same descriptors serve the BindList columns, ToDataTable and SaveLayout.
        /// </summary>
        private readonly PropertyDescriptorCollection Properties;
        /// <summary>
        /// Built as form name, grid name and type name, for example Fm1.grid1.Item; if the grid is
        /// not on a form yet, the form prefix is empty.
        /// </summary>
        private readonly string LayoutKey;
        private IList<T> mDataSource = new List<T>();
        private BindList Bound;
        /// <summary>
        /// True from a mouse-down until shortly after the mouse-up; SaveLayout writes only while it
        /// is set.
        /// </summary>
        private bool UserAction;
        /// <summary>
        /// The layout string last read or written, compared so that an unchanged layout is not
        /// written again.
        /// </summary>
        private string LastLayout;

        public GridViewBind(DataGridView grid, IConfig userConfig, IBindToExcel bindToExcel)
            : this(grid, userConfig, bindToExcel, 0, new GridBindColumnMngImplV1<T>(
                new IAttributeProvider<GridBindColumnAttribute>[] { new AttributeProviderOrmProperty2GridBindColumn() }))
        {
        }

        public GridViewBind(DataGridView grid, IConfig userConfig, IBindToExcel bindToExcel, int bizSceneId, IGridBindColumnMng<T> columnMng)
        {
            Grid = grid;
            Config = userConfig;
            BindToExcel = bindToExcel;
            // Without this, the grid would add its own columns next to the ones built here.
            Grid.AutoGenerateColumns = false;
            var properties = new List<PropertyDescriptor>();
            foreach (var column in columnMng.GetColumns(bizSceneId))
            {
                var pd = new BindProperty(column.Key);
                properties.Add(pd);
                // Bool properties get a check-box column; every other type gets a text column.
                DataGridViewColumn c = pd.PropertyType == typeof(bool) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                c.Name = pd.Name;
                c.DataPropertyName = pd.Name;
                c.HeaderText = column.Value.Title ?? pd.Name;
                // A column is read-only if its attribute says so or its property has no public
                // setter.
                c.ReadOnly = column.Value.ReadOnly || pd.IsReadOnly;
                // A width of 0 or less keeps the grid's default width.
                if (column.Value.Width > 0) c.Width = column.Value.Width;
                Grid.Columns.Add(c);
            }
            Properties = new PropertyDescriptorCollection(properties.ToArray());

            Form form = grid.FindForm();
            LayoutKey = (form == null ? "" : form.Name + ".") + grid.Name + "." + typeof(T).Name;
            // The layout is restored before UserAction can ever be true, so the width and order
            // changes it makes are not saved back.
            LoadLayout();
            // 只记用户拖动造成的列宽、列序变化（Fill模式随窗体变化的列宽不记）
            Grid.MouseDown += (s, e) => UserAction = true;
            // The reset is posted to the message loop, so column events the grid raises while
            // handling the mouse-up still count as user changes.
            Grid.MouseUp += (s, e) => { if (Grid.IsHandleCreated) Grid.BeginInvoke((MethodInvoker)(() => UserAction = false)); };
            Grid.ColumnWidthChanged += (s, e) => SaveLayout();
            Grid.ColumnDisplayIndexChanged += (s, e) => SaveLayout();

            // An existing context menu is reused, so each binder built on the same grid adds
            // another export item.
            ContextMenuStrip menu = Grid.ContextMenuStrip ?? (Grid.ContextMenuStrip = new ContextMenuStrip());
            menu.Items.Add("导出Excel", null, (s, e) => ExportExcel());
        }

        public void Binding(IList<T> dataSource)
        {
            // Keeps the previous DataSourceName.
            Binding(dataSource, DataSourceName);
        }

        public virtual void Binding(IList<T> dataSource, string dataSourceName)
        {
            DataSourceName = dataSourceName;
            // A null list becomes a new empty list that the caller does not hold.
            mDataSource = dataSource ?? new List<T>();
            // BindingList wraps the list without copying it, so adds and removes through Bound
            // change the caller's list and notify the grid.
            Bound = new BindList(mDataSource, Properties);
            Grid.DataSource = Bound;
        }

        public IList<T> DataSource => mDataSource;

        public string DataSourceName { get; private set; }

        /// <summary>
        /// 设置时：已在列表中的对象成为当前行，否则替换当前行
        /// </summary>
        public T Current
        {
            get
            {
                int i = Position;
                // Returns default(T) when there is no current cell or its row lies outside the
                // list.
                return i >= 0 && i < mDataSource.Count ? mDataSource[i] : default(T);
            }
            set
            {
                // IndexOf uses Equals. If the object is found, that row becomes current and the
                // write below stores the same object. If not, the object replaces the current row:
                // for [a,b] at row 0, setting c gives [c,b].
                int j = mDataSource.IndexOf(value);
                if (j >= 0) Position = j;
                int i = Position;
                if (i >= 0 && i < mDataSource.Count)
                    GetBound()[i] = value;
            }
        }

        public T CurrentSelect => Current;

        /// <summary>
        /// 选中的行（快照，按行序）
        /// </summary>
        public IList<T> SelectedObjects
        {
            get
            {
                // The SortedSet merges whole-row and cell selections and orders them, so cells in
                // rows 3 and 1 plus row 3 give [1,3].
                var rows = new SortedSet<int>();
                foreach (DataGridViewRow row in Grid.SelectedRows)
                    rows.Add(row.Index);
                foreach (DataGridViewCell cell in Grid.SelectedCells)
                    rows.Add(cell.RowIndex);
                var rt = new List<T>();
                foreach (int i in rows)
                    if (i >= 0 && i < mDataSource.Count) rt.Add(mDataSource[i]);
                return rt;
            }
        }

        /// <summary>
        /// Builds the full snapshot on every call.
        /// </summary>
        public bool HasSelected => SelectedObjects.Count > 0;

        public bool IsOnlyOneSelect => SelectedObjects.Count == 1;

        public int Count => mDataSource.Count;

        public int Position
        {
            get { return Grid.CurrentCell == null ? -1 : Grid.CurrentCell.RowIndex; }
            set
            {
                IList<DataGridViewColumn> columns = VisibleColumns();
                // Out-of-range values and grids with no visible column are ignored. The first
                // visible column in display order receives the current cell, because a hidden cell
                // cannot be current.
                if (value < 0 || value >= Grid.Rows.Count || columns.Count == 0) return;
                // Clears the previous selection so only the new row ends up selected.
                Grid.ClearSelection();
                Grid.CurrentCell = Grid.Rows[value].Cells[columns[0].Index];
                Grid.Rows[value].Selected = true;
            }
        }

        /// <summary>
        /// 加到末尾并成为当前行
        /// </summary>
        public void Add(T item)
        {
            // GetBound binds an empty list first if needed. BindingList.Add appends to the
            // underlying list, so Count - 1 is the new row.
            GetBound().Add(item);
            Position = mDataSource.Count - 1;
        }

        /// <summary>
        /// 移除第一个选中的行，没有选中时移除当前行
        /// </summary>
        public void Remove()
        {
            // Only the topmost selected row is removed, since the snapshot is in row order.
            IList<T> selected = SelectedObjects;
            if (selected.Count > 0)
                Remove(selected[0]);
            else if (Position >= 0 && Position < mDataSource.Count)
                GetBound().RemoveAt(Position);
        }

        public void Remove(T item)
        {
            // An item not in the list leaves it unchanged.
            GetBound().Remove(item);
        }

        /// <summary>
        /// 重新读出各行的值；行数有变时重新绑定
        /// </summary>
        public void Refresh()
        {
            BindList bound = GetBound();
            // The counts differ after the caller adds or removes items directly in the list.
            // ResetBindings then reloads every row; otherwise ResetItem re-reads each row in
            // place.
            if (Grid.Rows.Count != mDataSource.Count)
                bound.ResetBindings();
            else
                for (int i = 0; i < mDataSource.Count; i++)
                    bound.ResetItem(i);
        }

        /// <summary>
        /// 可见列，按显示次序
        /// </summary>
        private IList<DataGridViewColumn> VisibleColumns()
        {
            var rt = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn c in Grid.Columns)
                if (c.Visible) rt.Add(c);
            // Sorting by DisplayIndex means user reordering decides both which column Position
            // uses and the column order of the export.
            rt.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));
            return rt;
        }

        private BindList GetBound()
        {
            // Calls made before Binding bind the current, possibly empty, list on demand.
            if (Bound == null) Binding(mDataSource, DataSourceName);
            return Bound;
        }

        /// <summary>
        /// 可见的绑定列（按显示次序）与绑定的行组成的表，表名为DataSourceName
        /// </summary>
        protected DataTable ToDataTable(string tableName)
        {
            // Columns with no matching property, such as the check column of GridCheckBind, are
            // left out.
            IList<DataGridViewColumn> columns = VisibleColumns().Where(c => Properties.Find(c.DataPropertyName, false) != null);

            var table = new DataTable(tableName);
            foreach (var c in columns)
                table.Columns.Add(c.HeaderText);
            foreach (T item in mDataSource)
            {
                var values = new object[columns.Count];
                for (int i = 0; i < columns.Count; i++)
                    values[i] = Properties.Find(columns[i].DataPropertyName, false).GetValue(item);
                table.Rows.Add(values);
            }
            return table;
        }

        private void ExportExcel()
        {
            // The name serves both as the default file name and as the table name.
            string name = string.IsNullOrEmpty(DataSourceName) ? typeof(T).Name : DataSourceName;
            string file = ExIO.GetSaveFileName("xls files(*.xls)|*.xls|All files(*.*)|*.*", name, null);
            if (string.IsNullOrEmpty(file)) return;
            ValueText<bool> rt = BindToExcel.DataTableToExcel(ToDataTable(name), file);
            // Value tells whether the export succeeded, and Text carries the failure message.
            if (rt.Value)
                ExUI.ShowInfo("成功导出到文件：" + file);
            else
                ExUI.ShowErrInfo("导出失败，信息：" + rt.Text);
        }

        /// <summary>
        /// 布局记为"属性名:宽度:显示次序"，以";"分隔
        /// </summary>
        private void LoadLayout()
        {
            if (Config == null) return;
            LastLayout = Config.ReadString("GridViewBind", LayoutKey);
            if (string.IsNullOrEmpty(LastLayout)) return;
            var order = new SortedList<int, DataGridViewColumn>();
            foreach (string item in LastLayout.Split(';'))
            {
                // An entry such as Price:80:2 gives the Price column width 80 and display index 2.
                string[] parts = item.Split(':');
                int width, index;
                // Entries that are malformed or name an unknown column, for example a property no
                // longer bound, are skipped.
                if (parts.Length != 3 || !Grid.Columns.Contains(parts[0]) || !int.TryParse(parts[1], out width) || !int.TryParse(parts[2], out index)) continue;
                Grid.Columns[parts[0]].Width = width;
                // The first column to claim an index keeps it. Indexes are applied in ascending
                // order, and any at or beyond the column count are skipped.
                if (!order.ContainsKey(index)) order.Add(index, Grid.Columns[parts[0]]);
            }
            foreach (var kv in order)
                if (kv.Key < Grid.Columns.Count) kv.Value.DisplayIndex = kv.Key;
        }

        private void SaveLayout()
        {
            // Changes not made by the user, such as Fill resizing or LoadLayout itself, are not
            // saved.
            if (Config == null || !UserAction) return;
            var sb = new StringBuilder();
            foreach (PropertyDescriptor pd in Properties)
            {
                // Every bound property is written, hidden ones included; columns added outside
                // Properties are not.
                DataGridViewColumn c = Grid.Columns[pd.Name];
                if (sb.Length > 0) sb.Append(';');
                sb.Append(pd.Name).Append(':').Append(c.Width).Append(':').Append(c.DisplayIndex);
            }
            if (sb.ToString() == LastLayout) return;
            LastLayout = sb.ToString();
            Config.WriteString("GridViewBind", LayoutKey, LastLayout);
        }

        /// <summary>
        /// 包装调用者的列表（增删直达原列表），列只取绑定的属性
        /// </summary>
        private class BindList : BindingList<T>, ITypedList
        {
            private readonly PropertyDescriptorCollection Properties;

            public BindList(IList<T> list, PropertyDescriptorCollection properties) : base(list)
            {
                Properties = properties;
                // AllowNew false means the grid shows no new-row placeholder and the list never
                // has to construct a T.
                AllowNew = false;
            }

            /// <summary>
            /// Through ITypedList the grid sees only the chosen descriptors rather than all of T's
            /// public properties. listAccessors is ignored, so nested lists are not exposed.
            /// </summary>
            public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) => Properties;

            public string GetListName(PropertyDescriptor[] listAccessors) => typeof(T).Name;
        }

        /// <summary>
        /// 经PropertyInfo读写（接口属性也可）
        /// </summary>
        private class BindProperty : PropertyDescriptor
        {
            private readonly PropertyInfo Info;

            public BindProperty(PropertyInfo info) : base(info.Name, null)
            {
                Info = info;
            }

            public override Type ComponentType => typeof(T);
            /// <summary>
            /// GetSetMethod() returns only a public setter, so a property with a private setter
            /// counts as read-only.
            /// </summary>
            public override bool IsReadOnly => Info.GetSetMethod() == null;
            public override Type PropertyType => Info.PropertyType;
            /// <summary>
            /// Reading through PropertyInfo dispatches to the object's implementation, so
            /// properties declared on interfaces work as well.
            /// </summary>
            public override object GetValue(object component) => Info.GetValue(component, null);

            public override void SetValue(object component, object value)
            {
                Info.SetValue(component, value, null);
                // Notifies handlers registered through AddValueChanged after the object has been
                // updated.
                OnValueChanged(component, EventArgs.Empty);
            }

            /// <summary>
            /// Reset and serialization are not supported for these descriptors.
            /// </summary>
            public override bool CanResetValue(object component) => false;
            public override void ResetValue(object component) { }
            public override bool ShouldSerializeValue(object component) => false;
        }
    }
}
