/*
 * Checks the function tree that ConstTree builds from TransactionCodeTree. It covers the eight top
 * groups in order, the items of the rule group, a leaf's numeric code, the text looked up by code,
 * and the scenes in which functions are enabled.
 */
using System.Linq;
using Evrinia.SimpleVC.ClientApp;
using TorsaRen.Framework;
using Xunit;

namespace SimpleVC.Tests
{
    public class ConstTreeTests
    {
        [Fact]
        public void TransactionTreeGivesTheCodesTextsAndScenesOfTheFunctionList()
        {
            ConstTreeNode root = ConstTree<TransactionCodeTree>.GetTree();

            Assert.Equal(new[] { "排课方案", "基础数据维护", "课务安排", "规则", "排课", "输出", "调课代课管理", "系统与设置" },
                root.Items.Select(x => x.Text));
            // Index 3 is the rule group, following the top-level order asserted above.
            ConstTreeNode rule = root.Items[3];
            Assert.Equal(new[] { "绝对时间", "连堂课开始时间" }, rule.Items.Select(x => x.Text));
            Assert.Equal(5101, rule.Items[0].Items[0].Id);
            Assert.Equal("年级课务安排", TransactionCodeTree.GetDescription(3001));

            // Scene 1: no solution open, 2: one open. New/Open and the system group serve both; the rest needs a solution.
            ConstTreeNode open = ConstTree<TransactionCodeTree>.GetDescription(1002);
            ConstTreeNode grade = ConstTree<TransactionCodeTree>.GetDescription(2001);
            ConstTreeNode password = ConstTree<TransactionCodeTree>.GetDescription(10003);
            Assert.True(open.IsEnabled(1) && open.IsEnabled(2));
            Assert.True(!grade.IsEnabled(1) && grade.IsEnabled(2));
            Assert.True(password.IsEnabled(1) && password.IsEnabled(2));
        }
    }
}
