/*
 * Checks the phone-book editor, MobileInfoForm: listing, refresh, editing then saving, a failed
 * save, and cancel. Edits are made through the bound DataTable or the grid's cell editor. Results
 * are read back both from the grid's source and from the database through Ui.Query.
 */
using System.Data;
using System.Windows.Forms;
using Dorvitec.Sms.Generic;
using Xunit;

namespace Tests
{
    public class MobileInfoTests
    {
        private const string Book = "INSERT INTO Mobile_MobileInfo VALUES ('13800000001','张三'); INSERT INTO Mobile_MobileInfo VALUES ('13800000002','李四');";

        private static DataTable Grid(MobileInfoForm module)
        {
            return (DataTable)Ui.Get<DataGridView>(module, "dataGridView1").DataSource;
        }

        /// <summary>
        /// Pumps after each click so that work the handler queues on the message loop has run
        /// before the test checks anything.
        /// </summary>
        private static void Click(MobileInfoForm module, string button)
        {
            Ui.Get<ToolStripButton>(module, button).PerformClick();
            Ui.Pump();
        }

        [Fact]
        public void ListShowsThePhoneBookUnderChineseHeaders()
        {
            using (Ui ui = new Ui(Book))
            {
                MobileInfoForm module = ui.Open<MobileInfoForm>();
                DataGridView grid = Ui.Get<DataGridView>(module, "dataGridView1");
                Assert.Equal("手机号码", grid.Columns["cid"].HeaderText);
                Assert.Equal("姓名", grid.Columns["cname"].HeaderText);
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal("李四", grid.Rows[1].Cells["cname"].Value);
            }
        }

        [Fact]
        public void RefreshReloadsFromTheDatabase()
        {
            using (Ui ui = new Ui(Book))
            {
                MobileInfoForm module = ui.Open<MobileInfoForm>();
                // The row is deleted without the form knowing. Only btnRefresh makes the form show
                // the change.
                ui.Exec("DELETE FROM Mobile_MobileInfo WHERE cid='13800000001'");
                Click(module, "btnRefresh");
                Assert.Equal(1, Grid(module).Rows.Count);
                Assert.Equal("13800000002", Grid(module).Rows[0]["cid"]);
            }
        }

        [Fact]
        public void EditAndSaveWritesAddedChangedAndDeletedRows()
        {
            using (Ui ui = new Ui(Book))
            {
                MobileInfoForm module = ui.Open<MobileInfoForm>();
                DataGridView grid = Ui.Get<DataGridView>(module, "dataGridView1");
                Click(module, "btnEdit");
                Assert.False(grid.ReadOnly);
                // The delete and the add go through the bound table, while the rename is left
                // pending in the cell editor.
                Grid(module).Rows[1].Delete();
                Grid(module).Rows.Add("13900000003", "王五");
                // The last value is still in the cell's editor when 保存 is clicked.
                grid.CurrentCell = grid.Rows[0].Cells["cname"];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "张三丰";
                // Saving must write all three changes. Afterwards the database holds two rows: the
                // renamed first entry and the new number. btnEdit being visible again shows the
                // form has left edit mode.
                Click(module, "btnSave");

                DataTable saved = ui.Query("SELECT cid,cname FROM Mobile_MobileInfo ORDER BY cid");
                Assert.Equal(2, saved.Rows.Count);
                Assert.Equal("张三丰", saved.Rows[0]["cname"]);
                Assert.Equal("13900000003", saved.Rows[1]["cid"]);
                Assert.True(Ui.Get<ToolStripButton>(module, "btnEdit").Visible);
            }
        }

        [Fact]
        public void SavingADuplicateNumberShowsTheErrorAndKeepsTheEdits()
        {
            using (Ui ui = new Ui(Book))
            {
                MobileInfoForm module = ui.Open<MobileInfoForm>();
                Click(module, "btnEdit");
                // This cid already exists, so saving fails.
                Grid(module).Rows.Add("13800000001", "重复");
                string caption = null;
                // The caption is captured from whichever modal form opens when the save fails.
                Ui.Answer(form => { caption = form.Text; form.DialogResult = DialogResult.OK; });
                Click(module, "btnSave");

                Assert.Equal("提示信息", caption);
                // After the failed save the form stays in edit mode and keeps all three rows. The
                // database still holds only the two original rows, so nothing was partly written.
                Assert.True(Ui.Get<ToolStripButton>(module, "btnSave").Visible);
                Assert.Equal(3, Grid(module).Rows.Count);
                Assert.Equal(2, ui.Query("SELECT cid FROM Mobile_MobileInfo").Rows.Count);
            }
        }

        [Fact]
        public void CancelDropsUnsavedEdits()
        {
            using (Ui ui = new Ui(Book))
            {
                MobileInfoForm module = ui.Open<MobileInfoForm>();
                Click(module, "btnEdit");
                // The change is made straight in the bound table. Cancel must undo it and make the
                // grid read-only again.
                Grid(module).Rows[0]["cname"] = "改过";
                Click(module, "btnCancel");

                Assert.Equal("张三", Grid(module).Rows[0]["cname"]);
                Assert.True(Ui.Get<DataGridView>(module, "dataGridView1").ReadOnly);
            }
        }
    }
}
