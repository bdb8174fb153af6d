/*
 * Lets a user build a list of recipients in a grid, write one text that may hold placeholders, and
 * send it by SMS on a background thread, logging each recipient that is handled. The grid is bound
 * to a DataTable created in InitGridView. Loading from the VIP or mobile address books, adding
 * numbers by hand and removing rows all edit that table, and the send routines read it.
 * btnSend_Click copies the type, the text and the chosen provider into fields, then starts either
 * sendMessage or SendMessageByPreMobileNo on a new thread. Those workers update the progress bar,
 * button states and row status through Invoke wrappers, and they share the isStop flag with the
 * Stop button. {C:name} placeholders are filled from Sms_CustDefine once per send, and {D:header}
 * placeholders are filled per row from that row's values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO;
using Dorvitec.TCommons;
using Dorvitec.TIDataAccess;
using Dorvitec.TInterface;
using Dorvitec.Sms;
using Dorvitec.Sms.Utils;
using Dorvitec.TControls;
using Dorvitec.TComponents;

namespace Dorvitec.Sms.Generic
{
    public partial class SendMessageExForm : UserControl,IMyModule
    {
        /// <summary>
        /// Name of a helper column. If the grid has a column with this name, localeGridView hides
        /// it, which also keeps it out of the header list that btnInsertVipData offers.
        /// </summary>
        private const string TempColumnName="ADE1AB1C264C43A98E55C63FA42E3DA3";

        private IMyApplication application;
        /// <summary>
        /// Supplies DataAccess and User to almost every database step here. It must be set before
        /// the control loads, because SendMessage_Load already queries through it.
        /// </summary>
        public IMyApplication MyApplication
        {
            get { return application; }
            set { application = value; }
        }

        /// <summary>
        /// Characters per message for mobile and for the other kind of phone, set by InitOther.
        /// While they are still zero, txtSend_TextChanged skips the division so that it cannot
        /// divide by zero.
        /// </summary>
        private int _MobileWordCount;
        private int _PhoneWordCount;
        /// <summary>
        /// Snapshots taken on the UI thread in btnSend_Click, so the worker thread does not have to
        /// read the combo boxes or the text box.
        /// </summary>
        private string _SmsType;
        private string _SmsText;
        private SmsProvider _SmsProvider;

        /// <summary>
        /// Placeholders are the mobile and the other phone character limits, in that order, as
        /// InitOther passes them.
        /// </summary>
        private static string SmsNoteFormat = "注:移动、联通每条短信{0}个字，小灵通每条短信{1}个字。";
        /// <summary>
        /// Placeholders are the character count, then the estimated mobile segments, then the
        /// estimated segments for the other phone type, as computed in txtSend_TextChanged.
        /// </summary>
        private static string SendInfoFormat = "短信共{0}个字,手机用户估计将分{1}段发送,小灵通用户估计将分{2}段发送。";
        /// <summary>
        /// True while idle. A worker sets it to false when it starts and back to true in its
        /// finally block, and Stop sets it to true to ask the worker to quit.
        /// </summary>
        private bool isStop = true;

        /// <summary>
        /// These handlers are attached here rather than in the designer file. Load runs
        /// SendMessage_Load once the control is first shown.
        /// </summary>
        public SendMessageExForm()
        {
            InitializeComponent();
            this.txtSend.TextChanged += new EventHandler(txtSend_TextChanged);
            this.txtMobileNo.KeyPress+=new KeyPressEventHandler(txtMobileNo_KeyPress);
            this.Load += new EventHandler(SendMessage_Load);
        }
        /// <summary>
        /// The order matters. The grid table must exist before anything adds rows. InitContent may
        /// set txtSend.Text before InitOther has read the limits, so the first estimate uses zero
        /// limits. Any exception skips the remaining steps and is shown in a message box, so a
        /// failure in an earlier step can leave the supplier list empty.
        /// </summary>
        private void SendMessage_Load(object sender, EventArgs e)
        {
            try
            {
                InitGridView();
                InitContent();
                InitSmsType();
                InitSmsTemplate();
                InitOther();
                InitSmsProvider();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        private void InitOther()
        {
            // The instance is made only to read the two per-message character limits. It is not
            // used for sending.
            ISms sms=Common.NewSms(false);
            _MobileWordCount = sms.GetMobileWordCount();
            _PhoneWordCount = sms.GetPhoneWordCount();
            // Rewrites the red note so that it shows the limits the SMS object reports instead of
            // the numbers from the designer.
            lblNote.Text = string.Format(SmsNoteFormat, _MobileWordCount,_PhoneWordCount);
        }
        private void txtMobileNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Pressing Enter in the number box has the same effect as clicking Add.
            if (e.KeyChar.Equals('\r'))
            {
                btnAdd_Click(btnAdd, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Estimates the number of segments for each phone type with a ceiling division. Example:
        /// 130 characters with a mobile limit of 60 gives 130/60 = 2, and 2*60 = 120 &lt; 130
        /// raises it to 3. With a limit of 35, 130/35 = 3 and 105 &lt; 130 raises it to 4.
        /// </summary>
        private void txtSend_TextChanged(object sender, EventArgs e)
        {
            int count = (sender as TextBox).Text.Length;

            int cp;
            if (_MobileWordCount == 0)
            {
                cp = 0;
            }
            else
            {
                cp = count / _MobileWordCount;
            }

            int cc;
            if (_PhoneWordCount == 0)
            {
                cc = 0;
            }
            else
            {
                cc = count / _PhoneWordCount;
            }

            // When a limit is still zero, cp stays 0 and 0 < count turns it into 1, so any
            // non-empty text shows one segment. Empty text shows 0.
            if (cp * _MobileWordCount < count) cp++;
            if (cc * _PhoneWordCount < count) cc++;

            lblSendInfo.Text = string.Format(SendInfoFormat, count, cp, cc);
        }
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Clear drops every row from the bound table, including rows from either address book.
            DataTable dataTable=(DataTable)this.dataGridView1.DataSource;
            dataTable.Clear();
        }
        private void btnRemove_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow dr in this.dataGridView1.SelectedRows)
            {
                // Deleting the bound row takes the number out of the table that is sent; under
                // Mono, Rows.Remove only takes it off the grid.
                ((DataRowView)dr.DataBoundItem).Delete();
            }
        }
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Input is trimmed, and blank input adds nothing.
            string MobileNo =this.txtMobileNo.Text.Trim();
            if (MobileNo.Equals("")) return;

            DataTable dataTable = (DataTable)dataGridView1.DataSource;
            // Doubling single quotes keeps the Select filter valid. For example, 13'8 becomes
            // mobiletel='13''8'. If the number is already listed, nothing is added.
            DataRow[] drs = dataTable.Select("mobiletel='" + MobileNo.Replace("'", "''") + "'");
            if (drs.Length >= 1) return;

            DataRow newDr = dataTable.NewRow();
            // Only the number is set. type stays null, so the next load from the mobile book
            // removes rows added by hand.
            newDr["mobiletel"] = MobileNo;
            dataTable.Rows.Add(newDr);
        }
        private void menuFromVip_Click(object sender, EventArgs e)
        {
            // A plain Form is created to host the VIP selector. The list is changed only if the
            // dialog returns OK.
            Form form = new Form();

            SelectVIP selectVIP = new SelectVIP();
            selectVIP.UseRight = true;
            selectVIP.UserNo=MyApplication.User;
            if (selectVIP == null) return;

            form.Text = this.menuFromVip.Text;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.SetBounds(0, 0, selectVIP.Width, selectVIP.Height);
            form.Controls.Add(selectVIP);
            selectVIP.Dock = DockStyle.Fill;

            if (DialogResult.OK != form.ShowDialog()) return;


            DataTable dataTable = (DataTable)dataGridView1.DataSource;

            // Each VIP load replaces the previous VIP rows instead of adding to them. Rows that
            // are not VIP are kept. Nothing in this class calls AcceptChanges, so the rows are in
            // the Added state and Delete takes them out of Rows at once.
            DataRow[] oldrows = dataTable.Select("type='VIP'");
            foreach (DataRow dr in oldrows)
            {
                dr.Delete();
            }

            DataRow[] drs = selectVIP.SelectedRows;
            if (drs == null) return;
            foreach (DataRow newDr in drs)
            {
                object obj = newDr["mobiletel"];
                // VIP records with no mobile number are skipped.
                if (obj == System.DBNull.Value || obj == null || string.IsNullOrEmpty(((string)obj))) continue;

                DataRow dr = dataTable.NewRow();
                dr["mobiletel"] = newDr["mobiletel"];
                dr["name"] = newDr["name"];

                obj = newDr["sex"];
                string sex = "";
                if (obj == System.DBNull.Value || obj == null)
                {
                    sex = "";
                }
                else
                {
                    sex = (string)obj;
                }
                // A sex of 男 gives the title 先生 and 女 gives 女士. Null or any other value leaves the
                // title empty.
                switch (sex)
                {
                    case "男":
                        dr["title"] = "先生";
                        break;
                    case "女":
                        dr["title"] = "女士";
                        break;
                    default:
                        dr["title"] = "";
                        break;
                }

                // The VIP tag is what the two address-book loads filter on when they decide which
                // rows to replace.
                dr["type"] = "VIP";
                dr["vip"] = newDr["vip"];
                dataTable.Rows.Add(dr);
            }
        }
        private void menuFromMobile_Click(object sender, EventArgs e)
        {
            Form form = new Form();

            // The selected contacts come back with the number in cid and the name in cname. Their
            // type is left null, like numbers added by hand.
            SelectMobile selectMobile = new SelectMobile();
            if (selectMobile == null) return;

            form.Text=this.menuFromMobile.Text;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.SetBounds(0, 0, selectMobile.Width, selectMobile.Height);
            form.Controls.Add(selectMobile);
            selectMobile.Dock = DockStyle.Fill;

            if (DialogResult.OK != form.ShowDialog()) return;

            DataTable dataTable = (DataTable)dataGridView1.DataSource;

            // Loading from the mobile book replaces every row that is not VIP, including numbers
            // typed by hand. Rows with a null type need the IS NULL test, as "<>" does not match them.
            DataRow[] oldrows = dataTable.Select("type IS NULL OR type<>'VIP'");
            foreach (DataRow dr in oldrows)
            {
                dr.Delete();
            }

            DataRow[] drs = selectMobile.SelectedRows;
            if (drs == null) return;
            
            foreach (DataRow newDr in drs)
            {
                // Contacts with no number are skipped.
                object obj = newDr["cid"];
                if (obj == System.DBNull.Value || obj == null || string.IsNullOrEmpty(((string)obj))) continue;

                DataRow dr = dataTable.NewRow();
                dr["mobiletel"] = newDr["cid"];
                dr["name"] = newDr["cname"];
                dataTable.Rows.Add(dr);
            }
        }
        private void btnSend_Click(object sender, EventArgs e)
        {
            // Text that is blank or only whitespace sends nothing.
            if (this.txtSend.Text.Trim().Equals("")) return;

            if (DialogResult.Yes != MessageBox.Show("确定要给选定的用户发送信息吗？", "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) return;

            // The controls are read here on the UI thread; the sending thread reads these fields.
            _SmsType = this.cbSmsType.Text;
            _SmsText = this.txtSend.Text;
            // InitSmsProvider selects the default entry, so after a successful load an item is
            // always selected.
            SmsProvider provider = (SmsProvider)cbSupplier.SelectedItem;
            _SmsProvider = provider;
            // The Automatic entry, with ID -2, uses SendMessageByPreMobileNo. Every other entry
            // uses sendMessage, which picks an account by provider ID.
            if (provider.ID == -2)
            {
                System.Threading.Thread sendThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.SendMessageByPreMobileNo));
                sendThread.Start();
            }
            else
            {
                System.Threading.Thread sendThread = new System.Threading.Thread(new System.Threading.ThreadStart(this.sendMessage));
                sendThread.Start();
            }
        }
        private void btnStop_Click(object sender, EventArgs e)
        {
            if (DialogResult.Yes != MessageBox.Show("确定要停止发送信息吗？", "提示信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) return;
            // This only sets a flag. The worker thread checks it before each per-recipient send
            // and between batches.
            isStop = true;
        }

        private void btnInsertVipData_Click(object sender, EventArgs e)
        {
            // Builds a one-column list of the visible grid header texts. These headers are the
            // names that {D:} placeholders use.
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("项目");

            foreach (DataGridViewColumn column in dataGridView1.Columns)
            {
                if (column.Visible)
                {
                    dataTable.Rows.Add(new object[] { column.HeaderText});
                }
            }

            dataTable.Columns.Add("F86A9743E725447C95ED8033A00003D2", typeof(bool));
            // A bool column is added and moved to position 0. This shifts the header text to index
            // 1, which is why drs[0][1] is read below.
            dataTable.Columns[dataTable.Columns.Count-1].SetOrdinal(0);

            Dorvitec.TControls.SelectItem selectItem=new Dorvitec.TControls.SelectItem();
            selectItem.DataSource=dataTable;
            selectItem.IsSingleSelect=true;
            Form form = Dorvitec.TControls.CommonForm.NewForm(selectItem, "插入VIP数据");
            if (DialogResult.OK == form.ShowDialog())
            {
                DataRow[] drs = selectItem.SelectedRows;
                if (drs.Length >= 1)
                {
                    // The doubled braces print literal braces. For example, picking 用户姓名 pastes
                    // {D:用户姓名} at the caret in place of any selected text.
                    string str = string.Format("{{D:{0}}}", drs[0][1]);
                    this.txtSend.Paste(str);
                }
            }
        }
        private void btnInsertCustData_Click(object sender, EventArgs e)
        {
            IDataAccess dataAccess=this.MyApplication.DataAccess;
            // The aliases only rename the columns for display. After the bool column is moved to
            // the front, index 1 holds VarName.
            DataTable dataTable=dataAccess.ExecuteQueryDataTable("SELECT VarName 变量名,Data 对应数据 FROM Sms_CustDefine");
            dataTable.Columns.Add("F86A9743E725447C95ED8033A00003D2", typeof(bool));
            dataTable.Columns[dataTable.Columns.Count-1].SetOrdinal(0);

            Dorvitec.TControls.SelectItem selectItem = new Dorvitec.TControls.SelectItem();
            selectItem.DataSource = dataTable;
            selectItem.IsSingleSelect = true;
            Form form = Dorvitec.TControls.CommonForm.NewForm(selectItem, "插入自定义数据");
            if (DialogResult.OK == form.ShowDialog())
            {
                DataRow[] drs = selectItem.SelectedRows;
                if (drs.Length >= 1)
                {
                    // Pastes {C:VarName}. ParseText replaces it with the matching Data value when
                    // a send starts.
                    string str = string.Format("{{C:{0}}}", drs[0][1]);
                    this.txtSend.Paste(str);
                }
            }
        }
        /// <summary>
        /// 保存短信内容
        /// </summary>
        private void btnSaveText_Click(object sender, EventArgs e)
        {
            // Overwrites content.txt in the directory from Util.GetDirectoryName with the current
            // text. InitContent reads the same file back on the next load.
            StreamWriter sw = new StreamWriter(string.Format("{0}\\content.txt", Util.GetDirectoryName()), false);
            sw.Write(this.txtSend.Text);
            sw.Close();
        }
        private void btnLoad_ButtonClick(object sender, EventArgs e)
        {
            // Clicking the main part of the split button opens the same drop-down as its arrow.
            btnLoad.ShowDropDown();
        }

        private void cbSmsTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string Name = cbSmsTemplate.Text;
                // The type list is cleared first. It is filled only here, so _SmsType is empty
                // unless the chosen template has a Type.
                cbSmsType.Items.Clear();
                // The blank first row from InitSmsTemplate lands here, so choosing it loads
                // nothing and leaves the text as it is.
                if (string.IsNullOrEmpty(Name)) return;

                IDataAccess dataAccess = MyApplication.DataAccess;
                DataAccessStruct.CommandStruct cs = new DataAccessStruct.CommandStruct();
                cs.CommandText = "SELECT Type,Content FROM Sms_MessageTemplate WHERE Name=@Name";
                cs.CommandType = CommandType.Text;
                // The name is passed as a parameter rather than joined into the SQL.
                cs.Parameters = new IDataParameter[1] { dataAccess.AddParameter("@Name", DataAccessStruct.DataType.adVarChar) };
                cs.Parameters[0].Value = Name;
                DataTable dataTable = dataAccess.ExecuteQueryDataTable(cs);
                if (dataTable == null || dataTable.Rows.Count <= 0)
                {
                    return;
                }

                // Only the first matching template is used. Its Type becomes the single item in
                // the type list and is selected.
                object obj = dataTable.Rows[0][0];
                if (obj != DBNull.Value && obj != null)
                {
                    cbSmsType.Items.Add(obj.ToString());
                    cbSmsType.SelectedIndex = 0;
                }

                obj = dataTable.Rows[0][1];
                if (obj != DBNull.Value && obj != null)
                {
                    // Replacing the text fires txtSend_TextChanged, so the segment estimate
                    // follows the template.
                    this.txtSend.Text = obj.ToString();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void InitSmsTemplate()
        {
            IDataAccess dataAccess = MyApplication.DataAccess;
            // The UNION ALL adds one row with an empty name. ORDER BY applies to the whole union,
            // and the empty string sorts ahead of the real names, so the first item means no
            // template.
            DataTable dataTable = dataAccess.ExecuteQueryDataTable("SELECT CAST('' AS VARCHAR(50)) Name UNION ALL SELECT Name FROM Sms_MessageTemplate ORDER BY Name");
            this.cbSmsTemplate.DataSource = dataTable;
            this.cbSmsTemplate.DisplayMember = "Name";
        }

        private void InitSmsProvider()
        {
            // ID -1 is the default entry and starts selected. sendMessage maps it to the account
            // with IsDefault=1.
            SmsProvider provider = new SmsProvider();
            provider.ID = -1;
            provider.Name = "默认";
            cbSupplier.Items.Add(provider);
            cbSupplier.SelectedItem = provider;

            // ID -2 is the Automatic entry. btnSend_Click sends it through
            // SendMessageByPreMobileNo.
            SmsProvider provider2 = new SmsProvider();
            provider2.ID = -2;
            provider2.Name = "自动";
            cbSupplier.Items.Add(provider2);

            IDataAccess dataAccess = MyApplication.DataAccess;

            // Providers from the database follow the two fixed entries. sendMessage looks up their
            // accounts by ProviderID.
            SmsProvider[] ps = Common.GetSmsProvider(dataAccess);
            foreach (SmsProvider p in ps)
            {
                cbSupplier.Items.Add(p);
            }
        }
        private void InitSmsType()
        {
        }
        /// <summary>
        /// 判断短信是否专门为每个用户定制
        /// </summary>
        private bool isSendSingle(string str)
        {
            // Any {D: placeholder makes the send per recipient, because each row then gets its own
            // text.
            int index = str.IndexOf("{D:");
            return index != -1;
        }
        private delegate void ResetProgressMathod(int maximum);
        /// <summary>
        /// Runs on the UI thread. It clears the bar and the counter label before a send.
        /// </summary>
        private void resetProgress(int maximum)
        {
            this.progressBar1.Value = 0;
            this.progressBar1.Maximum = maximum;
            this.txtSendInfo.Text = "";
        }
        private void ResetProgress(int maximum)
        {
            ResetProgressMathod resetProgress = new ResetProgressMathod(this.resetProgress);
            // Invoke blocks the worker thread until the UI thread has run the reset.
            this.Invoke(resetProgress, maximum);
        }
        private delegate void ProcessMathod(int sendCount);
        private void process(int sendCount)
        {
            // The value stays within the maximum, because count never goes past the row count
            // given to ResetProgress.
            this.progressBar1.Value = sendCount;

            string info = "处理了{0}条信息";
            this.txtSendInfo.Text = string.Format(info, sendCount);
        }
        private void Process(int sendCount)
        {
            ProcessMathod processMathod = new ProcessMathod(this.process);
            this.Invoke(processMathod, sendCount);
        }
        private delegate void SetEnabledMathod();
        private void refreshSate()
        {
            // While a send runs (isStop false) the recipient header, the buttons that change the
            // list, and Send are disabled and only Stop can be used.
            this.panelHeader.Enabled = isStop;
            this.btnLoad.Enabled = isStop;
            this.btnRemove.Enabled = isStop;
            this.btnClear.Enabled = isStop;
            this.btnSend.Enabled = isStop;
            this.btnStop.Enabled = !isStop;
        }
        private void RefreshState()
        {
            SetEnabledMathod setEnabledMathod = new SetEnabledMathod(this.refreshSate);
            // Called when a send starts, after isStop has become false, and again in every
            // worker's finally block, so the controls are enabled again after a stop or an error.
            this.Invoke(setEnabledMathod);
        }
        private delegate void SetStatusMathod(DataRow dr, string status);
        private void setStatus(DataRow dr, string status)
        {
            // Writing the bound column refreshes the grid's status cell.
            dr["status"] = status;
        }
        private void SetStatus(DataRow dr, string status)
        {
            // The status column is bound to the grid, so it too is written on the UI thread.
            this.Invoke(new SetStatusMathod(this.setStatus), dr, status);
        }
        private void InitGridView()
        {
            // All six columns are strings. The grid creates its columns from this table, so grid
            // column names match the table column names, which ParseDynamicText and localeGridView
            // rely on.
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("mobiletel",typeof(string));
            dataTable.Columns.Add("name", typeof(string));
            dataTable.Columns.Add("title", typeof(string));
            dataTable.Columns.Add("type", typeof(string));
            dataTable.Columns.Add("vip", typeof(string));
            dataTable.Columns.Add("status", typeof(string));
            dataGridView1.DataSource = dataTable;
            this.localeGridView();
        }
        private void locale()
        {
            SendInfoFormat = "短信共{0}个字,手机用户估计将分{1}段发送,小灵通用户估计将分{2}段发送。";
        }
        private void localeGridView()
        {
            // Sets the display headers. Because {D:} keys are built from these header texts,
            // changing one here renames the placeholder users must type.
            if (this.dataGridView1.Columns.Count >= 1)
            {
                if (this.dataGridView1.Columns.Contains("mobiletel"))
                {
                    this.dataGridView1.Columns["mobiletel"].HeaderText = "手机号码";
                }
                if (this.dataGridView1.Columns.Contains("name"))
                {
                    this.dataGridView1.Columns["name"].HeaderText = "用户姓名";
                }
                if (this.dataGridView1.Columns.Contains("title"))
                {
                    this.dataGridView1.Columns["title"].HeaderText = "称谓";
                }
                if (this.dataGridView1.Columns.Contains("type"))
                {
                    this.dataGridView1.Columns["type"].HeaderText = "类型";
                }
                if (this.dataGridView1.Columns.Contains("vip"))
                {
                    this.dataGridView1.Columns["vip"].HeaderText = "VIP卡号";
                }
                if (this.dataGridView1.Columns.Contains("status"))
                {
                    this.dataGridView1.Columns["status"].HeaderText = "短信状态";
                }

                if (this.dataGridView1.Columns.Contains(TempColumnName))
                {
                    this.dataGridView1.Columns[TempColumnName].Visible = false;
                }
            }
        }
        private string ParseText(string str)
        {
            // Text without {C: is returned unchanged and the database is not queried.
            int index = str.IndexOf("{C:");
            if (index == -1) return str;
            //自定义信息
            IDataAccess dataAccess = application.DataAccess;
            // Every defined variable is replaced, once per send. Example: a VarName of shop with
            // Data X turns {C:shop} into X. A {C:} placeholder with no matching name is left as it
            // is.
            DataTable dataTable = dataAccess.ExecuteQueryDataTable("SELECT VarName,Data FROM Sms_CustDefine");
            foreach (DataRow dr in dataTable.Rows)
            {
                string var = string.Format("{{C:{0}}}", dr[0]);
                str = str.Replace(var, dr[1].ToString());
            }
            return str;
        }
        private string ParseDynamicText(string str, DataRow dr)
        {
            // Text without {D: is returned unchanged.
            int index = str.IndexOf("{D:");
            if (index == -1) return str;

            foreach (DataColumn dc in dr.Table.Columns)
            {
                // Each table column is matched to the grid column of the same name, and the key is
                // built from that column's header. For example, name becomes {D:用户姓名}.
                string key = string.Format("{{D:{0}}}", dataGridView1.Columns[dc.ColumnName].HeaderText);
                object value = dr[dc];
                // Null values become empty strings, and values are trimmed, so a placeholder for a
                // missing title disappears.
                if (value == DBNull.Value || value == null) value = "";
                str = str.Replace(key, value.ToString().Trim());
            }
            return str;
        }
        private ArrayList SplitText(string str, int count)
        {
            ArrayList arrText = new ArrayList();
            int length = str.Length;
            if (length <= count)
            {
                arrText.Add(str);
                return arrText;
            }
            int cv = length / count;
            for (int i = 1; i <= cv; i++)
            {
                string cutStr = str.Substring(0, count);
                arrText.Add(cutStr);
                str = str.Remove(0, count);
            }
            if (!string.IsNullOrEmpty(str))
            {
                arrText.Add(str);
            }
            return arrText;
        }
        private void sendMessage()
        {
            try
            {
                // If it returns here, isStop is never cleared, but the finally block still runs
                // RefreshState, so the controls stay enabled.
                if (_SmsProvider == null) return;

                IDataAccess dataAccess = MyApplication.DataAccess;

                SmsProvider provider = _SmsProvider;

                ISms sms;

                StringBuilder sql = new StringBuilder();
                // Only one account is used. For the default entry it is the first account marked
                // IsDefault=1; otherwise it is one account for the chosen provider ID.
                sql.AppendLine("SELECT TOP 1 a.ProviderID,a.UserNo,a.Password FROM Sms_Account a");
                if (provider.ID == -1)
                {
                    sql.AppendLine("WHERE a.IsDefault=1");
                }
                else
                {
                    sql.AppendLine("WHERE a.ProviderID=@ProviderID");
                }


                DataAccessStruct.CommandStruct cs = new DataAccessStruct.CommandStruct();

                cs.CommandText = sql.ToString();
                cs.CommandType = CommandType.Text;
                cs.Parameters = new IDataParameter[1] { dataAccess.AddParameter("ProviderID", DataAccessStruct.DataType.adInt) };
                cs.Parameters[0].Value = provider.ID;
                DataTable dataTable = dataAccess.ExecuteQueryDataTable(cs);
                // If no account matches, the method returns without a message and without sending.
                if (dataTable.Rows.Count <= 0) return;

                DataRow accountRow = dataTable.Rows[0];
                string UserNo = accountRow["UserNo"].ToString();
                // The stored password goes through Configuration.Encrypt with a fixed key before
                // it is passed to Common.NewSms.
                string Password = Configuration.Encrypt(accountRow["Password"].ToString(),"ENCRYPTION_KEY_PLACEHOLDER");

                int providerID=-1;
                // If the text does not parse, TryParse sets providerID to 0, so the -1 initial
                // value is replaced in either case.
                int.TryParse(accountRow["ProviderID"].ToString(),out providerID);
                sms = Common.NewSms(dataAccess, providerID, UserNo, Password, true);

                // Cleared before RefreshState, so the refresh disables the list controls and
                // enables Stop.
                isStop = false;
                // {C:} data is substituted before the mode check, so the check sees the text with
                // the custom data already filled in.
                string strText = ParseText(_SmsText);
                DataTable dtSend = (DataTable)dataGridView1.DataSource;
                bool isSingle = isSendSingle(strText);
                ResetProgress(dtSend.Rows.Count);
                RefreshState();
                if (!isSingle)
                {
                    int count = 0;
                    // Number of batches of 100, rounded up. For 250 rows, 250/100 = 2 and 200 <
                    // 250 raises it to 3, covering rows 0-99, 100-199 and 200-249. For exactly 100
                    // rows it is 1. With no rows it is still 1, so one pass runs with an empty
                    // list.
                    int time = dtSend.Rows.Count / 100;
                    if (time <= 0) time = 1;
                    if (time * 100 < dtSend.Rows.Count) time++;
                    for (int i = 0; i < time; i++)
                    {
                        // In batch mode, Stop is checked only between batches, so a batch that has
                        // started is always sent and logged.
                        if (isStop) break;
                        //读取100条记录发送一次
                        List<string> tels = new List<string>();
                        for (int j = i * 100; j < (i + 1) * 100; j++)
                        {
                            if (j >= dtSend.Rows.Count) break;

                            DataRow dr = dtSend.Rows[j];
                            tels.Add(dr["mobiletel"].ToString());
                        }

                        //执行数据发送
                        string errText = string.Empty;
                        // A failed send does not end the loop. Its message becomes the status of
                        // every row in that batch.
                        try
                        {
                            // Initialize and Login are repeated for each batch only when needed,
                            // so a failed login is tried again on the next batch.
                            if (!sms.IsInitialized) sms.Initialize();
                            if (!sms.IsLogin) sms.Login();

                            sms.SendMessage(tels, strText, "");
                        }
                        catch (Exception ex)
                        {
                            errText = ex.Message;
                        }


                        //更新信息结果
                        for (int j = i * 100; j < (i + 1) * 100; j++)
                        {
                            if (j >= dtSend.Rows.Count) break;

                            DataRow dr = dtSend.Rows[j];
                            // SetStatus runs synchronously through Invoke, so reading dr["status"]
                            // just below returns the value written here.
                            SetStatus(dr, string.IsNullOrEmpty(errText) ? "发送成功" : errText);

                            // One log record is written per recipient. Each record of the batch
                            // carries the same shared text and success flag.
                            SmsUtils.MsgLog msgLog = new SmsUtils.MsgLog();
                            msgLog.user = MyApplication.User;
                            msgLog.tel = dr["mobiletel"].ToString();
                            msgLog.vip = SmsUtils.ParseString(dr["vip"]);
                            msgLog.vipName = SmsUtils.ParseString(dr["name"]);
                            msgLog.msg = strText;
                            msgLog.succeed = string.IsNullOrEmpty(errText);
                            msgLog.smsType = _SmsType;
                            msgLog.status = dr["status"].ToString();
                            msgLog.account = sms.Account;
                            SmsUtils.WriteMsgLog(dataAccess, msgLog);
                        }
                        // Adds the real size of the batch, so the last, short batch brings the
                        // progress up to the row count exactly.
                        count += tels.Count;
                        this.Process(count);
                    }
                }
                else
                {
                    int count = 0;
                    foreach (DataRow dr in dtSend.Rows)
                    {
                        // Stop is checked before the send, so every message that goes out is
                        // counted, given a status and logged.
                        if (isStop) break;
                        string tel = dr["mobiletel"].ToString();
                        // Each row gets its own text, with {D:} placeholders filled from that row.
                        string text = ParseDynamicText(strText, dr);
                        //执行数据发送
                        string errText=string.Empty;
                        try
                        {
                            if (!sms.IsInitialized) sms.Initialize();
                            if (!sms.IsLogin) sms.Login();

                            // Each recipient has its own try, so one failure is recorded on that
                            // row and sending goes on with the next.
                            sms.SendMessage(tel, text, "");
                        }
                        catch(Exception ex)
                        {
                            errText = ex.Message;
                        }


                        count++;
                        this.Process(count);
                        //更新信息结果
                        SetStatus(dr, string.IsNullOrEmpty(errText)?"发送成功":errText);

                        SmsUtils.MsgLog msgLog=new SmsUtils.MsgLog();
                        msgLog.user=MyApplication.User;
                        msgLog.tel=tel;
                        msgLog.vip=SmsUtils.ParseString(dr["vip"]);
                        msgLog.vipName = SmsUtils.ParseString(dr["name"]);
                        msgLog.msg=text;
                        msgLog.succeed=string.IsNullOrEmpty(errText);
                        msgLog.smsType=_SmsType;
                        msgLog.account = sms.Account;
                        msgLog.status = dr["status"].ToString();
                        SmsUtils.WriteMsgLog(dataAccess,msgLog);
                    }
                }

                // Logout and Uninitialize run only when the loop ends without an uncaught
                // exception. A stop or a break still reaches them.
                if (sms.IsLogin) sms.Logout();
                if (sms.IsInitialized) sms.Uninitialize();
            }
            catch (System.Exception ex)
            {
                // Errors outside the per-send try blocks, such as a failed account query or log
                // write, end the send and are shown from the worker thread.
                MessageBox.Show(ex.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                // Set in every case, so Send is enabled again and Stop is disabled.
                isStop = true;
                RefreshState();
            }
        }
        private void InitContent()
        {
            // This is the file that btnSaveText_Click writes. If it is missing, the text box keeps
            // its current contents.
            string fileName = string.Format("{0}\\content.txt", Util.GetDirectoryName());
            if (!File.Exists(fileName)) return;

            StreamReader sr = new StreamReader(fileName);
            // Setting Text fires txtSend_TextChanged, which updates the segment estimate.
            this.txtSend.Text = sr.ReadToEnd();
            sr.Close();
        }
        private void sendMessageEx()
        {
            try
            {
                if (cbSupplier.SelectedItem == null) return;

                IDataAccess dataAccess=this.MyApplication.DataAccess;

                Dictionary<string,ISms> dicSms=new Dictionary<string, ISms>();
                DataTable dataTable = dataAccess.ExecuteQueryDataTable("SELECT a.PreMobileNo,a.ProviderID,b.UserNo,b.Password FROM Sms_AllocateMobile a\n"+
                                        "INNER JOIN Sms_Account b ON a.ProviderID=b.ProviderID");
                foreach (DataRow dr in dataTable.Rows)
                {
                    string num = dr["PreMobileNo"].ToString();
                    int provider;int.TryParse(dr["ProviderID"].ToString(),out provider);
                    string userNo = dr["UserNo"].ToString();
                    string password = Dorvitec.TCommons.Configuration.Encrypt(dr["Password"].ToString(), "ENCRYPTION_KEY_PLACEHOLDER");

                    dicSms[num] = Common.NewSms(dataAccess, provider, userNo, password, true);
                }

                DataTable dtSend = (DataTable)dataGridView1.DataSource;
                isStop = false;
                string strText = ParseText(txtSend.Text);
                bool isSingle = isSendSingle(strText);
                ResetProgress(dtSend.Rows.Count);
                RefreshState();
                List<SmsUtils.MsgLog> msgLogs = new List<SmsUtils.MsgLog>();

                if (!dtSend.Columns.Contains(TempColumnName)) dtSend.Columns.Add(TempColumnName);
                dataGridView1.Columns[TempColumnName].Visible=false;
                StringBuilder sql = new StringBuilder();
                if (dicSms.ContainsKey("*"))
                {
                    foreach (string num in dicSms.Keys)
                    {
                        if (num != "*")
                        {
                            sql.AppendFormat("AND mobiletel NOT LIKE '{0}%'", num);
                        }
                    }
                    if (sql.Length >= 1) sql.Remove(0, 3);
                }

                foreach (string num in dicSms.Keys)
                {
                    DataRow[] srs;
                    if(num=="*")
                    {
                        srs=dtSend.Select(sql.ToString());
                    }
                    else
                    {
                         srs = dtSend.Select(string.Format("mobiletel LIKE '{0}%'",num));
                    }
                    foreach (DataRow drs in srs)
                    {
                        ISms sms = dicSms[num];
                        if (!isSingle)
                        {
                            int count = 0;
                            int time = dtSend.Rows.Count / 100;
                            if (time <= 0) time = 1;
                            if (time * 100 < dtSend.Rows.Count) time++;
                            for (int i = 0; i < time; i++)
                            {
                                //读取100条记录发送一次
                                List<string> tels = new List<string>();
                                for (int j = i * 100; j < (i + 1) * 100; j++)
                                {
                                    if (j >= dtSend.Rows.Count) break;

                                    DataRow dr = dtSend.Rows[j];
                                    tels.Add(dr["mobiletel"].ToString());
                                }

                                //执行数据发送
                                string errText = string.Empty;
                                try
                                {
                                    if (!sms.IsInitialized) sms.Initialize();
                                    if (!sms.IsLogin) sms.Login();

                                    sms.SendMessage(tels, strText, "");
                                }
                                catch (Exception ex)
                                {
                                    errText = ex.Message;
                                }


                                //更新信息结果
                                for (int j = i * 100; j < (i + 1) * 100; j++)
                                {
                                    if (j >= dtSend.Rows.Count) break;

                                    DataRow dr = dtSend.Rows[j];
                                    dr["status"] = string.IsNullOrEmpty(errText) ? "发送成功" : errText;

                                    SmsUtils.MsgLog msgLog = new SmsUtils.MsgLog();
                                    msgLog.user = MyApplication.User;
                                    msgLog.tel = dr["mobiletel"].ToString();
                                    msgLog.vip = SmsUtils.ParseString(dr["vip"]);
                                    msgLog.vipName = SmsUtils.ParseString(dr["name"]);
                                    msgLog.msg = strText;
                                    msgLog.succeed = string.IsNullOrEmpty(errText);
                                    msgLog.smsType = _SmsType;
                                    msgLog.status = dr["status"].ToString();
                                    msgLog.account = sms.Account;
                                    msgLogs.Add(msgLog);
                                }
                                count += tels.Count;
                                this.Process(count);
                            }
                        }
                        else
                        {
                            int count = 0;
                            foreach (DataRow dr in dtSend.Rows)
                            {
                                string tel = dr["mobiletel"].ToString();
                                string text = ParseDynamicText(strText, dr);
                                //执行数据发送
                                string errText = string.Empty;
                                try
                                {
                                    if (!sms.IsInitialized) sms.Initialize();
                                    if (!sms.IsLogin) sms.Login();

                                    sms.SendMessage(tel, text, "");
                                }
                                catch (Exception ex)
                                {
                                    errText = ex.Message;
                                }


                                if (isStop) break;
                                count++;
                                this.Process(count);
                                //更新信息结果
                                dr["status"] = string.IsNullOrEmpty(errText) ? "发送成功" : errText;

                                SmsUtils.MsgLog msgLog = new SmsUtils.MsgLog();
                                msgLog.user = MyApplication.User;
                                msgLog.tel = tel;
                                msgLog.vip = SmsUtils.ParseString(dr["vip"]);
                                msgLog.vipName = SmsUtils.ParseString(dr["name"]);
                                msgLog.msg = text;
                                msgLog.succeed = string.IsNullOrEmpty(errText);
                                msgLog.smsType = _SmsType;
                                msgLog.account = sms.Account;
                                msgLog.status = dr["status"].ToString();
                                SmsUtils.WriteMsgLog(dataAccess, msgLog);
                            }
                        }

                    }
                }

                foreach (string num in dicSms.Keys)
                {
                    ISms sms = dicSms[num];
                    if (sms.IsLogin) sms.Logout();
                    if (sms.IsInitialized) sms.Uninitialize();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                isStop = true;
                RefreshState();
            }
        }


        /// <summary>
        /// Sends every row on its own through DorvitecSmsCom.Sms with provider ID -2 and the
        /// application's connection string. Plain text without {D: goes out one recipient at a time
        /// as well. No account is looked up here; the account used for each message comes back
        /// through the ref argument.
        /// </summary>
        private void SendMessageByPreMobileNo()
        {
            try
            {
                IDataAccess dataAccess = MyApplication.DataAccess;

                DataTable dtSend = (DataTable)dataGridView1.DataSource;
                isStop = false;
                // Uses the snapshot taken in btnSend_Click, with {C:} data substituted once for
                // the whole run.
                string strText = ParseText(_SmsText);
                ResetProgress(dtSend.Rows.Count);
                RefreshState();

                DorvitecSmsCom.ISms sms = new DorvitecSmsCom.Sms();
                sms.ProviderID=-2;
                sms.ConnectionString = dataAccess.ConnectionString;
                int count = 0;
                foreach (DataRow dr in dtSend.Rows)
                {
                    // Stop is checked before each send, so a row that is not sent gets no status
                    // and no log entry.
                    if (isStop) break;
                    string tel = dr["mobiletel"].ToString();
                    string text = ParseDynamicText(strText, dr);
                    //执行数据发送
                    string errText = string.Empty;
                    string account = string.Empty;
                    try
                    {
                        // account is reset to empty before each call. Whatever SendSms puts into
                        // it is logged as the account for that message.
                        sms.SendSms(tel, text, ref account);
                    }
                    catch (Exception ex)
                    {
                        errText = ex.Message;
                    }


                    // Failed sends are still counted, so the bar measures rows handled rather than
                    // rows delivered.
                    count++;
                    this.Process(count);
                    //更新信息结果
                    SetStatus(dr, string.IsNullOrEmpty(errText) ? "发送成功" : errText);

                    SmsUtils.MsgLog msgLog = new SmsUtils.MsgLog();
                    msgLog.user = MyApplication.User;
                    msgLog.tel = tel;
                    msgLog.vip = SmsUtils.ParseString(dr["vip"]);
                    msgLog.vipName = SmsUtils.ParseString(dr["name"]);
                    msgLog.msg = text;
                    msgLog.succeed = string.IsNullOrEmpty(errText);
                    msgLog.smsType = _SmsType;
                    // Unlike sendMessage, the account is logged per message, using the value the
                    // COM call returned.
                    msgLog.account = account;
                    msgLog.status = dr["status"].ToString();
                    SmsUtils.WriteMsgLog(dataAccess, msgLog);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                isStop = true;
                RefreshState();
            }
        }

    }
}
