/*
 * Checks that a ShadowButtonGroup raises ItemClick only for clicks on an item, and that it reports
 * the part of the item text before the ampersand; a click on the group caption raises nothing.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TorsaRen.Extend.ControlEx;
using Xunit;

namespace SimpleVC.Tests
{
    public class ShadowButtonGroupTests
    {
        private class ClickableGroup : ShadowButtonGroup
        {
            /// <summary>
            /// Calls the protected OnMouseClick directly with a single left click, so no real mouse
            /// input is needed.
            /// </summary>
            public void ClickAt(int x, int y) => OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        [Fact]
        public void ItemClickReportsTheCaptionBeforeTheDescription()
        {
            // As LessonDirectFm.Designer sets it up: the group caption on the left, the items from x = 150 + 45.
            var group = new ClickableGroup { ButtonHeight = 29, ButtonWidth_Group = 150, ButtonWidth_Item = 150, Distance_GroupItem = 45, Text = "特殊课务" };
            group.Items.Add("特殊课务安排&辅导课、合班课、多教师、多场地、同年级课时不同等");
            group.Items.Add("特殊课务导出");
            var clicked = new List<string>();
            group.ItemClick += (s, e) => clicked.Add(e.Value);

            // x = 200 lies past 150 + 45 = 195, inside the first item; x = 10 lies on the group
            // caption.
            group.ClickAt(200, 10);
            group.ClickAt(10, 10);

            Assert.Equal(new[] { "特殊课务安排" }, clicked);
        }
    }
}
