/*
 * Edits one base-data record of type T for the classroom, grade, squad and teacher editors, which
 * supply entity building, the extra combo item and the IsExist, Add and Modify calls. On load the
 * form shows Value, or blank fields when Value is null, and then sets the button state. Saving
 * runs GetValue, then IsExist, then Add when AutoId is 0 or Modify otherwise, and raises
 * AfterAddValue or AfterModityValue on success. Closing with OK saves and keeps the form open on
 * failure. SaveAndAdd saves and then clears Value, so the next save is an add. Value is the one
 * piece of state that decides add versus modify.
 */
using System;
using System.Windows.Forms;
using Evrinia.K12EM.UICommon;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    /// <summary>
    /// 基础数据编辑窗体（名称、简称、次序，及子类的附加项），仿CourseEditFm
    /// </summary>
    public abstract partial class BaseDataEditFm<T> : Form
        where T : class, IViewEntity
    {
        protected BaseDataEditFm()
        {
            InitializeComponent();
            // Name becomes the concrete subclass name, e.g. "SquadEditFm", not the base form's
            // name.
            Name = GetType().Name;
        }

        /// <summary>
        /// 编辑的值中返回，新增后
        /// </summary>
        public event EventHandler<EventArgs<T>> AfterAddValue;
        /// <summary>
        /// 编辑的值中返回，修改后
        /// </summary>
        public event EventHandler<EventArgs<T>> AfterModityValue;

        /// <summary>
        /// 初始化的显示值，不初始化则为新增
        /// </summary>
        public T Value { get; set; }

        /// <summary>
        /// 由界面输入生成实体（当前方案，AutoId为0即新增），附加项取自ExtraCb
        /// </summary>
        protected abstract T NewValue(long autoId, string name, string shortName, string sequence);
        /// <summary>
        /// 显示附加项；NULL时保留原选择，便于连续新增
        /// </summary>
        protected abstract void SetExtra(T value);
        /// <summary>
        /// Called before both Add and Modify, with the full entity including its AutoId.
        /// </summary>
        protected abstract bool IsExist(T value);
        /// <summary>
        /// A null Value in the result means failure, and Text carries the message.
        /// </summary>
        protected abstract ValueText<T> Add(T value);
        /// <summary>
        /// A false Value in the result means failure, and Text carries the message.
        /// </summary>
        protected abstract ValueText<bool> Modify(T value);

        private void BaseDataEditFm_Load(object sender, EventArgs e)
        {
            // Fields are filled before the enabled state is computed, so OK reflects the loaded
            // name.
            SetValue(Value);
            SetControlEnabled();
            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        /// <summary>
        /// 设置值，NULL是清空
        /// </summary>
        private void SetValue(T value)
        {
            NameTb.Text = value == null ? "" : value.Name;
            ShortNameTb.Text = value == null ? "" : value.ShortName;
            SequenceTb.Text = value == null ? "" : value.Sequence;
            SetExtra(value);
        }

        /// <summary>
        /// 返回当前界面上的用户输入，名称与简称空缺时互相补足
        /// </summary>
        private T GetValue()
        {
            string name = NameTb.Text.Trim();
            string shortName = ShortNameTb.Text.Trim();
            // Either box fills the other: name "" with short name "三年级" gives both "三年级"; both
            // blank stays blank, but then the buttons are disabled.
            if (shortName == "") shortName = name;
            else if (name == "") name = shortName;
            // AutoId 0 when Value is null is what Save reads as a new record.
            return NewValue(Value == null ? 0 : Value.AutoId, name, shortName, SequenceTb.Text);
        }

        /// <summary>
        /// 保存，名称重复或失败时返回null
        /// </summary>
        private T Save()
        {
            T v = GetValue();
            // A duplicate stops the save before Add or Modify is reached, and the name box is
            // selected for retyping.
            if (IsExist(v))
            {
                ExUI.ShowErrInfo("名称重复，请重新输入");
                NameTb.SelectAll();
                NameTb.Focus();
                return null;
            }
            // AutoId 0 marks a new record.
            if (v.AutoId == 0)
            {
                ValueText<T> vt = Add(v);
                if (vt.Value == null)
                {
                    ExUI.ShowErrInfo("新增失败，信息：" + vt.Text);
                    return null;
                }
                // Listeners receive the entity returned by Add, not the one built from the input.
                AfterAddValue?.Invoke(this, new EventArgs<T>(vt.Value));
                return vt.Value;
            }
            ValueText<bool> rt = Modify(v);
            if (!rt.Value)
            {
                ExUI.ShowErrInfo("修改失败，信息：" + rt.Text);
                return null;
            }
            // For a modify, listeners receive the entity built from the input.
            AfterModityValue?.Invoke(this, new EventArgs<T>(v));
            return v;
        }

        /// <summary>
        /// 保存并清空，以后的保存为新增
        /// </summary>
        private void SaveAndAddBtn_Click(object sender, EventArgs e)
        {
            if (Save() == null) return;
            // Clearing Value makes the next GetValue produce AutoId 0, so the next save adds.
            Value = null;
            SetValue(null);
            NameTb.Focus();
        }

        private void BaseDataEditFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK close saves; Cancel or closing the window skips saving.
            if (DialogResult != DialogResult.OK) return;
            // A failed save cancels the close, so the user can correct the input.
            e.Cancel = Save() == null;
        }

        private void NameTb_TextChanged(object sender, EventArgs e)
        {
            SetControlEnabled();
        }

        private void SetControlEnabled()
        {
            // Either name box is enough, because GetValue copies one into the other.
            OkBtn.Enabled = NameTb.Text.Trim() != "" || ShortNameTb.Text.Trim() != "";
            SaveAndAddBtn.Enabled = OkBtn.Enabled;
        }
    }
}
