/*
 * Checks the compose screen, SendMessageExForm, the way a user would use it. Each test seeds a
 * fresh database, opens the module's tab through Ui and drives its controls, which it reaches by
 * private field name. It then checks the recipients DataTable, labels and text boxes. Picker
 * dialogs and question dialogs are answered through Ui.Pick and Ui.Answer. These must be queued
 * before the click that opens the dialog, because the dialog blocks until it is answered.
 * Recipients is shared with SendTests.
 */
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Dorvitec.Sms.Generic;
using Xunit;

namespace Tests
{
    public class ComposeTests
    {
        /// <summary>
        /// Three VIPs belong to admin, the default Ui user, and one belongs to 'other'. The last
        /// value is matched by SelectVIP against UserNo. V003 has no mobile number.
        /// </summary>
        private const string Vips = "INSERT INTO VIP VALUES ('V001','张三','男','13900000001','admin');" +
                                    "INSERT INTO VIP VALUES ('V002','李四','女','13900000002','admin');" +
                                    "INSERT INTO VIP VALUES ('V003','王五','男',NULL,'admin');" +
                                    "INSERT INTO VIP VALUES ('V004','赵六','女','13900000004','other');";

        /// <summary>
        /// The grid is bound to the recipients table itself, so rows added here appear as
        /// recipients. SendTests relies on this to fill the list.
        /// </summary>
        internal static DataTable Recipients(SendMessageExForm module)
        {
            return (DataTable)Ui.Get<DataGridView>(module, "dataGridView1").DataSource;
        }

        /// <summary>
        /// Only fills the number box. The number is added when btnAdd is clicked or Enter is
        /// pressed.
        /// </summary>
        private static void Type(SendMessageExForm module, string number)
        {
            Ui.Get<TextBox>(module, "txtMobileNo").Text = number;
        }

        [Fact]
        public void OpeningShowsHeadersTemplatesNoteAndProviders()
        {
            using (Ui ui = new Ui("INSERT INTO Sms_MessageTemplate VALUES ('问候','通知','你好'); INSERT INTO Sms_Provider VALUES (7,'联通网关');"))
            {
                SendMessageExForm module = ui.Open<SendMessageExForm>();
                string headers = "";
                // Each header is followed by a space, which explains the trailing space in the
                // expected string.
                foreach (DataGridViewColumn column in Ui.Get<DataGridView>(module, "dataGridView1").Columns) headers += column.HeaderText + " ";
                Assert.Equal("手机号码 用户姓名 称谓 类型 VIP卡号 短信状态 ", headers);
                DataTable templates = (DataTable)Ui.Get<ComboBox>(module, "cbSmsTemplate").DataSource;
                // An empty entry comes before the stored templates, so index 1 is the first real
                // template.
                Assert.Equal(new object[] { "", "问候" }, new object[] { templates.Rows[0]["Name"], templates.Rows[1]["Name"] });
                Assert.Equal("注:移动、联通每条短信60个字，小灵通每条短信35个字。", Ui.Get<Label>(module, "lblNote").Text);
                ToolStripComboBox suppliers = Ui.Get<ToolStripComboBox>(module, "cbSupplier");
                // Two fixed entries come before the providers read from Sms_Provider. The first
                // fixed entry is preselected.
                Assert.Equal("默认 自动 联通网关", string.Join(" ", new object[] { suppliers.Items[0], suppliers.Items[1], suppliers.Items[2] }));
                Assert.Equal("默认", suppliers.SelectedItem.ToString());
            }
        }

