/*
 * Binds a list of VcSqdLsnCountItem to a real DataGridView through GridViewBind and checks the
 * columns it builds, two-way cell edits, row selection and the Current and Position pair. The grid
 * sits on a shown form, and the binding keeps its settings in a temp XML config.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evrinia.SimpleVC.Model;
using TorsaRen.BindToExcel_Aspose;
using TorsaRen.Framework.Config;
using TorsaRen.Framework.GridBind.WinForm;
using Xunit;

namespace SimpleVC.Tests
{
    public class GridViewBindTests
    {
        [Fact]
        public void ShowsTheTitledColumnsInSequenceAndReturnsTheSelectedRows()
        {
            var rows = new List<VcSqdLsnCountItem>
            {
                new VcSqdLsnCountItem { SquadName = "一(1)班" },
                new VcSqdLsnCountItem { SquadName = "一(2)班" },
                new VcSqdLsnCountItem { SquadName = "一(3)班" },
            };
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            using (var form = new Form())
            {
                var grid = new DataGridView { Name = "MainGrid", Dock = DockStyle.Fill, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
                form.Controls.Add(grid);
                form.Show();
                var bind = new GridViewBind<VcSqdLsnCountItem>(grid, new ConfigImpl_XML(file, true), new BindToExcelImpl());
                bind.Binding(rows, "班级课时统计");

                // Headers in display order: only titled properties appear, in their set sequence.
                Assert.Equal(new[] { "年级", "班级名称", "班级简称", "班级次序", "正课课节", "辅导课课节" },
                    grid.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).Select(c => c.HeaderText));
                Assert.Equal("一(2)班", grid.Rows[1].Cells["SquadName"].Value);
                // A cell edit writes straight through to the bound object.
                grid.Rows[2].Cells["NormalLessonCount"].Value = 5;
                Assert.Equal(5, rows[2].NormalLessonCount);

                grid.ClearSelection();
                grid.Rows[0].Selected = true;
                grid.Rows[2].Selected = true;
                // Selected rows map back to their bound objects in row order.
                Assert.Equal(new[] { rows[0], rows[2] }, bind.SelectedObjects);
                Assert.False(bind.IsOnlyOneSelect);

                // Current set to a listed row selects it; set to another object, it replaces the current row
                bind.Current = rows[1];
                Assert.Equal(1, bind.Position);
                var other = new VcSqdLsnCountItem { SquadName = "二(1)班" };
                bind.Current = other;
                // Setting Current to an unlisted object replaces the list entry at the current
                // position, 1, rather than adding a row.
                Assert.Same(other, rows[1]);
            }
            File.Delete(file);
        }
    }
}
