/*
 * Shows one household with its members, and lets the user add a household, add or edit its
 * members, or only view them, as the editable and isNew flags select. On load the flags decide
 * which fields are read-only and which buttons show. An existing household is read through
 * MedicalInfoManager into the household fields and two grids. Focusing a row of the member grid
 * fetches that member again by household and card number, fills the member fields, and keeps its
 * id and state in personId and personState. Saving first inserts the household when it is new,
 * then inserts or updates the member by whether personId is set, and reloads the household.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace M_P_COOPMED {
    /// <summary>
    /// 农户及成员信息。editable/isNew: true/true adds a household (empty household id), true/false
    /// edits its members, false/false only shows it.
    /// </summary>
    public class PersonInfo : DevExpress.XtraEditors.XtraForm {
        private System.Windows.Forms.Label lbl_Sar;
        private System.Windows.Forms.GroupBox grp_Medical;
        private System.Windows.Forms.TextBox txt_MedicalId;
        private System.Windows.Forms.TextBox txt_Address;
        private System.Windows.Forms.TextBox txt_Leader;
        private System.Windows.Forms.TextBox txt_Bank;
        private System.Windows.Forms.TextBox txt_BankAcc;
        private System.Windows.Forms.TextBox txt_BankName;
        private System.Windows.Forms.GroupBox grp_Person;
        private System.Windows.Forms.TextBox txt_Name;
        private System.Windows.Forms.TextBox txt_Pinyin;
        private System.Windows.Forms.TextBox txt_Wubi;
        private System.Windows.Forms.ComboBox cmb_Sex;
        private System.Windows.Forms.DateTimePicker dtp_Birthday;
        private System.Windows.Forms.ComboBox cmb_Relation;
        private System.Windows.Forms.TextBox txt_CardId;
        private System.Windows.Forms.TextBox txt_Attribute;
        private System.Windows.Forms.TextBox txt_Remark;
        private System.Windows.Forms.PictureBox pic_Photo;
        private DevExpress.XtraEditors.SimpleButton btn_Photo;
        private DevExpress.XtraGrid.GridControl grd_Member;
        private DevExpress.XtraGrid.Views.Grid.GridView grd_MemberShow;
        private DevExpress.XtraGrid.GridControl grd_Record;
        private DevExpress.XtraGrid.Views.Grid.GridView grd_RecordShow;
        private DevExpress.XtraEditors.SimpleButton btn_New;
        private DevExpress.XtraEditors.SimpleButton btn_Save;
        private DevExpress.XtraEditors.SimpleButton btn_Close;
        /// <summary>
        /// Id of the village shown in the caption; it is written only as the village of a household
        /// inserted by Save.
        /// </summary>
        private string sarId;
        /// <summary>
        /// Household whose data the form loads; when adding, the first successful save replaces it
        /// with the trimmed household id typed by the user.
        /// </summary>
        private string medicalId;
        private bool editable;
        /// <summary>
        /// True until the household row has been inserted; Save clears it so later saves write only
        /// members.
        /// </summary>
        private bool isNew;
        private string OpeName;
        private string OpeId;
        // The focused member's id and state; personId is null while a new member is typed.
        private string personId;
        /// <summary>
        /// First character of the member's status code, sent back unchanged when the member is
        /// saved; a blank member gets '1'.
        /// </summary>
        private char personState;
        /// <summary>
        /// Converts between Image objects, byte arrays and picked files for the photo column and
        /// the picture box.
        /// </summary>
        private ImageControl imageControl = new ImageControl();

        /// <summary>
        /// Medical, Person and MedicalInfoManager keep the connection in a static field, so every
        /// instance this form creates later runs on con, and setting it here replaces the
        /// connection for every other user of those classes as well.
        /// </summary>
        public PersonInfo(string sarId, string sarName, string medicalId, bool editable, bool isNew, string opeName, string opeId, SqlConnection con) {
            InitializeComponent();
            Medical.con = con;
            Person.con = con;
            MedicalInfoManager.con = con;
            this.sarId = sarId;
            this.medicalId = medicalId;
            this.editable = editable;
            this.isNew = isNew;
            this.OpeName = opeName;
            this.OpeId = opeId;
            this.lbl_Sar.Text = "所属村：" + sarName;
        }

        private void PersonInfo_Load(object sender, EventArgs e) {
            // Household fields are typed only when adding; member fields whenever saving is offered.
            setMedicalReadOnly(!isNew);
            foreach (Control control in this.grp_Person.Controls) {
                if (control is TextBox) {
                    ((TextBox)control).ReadOnly = !editable;
                }
                else if (control is ComboBox || control is DateTimePicker) {
                    control.Enabled = editable;
                }
            }
            this.btn_Photo.Visible = editable;
            this.btn_New.Visible = editable;
            this.btn_Save.Visible = editable;
            // Starts from a blank member with personId null. For an existing household showMedical
            // then fills the fields from the first member, while a new household keeps the blank
            // member, which Save inserts.
            clearPerson();
            if (!isNew) {
                showMedical();
            }
        }

        private void setMedicalReadOnly(bool readOnly) {
            foreach (Control control in this.grp_Medical.Controls) {
                if (control is TextBox) {
                    ((TextBox)control).ReadOnly = readOnly;
                }
            }
            // The head's name comes from getLeaderMedical, not from typing, so this field stays
            // read-only even when adding a household.
            this.txt_Leader.ReadOnly = true;
        }

        /// <summary>
        /// Fills the household, its head, its record figures and its members; the member grid then
        /// focuses its first row, which shows that member.
        /// </summary>
        private void showMedical() {
            MedicalInfoManager manager = new MedicalInfoManager();
            DataTable info = manager.getMedicalRecordInfo(medicalId).Tables[0];
            if (info.Rows.Count > 0) {
                this.txt_MedicalId.Text = info.Rows[0]["农户编号"].ToString();
                this.txt_Address.Text = info.Rows[0]["家庭住址"].ToString();
                this.txt_Bank.Text = info.Rows[0]["开户银行"].ToString();
                this.txt_BankAcc.Text = info.Rows[0]["银行账号"].ToString();
                this.txt_BankName.Text = info.Rows[0]["户名"].ToString();
            }
            DataTable leader = manager.getLeaderMedical(medicalId).Tables[0];
            // With no row from getLeaderMedical the field is emptied, so a reload after saving
            // never keeps stale text.
            this.txt_Leader.Text = leader.Rows.Count > 0 ? leader.Rows[0]["姓名"].ToString() : "";
            this.grd_Record.DataSource = manager.getMedicalRecord(medicalId).Tables[0];
            this.grd_Member.DataSource = manager.getAllPersonInMedical(medicalId).Tables[0];
        }

        private void grd_MemberShow_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
            DataRow row = this.grd_MemberShow.GetDataRow(this.grd_MemberShow.FocusedRowHandle);
            if (row == null) {
                clearPerson();
                return;
            }
            MedicalInfoManager manager = new MedicalInfoManager();
            // The grid row supplies only the card number; the full record, with its codes and
            // photo, is fetched again by household id and card number, and the first row returned
            // is used.
            DataTable person = manager.getPersonInMedical(medicalId, row["身份证号"].ToString()).Tables[0];
            if (person.Rows.Count < 1) {
                clearPerson();
                return;
            }
            DataRow p = person.Rows[0];
            personId = p["个人编号"].ToString();
            personState = p["状态码"].ToString()[0];
            this.txt_Name.Text = p["姓名"].ToString();
            this.txt_Pinyin.Text = p["拼音码"].ToString();
            this.txt_Wubi.Text = p["五笔码"].ToString();
            this.cmb_Sex.Text = p["性别"].ToString();
            // A birth date that is not a DateTime, such as DBNull, shows as today, and Save writes
            // that date if it is left unchanged.
            this.dtp_Birthday.Value = p["出生日期"] is DateTime ? (DateTime)p["出生日期"] : DateTime.Today;
            this.cmb_Relation.Text = p["与户主关系"].ToString();
            this.txt_CardId.Text = p["身份证号"].ToString();
            this.txt_Attribute.Text = p["人员属性"].ToString();
            this.txt_Remark.Text = p["备注"].ToString();
            // With no photo bytes the box is cleared, so the previous member's picture does not
            // stay on screen.
            this.pic_Photo.Image = p["照片"] is byte[] ? imageControl.getImageByByte((byte[])p["照片"]) : null;
        }

        /// <summary>
        /// Resets the form to a blank new member: personId null makes the next save an insert, and
        /// personState '1' is the state that member is saved with.
        /// </summary>
        private void clearPerson() {
            personId = null;
            personState = '1';
            // Only editors are cleared. The caption labels that AddField put into the same group
            // are neither TextBox nor ComboBox, so they keep their text, and the picture box and
            // photo button are skipped as well.
            foreach (Control control in this.grp_Person.Controls) {
                if (control is TextBox || control is ComboBox) {
                    control.Text = "";
                }
            }
            // The date picker cannot hold an empty value, so it is reset to today instead.
            this.dtp_Birthday.Value = DateTime.Today;
            this.pic_Photo.Image = null;
        }

        private void btn_New_Click(object sender, EventArgs e) {
            clearPerson();
            this.txt_Name.Focus();
        }

        private void btn_Photo_Click(object sender, EventArgs e) {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "图片文件|*.jpg;*.jpeg;*.png;*.bmp;*.gif";
            if (dialog.ShowDialog() == DialogResult.OK) {
                showPhoto(dialog.FileName);
            }
        }

        /// <summary>
        /// The file passes through imageControl's byte form and back to an Image, the same route a
        /// stored photo takes when a member is shown; nothing is written until Save.
        /// </summary>
        private void showPhoto(string path) {
            this.pic_Photo.Image = imageControl.getImageByByte(imageControl.getImageByPath(path));
        }

        /// <summary>
        /// When adding, the household is written once first and the form then holds it as in edit
        /// mode. The shown member is updated when it came from the grid, else inserted.
        /// </summary>
        private void btn_Save_Click(object sender, EventArgs e) {
            // Household id and name are required in every mode; all other fields may be empty.
            if (this.txt_MedicalId.Text.Trim() == "" || this.txt_Name.Text.Trim() == "") {
                MessageBox.Show("农户编号和姓名不能为空");
                return;
            }
            try {
                if (isNew) {
                    Medical medical = new Medical(this.txt_MedicalId.Text.Trim(), this.txt_Address.Text, sarId, OpeId, OpeName, this.txt_Bank.Text, this.txt_BankAcc.Text, this.txt_BankName.Text);
                    // A failed household insert returns with isNew still true, so the next Save
                    // tries the household again before any member.
                    if (!medical.insertMedical()) {
                        MessageBox.Show("农户保存失败");
                        return;
                    }
                    medicalId = this.txt_MedicalId.Text.Trim();
                    // From here the form acts as in edit mode: later saves, including a retry
                    // after a failed member save, write only the member, and the household fields
                    // stay locked.
                    isNew = false;
                    setMedicalReadOnly(true);
                }
                // Date drops the time of day, so only the calendar day is passed for the birthday.
                Person person = new Person(medicalId, this.txt_Name.Text.Trim(), this.txt_Pinyin.Text, this.txt_Wubi.Text, this.cmb_Sex.Text,
                    this.dtp_Birthday.Value.Date, this.cmb_Relation.Text, this.txt_CardId.Text, OpeId, OpeName, this.txt_Attribute.Text, personState, this.txt_Remark.Text);
                // Choosing 户主 as the relation sets the head flag to '1'; for any other relation
                // setLeader is not called.
                if (this.cmb_Relation.Text == "户主") {
                    person.setLeader('1');
                }
                // Without a picture, setPhote is not called, so the member is saved without new
                // photo bytes.
                if (this.pic_Photo.Image != null) {
                    person.setPhote(imageControl.getImage(this.pic_Photo.Image));
                }
                bool saved;
                // A member shown from the grid has personId set and is updated in place. After
                // 新成员, or on a new household, personId is null and a new row is inserted.
                if (personId != null) {
                    person.setId(personId);
                    saved = person.updatePerson();
                }
                else {
                    saved = person.insertPerson();
                }
                if (!saved) {
                    MessageBox.Show("成员保存失败");
                    return;
                }
                // Reloading refreshes the head, the record grid and the member grid. Because the
                // member grid then refocuses its first row, personId names that member, so saving
                // again without 新成员 edits it.
                showMedical();
            }
            catch (Exception ex) {
                // Any exception from the data classes is shown as its message; steps already done,
                // such as an inserted household, stay done.
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_Close_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Places a field and its caption inside a group box.
        /// </summary>
        private static void AddField(Control parent, Control field, string name, string caption, int x, int y) {
            // The caption sits at x, 3 pixels lower to line up with the 21-pixel field at x+70.
            // For example, x 215 and y 20 put the caption at (215, 23) and the field from (285,
            // 20) to (415, 41), leaving 5 pixels before the next column at 420.
            Label label = new Label();
            label.Text = caption;
            label.Location = new Point(x, y + 3);
            label.Size = new Size(70, 20);
            parent.Controls.Add(label);
            field.Name = name;
            field.Location = new Point(x + 70, y);
            field.Size = new Size(130, 21);
            parent.Controls.Add(field);
        }

        #region 组建设计器生成的代码
        /// <summary>
        /// The person group's right column ends at 420 + 70 + 130 = 620, so the photo box and its
        /// button sit at x 630, beside the fields.
        /// </summary>
        private void InitializeComponent() {
            this.lbl_Sar = new System.Windows.Forms.Label();
            this.grp_Medical = new System.Windows.Forms.GroupBox();
            this.txt_MedicalId = new System.Windows.Forms.TextBox();
            this.txt_Address = new System.Windows.Forms.TextBox();
            this.txt_Leader = new System.Windows.Forms.TextBox();
            this.txt_Bank = new System.Windows.Forms.TextBox();
            this.txt_BankAcc = new System.Windows.Forms.TextBox();
            this.txt_BankName = new System.Windows.Forms.TextBox();
            this.grp_Person = new System.Windows.Forms.GroupBox();
            this.txt_Name = new System.Windows.Forms.TextBox();
            this.txt_Pinyin = new System.Windows.Forms.TextBox();
            this.txt_Wubi = new System.Windows.Forms.TextBox();
            this.cmb_Sex = new System.Windows.Forms.ComboBox();
            this.dtp_Birthday = new System.Windows.Forms.DateTimePicker();
            this.cmb_Relation = new System.Windows.Forms.ComboBox();
            this.txt_CardId = new System.Windows.Forms.TextBox();
            this.txt_Attribute = new System.Windows.Forms.TextBox();
            this.txt_Remark = new System.Windows.Forms.TextBox();
            this.pic_Photo = new System.Windows.Forms.PictureBox();
            this.btn_Photo = new DevExpress.XtraEditors.SimpleButton();
            this.grd_Member = new DevExpress.XtraGrid.GridControl();
            this.grd_MemberShow = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.grd_Record = new DevExpress.XtraGrid.GridControl();
            this.grd_RecordShow = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btn_New = new DevExpress.XtraEditors.SimpleButton();
            this.btn_Save = new DevExpress.XtraEditors.SimpleButton();
            this.btn_Close = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lbl_Sar
            // 
            this.lbl_Sar.Location = new System.Drawing.Point(12, 9);
            this.lbl_Sar.Name = "lbl_Sar";
            this.lbl_Sar.Size = new System.Drawing.Size(400, 18);
            // 
            // grp_Medical
            // 
            this.grp_Medical.Location = new System.Drawing.Point(12, 30);
            this.grp_Medical.Name = "grp_Medical";
            this.grp_Medical.Size = new System.Drawing.Size(740, 80);
            this.grp_Medical.Text = "农户信息";
            AddField(this.grp_Medical, this.txt_MedicalId, "txt_MedicalId", "农户编号", 10, 20);
            AddField(this.grp_Medical, this.txt_Address, "txt_Address", "家庭住址", 215, 20);
            AddField(this.grp_Medical, this.txt_Leader, "txt_Leader", "户主", 420, 20);
            AddField(this.grp_Medical, this.txt_Bank, "txt_Bank", "开户银行", 10, 48);
            AddField(this.grp_Medical, this.txt_BankAcc, "txt_BankAcc", "银行账号", 215, 48);
            AddField(this.grp_Medical, this.txt_BankName, "txt_BankName", "户名", 420, 48);
            // 
            // grp_Person
            // 
            this.grp_Person.Location = new System.Drawing.Point(12, 116);
            this.grp_Person.Name = "grp_Person";
            this.grp_Person.Size = new System.Drawing.Size(740, 150);
            this.grp_Person.Text = "成员信息";
            AddField(this.grp_Person, this.txt_Name, "txt_Name", "姓名", 10, 20);
            AddField(this.grp_Person, this.txt_Pinyin, "txt_Pinyin", "拼音码", 215, 20);
            AddField(this.grp_Person, this.txt_Wubi, "txt_Wubi", "五笔码", 420, 20);
            AddField(this.grp_Person, this.cmb_Sex, "cmb_Sex", "性别", 10, 52);
            AddField(this.grp_Person, this.dtp_Birthday, "dtp_Birthday", "出生日期", 215, 52);
            AddField(this.grp_Person, this.cmb_Relation, "cmb_Relation", "与户主关系", 420, 52);
            AddField(this.grp_Person, this.txt_CardId, "txt_CardId", "身份证号", 10, 84);
            AddField(this.grp_Person, this.txt_Attribute, "txt_Attribute", "人员属性", 215, 84);
            AddField(this.grp_Person, this.txt_Remark, "txt_Remark", "备注", 420, 84);
            this.cmb_Sex.Items.AddRange(new object[] { "男", "女" });
            this.dtp_Birthday.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.cmb_Relation.Items.AddRange(new object[] { "户主", "配偶", "子女", "父母", "其他" });
            this.pic_Photo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pic_Photo.Location = new System.Drawing.Point(630, 14);
            this.pic_Photo.Name = "pic_Photo";
            this.pic_Photo.Size = new System.Drawing.Size(90, 100);
            this.pic_Photo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.grp_Person.Controls.Add(this.pic_Photo);
            this.btn_Photo.Location = new System.Drawing.Point(630, 118);
            this.btn_Photo.Name = "btn_Photo";
            this.btn_Photo.Size = new System.Drawing.Size(90, 26);
            this.btn_Photo.Text = "选择照片";
            this.btn_Photo.Click += new System.EventHandler(this.btn_Photo_Click);
            this.grp_Person.Controls.Add(this.btn_Photo);
            // 
            // grd_Member
            // 
            this.grd_Member.Location = new System.Drawing.Point(12, 272);
            this.grd_Member.MainView = this.grd_MemberShow;
            this.grd_Member.Name = "grd_Member";
            this.grd_Member.Size = new System.Drawing.Size(740, 150);
            this.grd_Member.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grd_MemberShow});
            this.grd_MemberShow.GridControl = this.grd_Member;
            this.grd_MemberShow.Name = "grd_MemberShow";
            this.grd_MemberShow.OptionsBehavior.Editable = false;
            this.grd_MemberShow.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.grd_MemberShow_FocusedRowChanged);
            // 
            // grd_Record
            // 
            this.grd_Record.Location = new System.Drawing.Point(12, 428);
            this.grd_Record.MainView = this.grd_RecordShow;
            this.grd_Record.Name = "grd_Record";
            this.grd_Record.Size = new System.Drawing.Size(740, 56);
            this.grd_Record.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grd_RecordShow});
            this.grd_RecordShow.GridControl = this.grd_Record;
            this.grd_RecordShow.Name = "grd_RecordShow";
            this.grd_RecordShow.OptionsBehavior.Editable = false;
            // 
            // btn_New, btn_Save, btn_Close
            // 
            this.btn_New.Location = new System.Drawing.Point(470, 492);
            this.btn_New.Name = "btn_New";
            this.btn_New.Size = new System.Drawing.Size(90, 30);
            this.btn_New.Text = "新成员(&N)";
            this.btn_New.Click += new System.EventHandler(this.btn_New_Click);
            this.btn_Save.Location = new System.Drawing.Point(566, 492);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(90, 30);
            this.btn_Save.Text = "保存(&S)";
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            this.btn_Close.Location = new System.Drawing.Point(662, 492);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(90, 30);
            this.btn_Close.Text = "关闭(&C)";
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // PersonInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(764, 530);
            this.Controls.Add(this.lbl_Sar);
            this.Controls.Add(this.grp_Medical);
            this.Controls.Add(this.grp_Person);
            this.Controls.Add(this.grd_Member);
            this.Controls.Add(this.grd_Record);
            this.Controls.Add(this.btn_New);
            this.Controls.Add(this.btn_Save);
            this.Controls.Add(this.btn_Close);
            this.Name = "PersonInfo";
            this.Text = "农户成员信息";
            this.Load += new System.EventHandler(this.PersonInfo_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