        [Fact]
        public void NumbersAreAddedByButtonAndEnterOnceEach_RemovedAndCleared()
        {
            using (Ui ui = new Ui())
            {
                SendMessageExForm module = ui.Open<SendMessageExForm>();
                Button add = Ui.Get<Button>(module, "btnAdd");
                Type(module, "13900000001");
                // A second click with the same number and a click with a blank number add nothing,
                // so only two rows exist after Enter.
                add.PerformClick();
                add.PerformClick();
                Type(module, "  ");
                add.PerformClick();
                Type(module, "13900000002");
                // OnKeyPress is protected, so reflection is used to raise KeyPress as a typed
                // Enter would.
                typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(Ui.Get<TextBox>(module, "txtMobileNo"), new object[] { new KeyPressEventArgs('\r') });
                Assert.Equal(2, Recipients(module).Rows.Count);
                Assert.Equal("13900000002", Recipients(module).Rows[1]["mobiletel"]);

                DataGridView grid = Ui.Get<DataGridView>(module, "dataGridView1");
                grid.ClearSelection();
                // Only the first row is selected, so btnRemove removes just that row.
                grid.Rows[0].Selected = true;
                Ui.Get<ToolStripButton>(module, "btnRemove").PerformClick();
                Assert.Equal(1, Recipients(module).Rows.Count);
                Assert.Equal("13900000002", Recipients(module).Rows[0]["mobiletel"]);
                Ui.Get<ToolStripButton>(module, "btnClear").PerformClick();
                Assert.Equal(0, Recipients(module).Rows.Count);
            }
        }

        [Fact]
        public void TypingCountsCharactersAndSegmentsRoundedUp()
        {
            using (Ui ui = new Ui())
            {
                SendMessageExForm module = ui.Open<SendMessageExForm>();
                Ui.Get<TextBox>(module, "txtSend").Text = new string('字', 130);
                // Segments are rounded up. For 130 characters: 130/60 is about 2.17, giving 3
                // segments; 130/35 is about 3.71, giving 4.
                Assert.Equal("短信共130个字,手机用户估计将分3段发送,小灵通用户估计将分4段发送。", Ui.Get<Label>(module, "lblSendInfo").Text);
                Ui.Get<TextBox>(module, "txtSend").Text = new string('字', 70);
                // 70/35 is exactly 2, so an exact multiple is not rounded up to 3.
                Assert.Equal("短信共70个字,手机用户估计将分2段发送,小灵通用户估计将分2段发送。", Ui.Get<Label>(module, "lblSendInfo").Text);
            }
        }

        [Fact]
        public void VipBookAddsThisUsersTickedVipsWithMobiles_AndReloadReplacesOnlyVipRows()
        {
            using (Ui ui = new Ui(Vips))
            {
                SendMessageExForm module = ui.Open<SendMessageExForm>();
                // All four VIPs are ticked, but only V001 and V002 are added. V003 has no mobile
                // number and V004 belongs to another user.
                Ui.Pick("vip", "V001", "V002", "V003", "V004");
                Ui.Get<ToolStripMenuItem>(module, "menuFromVip").PerformClick();
                DataTable rows = Recipients(module);
                Assert.Equal(2, rows.Rows.Count);
                Assert.Equal(new object[] { "13900000001", "张三", "先生", "VIP", "V001" }, new object[] { rows.Rows[0]["mobiletel"], rows.Rows[0]["name"], rows.Rows[0]["title"], rows.Rows[0]["type"], rows.Rows[0]["vip"] });
                // The title comes from the VIP's sex: 男 gives 先生 and 女 gives 女士.
                Assert.Equal("女士", rows.Rows[1]["title"]);

                Type(module, "13500000000");
                Ui.Get<Button>(module, "btnAdd").PerformClick();
                Ui.Pick("vip", "V002");
                Ui.Get<ToolStripMenuItem>(module, "menuFromVip").PerformClick();
                // The typed number survives the reload, while the earlier VIP rows are replaced by
                // the new pick. That leaves two rows: the typed number and V002.
                Assert.Equal(2, rows.Rows.Count);
                Assert.Equal(1, rows.Select("mobiletel='13500000000'").Length);
                Assert.Equal("V002", rows.Select("type='VIP'")[0]["vip"]);
            }
        }

