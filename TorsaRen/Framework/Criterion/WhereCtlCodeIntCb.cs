/*
 * Builds query conditions from UI controls. One piece is a panel that collects conditions from its
 * direct child code controls. The other is the code control, laid out left to right as a caption
 * label, an enable check box and a drop-down list. The list fills lazily: on the first drop-down,
 * or when ParentItem changes after filling, the control raises LoadItems and shows whatever
 * handlers added, keeping the old selection if its value is still present. Choosing an item checks
 * the box. Any change in check state or selection raises WhereChanged with a freshly built
 * WhereNodeCodeInt, which the panel relays as its own WhereChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorsaRen.Extend;

namespace TorsaRen.Framework.Criterion
{
    /// <summary>
    /// 条件标题的对齐方式（取值同ContentAlignment）
    /// </summary>
    public enum WhereContentAlignment
    {
        /// <summary>
        /// These values equal the ContentAlignment members, so casting between the two enums maps
        /// one to one.
        /// </summary>
        TopLeft = 1,
        TopCenter = 2,
        TopRight = 4,
        MiddleLeft = 16,
        MiddleCenter = 32,
        MiddleRight = 64,
        BottomLeft = 256,
        BottomCenter = 512,
        BottomRight = 1024,
    }

    /// <summary>
    /// 请求下拉项：处理者向Value中加入(编号, 文字)
    /// </summary>
    public class WhereCodeEventArgsInt : EventArgs
    {
        public IList<ValueText<long>> Value { get; } = new List<ValueText<long>>();
    }

    public class WhereNodeEventArgs : EventArgs
    {
        public WhereNodeEventArgs(WhereNode value) { Value = value; }

        public WhereNode Value { get; }
    }

    /// <summary>
    /// 查询条件面板的基类
    /// </summary>
    public class WhereControlPanel : UserControl
    {
        /// <summary>
        /// 面板上各条件控件的当前条件
        /// </summary>
        public WhereList WhereList
        {
            get
            {
                var rt = new WhereList();
                // Only direct children are collected; condition controls nested inside other
                // containers are not.
                foreach (Control c in Controls)
                    if (c is WhereCtlCodeIntCb) rt.Add(((WhereCtlCodeIntCb)c).WhereAtom);
                return rt;
            }
        }

        /// <summary>
        /// 任一条件控件的条件改变
        /// </summary>
        public event EventHandler WhereChanged;

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            var where = e.Control as WhereCtlCodeIntCb;
            // The child's event is relayed with the panel as sender and empty arguments, so panel
            // handlers read WhereList to get the conditions.
            if (where != null) where.WhereChanged += (s, a) => { if (WhereChanged != null) WhereChanged(this, EventArgs.Empty); };
        }
    }

    /// <summary>
    /// 代码条件：标题、启用勾选框与下拉选择；下拉项在首次展开时（及ParentItem改变时）经LoadItems取得；
    /// 选择或启用状态改变时引发WhereChanged
    /// </summary>
    [DefaultEvent("WhereChanged")]
    public class WhereCtlCodeIntCb : UserControl
    {
        private const int CheckWidth = 18;
        private readonly Label CaptionLab = new Label { AutoSize = false };
        private readonly CheckBox EnabledCb = new CheckBox { AutoSize = false };
        private readonly ComboBox ItemsCb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private WhereContentAlignment mTextAlign = WhereContentAlignment.MiddleLeft;
        private int mTextSectionLength = 60;
        private object mParentItem;
        private bool Loading;

        public WhereCtlCodeIntCb()
        {
            Controls.Add(CaptionLab);
            Controls.Add(EnabledCb);
            Controls.Add(ItemsCb);
            CaptionLab.TextAlign = (ContentAlignment)mTextAlign;
            EnabledCb.CheckedChanged += (s, e) => OnWhereChanged();
            // Loading happens only while the list is empty, so the items are fetched once until
            // ParentItem forces a reload.
            ItemsCb.DropDown += (s, e) => { if (ItemsCb.Items.Count == 0) ReloadItems(); };
            ItemsCb.SelectedIndexChanged += (s, e) =>
            {
                // Loading is set while ReloadItems clears and refills the list, so those
                // programmatic selection changes raise nothing here.
                if (Loading) return;
                // When the box is unchecked, checking it raises WhereChanged through
                // CheckedChanged. Otherwise the event is raised directly, so each user choice
                // produces exactly one event.
                if (!EnabledCb.Checked && ItemsCb.SelectedIndex >= 0)
                    EnabledCb.Checked = true;
                else
                    OnWhereChanged();
            };
        }

        /// <summary>
        /// 条件对应的属性名
        /// </summary>
        public string BindProperty { get; set; }

        /// <summary>
        /// 上级条件的值；改变时重新取下拉项
        /// </summary>
        public object ParentItem
        {
            get { return mParentItem; }
            set
            {
                // Equals(object, object) handles null on either side; an equal value skips the
                // reload.
                if (Equals(mParentItem, value)) return;
                mParentItem = value;
                // A list that was never filled stays empty, and the next drop-down loads it with
                // the new parent value.
                if (ItemsCb.Items.Count > 0) ReloadItems();
            }
        }

        public WhereContentAlignment TextAlign
        {
            get { return mTextAlign; }
            set { mTextAlign = value; CaptionLab.TextAlign = (ContentAlignment)value; }
        }

        /// <summary>
        /// 标题宽度
        /// </summary>
        public int TextSectionLength
        {
            get { return mTextSectionLength; }
            set { mTextSectionLength = value; PerformLayout(); }
        }

        /// <summary>
        /// 当前条件
        /// </summary>
        public WhereNodeCodeInt WhereAtom
        {
            get
            {
                var item = ItemsCb.SelectedItem as ValueText<long>;
                // With no selection, CompareValue is 0, so a consumer needs Enabled to tell a real
                // code 0 from no selection.
                return new WhereNodeCodeInt { PropertyName = BindProperty, Enabled = EnabledCb.Checked, CompareValue = item == null ? 0 : item.Value };
            }
        }

        public event EventHandler<WhereCodeEventArgsInt> LoadItems;

        public event EventHandler<WhereNodeEventArgs> WhereChanged;

        /// <summary>
        /// 重新取下拉项，保留仍在其中的选择
        /// </summary>
        private void ReloadItems()
        {
            var old = ItemsCb.SelectedItem as ValueText<long>;
            var e = new WhereCodeEventArgsInt();
            // With no LoadItems handler, the list ends up empty.
            if (LoadItems != null) LoadItems(this, e);
            Loading = true;
            ItemsCb.Items.Clear();
            int selected = -1;
            foreach (ValueText<long> item in e.Value)
            {
                // Items match by Value, not by reference. The selected < 0 test keeps the first of
                // any duplicate values.
                if (old != null && item.Value == old.Value && selected < 0) selected = ItemsCb.Items.Count;
                ItemsCb.Items.Add(item);
            }
            // An index of -1 clears the selection when the old value is gone.
            ItemsCb.SelectedIndex = selected;
            Loading = false;
            // A selection dropped while Loading was set raised no event, so one is raised here and
            // listeners see CompareValue 0. No event fires when nothing was selected or the
            // selection survived.
            if (old != null && selected < 0) OnWhereChanged();
        }

        private void OnWhereChanged()
        {
            if (WhereChanged != null) WhereChanged(this, new WhereNodeEventArgs(WhereAtom));
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            CaptionLab.Text = Text;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int h = ClientSize.Height;
            CaptionLab.SetBounds(0, 0, mTextSectionLength, h);
            // For a 200×24 client with a 60-pixel caption, the check box sits at x 60, y 3 with
            // size 18, and the combo box starts at x 78 with width 122.
            EnabledCb.SetBounds(mTextSectionLength, (h - CheckWidth) / 2, CheckWidth, CheckWidth);
            ItemsCb.SetBounds(mTextSectionLength + CheckWidth, (h - ItemsCb.Height) / 2, Math.Max(0, ClientSize.Width - mTextSectionLength - CheckWidth), ItemsCb.Height);
        }
    }
}
