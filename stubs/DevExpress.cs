// Stand-in for the DevExpress controls, which no registry serves: small classes on
// System.Windows.Forms with only the members MainForm and PersonInfo use, behaving as their
// handlers expect.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors {
    public class XtraForm : Form {
    }

    public class SimpleButton : Button {
    }

    public class OptionsBehavior {
        public bool Editable { get; set; } = true;
    }
}

namespace DevExpress.XtraEditors.Controls {
    public class ControlNavigator {
        public string Name { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository {
    public class RepositoryItem : Component, ISupportInitialize {
        public string Name { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem {
        public bool AutoHeight { get; set; }
    }
}

namespace DevExpress.XtraBars {
    using DevExpress.XtraEditors.Repository;

    public enum BarDockStyle { Top }
    public enum BarLinkUserDefines { Width, PaintStyle }
    public enum BarItemPaintStyle { CaptionGlyph }

    public class ItemClickEventArgs : EventArgs {
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>
    /// Shows each bar's links as a row of controls at the top of Form once initialisation ends.
    /// </summary>
    public class BarManager : Component, ISupportInitialize {
        public BarManager(IContainer container) {
            container.Add(this);
        }

        public List<Bar> Bars { get; } = new List<Bar>();
        public List<BarItem> Items { get; } = new List<BarItem>();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public Control Form { get; set; }
        public Bar MainMenu { get; set; }
        public int MaxItemId { get; set; }

        public void BeginInit() { }

        /// <summary>
        /// Every bar becomes a top-docked strip in list order, and DockStyle, DockRow, DockCol and
        /// MainMenu are ignored. Caption and Enabled are copied once here, so later changes to a
        /// BarItem do not reach its control, unlike DevExpress, where a change to an item updates
        /// its links.
        /// </summary>
        public void EndInit() {
            foreach (Bar bar in Bars) {
                FlowLayoutPanel strip = new FlowLayoutPanel();
                strip.Name = bar.BarName;
                strip.Dock = DockStyle.Top;
                strip.AutoSize = true;
                strip.WrapContents = false;
                foreach (LinkPersistInfo link in bar.LinksPersistInfo) {
                    Control control = link.Item.CreateControl(link.Width);
                    control.Name = link.Item.Name;
                    control.Enabled = link.Item.Enabled;
                    strip.Controls.Add(control);
                }
                Form.Controls.Add(strip);
            }
        }
    }

    public class OptionsBar {
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class Bar {
        public string BarName { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
        public OptionsBar OptionsBar { get; } = new OptionsBar();
        public string Text { get; set; }
    }

    public class BarDockControl : Control {
    }

    public class LinkPersistInfo {
        public LinkPersistInfo(BarItem item) {
            Item = item;
        }

        /// <summary>
        /// Only the item and the width are kept. The caption, begin-group, visible and enabled
        /// arguments, and the paint style of the next constructor, are dropped, whereas
        /// DevExpress's LinkPersistInfo applies them to the link.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup, bool visible, bool enabled, int width) {
            Item = item;
            Width = width;
        }

        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, BarItemPaintStyle paintStyle) {
            Item = item;
        }

        public BarItem Item { get; }
        public int Width { get; }
    }

    public abstract class BarItem {
        public string Caption { get; set; }
        public bool Enabled { get; set; } = true;
        public int Id { get; set; }
        public string Name { get; set; }
        public event ItemClickEventHandler ItemClick;

        protected void OnItemClick(object sender, EventArgs e) {
            if (ItemClick != null) {
                // The event arguments carry no item or link here, unlike DevExpress's
                // ItemClickEventArgs.
                ItemClick(this, new ItemClickEventArgs());
            }
        }

        internal abstract Control CreateControl(int width);
    }

    public class BarListItem : BarItem {
        internal override Control CreateControl(int width) {
            Label label = new Label();
            label.Text = Caption;
            label.AutoSize = true;
            label.Margin = new Padding(3, 14, 3, 3);
            return label;
        }
    }

    /// <summary>
    /// A text box whose text is EditValue both ways.
    /// </summary>
    public class BarEditItem : BarItem {
        private TextBox box;
        private object editValue;

        public RepositoryItem Edit { get; set; }

        public object EditValue {
            get { return editValue; }
            set {
                editValue = value;
                if (box != null) {
                    box.Text = Convert.ToString(value);
                }
            }
        }

        internal override Control CreateControl(int width) {
            box = new TextBox();
            if (width > 0) {
                box.Width = width;
            }
            box.Margin = new Padding(3, 11, 3, 3);
            box.Text = Convert.ToString(editValue);
            box.TextChanged += delegate { editValue = box.Text; };
            return box;
        }
    }

    public class BarLargeButtonItem : BarItem {
        public Image Glyph { get; set; }

        internal override Control CreateControl(int width) {
            Button button = new Button();
            button.Text = Caption;
            button.Image = Glyph;
            button.TextImageRelation = TextImageRelation.ImageBeforeText;
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 0;
            button.Size = new Size(96, 38);
            button.Click += OnItemClick;
            return button;
        }
    }
}

namespace DevExpress.XtraTreeList.Columns {
    public class TreeListColumn {
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
    }
}

namespace DevExpress.XtraTreeList.Nodes {
    public class TreeListNode : System.Windows.Forms.TreeNode {
        private readonly object[] values;

        public TreeListNode(object[] values) {
            this.values = values;
        }

        public object GetValue(int columnIndex) {
            return values[columnIndex];
        }
    }
}

namespace DevExpress.XtraTreeList {
    using DevExpress.XtraEditors;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;

    public class FocusedNodeChangedEventArgs : EventArgs {
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    /// <summary>
    /// A TreeView whose nodes carry one value per column and show the visible column's value.
    /// FocusedNodeChanged is raised whenever the selected node changes, by click or by code.
    /// </summary>
    public class TreeList : TreeView, ISupportInitialize {
        public List<TreeListColumn> Columns { get; } = new List<TreeListColumn>();
        public OptionsBehavior OptionsBehavior { get; } = new OptionsBehavior();
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;

        public TreeListNode FocusedNode {
            get { return (TreeListNode)SelectedNode; }
            set { SelectedNode = value; }
        }

        public TreeListNode AppendNode(object[] nodeData, TreeListNode parentNode) {
            TreeListNode node = new TreeListNode(nodeData);
            // The node shows only the first visible column's value, or column 0 when none is
            // visible, while a DevExpress TreeList shows a cell for every visible column.
            node.Text = Convert.ToString(nodeData[Math.Max(0, Columns.FindIndex(column => column.Visible))]);
            (parentNode == null ? Nodes : parentNode.Nodes).Add(node);
            return node;
        }

        protected override void OnAfterSelect(TreeViewEventArgs e) {
            base.OnAfterSelect(e);
            if (FocusedNodeChanged != null) {
                FocusedNodeChanged(this, new FocusedNodeChangedEventArgs());
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Base {
    public class FocusedRowChangedEventArgs : EventArgs {
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class BaseView : System.ComponentModel.Component {
    }
}

namespace DevExpress.XtraGrid.Views.Grid {
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Views.Base;

    public class AppearanceObject {
        public Color BackColor { get; set; }
    }

    public class RowCellStyleEventArgs : EventArgs {
        public RowCellStyleEventArgs(int rowHandle) {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    /// <summary>
    /// Holds the DataTable its GridControl shows. Row handles are the table's row indexes; binding
    /// focuses the first row (or -1 when there is none) and raises FocusedRowChanged.
    /// </summary>
    public class GridView : BaseView, ISupportInitialize {
        private GridControl grid;
        private DataTable table;
        private int focusedRowHandle = -1;
        private bool binding;

        public string Name { get; set; }
        public OptionsBehavior OptionsBehavior { get; } = new OptionsBehavior();
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event EventHandler DoubleClick;
        public event RowCellStyleEventHandler RowCellStyle;

        public GridControl GridControl {
            get { return grid; }
            set {
                grid = value;
                grid.CurrentCellChanged += delegate {
                    if (!binding && grid.CurrentCell != null && grid.CurrentCell.RowIndex != focusedRowHandle) {
                        FocusRow(grid.CurrentCell.RowIndex);
                    }
                };
                grid.CellFormatting += delegate(object sender, DataGridViewCellFormattingEventArgs e) {
                    RowCellStyleEventArgs style = new RowCellStyleEventArgs(e.RowIndex);
                    if (RowCellStyle != null && e.RowIndex >= 0) {
                        RowCellStyle(this, style);
                    }
                    if (!style.Appearance.BackColor.IsEmpty) {
                        e.CellStyle.BackColor = style.Appearance.BackColor;
                    }
                };
                grid.CellDoubleClick += delegate(object sender, DataGridViewCellEventArgs e) {
                    if (DoubleClick != null && e.RowIndex >= 0) {
                        DoubleClick(this, EventArgs.Empty);
                    }
                };
            }
        }

        /// <summary>
        /// This property is read-only here, whereas DevExpress's GridView lets code set it; an
        /// empty view also reports -1 here instead of GridControl.InvalidRowHandle.
        /// </summary>
        public int FocusedRowHandle {
            get { return focusedRowHandle; }
        }

        public DataRow GetDataRow(int rowHandle) {
            if (table == null || rowHandle < 0 || rowHandle >= table.Rows.Count) {
                return null;
            }
            return table.Rows[rowHandle];
        }

        public string GetRowCellDisplayText(int rowHandle, string fieldName) {
            DataRow row = GetDataRow(rowHandle);
            return row == null ? "" : row[fieldName].ToString();
        }

        internal void Bind(DataTable dataTable) {
            table = dataTable;
            binding = true;
            grid.ReadOnly = !OptionsBehavior.Editable;
            grid.Rows.Clear();
            grid.Columns.Clear();
            if (table != null) {
                foreach (DataColumn column in table.Columns) {
                    grid.Columns[grid.Columns.Add(column.ColumnName, column.ColumnName)].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                foreach (DataRow row in table.Rows) {
                    grid.Rows.Add(row.ItemArray);
                }
            }
            binding = false;
            FocusRow(table != null && table.Rows.Count > 0 ? 0 : -1);
        }

        private void FocusRow(int rowHandle) {
            focusedRowHandle = rowHandle;
            if (FocusedRowChanged != null) {
                FocusedRowChanged(this, new FocusedRowChangedEventArgs());
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid {
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;

    /// <summary>
    /// A DataGridView without a new-row line; setting DataSource hands the DataTable to its MainView.
    /// </summary>
    public class GridControl : DataGridView {
        private object dataSource;

        public GridControl() {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            MultiSelect = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();
        public BaseView MainView { get; set; }
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public new object DataSource {
            get { return dataSource; }
            set {
                // Only a DataTable binds here; any other source reaches Bind as null and shows an
                // empty grid, while DevExpress's GridControl also binds lists and DataViews.
                dataSource = value;
                ((GridView)MainView).Bind(value as DataTable);
            }
        }
    }
}
