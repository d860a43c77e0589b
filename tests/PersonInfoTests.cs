/*
 * Checks the PersonInfo window that MainForm opens to add, edit or view a household. It covers
 * entering a household with its members and a photo, refusing empty fields, saving a changed
 * member and the read-only view. Each test opens the window from a MainForm button or a
 * double-click and picks it up with Opened. It fills text boxes, clicks buttons, then reads the
 * database back through MedicalInfoManager or SarManager.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace M_P_COOPMED.Tests {
    public class PersonInfoTests {
        /// <summary>
        /// The test holds no reference to the window the click opened, so it takes the last
        /// PersonInfo in Application.OpenForms.
        /// </summary>
        private static PersonInfo Opened() {
            return Application.OpenForms.OfType<PersonInfo>().Last();
        }

        private static void TypeMember(PersonInfo info, string name, string relation, string cardId) {
            Ui.Find<TextBox>(info, "txt_Name").Text = name;
            Ui.Find<ComboBox>(info, "cmb_Relation").Text = relation;
            Ui.Find<TextBox>(info, "txt_CardId").Text = cardId;
        }

        [Fact]
        public void AddSavesTheHouseholdAndItsMembersWithTheHeadAndPhoto() {
            string householdId = Ui.NewHouseholdId();
            // An 8×8 PNG named after the household id is written to the temp folder, so the stored
            // photo can later be decoded and its width checked.
            string photo = Path.Combine(Path.GetTempPath(), householdId + ".png");
            using (Bitmap bitmap = new Bitmap(8, 8)) {
                bitmap.Save(photo, ImageFormat.Png);
            }
            using (MainForm form = Ui.OpenMain()) {
                Ui.FocusVillage(form, 0, 0);
                Ui.Click(form, "btn_add");
                using (PersonInfo info = Opened()) {
                    Ui.Find<TextBox>(info, "txt_MedicalId").Text = householdId;
                    Ui.Find<TextBox>(info, "txt_Address").Text = "青山村四组1号";
                    TypeMember(info, "孙大山", "户主", householdId + "1");
                    // showPhoto is non-public and takes a file path, so reflection loads the photo
                    // into the form without a file dialog.
                    typeof(PersonInfo).GetMethod("showPhoto", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(info, new object[] { photo });
                    Ui.Click(info, "btn_Save");
                    Ui.Click(info, "btn_New");
                    TypeMember(info, "孙小雨", "子女", householdId + "2");
                    Ui.Click(info, "btn_Save");
                    // After a save the household id box is read-only, and both saved members are
                    // listed.
                    Assert.True(Ui.Find<TextBox>(info, "txt_MedicalId").ReadOnly);
                    Assert.Equal(2, Ui.Find<DataGridView>(info, "grd_Member").Rows.Count);
                }

                MedicalInfoManager manager = new MedicalInfoManager();
                DataTable members = manager.getAllPersonInMedical(householdId).Tables[0];
                // Member numbers are the household id plus a two-digit position, 01 for the head
                // and 02 for the child, whatever card ids were typed.
                Assert.Equal(new[] { householdId + "01", householdId + "02" }, members.Rows.Cast<DataRow>().Select(r => r["个人编号"]));
                Assert.Equal("孙大山", manager.getLeaderMedical(householdId).Tables[0].Rows.Cast<DataRow>().Single()["姓名"]);
                // The second argument is the head's card id as typed, not the member number ending
                // in 01.
                byte[] stored = (byte[])manager.getPersonInMedical(householdId, householdId + "1").Tables[0].Rows[0]["照片"];
                Assert.Equal(8, new ImageControl().getImageByByte(stored).Width);

                // A new household is listed under the current year, so that year is typed and
                // refreshed before the search.
                Ui.Find<TextBox>(form, "barEditItem1").Text = DateTime.Today.Year.ToString();
                Ui.Click(form, "barLargeButtonItem1");
                // GetDataRow(0).Table reaches the whole bound table, so the new id is found
                // whatever its row position.
                Assert.Contains(Ui.View(form, "grd_Medical").GetDataRow(0).Table.Rows.Cast<DataRow>(), r => householdId.Equals(r[0]));
            }
        }

        [Fact]
        public void AnEmptyHouseholdIdOrNameIsRefusedAndNothingIsWritten() {
            string householdId = Ui.NewHouseholdId();
            using (MainForm form = Ui.OpenMain()) {
                Ui.FocusVillage(form, 0, 0);
                Ui.Click(form, "btn_add");
                using (PersonInfo info = Opened()) {
                    Ui.Find<TextBox>(info, "txt_MedicalId").Text = householdId;
                    // An id with no member name gives one message box.
                    Assert.Equal(1, Ui.ClosingDialogs(() => Ui.Click(info, "btn_Save")));
                    Ui.Find<TextBox>(info, "txt_MedicalId").Text = "";
                    TypeMember(info, "孙大山", "户主", "");
                    // A name with an empty id gives one message box too, and the check below finds
                    // nothing stored for the id.
                    Assert.Equal(1, Ui.ClosingDialogs(() => Ui.Click(info, "btn_Save")));
                }
                Assert.Equal(0, new MedicalInfoManager().getMedicalRecordInfo(householdId).Tables[0].Rows.Count);
            }
        }

        [Fact]
        public void EditShowsTheHouseholdAndSavesAChangedMember() {
            // Ticks make the remark differ on every run, so a value left by an earlier run can't
            // pass the check.
            string remark = "改" + DateTime.Now.Ticks;
            using (MainForm form = Ui.OpenMain()) {
                Ui.FocusVillage(form, 0, 0);
                // Row 2 is household 51010101010003, whose head is 王芳.
                Ui.FocusRow(form, "grd_Medical", 2);
                Ui.Click(form, "btnAlter");
                using (PersonInfo info = Opened()) {
                    Assert.Equal("51010101010003", Ui.Find<TextBox>(info, "txt_MedicalId").Text);
                    Assert.True(Ui.Find<TextBox>(info, "txt_MedicalId").ReadOnly);
                    Assert.Equal("王芳", Ui.Find<TextBox>(info, "txt_Leader").Text);
                    Assert.Equal(2009, Convert.ToInt32(Ui.View(info, "grd_Record").GetDataRow(0)["参合年度"]));
                    Assert.Equal("王芳", Ui.Find<TextBox>(info, "txt_Name").Text);
                    Ui.Find<TextBox>(info, "txt_Remark").Text = remark;
                    Ui.Click(info, "btn_Save");
                    // After the save there is still one member, so editing updates the member and
                    // adds none.
                    Assert.Single(Ui.View(info, "grd_Member").GetDataRow(0).Table.Rows.Cast<DataRow>());
                }
                DataRow member = new SarManager().getPersonByMedicalId("51010101010003").Tables[0].Rows[0];
                Assert.Equal(remark, member["备注"]);
                // The edited member keeps its number, the household id plus 01.
                Assert.Equal("5101010101000301", member["个人编号"]);
                Assert.Equal("王芳", new MedicalInfoManager().getLeaderMedical("51010101010003").Tables[0].Rows[0]["姓名"]);
            }
        }

        [Fact]
        public void DoubleClickingAHouseholdShowsItReadOnly() {
            using (MainForm form = Ui.OpenMain()) {
                Ui.FocusVillage(form, 0, 0);
                Ui.DoubleClickRow(form, "grd_Medical", 0);
                using (PersonInfo info = Opened()) {
                    Assert.Equal("张建国", Ui.Find<TextBox>(info, "txt_Leader").Text);
                    Assert.Equal(3, Ui.Find<DataGridView>(info, "grd_Member").Rows.Count);
                    // Opened by double-click, the window is read-only: the name box can't be
                    // edited and Save is hidden.
                    Assert.True(Ui.Find<TextBox>(info, "txt_Name").ReadOnly);
                    Assert.False(Ui.Find<Button>(info, "btn_Save").Visible);
                }
            }
        }
    }
}
