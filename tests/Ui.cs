using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace M_P_COOPMED.Tests {
    /// <summary>
    /// Drives the windows as a user would: finds controls by name, focuses nodes and rows, clicks.
    /// Needs the seeded COOPMED database and a display (xvfb-run).
    /// </summary>
    static class Ui {
        public static MainForm OpenMain() {
            MainForm form = Program.CreateMainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Find<T>(Control form, string name) where T : Control {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static GridView View(Control form, string gridName) {
            return (GridView)Find<GridControl>(form, gridName).MainView;
        }

        public static void FocusRow(Control form, string gridName, int row) {
            GridControl grid = Find<GridControl>(form, gridName);
            grid.CurrentCell = grid.Rows[row].Cells[0];
            Application.DoEvents();
        }

        public static void Click(Control form, string name) {
            Find<Button>(form, name).PerformClick();
            Application.DoEvents();
        }

        public static void FocusVillage(MainForm form, int township, int village) {
            DevExpress.XtraTreeList.TreeList tree = Find<DevExpress.XtraTreeList.TreeList>(form, "treeList1");
            tree.FocusedNode = (DevExpress.XtraTreeList.Nodes.TreeListNode)tree.Nodes[0].Nodes[township].Nodes[village];
            Application.DoEvents();
        }

        /// <summary>
        /// The painted background near the right edge of a cell.
        /// </summary>
        public static Color CellColor(Control form, string gridName, int column, int row) {
            GridControl grid = Find<GridControl>(form, gridName);
            using (Bitmap bitmap = new Bitmap(grid.Width, grid.Height)) {
                grid.DrawToBitmap(bitmap, new Rectangle(Point.Empty, grid.Size));
                Rectangle cell = grid.GetCellDisplayRectangle(column, row, false);
                return bitmap.GetPixel(cell.Right - 4, cell.Top + cell.Height / 2);
            }
        }

        /// <summary>
        /// Runs the action, closing each modal message box it shows; returns how many were shown.
        /// </summary>
        public static int ClosingDialogs(Action action) {
            int closed = 0;
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) {
                    dialog.Close();
                    closed++;
                }
            };
            timer.Start();
            try {
                action();
            }
            finally {
                timer.Dispose();
            }
            return closed;
        }

        /// <summary>
        /// A grid double-click, raised where the grid raises it for a click on a row.
        /// </summary>
        public static void DoubleClickRow(Control form, string gridName, int row) {
            GridControl grid = Find<GridControl>(form, gridName);
            typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, row) });
            Application.DoEvents();
        }

        public static string NewHouseholdId() {
            return "9" + DateTime.Now.ToString("yyMMddHHmmssfff");
        }
    }
}