        [Fact]
        public void PhoneBookReplacesEveryRowThatIsNotVip_SoLoadingTwiceListsEachNumberOnce()
        {
            using (Ui ui = new Ui(Vips + "INSERT INTO Mobile_MobileInfo VALUES ('13800000001','甲'); INSERT INTO Mobile_MobileInfo VALUES ('13800000002','乙');"))
            {
                SendMessageExForm module = ui.Open<SendMessageExForm>();
                Ui.Pick("vip", "V001");
                Ui.Get<ToolStripMenuItem>(module, "menuFromVip").PerformClick();
                Type(module, "13500000000");
                Ui.Get<Button>(module, "btnAdd").PerformClick();
                // The same two phone-book entries are loaded twice. Each load replaces every
                // non-VIP row, including the typed number, so three rows remain: one VIP and the
                // two book entries.
                for (int i = 0; i < 2; i++)
                {
                    Ui.Pick("cid", "13800000001", "13800000002");
                    Ui.Get<ToolStripMenuItem>(module, "menuFromMobile").PerformClick();
                }
                DataTable rows = Recipients(module);
                Assert.Equal(3, rows.Rows.Count);
                Assert.Equal("乙", rows.Select("mobiletel='13800000002'")[0]["name"]);
                Assert.Equal(1, rows.Select("type='VIP'").Length);
            }
        }

        [Fact]
        public void InsertingDataPutsOnePlaceholderAtTheCursor()
        {
            using (Ui ui = new Ui("INSERT INTO Sms_CustDefine VALUES ('店名','东门店');"))
            {
                SendMessageExForm module = ui.Open<SendMessageExForm>();
                TextBox text = Ui.Get<TextBox>(module, "txtSend");
                text.Text = "您好";
                text.Select(0, 0);
                // Two items are ticked, yet only one placeholder is inserted, and it goes at the
                // cursor, which is at position 0.
                Ui.Pick("项目", "用户姓名", "称谓");
                Ui.Get<ToolStripSplitButton>(module, "btnInsert").PerformButtonClick();
                Assert.Equal("{D:称谓}您好", text.Text);
                text.Select(text.Text.Length, 0);
                Ui.Pick("变量名", "店名");
                // Custom data goes in as {C:name}, at the cursor, which has been moved to the end.
                Ui.Get<ToolStripMenuItem>(module, "btnInsertCustData").PerformClick();
                Assert.Equal("{D:称谓}您好{C:店名}", text.Text);
            }
        }

        [Fact]
        public void SavedTextIsThereAtTheNextOpening()
        {
            using (Ui ui = new Ui())
            {
                SendMessageExForm module = ui.Open<SendMessageExForm>();
                Ui.Get<TextBox>(module, "txtSend").Text = "周末八折";
                Ui.Get<Button>(module, "btnSaveText").PerformClick();
            }
            // This Ui has its own new database file, so the saved text must come back from storage
            // that outlives the first Ui's database.
            using (Ui ui = new Ui())
            {
                Assert.Equal("周末八折", Ui.Get<TextBox>(ui.Open<SendMessageExForm>(), "txtSend").Text);
            }
        }

        [Fact]
        public void TemplateSetsTypeAndText_TheEmptyEntryKeepsTheText()
        {
            using (Ui ui = new Ui("INSERT INTO Sms_MessageTemplate VALUES ('问候','通知','节日快乐');"))
            {
                SendMessageExForm module = ui.Open<SendMessageExForm>();
                ComboBox templates = Ui.Get<ComboBox>(module, "cbSmsTemplate");
                // Choosing a template sets both the SMS type and the text.
                templates.SelectedIndex = 1;
                Assert.Equal("通知", Ui.Get<ComboBox>(module, "cbSmsType").Text);
                Assert.Equal("节日快乐", Ui.Get<TextBox>(module, "txtSend").Text);
                Ui.Get<TextBox>(module, "txtSend").Text = "改过";
                // Going back to the empty entry at index 0 leaves the edited text alone.
                templates.SelectedIndex = 0;
                Assert.Equal("改过", Ui.Get<TextBox>(module, "txtSend").Text);
            }
        }
    }
}
