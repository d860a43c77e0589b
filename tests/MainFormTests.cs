/*
 * Checks MainForm against the seeded database: the area tree built at start, the household and
 * member grids that a focused village fills for the year in the year box, the stop and restore
 * buttons, and Exit. Each test opens its own form through Ui.OpenMain and drives it as a user
 * would. It then checks what the grids show and, through SarManager, what was stored. Tests that
 * stop a household or member restore it before they end, so later tests find the seeded rows as
 * they expect.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using Xunit;

namespace M_P_COOPMED.Tests {
    public class MainFormTests {
        /// <summary>
        /// Reads a village's households of one year from the database through SarManager, apart
        /// from the grid, so a test can check what a click stored; the year is passed as 1 January
        /// of that year.
        /// </summary>
        private static DataTable Households(string village, int year) {
            return new SarManager().getMedicalBySarId(village, new DateTime(year, 1, 1)).Tables[0];
        }

        [Fact]
        public void StartBuildsTheAreaTreeFromTheDatabase() {
            using (MainForm form = Ui.OpenMain()) {
                TreeList tree = Ui.Find<TreeList>(form, "treeList1");
                Assert.Single(tree.Nodes);
                Assert.Equal("青山县", tree.Nodes[0].Text);
                Assert.Equal(new[] { "青山镇", "河口乡" }, new[] { tree.Nodes[0].Nodes[0].Text, tree.Nodes[0].Nodes[1].Text });
                Assert.Equal("石桥村", tree.Nodes[0].Nodes[0].Nodes[1].Text);
                // Column 1 of a village node holds its code, while the node text is the name
                // shown.
                Assert.Equal("5101010201", ((DevExpress.XtraTreeList.Nodes.TreeListNode)tree.Nodes[0].Nodes[1].Nodes[0]).GetValue(1));
                // At start the year box holds 2009, and before any village is focused the add and
                // stop buttons are disabled.
                Assert.Equal("2009", Ui.Find<TextBox>(form, "barEditItem1").Text);
                Assert.False(Ui.Find<Button>(form, "btn_add").Enabled);
                Assert.False(Ui.Find<Button>(form, "btn_StopAll").Enabled);
            }
        }

        [Fact]
        public void FocusingAVillageListsItsHouseholdsOfTheYearAndTheirMembers() {
            using (MainForm form = Ui.OpenMain()) {
                Ui.FocusVillage(form, 0, 0);
                DevExpress.XtraGrid.Views.Grid.GridView households = Ui.View(form, "grd_Medical");
                // Village (0,0) has three households in 2009, and the first of them, focused by
                // default, has the three members in grd_Person.
                Assert.Equal(3, Ui.Find<DataGridView>(form, "grd_Medical").Rows.Count);
                Assert.Equal("51010101010001", households.GetDataRow(0)[0]);
                Assert.Equal(3, Ui.Find<DataGridView>(form, "grd_Person").Rows.Count);
                Assert.True(Ui.Find<Button>(form, "btn_StopAll").Enabled);
                // Row 1 is a stopped household: CellColor samples 4 pixels inside the right edge
                // of a cell, and there the column 1 cell is LightCoral while the column 2 cell is
                // not.
                Assert.Equal(Color.LightCoral.ToArgb(), Ui.CellColor(form, "grd_Medical", 1, 1).ToArgb());
                Assert.NotEqual(Color.LightCoral.ToArgb(), Ui.CellColor(form, "grd_Medical", 1, 2).ToArgb());

                // Focusing the stopped household switches the button to its restore text and lists
                // that household's members.
                Ui.FocusRow(form, "grd_Medical", 1);
                Assert.Equal("启用农户", Ui.Find<Button>(form, "btn_StopAll").Text);
                Assert.Equal("周兰", Ui.View(form, "grd_Person").GetDataRow(1)["姓名"]);

                Ui.FocusRow(form, "grd_Medical", 0);
                // Member row 2 of the first household is stopped, so btn_stop shows the restore
                // text.
                Ui.FocusRow(form, "grd_Person", 2);
                Assert.Equal("启用个人", Ui.Find<Button>(form, "btn_stop").Text);
            }
        }

        [Fact]
        public void FocusingATownshipOrAVillageWithoutHouseholdsDisablesTheRowButtons() {
            using (MainForm form = Ui.OpenMain()) {
                Ui.FocusVillage(form, 0, 0);
                // Village (0,1) has no households in 2009: both grids empty, adding stays enabled,
                // stopping is disabled.
                Ui.FocusVillage(form, 0, 1);
                Assert.Equal(0, Ui.Find<DataGridView>(form, "grd_Medical").Rows.Count);
                Assert.Equal(0, Ui.Find<DataGridView>(form, "grd_Person").Rows.Count);
                Assert.True(Ui.Find<Button>(form, "btn_add").Enabled);
                Assert.False(Ui.Find<Button>(form, "btn_StopAll").Enabled);

                TreeList tree = Ui.Find<TreeList>(form, "treeList1");
                // A township node is not a village, so adding is disabled there.
                tree.FocusedNode = (DevExpress.XtraTreeList.Nodes.TreeListNode)tree.Nodes[0].Nodes[0];
                Assert.False(Ui.Find<Button>(form, "btn_add").Enabled);
            }
        }

        [Fact]
        public void RefreshLoadsTheTypedYearAndABadYearFallsBackToTheLastGoodOne() {
            using (MainForm form = Ui.OpenMain()) {
                Ui.FocusVillage(form, 0, 0);
                TextBox year = Ui.Find<TextBox>(form, "barEditItem1");
                // The typed year is loaded when refresh (barLargeButtonItem1) is clicked; in 2010
                // this village has one household.
                year.Text = "2010";
                Ui.Click(form, "barLargeButtonItem1");
                Assert.Equal(1, Ui.Find<DataGridView>(form, "grd_Medical").Rows.Count);
                Assert.Equal("51010101010004", Ui.View(form, "grd_Medical").GetDataRow(0)[0]);

                // A year that doesn't parse gives one message box, and the box is set back to the
                // last year that loaded, 2010.
                year.Text = "20x9";
                Assert.Equal(1, Ui.ClosingDialogs(() => Ui.Click(form, "barLargeButtonItem1")));
                Assert.Equal("2010", year.Text);

                Ui.FocusVillage(form, 0, 1);
                year.Text = "20x9";
                // The same fallback happens on focusing a village: one message box, the box back
                // at 2010, and the 2010 household listed.
                Assert.Equal(1, Ui.ClosingDialogs(() => Ui.FocusVillage(form, 0, 0)));
                Assert.Equal("2010", year.Text);
                Assert.Equal("51010101010004", Ui.View(form, "grd_Medical").GetDataRow(0)[0]);
            }
        }

        [Fact]
        public void StopAndRestoreAHousehold() {
            using (MainForm form = Ui.OpenMain()) {
                Ui.FocusVillage(form, 0, 0);
                Button button = Ui.Find<Button>(form, "btn_StopAll");
                Ui.Click(form, "btn_StopAll");
                Assert.Equal("停用", Households("5101010101", 2009).Rows[0]["参合状态"]);
                Assert.Equal("启用农户", button.Text);
                // With a bad year in the box, the second click still restores the 2009 household
                // after one message box.
                Ui.Find<TextBox>(form, "barEditItem1").Text = "20x9";
                Assert.Equal(1, Ui.ClosingDialogs(() => Ui.Click(form, "btn_StopAll")));
                Assert.Equal("正常", Households("5101010101", 2009).Rows[0]["参合状态"]);
                Assert.Equal("停用农户", button.Text);
            }
        }

        [Fact]
        public void AStopThatMatchesNoRowLeavesTheListAsItWas() {
            using (MainForm form = Ui.OpenMain()) {
                Ui.FocusVillage(form, 0, 0);
                // Changing the id of the shown DataRow in memory leaves the stop matching no
                // stored household.
                DataRow shown = Ui.View(form, "grd_Medical").GetDataRow(0);
                shown[0] = "00000000000000";
                Ui.Click(form, "btn_StopAll");
                // The grid still holds the same DataRow object, so the list was not reloaded, and
                // neither the button text nor the stored status changed.
                Assert.Same(shown, Ui.View(form, "grd_Medical").GetDataRow(0));
                Assert.Equal("停用农户", Ui.Find<Button>(form, "btn_StopAll").Text);
                Assert.Equal("正常", Households("5101010101", 2009).Rows[0]["参合状态"]);
            }
        }

        [Fact]
        public void StopAndRestoreAMember() {
            using (MainForm form = Ui.OpenMain()) {
                Ui.FocusVillage(form, 0, 0);
                // Member row 1 of the first household is stopped, and both the database and the
                // grid's 状态 cell read 停用.
                Ui.FocusRow(form, "grd_Person", 1);
                Ui.Click(form, "btn_stop");
                DataTable members = new SarManager().getPersonByMedicalId("51010101010001").Tables[0];
                Assert.Equal("停用", members.Rows[1]["状态"]);
                Assert.Equal("停用", Ui.View(form, "grd_Person").GetRowCellDisplayText(1, "状态"));
                Ui.FocusRow(form, "grd_Person", 1);
                Ui.Click(form, "btn_stop");
                members = new SarManager().getPersonByMedicalId("51010101010001").Tables[0];
                Assert.Equal("正常", members.Rows[1]["状态"]);
            }
        }

        [Fact]
        public void AHouseholdWithoutMembersShowsAnEmptyMemberList() {
            using (MainForm form = Ui.OpenMain()) {
                // Medical and MedicalManager take their connection from static fields, so they get
                // the form's connection before insertMedical stores a household with empty fields.
                MedicalManager.con = MainForm.con;
                Medical.con = MainForm.con;
                Assert.True(new Medical(Ui.NewHouseholdId(), "石桥村", "5101010102", "", "", "", "", "").insertMedical());
                // The new household is expected under the current year, so that year is typed
                // before focusing village (0,1), which has none in 2009.
                Ui.Find<TextBox>(form, "barEditItem1").Text = DateTime.Today.Year.ToString();
                Ui.FocusVillage(form, 0, 1);
                Assert.NotEqual(0, Ui.Find<DataGridView>(form, "grd_Medical").Rows.Count);
                Assert.Equal(0, Ui.Find<DataGridView>(form, "grd_Person").Rows.Count);
                // With a household but no members, btn_stop stays enabled with the stop text; the
                // click below has no assert and passes if it doesn't throw.
                Assert.Equal("停用个人", Ui.Find<Button>(form, "btn_stop").Text);
                Assert.True(Ui.Find<Button>(form, "btn_stop").Enabled);
                Ui.Click(form, "btn_stop");
            }
        }

        [Fact]
        public void ExitClosesTheMainWindow() {
            // No using block here: the Exit click is expected to close and dispose the form
            // itself.
            MainForm form = Ui.OpenMain();
            Ui.Click(form, "barLargeButtonItem2");
            Assert.True(form.IsDisposed);
        }
    }
}
