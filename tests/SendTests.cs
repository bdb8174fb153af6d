/*
 * Runs real sends from the compose screen through the stub gateway. The gateway appends one
 * tab-separated line per delivered message to outbox.txt. Each test reads that file, the
 * recipients' status column, the progress bar and label, and Sms_MsgLog. Open resets the outbox
 * and prepares the form. Send clicks the send button and answers its question, then pumps the
 * message loop until sending has both started and finished.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Dorvitec.Sms.Generic;
using Dorvitec.TCommons;
using Xunit;

namespace Tests
{
    public class SendTests
    {
        /// <summary>
        /// Provider 3 has no account. The tests expect 默认 to use account 20086002. They expect 自动
        /// to use the longest matching prefix: 1390 leads to provider 2's account, and other 139
        /// numbers lead to provider 1's account.
        /// </summary>
        private const string Accounts = "INSERT INTO Sms_Provider VALUES (1,'移动网关'); INSERT INTO Sms_Provider VALUES (2,'联通网关'); INSERT INTO Sms_Provider VALUES (3,'空网关');" +
                                        "INSERT INTO Sms_Account VALUES (1,'10086001','p1',0); INSERT INTO Sms_Account VALUES (2,'20086002','p2',1);" +
                                        "INSERT INTO Sms_AllocateMobile VALUES ('139',1); INSERT INTO Sms_AllocateMobile VALUES ('1390',2);" +
                                        "INSERT INTO Sms_CustDefine VALUES ('店名','东门店'); INSERT INTO Sms_MessageTemplate VALUES ('促销','营销','');";
        /// <summary>
        /// The same file the stub gateway appends to.
        /// </summary>
        private static readonly string Outbox = Path.Combine(Util.GetDirectoryName(), "outbox.txt");

        private static SendMessageExForm Open(Ui ui, string supplier, string text, params string[] rows)
        {
            // Deleted first, so only this test's lines are read back.
            File.Delete(Outbox);
            SendMessageExForm module = ui.Open<SendMessageExForm>();
            // Template 1 sets the type to 营销, which the log's SmsType column is checked against.
            // Its empty text is overwritten below.
            Ui.Get<ComboBox>(module, "cbSmsTemplate").SelectedIndex = 1;
            ToolStripComboBox suppliers = Ui.Get<ToolStripComboBox>(module, "cbSupplier");
            foreach (object item in suppliers.Items)
            {
                if (item.ToString() == supplier) suppliers.SelectedItem = item;
            }
            Ui.Get<TextBox>(module, "txtSend").Text = text;
            // The values fill the grid's columns in order: number, name, title. A trailing comma
            // leaves the title empty.
            foreach (string row in rows) ComposeTests.Recipients(module).Rows.Add(row.Split(','));
            return module;
        }

        /// <summary>
        /// Clicks 开始发送, answers the question, and waits until the sending has run and the buttons are back.
        /// </summary>
        private static void Send(SendMessageExForm module, DialogResult answer = DialogResult.Yes)
        {
            Button stop = Ui.Get<Button>(module, "btnStop");
            bool started = false;
            // btnStop is enabled while sending runs. Waiting only for it to be disabled would
            // return before sending had even begun, so the test also waits for it to have been
            // enabled once.
            stop.EnabledChanged += delegate { started |= stop.Enabled; };
            // Queued before the click, because the confirmation dialog is modal and the click does
            // not return until the dialog is answered.
            Ui.Answer(answer);
            Ui.Get<Button>(module, "btnSend").PerformClick();
            Ui.PumpUntil(() => started && !stop.Enabled);
        }

        private static string[] Sent()
        {
            // The gateway creates the file only when it writes to it, so a missing file means
            // nothing was sent.
            return File.Exists(Outbox) ? File.ReadAllLines(Outbox) : new string[0];
        }

        private static List<string> Numbers(int count, int bad)
        {
            List<string> rows = new List<string>();
            // Numbers run upward from 13900000000. The one at index bad is replaced by 1390000x,
            // which the gateway rejects. Passing -1 makes no number bad.
            for (int i = 0; i < count; i++) rows.Add(i == bad ? "1390000x" : (13900000000 + i).ToString());
            return rows;
        }

        [Fact]
        public void DefaultAccountSendsInBatchesOf100_EachNumberLogged_ABadNumberFailsItsBatch()
        {
            using (Ui ui = new Ui(Accounts))
            {
                // With 250 numbers and the bad one at index 150, batches of 100 work out as
                // follows. Rows 0–99 go out, rows 100–199 all fail together, and rows 200–249 go
                // out. That gives 150 outbox lines, and sent[149] is the 50th number of the last
                // batch.
                SendMessageExForm module = Open(ui, "默认", "{C:店名}开业", Numbers(250, 150).ToArray());
                Send(module);

                string[] sent = Sent();
                Assert.Equal(150, sent.Length);
                Assert.Equal("20086002\t13900000000\t东门店开业", sent[0]);
                Assert.Equal("20086002\t13900000249\t东门店开业", sent[149]);
                DataTable rows = ComposeTests.Recipients(module);
                Assert.Equal("发送成功", rows.Rows[99]["status"]);
                Assert.Equal("号码错误：1390000x", rows.Rows[100]["status"]);
                Assert.Equal("号码错误：1390000x", rows.Rows[199]["status"]);
                Assert.Equal("发送成功", rows.Rows[200]["status"]);
                Assert.Equal(250, Ui.Get<ProgressBar>(module, "progressBar1").Value);
                Assert.Equal("处理了250条信息", Ui.Get<Label>(module, "txtSendInfo").Text);
                DataTable log = ui.Query("SELECT Tel,Succeed,Account,SmsType,Msg,UserNo FROM Sms_MsgLog ORDER BY ID");
                Assert.Equal(250, log.Rows.Count);
                // The failed row is still logged, with Succeed 0 and the text after {C:店名} was
                // filled in. SQLite returns integer columns as long, which is why 0L is used.
                Assert.Equal(new object[] { "13900000100", 0L, "20086002", "营销", "东门店开业", "admin" }, log.Rows[100].ItemArray);
                Assert.Equal(150, log.Select("Succeed=1").Length);
            }
        }

        [Fact]
        public void TextWithRowDataGoesOneByOne_FilledFromItsRow_ABadNumberFailsAlone()
        {
            using (Ui ui = new Ui(Accounts))
            {
                // Placeholders filled from each row force one message per number. The bad number
                // fails only its own row.
                SendMessageExForm module = Open(ui, "默认", "{D:用户姓名}{D:称谓}您好", "13900000001,张三,先生", "1390000x,某人,", "13900000003,李四,女士");
                Send(module);

                Assert.Equal(new[] { "20086002\t13900000001\t张三先生您好", "20086002\t13900000003\t李四女士您好" }, Sent());
                DataTable rows = ComposeTests.Recipients(module);
                Assert.Equal(new object[] { "发送成功", "号码错误：1390000x", "发送成功" }, new[] { rows.Rows[0]["status"], rows.Rows[1]["status"], rows.Rows[2]["status"] });
                DataTable log = ui.Query("SELECT Msg,Succeed,VipName FROM Sms_MsgLog ORDER BY ID");
                // The failed row is logged with its own filled text. Its empty title adds nothing
                // to that text.
                Assert.Equal(new object[] { "某人您好", 0L, "某人" }, log.Rows[1].ItemArray);
            }
        }

        [Fact]
        public void NamedProviderSendsThroughItsAccount_OneWithoutAccountSendsNothing()
        {
            using (Ui ui = new Ui(Accounts))
            {
                SendMessageExForm module = Open(ui, "移动网关", "你好", "13900000001");
                Send(module);
                Assert.Equal(new[] { "10086001\t13900000001\t你好" }, Sent());
            }
            using (Ui ui = new Ui(Accounts))
            {
                SendMessageExForm module = Open(ui, "空网关", "你好", "13900000001");
                // This test pumps a fixed number of rounds instead of calling Send, because Send's
                // wait needs btnStop to have been enabled first.
                Ui.Answer(DialogResult.Yes);
                Ui.Get<Button>(module, "btnSend").PerformClick();
                for (int i = 0; i < 50; i++) Ui.Pump();
                // Nothing is sent and the send and stop buttons are back in their idle state.
                Assert.Empty(Sent());
                Assert.True(Ui.Get<Button>(module, "btnSend").Enabled);
                Assert.False(Ui.Get<Button>(module, "btnStop").Enabled);
            }
        }

        [Fact]
        public void AutomaticSendsEachNumberThroughItsLongestPrefix_AnUnmatchedNumberShowsTheError()
        {
            using (Ui ui = new Ui(Accounts))
            {
                // 13900000001 matches both 139 and 1390, and the longer prefix gives 20086002.
                // 13910000001 matches only 139, giving 10086001. 15000000001 matches nothing.
                SendMessageExForm module = Open(ui, "自动", "你好", "13900000001", "13910000001", "15000000001");
                Send(module);

                Assert.Equal(new[] { "20086002\t13900000001\t你好", "10086001\t13910000001\t你好" }, Sent());
                Assert.Equal("没有与号码15000000001匹配的短信账号", ComposeTests.Recipients(module).Rows[2]["status"]);
                DataTable log = ui.Query("SELECT Account FROM Sms_MsgLog ORDER BY ID");
                // The unmatched number is still logged, with an empty account string.
                Assert.Equal(new object[] { "20086002", "10086001", "" }, new[] { log.Rows[0][0], log.Rows[1][0], log.Rows[2][0] });
            }
        }

        [Fact]
        public void SendingDisablesHeaderListButtonsAndSendButEnablesStop_EmptyTextOrNoSendsNothing()
        {
            using (Ui ui = new Ui(Accounts))
            {
                SendMessageExForm module = Open(ui, "默认", "  ", "13900000001");
                // No answer is queued yet, so this first click must not open a dialog while the
                // text is blank.
                Ui.Get<Button>(module, "btnSend").PerformClick();
                Ui.Get<TextBox>(module, "txtSend").Text = "你好";
                // Answering No to the question cancels the send.
                Ui.Answer(DialogResult.No);
                Ui.Get<Button>(module, "btnSend").PerformClick();
                for (int i = 0; i < 20; i++) Ui.Pump();
                Assert.Empty(Sent());

                string during = null;
                // Captures the control states once, at the first progress-label change during
                // sending.
                Ui.Get<Label>(module, "txtSendInfo").TextChanged += delegate
                {
                    during = during ?? string.Join(",", Ui.Get<Panel>(module, "panelHeader").Enabled, Ui.Get<ToolStripItem>(module, "btnLoad").Enabled, Ui.Get<ToolStripItem>(module, "btnRemove").Enabled,
                                                   Ui.Get<ToolStripItem>(module, "btnClear").Enabled, Ui.Get<Button>(module, "btnSend").Enabled, Ui.Get<Button>(module, "btnStop").Enabled);
                };
                Send(module);
                // The list can't change under a send: a row deleted during a batch send left another number unsent but logged as sent.
                Assert.Equal("False,False,False,False,False,True", during);
                // After sending, the list controls and the send button are enabled again.
                Assert.True(Ui.Get<Panel>(module, "panelHeader").Enabled && Ui.Get<ToolStripItem>(module, "btnRemove").Enabled && Ui.Get<Button>(module, "btnSend").Enabled);
                Assert.Single(Sent());
            }
        }

        [Theory]
        [InlineData("默认", "{D:用户姓名}", 1)]
        [InlineData("自动", "你好", 1)]
        [InlineData("默认", "你好", 100)]
        public void StopEndsTheSending_WhatWentOutIsCountedAndLogged(string supplier, string text, int stopAt)
        {
            using (Ui ui = new Ui(Accounts))
            {
                SendMessageExForm module = Open(ui, supplier, text, Numbers(250, -1).ToArray());
                Ui.Get<Label>(module, "txtSendInfo").TextChanged += delegate(object sender, System.EventArgs e)
                {
                    if (((Label)sender).Text != "处理了" + stopAt + "条信息") return;
                    Ui.Answer(DialogResult.Yes);
                    Ui.Get<Button>(module, "btnStop").PerformClick();
                };
                Send(module);

                Assert.Equal(stopAt, Sent().Length);
                Assert.Equal(stopAt, ui.Query("SELECT ID FROM Sms_MsgLog").Rows.Count);
                Assert.Equal(stopAt, ComposeTests.Recipients(module).Select("status='发送成功'").Length);
                Assert.Equal(stopAt, Ui.Get<ProgressBar>(module, "progressBar1").Value);
            }
        }
    }
}
