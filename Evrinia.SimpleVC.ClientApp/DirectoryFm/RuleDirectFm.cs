/*
 * Turns a click on a rule-directory button item into a transaction code. The item's text picks one
 * of six codes, which is then passed to TransactionResponse.Response. The form holds no state of
 * its own beyond its designer-built controls.
 */
using System;
using System.Windows.Forms;
using TorsaRen;
using TorsaRen.Extend.ControlEx;
using Evrinia.SimpleVC.ClientBizLogic;

namespace Evrinia.SimpleVC.ClientApp.DirectoryFm
{
    public partial class RuleDirectFm : BaseDirectFm
    {
        public RuleDirectFm()
        {
            InitializeComponent();
        }

        private void RuleDirectFm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Both button groups share this handler. Each case must match the item text set in the
        /// designer exactly; any other text does nothing.
        /// </summary>
        void ItemClick(object sender, ButtonGroupEventArgs e)
        {
            switch (e.Value)
            {
                // Five items map to codes under Rule.Absolute. Each branch ends after one Response
                // call, so a click raises at most one transaction.
                case "课务类型规则":
                    TransactionResponse.Response(TransactionCodeTree.Rule.Absolute.LessonKind);
                    break;
                case "基础数据规则":
                    TransactionResponse.Response(TransactionCodeTree.Rule.Absolute.BaseData);
                    break;
                case "基础数据分组及规则":
                    TransactionResponse.Response(TransactionCodeTree.Rule.Absolute.BaseDataGroup);
                    break;
                case "年级课务规则":
                    TransactionResponse.Response(TransactionCodeTree.Rule.Absolute.GradeLesson);
                    break;
                case "特殊课务规则":
                    TransactionResponse.Response(TransactionCodeTree.Rule.Absolute.CommonLesson);
                    break;
                case "连堂课开始时间":
                    // This item alone takes its code straight from TransactionCodeTree.Rule rather
                    // than from Rule.Absolute.
                    TransactionResponse.Response(TransactionCodeTree.Rule.DblLessonActStatrTime);
                    break;
            }
        }

     
    }
}
