// The host program's part, and no more: it hands both modules an IMyApplication over a SQLite file
// and shows them in one window, a tab each.
using System;
using System.IO;
using System.Windows.Forms;
using Dorvitec.Sms.Generic;
using Dorvitec.TCommons;
using Dorvitec.TIDataAccess;
using Dorvitec.TInterface;

namespace Example
{
    public class Host : IMyApplication
    {
        public IDataAccess DataAccess { get; private set; }
        public string User { get; private set; }

        /// <summary>
        /// Opens the database file, creating it from schema.sql when it is new, and makes it the data
        /// access that the pickers of Dorvitec.TComponents read.
        /// </summary>
        public Host(string databaseFile, string user)
        {
            bool isNew = !File.Exists(databaseFile);
            DataAccess = new SqliteDataAccess("Data Source=" + databaseFile);
            if (isNew)
            {
                DataAccessStruct.CommandStruct cs = new DataAccessStruct.CommandStruct();
                cs.CommandText = File.ReadAllText(Path.Combine(Util.GetDirectoryName(), "schema.sql"));
                DataAccess.ExecuteNonQuery(cs);
            }
            DataAccessContext.Current = DataAccess;
            User = user;
        }

        public Form NewWindow()
        {
            TabControl tabs = new TabControl();
            tabs.Dock = DockStyle.Fill;
            AddModule(tabs, "手机通讯录", new MobileInfoForm());
            AddModule(tabs, "短信群发", new SendMessageExForm());
            Form form = new Form();
            form.Text = "短信";
            form.SetBounds(0, 0, 780, 560);
            form.Controls.Add(tabs);
            return form;
        }

        private void AddModule(TabControl tabs, string title, UserControl module)
        {
            ((IMyModule)module).MyApplication = this;
            module.Dock = DockStyle.Fill;
            TabPage page = new TabPage(title);
            page.Controls.Add(module);
            tabs.TabPages.Add(page);
        }

        /// <summary>
        /// Arguments: the user (admin by default) and the database file (sms.db in the program's folder).
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            string user = args.Length > 0 ? args[0] : "admin";
            string databaseFile = args.Length > 1 ? args[1] : Path.Combine(Util.GetDirectoryName(), "sms.db");
            Application.Run(new Host(databaseFile, user).NewWindow());
        }
    }
}
