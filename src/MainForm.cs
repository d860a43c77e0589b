/*
 * Shows a three-level tree of areas built from 10-character ids, the households of the focused
 * leaf for the year typed in the menu box, and the members of the focused household. Choosing a
 * leaf loads households; focusing a household loads its members and sets the captions of the two
 * stop/start buttons from the status columns. The click handlers read those captions to decide
 * whether to stop or restore, call MedicalManager, then reload the grid and set the caption again.
 * Every data call first copies the static con into the static con field of SarManager or
 * MedicalManager. con is also passed to each PersonInfo window opened for adding, editing or
 * viewing.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using DevExpress.XtraBars;
using System.Data.SqlClient;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Nodes;
using System.Data;
using System.Runtime.InteropServices;

namespace M_P_COOPMED {
    /// <summary>
    /// MainForm 的摘要说明。
    /// </summary>
    public class MainForm : DevExpress.XtraEditors.XtraForm {
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarListItem barListItem1;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem1;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem2;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraGrid.GridControl grd_Medical;
        private DevExpress.XtraGrid.Views.Grid.GridView grd_MedicalShow;
        private DevExpress.XtraGrid.GridControl grd_Person;
        private DevExpress.XtraGrid.Views.Grid.GridView grd_PersonShow;
        private DevExpress.XtraEditors.SimpleButton btn_add;
        private DevExpress.XtraEditors.SimpleButton btn_stop;
        private DevExpress.XtraEditors.SimpleButton btn_StopAll;
        private DevExpress.XtraEditors.SimpleButton btnAlter;
        public static Hashtable htParams = null;
        /// <summary>
        /// Shared connection; it must be set before the form loads, because Form1_Load builds the
        /// tree through it at once.
        /// </summary>
        public static SqlConnection con;
        /// <summary>
        /// Holds only "2009" from Form1_Load or year text that has already parsed, so the fallback
        /// in getYearDay always parses.
        /// </summary>
        private String yearString;
        /// <summary>
        /// Id of the last leaf node whose households were loaded; btn_StopAll_Click reloads the
        /// household grid from it rather than from the tree's current focus.
        /// </summary>
        private String sar_id;
        /// <summary>
        /// OpeName and OpeId are set to empty in Form1_Load and passed unchanged to every
        /// PersonInfo window.
        /// </summary>
        private string OpeName;
        private string OpeId;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hWnd, uint Msg, uint wParam, uint lParam);
        /// <summary>
        /// The field initializer runs before InitializeComponent, so CreateObject throws during
        /// construction if the ProgID cannot be created.
        /// </summary>
        object FuncStorageComObj = Microsoft.VisualBasic.Interaction.CreateObject("FuncStorage.FuncStorage", "");

        public MainForm() {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tree from the first column of every row whose value has exactly 10
        /// characters; other rows are skipped. For an id such as 1234567890, the top node is keyed
        /// "123456", the middle node "12345678", and the leaf uses the full id. Node column 0 holds
        /// the name and column 1 holds the key.
        /// </summary>
        private void showRoot() {
            SarManager sarManager = new SarManager();
            SarManager.con = MainForm.con;
            // xian maps a 6-character prefix to its top node; firstNode maps an 8-character prefix
            // to its middle node.
            Hashtable xian = new Hashtable();
            Hashtable xiang = new Hashtable();
            DataSet ds = sarManager.getAllSar();
            Hashtable firstNode = new Hashtable();
            // secondNode is used only as a set of leaf ids already added (values are null), so a
            // repeated id adds no second leaf.
            Hashtable secondNode = new Hashtable();
            for(int i = 0; i < ds.Tables[0].Rows.Count; i++) {
                if(10 == ds.Tables[0].Rows[i][0].ToString().Length) {
                    // A new 6-character prefix cannot have a middle or leaf node yet, so all three
                    // levels are created in one step.
                    if(!xian.Contains(ds.Tables[0].Rows[i][0].ToString().Substring(0, 6))) {
                        TreeListNode tlN = treeList1.AppendNode(
                            new object[] { sarManager.getNameByXianId(ds.Tables[0].Rows[i][0].ToString().Substring(0, 6)), ds.Tables[0].Rows[i][0].ToString().Substring(0, 6) },
                            null);
                        xian.Add(ds.Tables[0].Rows[i][0].ToString().Substring(0, 6), tlN);

                        TreeListNode tlNtwo = treeList1.AppendNode(
                            new object[] { sarManager.getNameByXiangId(ds.Tables[0].Rows[i][0].ToString().Substring(0, 8)), ds.Tables[0].Rows[i][0].ToString().Substring(0, 8) },
                            tlN);
                        firstNode.Add(ds.Tables[0].Rows[i][0].ToString().Substring(0, 8), tlNtwo);
                        treeList1.AppendNode(
                            new object[] { sarManager.getNameByXiangId(ds.Tables[0].Rows[i][0].ToString()), ds.Tables[0].Rows[i][0].ToString() },
                            tlNtwo);
                        secondNode.Add(ds.Tables[0].Rows[i][0].ToString(), null);
                    }
                    else {
                        // The middle node already exists, so at most one leaf is added under it.
                        if(firstNode.Contains(ds.Tables[0].Rows[i][0].ToString().Substring(0, 8))) {
                            if(!secondNode.Contains(ds.Tables[0].Rows[i][0].ToString())) {
                                treeList1.AppendNode(
                                    new object[] { sarManager.getNameByXiangId(ds.Tables[0].Rows[i][0].ToString()), ds.Tables[0].Rows[i][0].ToString() },
                                    (TreeListNode)firstNode[ds.Tables[0].Rows[i][0].ToString().Substring(0, 8)]);
                                secondNode.Add(ds.Tables[0].Rows[i][0].ToString(), null);
                            }
                        }
                        else {
                            // The top node exists but this 8-character prefix is new, so the
                            // middle node is hung under the top node found in xian before the leaf
                            // is added.
                            TreeListNode tlN = treeList1.AppendNode(
                            new object[] { sarManager.getNameByXiangId(ds.Tables[0].Rows[i][0].ToString().Substring(0, 8)), ds.Tables[0].Rows[i][0].ToString().Substring(0, 8) },
                            (TreeListNode)xian[ds.Tables[0].Rows[i][0].ToString().Substring(0, 6)]);
                            firstNode.Add(ds.Tables[0].Rows[i][0].ToString().Substring(0, 8), tlN);
                            treeList1.AppendNode(
                            new object[] { sarManager.getNameByXiangId(ds.Tables[0].Rows[i][0].ToString()), ds.Tables[0].Rows[i][0].ToString() },
                            tlN);
                            secondNode.Add(ds.Tables[0].Rows[i][0].ToString(), null);
                            
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the tree, clears the operator fields and disables every action button until a
        /// leaf is focused.
        /// </summary>
        private void Form1_Load(object sender, System.EventArgs e) {
            showRoot();
            OpeId = "";
            OpeName = "";
            // The year box starts at 2009, and yearString keeps the last year that parsed, for a
            // bad year to fall back on.
            this.barEditItem1.EditValue = 2009;
            yearString = "2009";
            btn_add.Enabled = false;
            btn_StopAll.Enabled = false;
            btn_stop.Enabled = false;
            this.btn_add.Enabled = false;
            this.btnAlter.Enabled = false;
        }

        /// <summary>
        /// Only village nodes (10-character ids) load households; focusing a higher level disables
        /// every action button. getYearDay turns the year text into 1 January of that year for the
        /// query.
        /// </summary>
        private void treeList1_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e) {
            // Column 1 of a tree node is the id key that showRoot stored, so its length tells the
            // level: 6, 8 or 10.
            string id = this.treeList1.FocusedNode.GetValue(1).ToString();
            SarManager sarManager = new SarManager();
            SarManager.con = con;
            if (10 == id.Length) {
                // getYearDay may show an error and fall back to the last good year, so the query
                // still runs.
                DataSet ds = sarManager.getMedicalBySarId(id, getYearDay());
                this.grd_Medical.DataSource = ds.Tables[0];
                // With no households, the stop, restore and edit buttons are turned off, but
                // adding stays enabled through the later line.
                if (ds.Tables[0].Rows.Count < 1) {
                    this.btn_StopAll.Enabled = false;
                    this.btn_stop.Enabled = false;
                    this.btnAlter.Enabled = false;
                }
                else {
                    this.btn_add.Enabled = true;
                    this.btn_StopAll.Enabled = true;
                    this.btn_stop.Enabled = true;
                    this.btnAlter.Enabled = true;
                }
                // Remembered only for leaf nodes; focusing a higher level keeps the previous
                // value.
                sar_id = id;
                this.btn_add.Enabled = true;
            }
            else {
                this.btn_add.Enabled = false;
                this.btn_StopAll.Enabled = false;
                this.btn_stop.Enabled = false;
                this.btnAlter.Enabled = false;
            }
        }

        /// <summary>
        /// Column 6 of a household row is its status. When it reads "停用", the button caption
        /// becomes the restore wording; otherwise it becomes the stop wording. btn_StopAll_Click
        /// depends on these captions to choose its action.
        /// </summary>
        private void grd_MedicalShow_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
            if (this.grd_MedicalShow.FocusedRowHandle > -1) {
                SarManager sarManager = new SarManager();
                SarManager.con = con;
                if (this.grd_MedicalShow.GetDataRow(this.grd_MedicalShow.FocusedRowHandle)[0].ToString() != null) {
                    if (this.grd_MedicalShow.GetDataRow(this.grd_MedicalShow.FocusedRowHandle)[6].ToString().Equals("停用")) {
                        this.btn_StopAll.Text = "启用农户";
                    }
                    else {
                        this.btn_StopAll.Text = "停用农户";
                    }
                    String medicalId = this.grd_MedicalShow.GetDataRow(this.grd_MedicalShow.FocusedRowHandle)[0].ToString();
                    // The member grid is rebound before its focused row is read, so the caption
                    // below reflects the new household's members.
                    this.grd_Person.DataSource = sarManager.getPersonByMedicalId(medicalId).Tables[0];
                    DataRow personRow = this.grd_PersonShow.GetDataRow(this.grd_PersonShow.FocusedRowHandle);
                    // Column 7 is the member status. With no members the row is null and the
                    // caption defaults to the stop wording.
                    if (personRow != null && personRow[7].ToString().Equals("停用")) {
                        this.btn_stop.Text = "启用个人";
                    }
                    else {
                        this.btn_stop.Text = "停用个人";
                    }
                }
            }
            else {
                // A negative handle means no household row has focus, so the member grid is
                // emptied.
                this.grd_Person.DataSource = null;
            }
        }


        /// <summary>
        /// Runs for each painted cell. A household whose "参合状态" text is "停用" gets a light coral
        /// background. Painting any data row also enables the edit, stop and restore buttons, so
        /// they come back on whenever households are shown.
        /// </summary>
        private void grd_MedicalShow_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e) {
            if (e.RowHandle >= 0) {
                string medicalStatus = this.grd_MedicalShow.GetRowCellDisplayText(e.RowHandle, "参合状态");
                if (medicalStatus == "停用") {
                    e.Appearance.BackColor = Color.LightCoral;
                }
                this.btnAlter.Enabled = true;
                this.btn_stop.Enabled = true;
                this.btn_StopAll.Enabled = true;
            }
        }
        /// <summary>
        /// Same colouring for member rows, keyed on the "状态" column.
        /// </summary>
        private void grd_PersonShow_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e) {
            if (e.RowHandle >= 0) {
                string personStatus = this.grd_PersonShow.GetRowCellDisplayText(e.RowHandle, "状态");
                if (personStatus == "停用") {
                    e.Appearance.BackColor = Color.LightCoral;
                }
            }
        }

        /// <summary>
        /// The caption set in grd_MedicalShow_FocusedRowChanged selects the action: the restore
        /// caption calls OpenMedical, and any other caption calls StopMedical. Only a result above
        /// zero reloads the grid for sar_id and the current year.
        /// </summary>
        private void btn_StopAll_Click(object sender, EventArgs e) {
            // Column 0 of the focused household row is the household id passed to MedicalManager.
            String medicalId = this.grd_MedicalShow.GetDataRow(this.grd_MedicalShow.FocusedRowHandle)[0].ToString();
            MedicalManager medicalManager = new MedicalManager();
            MedicalManager.con = con;
            if (this.btn_StopAll.Text.Equals("启用农户")) {
                if (medicalManager.OpenMedical(medicalId) > 0) {
                    SarManager sarManager = new SarManager();
                    SarManager.con = con;
                    this.grd_Medical.DataSource = sarManager.getMedicalBySarId(sar_id, getYearDay()).Tables[0];
                    // The caption is recomputed from column 6 of whatever row has focus after
                    // rebinding.
                    if (this.grd_MedicalShow.GetDataRow(this.grd_MedicalShow.FocusedRowHandle)[6].ToString().Equals("停用")) {
                        this.btn_StopAll.Text = "启用农户";
                    }
                    else {
                        this.btn_StopAll.Text = "停用农户";
                    }
                }
            }
            else {
                if (medicalManager.StopMedical(medicalId) > 0) {
                    SarManager sarManager = new SarManager();
                    SarManager.con = con;
                    this.grd_Medical.DataSource = sarManager.getMedicalBySarId(sar_id, getYearDay()).Tables[0];
                    if (this.grd_MedicalShow.GetDataRow(this.grd_MedicalShow.FocusedRowHandle)[6].ToString().Equals("停用")) {
                        this.btn_StopAll.Text = "启用农户";
                    }
                    else {
                        this.btn_StopAll.Text = "停用农户";
                    }
                }
            }
        }

        /// <summary>
        /// Keeps btn_stop's caption in step with the focused member's status in column 7. A null
        /// row, when there are no members, gives the stop wording.
        /// </summary>
        private void grd_PersonShow_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {

            DataRow personRow = this.grd_PersonShow.GetDataRow(this.grd_PersonShow.FocusedRowHandle);
            if (personRow != null && personRow[7].ToString().Equals("停用")) {
                this.btn_stop.Text = "启用个人";
            }
            else {
                this.btn_stop.Text = "停用个人";
            }

        }

        /// <summary>
        /// Column 0 of the focused household row and column 8 of the focused member row identify
        /// the member. The caption decides between OpenPerson and StopPerson.
        /// </summary>
        private void btn_stop_Click(object sender, EventArgs e) {

            String medicalId = this.grd_MedicalShow.GetDataRow(this.grd_MedicalShow.FocusedRowHandle)[0].ToString();
            // A household without members has no member row to stop or restore.
            if (this.grd_PersonShow.GetDataRow(this.grd_PersonShow.FocusedRowHandle) == null) {
                return;
            }
            String personId = this.grd_PersonShow.GetDataRow(this.grd_PersonShow.FocusedRowHandle)[8].ToString();
            MedicalManager medicalManager = new MedicalManager();
            MedicalManager.con = con;
            if (this.btn_stop.Text.Equals("启用个人")) {
                // Only a positive result reloads the member list and resets the caption from the
                // refreshed focused row.
                if (medicalManager.OpenPerson(medicalId, personId) > 0) {
                    SarManager sarManager = new SarManager();
                    SarManager.con = con;
                    String str = this.grd_MedicalShow.GetDataRow(this.grd_MedicalShow.FocusedRowHandle)[0].ToString();
                    this.grd_Person.DataSource = sarManager.getPersonByMedicalId(str).Tables[0];
                    if (this.grd_PersonShow.GetDataRow(this.grd_PersonShow.FocusedRowHandle)[7].ToString().Equals("停用")) {
                        this.btn_stop.Text = "启用个人";
                    }
                    else {
                        this.btn_stop.Text = "停用个人";
                    }
                }
            }
            else {
                if (medicalManager.StopPerson(medicalId, personId) > 0) {
                    SarManager sarManager = new SarManager();
                    SarManager.con = con;
                    String str = this.grd_MedicalShow.GetDataRow(this.grd_MedicalShow.FocusedRowHandle)[0].ToString();
                    this.grd_Person.DataSource = sarManager.getPersonByMedicalId(str).Tables[0];
                    if (this.grd_PersonShow.GetDataRow(this.grd_PersonShow.FocusedRowHandle)[7].ToString().Equals("停用")) {
                        this.btn_stop.Text = "启用个人";
                    }
                    else {
                        this.btn_stop.Text = "停用个人";
                    }
                }
            }
        }

        /// <summary>
        /// Parses the year before anything else, so a bad year never reaches the query. For
        /// example, "2010" becomes "2010-1-1", which is 1 January 2010. A FormatException shows the
        /// message and puts yearString back into the box; any other exception only shows its
        /// message. yearString changes only after a successful parse.
        /// </summary>
        private void barLargeButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            try {
                DateTime day = DateTime.Parse(this.barEditItem1.EditValue.ToString() + "-1-1");
                yearString = this.barEditItem1.EditValue.ToString();
                string id = this.treeList1.FocusedNode.GetValue(1).ToString();
                SarManager sarManager = new SarManager();
                SarManager.con = con;
                // Only leaf nodes are reloaded; for higher levels Refresh just validates and
                // stores the year.
                if (10 == id.Length) {
                    this.grd_Medical.DataSource = sarManager.getMedicalBySarId(id, day).Tables[0];
                    // After the reload, a focused household loads its members. With none, the
                    // member grid is cleared and the stop, restore and edit buttons are disabled.
                    if (this.grd_MedicalShow.FocusedRowHandle > -1) {
                        if (this.grd_MedicalShow.GetDataRow(this.grd_MedicalShow.FocusedRowHandle)[0].ToString() != null) {
                            String medicalId = this.grd_MedicalShow.GetDataRow(this.grd_MedicalShow.FocusedRowHandle)[0].ToString();
                            this.grd_Person.DataSource = sarManager.getPersonByMedicalId(medicalId).Tables[0];
                        }
                    }
                    else {
                        this.grd_Person.DataSource = null;
                        this.btn_StopAll.Enabled = false;
                        this.btn_stop.Enabled = false;
                        this.btnAlter.Enabled = false;
                    }
                }
				
            }
            catch (System.FormatException) {
                System.Windows.Forms.MessageBox.Show("日期格式输入错误");
                this.barEditItem1.EditValue = yearString;
            }
            catch (System.Exception ex) {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 1 January of the year in the year box. A year that doesn't parse shows the message, and
        /// the box and the query go back to yearString, the last year that parsed.
        /// </summary>
        private DateTime getYearDay() {
            try {
                DateTime day = DateTime.Parse(this.barEditItem1.EditValue.ToString() + "-1-1");
                yearString = this.barEditItem1.EditValue.ToString();
                return day;
            }
            catch (System.FormatException) {
                System.Windows.Forms.MessageBox.Show("日期格式输入错误");
                this.barEditItem1.EditValue = yearString;
                // yearString has parsed before, so this parse succeeds. The query then uses the
                // last good year even though the box showed bad text.
                return DateTime.Parse(yearString + "-1-1");
            }
        }

        private void barLargeButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // Disposes the form directly, which also disposes the designer components through
            // Dispose(bool).
            this.Dispose();
        }

        /// <summary>
        /// Opens PersonInfo for the focused household with the leaf id and name from tree columns 1
        /// and 0, and false for both flags.
        /// </summary>
        private void grd_MedicalShow_DoubleClick(object sender, EventArgs e) {
            PersonInfo pInfo = new PersonInfo(this.treeList1.FocusedNode.GetValue(1).ToString(), this.treeList1.FocusedNode.GetValue(0).ToString(), this.grd_MedicalShow.GetDataRow(this.grd_MedicalShow.FocusedRowHandle)[0].ToString(), false, false, OpeName, OpeId,con);
            pInfo.Show();

        }
        private void grd_PersonShow_DoubleClick(object sender, EventArgs e) {
            // Passes exactly the same arguments as the household double-click, so the focused
            // household is opened, not the member.
            PersonInfo pInfo = new PersonInfo(this.treeList1.FocusedNode.GetValue(1).ToString(), this.treeList1.FocusedNode.GetValue(0).ToString(), this.grd_MedicalShow.GetDataRow(this.grd_MedicalShow.FocusedRowHandle)[0].ToString(), false, false, OpeName, OpeId,con);
            pInfo.Show();
        }
        private void btn_add_Click(object sender, EventArgs e) {

            // An empty household id with both flags true is the only call that needs no focused
            // household row.
            PersonInfo pInfo = new PersonInfo(this.treeList1.FocusedNode.GetValue(1).ToString(), this.treeList1.FocusedNode.GetValue(0).ToString(), "", true, true, OpeName, OpeId, con);
            pInfo.Show();
        }

        private void btnAlter_Click(object sender, EventArgs e) {
            // Same as the double-click, except the first flag is true.
            PersonInfo pInfo = new PersonInfo(this.treeList1.FocusedNode.GetValue(1).ToString(), this.treeList1.FocusedNode.GetValue(0).ToString(), this.grd_MedicalShow.GetDataRow(this.grd_MedicalShow.FocusedRowHandle)[0].ToString(), true, false, OpeName, OpeId, con);
            pInfo.Show();
        }

        #region 组建设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barListItem1 = new DevExpress.XtraBars.BarListItem();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barLargeButtonItem1 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem2 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_stop = new DevExpress.XtraEditors.SimpleButton();
            this.btn_StopAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnAlter = new DevExpress.XtraEditors.SimpleButton();
            this.btn_add = new DevExpress.XtraEditors.SimpleButton();
            this.grd_Person = new DevExpress.XtraGrid.GridControl();
            this.grd_PersonShow = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.grd_Medical = new DevExpress.XtraGrid.GridControl();
            this.grd_MedicalShow = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd_Person)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grd_PersonShow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grd_Medical)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grd_MedicalShow)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barListItem1,
            this.barEditItem1,
            this.barLargeButtonItem1,
            this.barLargeButtonItem2});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 4;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barListItem1),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barEditItem1, "", false, true, true, 62),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barLargeButtonItem1, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barLargeButtonItem2, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // barListItem1
            // 
            this.barListItem1.Caption = "参合年份:";
            this.barListItem1.Enabled = false;
            this.barListItem1.Id = 0;
            this.barListItem1.Name = "barListItem1";
            // 
            // barEditItem1
            // 
            this.barEditItem1.Caption = "year";
            this.barEditItem1.Edit = this.repositoryItemTextEdit1;
            this.barEditItem1.Id = 1;
            this.barEditItem1.Name = "barEditItem1";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // barLargeButtonItem1
            // 
            this.barLargeButtonItem1.Caption = "刷新(&R)";
            this.barLargeButtonItem1.Glyph = ((System.Drawing.Image)(resources.GetObject("barLargeButtonItem1.Glyph")));
            this.barLargeButtonItem1.Id = 2;
            this.barLargeButtonItem1.Name = "barLargeButtonItem1";
            this.barLargeButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem1_ItemClick);
            // 
            // barLargeButtonItem2
            // 
            this.barLargeButtonItem2.Caption = "退出(&X)";
            this.barLargeButtonItem2.Glyph = ((System.Drawing.Image)(resources.GetObject("barLargeButtonItem2.Glyph")));
            this.barLargeButtonItem2.Id = 3;
            this.barLargeButtonItem2.Name = "barLargeButtonItem2";
            this.barLargeButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem2_ItemClick);
            // 
            // treeList1
            // 
            this.treeList1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2});
            this.treeList1.Location = new System.Drawing.Point(3, 0);
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsBehavior.Editable = false;
            this.treeList1.Size = new System.Drawing.Size(185, 404);
            this.treeList1.TabIndex = 4;
            this.treeList1.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeList1_FocusedNodeChanged);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "名称";
            this.treeListColumn1.FieldName = "SarName";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = "id";
            this.treeListColumn2.FieldName = "id";
            this.treeListColumn2.Name = "treeListColumn2";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btn_stop);
            this.panel1.Controls.Add(this.btn_StopAll);
            this.panel1.Controls.Add(this.btnAlter);
            this.panel1.Controls.Add(this.btn_add);
            this.panel1.Controls.Add(this.grd_Person);
            this.panel1.Controls.Add(this.grd_Medical);
            this.panel1.Controls.Add(this.treeList1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 41);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(664, 407);
            this.panel1.TabIndex = 5;
            // 
            // btn_stop
            // 
            this.btn_stop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_stop.Image = ((System.Drawing.Image)(resources.GetObject("btn_stop.Image")));
            this.btn_stop.Location = new System.Drawing.Point(562, 372);
            this.btn_stop.Name = "btn_stop";
            this.btn_stop.Size = new System.Drawing.Size(90, 30);
            this.btn_stop.TabIndex = 10;
            this.btn_stop.Text = "停用个人";
            this.btn_stop.Click += new System.EventHandler(this.btn_stop_Click);
            // 
            // btn_StopAll
            // 
            this.btn_StopAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_StopAll.Image = ((System.Drawing.Image)(resources.GetObject("btn_StopAll.Image")));
            this.btn_StopAll.Location = new System.Drawing.Point(466, 372);
            this.btn_StopAll.Name = "btn_StopAll";
            this.btn_StopAll.Size = new System.Drawing.Size(90, 30);
            this.btn_StopAll.TabIndex = 9;
            this.btn_StopAll.Text = "停用农户";
            this.btn_StopAll.Click += new System.EventHandler(this.btn_StopAll_Click);
            // 
            // btnAlter
            // 
            this.btnAlter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAlter.Image = ((System.Drawing.Image)(resources.GetObject("btnAlter.Image")));
            this.btnAlter.Location = new System.Drawing.Point(370, 372);
            this.btnAlter.Name = "btnAlter";
            this.btnAlter.Size = new System.Drawing.Size(90, 30);
            this.btnAlter.TabIndex = 8;
            this.btnAlter.Text = "修改(&E)";
            this.btnAlter.Click += new System.EventHandler(this.btnAlter_Click);
            // 
            // btn_add
            // 
            this.btn_add.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_add.Image = ((System.Drawing.Image)(resources.GetObject("btn_add.Image")));
            this.btn_add.Location = new System.Drawing.Point(274, 372);
            this.btn_add.Name = "btn_add";
            this.btn_add.Size = new System.Drawing.Size(90, 30);
            this.btn_add.TabIndex = 7;
            this.btn_add.Text = "新增(&A)";
            this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
            // 
            // grd_Person
            // 
            this.grd_Person.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grd_Person.EmbeddedNavigator.Name = "";
            this.grd_Person.Location = new System.Drawing.Point(186, 186);
            this.grd_Person.MainView = this.grd_PersonShow;
            this.grd_Person.Name = "grd_Person";
            this.grd_Person.Size = new System.Drawing.Size(475, 179);
            this.grd_Person.TabIndex = 6;
            this.grd_Person.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grd_PersonShow});
            // 
            // grd_PersonShow
            // 
            this.grd_PersonShow.GridControl = this.grd_Person;
            this.grd_PersonShow.Name = "grd_PersonShow";
            this.grd_PersonShow.OptionsBehavior.Editable = false;
            this.grd_PersonShow.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.grd_PersonShow_FocusedRowChanged);
            this.grd_PersonShow.DoubleClick += new EventHandler(grd_PersonShow_DoubleClick);
            this.grd_PersonShow.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.grd_PersonShow_RowCellStyle);
            // 
            // grd_Medical
            // 
            this.grd_Medical.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grd_Medical.EmbeddedNavigator.Name = "";
            this.grd_Medical.Location = new System.Drawing.Point(186, 3);
            this.grd_Medical.MainView = this.grd_MedicalShow;
            this.grd_Medical.Name = "grd_Medical";
            this.grd_Medical.Size = new System.Drawing.Size(475, 186);
            this.grd_Medical.TabIndex = 5;
            this.grd_Medical.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grd_MedicalShow});
            // 
            // grd_MedicalShow
            // 
            this.grd_MedicalShow.GridControl = this.grd_Medical;
            this.grd_MedicalShow.Name = "grd_MedicalShow";
            this.grd_MedicalShow.OptionsBehavior.Editable = false;
            this.grd_MedicalShow.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.grd_MedicalShow_FocusedRowChanged);
            this.grd_MedicalShow.DoubleClick += new EventHandler(grd_MedicalShow_DoubleClick);
            this.grd_MedicalShow.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.grd_MedicalShow_RowCellStyle);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(664, 448);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "MainForm";
            this.Text = "参合农户信息";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grd_Person)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grd_PersonShow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grd_Medical)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grd_MedicalShow)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
