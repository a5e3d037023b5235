/*
 * Dialog for adding or editing one course of the current solution. On load it fills the boxes and
 * colour label from Value, or clears them when Value is null, and OK and save-and-add stay enabled
 * only while the name box holds non-blank text. Save builds a course from the inputs, rejects a
 * duplicate, then adds or modifies it through the course manager and raises AfterAddValue or
 * AfterModityValue so the caller can update its list. Save-and-add clears the form and sets Value
 * to null, so the next save is an add; OK saves in FormClosing and cancels the close if saving
 * fails.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Evrinia.K12EM.UICommon;
using Evrinia.SimpleVC.ClientBizLogic;
using TorsaRen.Extend;
using TorsaRen.Extend.ControlEx;
using Evrinia.SimpleVC.Model;

namespace Evrinia.SimpleVC.ClientApp.BaseDataMng
{
    /// <summary>
    /// 课程编辑窗体
    /// </summary>
    public partial class CourseEditFm : Form
    {
        /// <summary>
        /// 构造
        /// </summary>
        public CourseEditFm()
        {
            InitializeComponent();
        }

        #region 事件
        /// <summary>
        /// 编辑的值中返回，新增后
        /// </summary>
        public event EventHandler<EventArgs<EnVCCourse>> AfterAddValue;
        /// <summary>
        /// 编辑的值中返回，修改后
        /// </summary>
        public event EventHandler<EventArgs<EnVCCourse>> AfterModityValue;
        #endregion

        #region 属性
        /// <summary>
        /// Course being edited; null means the dialog adds a new one, and save-and-add resets it to
        /// null.
        /// </summary>
        private EnVCCourse cv;
        /// <summary>
        /// 初始化的显示值，不初始化则为新增
        /// </summary>
        public EnVCCourse Value
        {
            get { return cv; }
            set { cv = value; }
        }
        #endregion

        private void CourseEditFm_Load(object sender, EventArgs e)
        {
            SetValue(Value);
            SetControlEnabled();

            new FormMemoryImpl(this, EMClientApp.ClientConfig);
        }

        /// <summary>
        /// 设置值，NULL是清空
        /// </summary>
        private void SetValue(EnVCCourse value)
        {
            if (value == null)
            {
                NameTb.Text = "";
                SequenceTb.Text = "";
                ShortNameTb.Text = "";
                ColorLab.ForeColor = Color.Black;
            }
            else
            {
                NameTb.Text = value.Name;
                ShortNameTb.Text = value.ShortName;
                SequenceTb.Text = value.Sequence;
                ColorLab.ForeColor = Color.FromArgb(Value.Color);
            }
        }

        /// <summary>
        /// 返回当前界面上的用户输入
        /// </summary>
        private EnVCCourse GetValue()
        {
            EnVCCourse re = new EnVCCourse();
            // AutoId 0 marks a new course, and Save uses it to choose Add over Modify.
            re.AutoId = Value == null ? 0 : Value.AutoId;
            re.SolutionId = VCApp.BizLogic.NowSolution.AutoId;
            re.Name = NameTb.Text.Trim();
            re.ShortName = ShortNameTb.Text.Trim();
            // Sequence is kept as typed, unlike the two trimmed names.
            re.Sequence = SequenceTb.Text;
            re.Color = ColorLab.ForeColor.ToArgb();
            // Each name falls back to the other when left blank: Name "Math" with an empty short
            // name gives ShortName "Math", and the reverse also holds; with both blank, both stay
            // empty.
            if (string.IsNullOrEmpty(re.ShortName) && !string.IsNullOrEmpty(re.Name))
                re.ShortName = re.Name;
            else if (string.IsNullOrEmpty(re.Name) && !string.IsNullOrEmpty(re.ShortName))
                re.Name = re.ShortName;
            return re;
        }

        /// <summary>
        /// Course returned by the latest save-and-add, checked in FormClosing so that OK does not
        /// save the same inputs a second time.
        /// </summary>
        private EnVCCourse lastValue;
        /// <summary>
        /// 新增并清空
        /// </summary>
        private void SaveAndAddBtn_Click(object sender, EventArgs e)
        {
            lastValue = Save();
            if (lastValue == null) return;
            Value = null;
            SetValue(null);
            NameTb.Focus();
        }

        private EnVCCourse Save()
        {
            EnVCCourse v = GetValue();
            // On a duplicate name nothing is sent and null is returned, as on a failed add or
            // modify, which keeps the dialog open on OK.
            if (VCApp.BizLogic.BaseDataMng.CourseMng.IsExist(v))
            {
                ExUI.ShowErrInfo("名称重复，请重新输入");
                NameTb.SelectAll();
                NameTb.Focus();
                return null;
            }
            // On add, the event carries the course the manager returns, while the method itself
            // returns the course built from the inputs.
            if (v.AutoId == 0)
            {
                ValueText<EnVCCourse> vt = VCApp.BizLogic.BaseDataMng.CourseMng.Add(v);
                if (vt.Value != null)
                {
                    AfterAddValue(null, new EventArgs<EnVCCourse>(vt.Value));
                }
                else
                {
                    ExUI.ShowErrInfo("新增失败，信息：" + vt.Text);
                    return null;
                }
            }
            else
            {
                ValueText<bool> vt = VCApp.BizLogic.BaseDataMng.CourseMng.Modify(v);
                if (vt.Value)
                {
                    AfterModityValue(null, new EventArgs<EnVCCourse>(v));
                }
                else
                {
                    ExUI.ShowErrInfo("修改失败，信息：" + vt.Text);
                    return null;
                }
            }
            return v;
        }

        private void CourseEditFm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close other than an OK close skips saving.
            if (DialogResult != DialogResult.OK) return;
            if (lastValue != null)
            {
                EnVCCourse v = GetValue();
                // When the inputs equal the course just saved by save-and-add, the close goes
                // ahead without another save.
                if (v.Name == lastValue.Name &&
                    v.ShortName == lastValue.ShortName &&
                    v.Sequence == lastValue.Sequence &&
                    v.Color == lastValue.Color)
                    return;
            }
            // A duplicate or failed save cancels the close, so the user can correct the inputs.
            e.Cancel = !(Save() != null);
        }

        private void ColorLab_Click(object sender, EventArgs e)
        {
            ColorDialog fm = new ColorDialog();
            fm.Color = ColorLab.ForeColor;
            if (fm.ShowDialog() == DialogResult.OK)
                ColorLab.ForeColor = fm.Color;
        }

        private void NameTb_TextChanged(object sender, EventArgs e)
        {
            SetControlEnabled();
        }

        private void SetControlEnabled()
        {
            // Only the name decides; a blank short name still allows saving, since GetValue then
            // copies the name into it. The short-name box is wired to the same handler, so this
            // reruns when either box changes.
            OkBtn.Enabled = !string.IsNullOrEmpty(NameTb.Text.Trim());
            SaveAndAddBtn.Enabled = OkBtn.Enabled;
        }
    }
}
