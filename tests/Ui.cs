/*
 * Runs the program as a user meets it: the host window over a new SQLite file, driven on the test
 * thread. Each Ui seeds its database, shows the window and pumps messages. Open brings a module's
 * tab to the front, and Get reads a form's private fields by reflection. Dialogs are answered from
 * a static queue by a Forms timer. Because a modal dialog runs its own message loop on this
 * thread, the timer keeps ticking while a click is blocked. The queue, the timer and the shared
 * outbox file are why test parallelisation is turned off.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dorvitec.TControls;
using Dorvitec.TIDataAccess;
using Example;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The program as a person meets it: the host window of example/ over a new database, with
    /// dialogs answered as they open.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        /// <summary>
        /// Answers are used in queue order, so they must be queued in the order the dialogs will
        /// open.
        /// </summary>
        private static readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        /// <summary>
        /// Forms already given an answer, so a dialog that is still closing never takes a second
        /// answer.
        /// </summary>
        private static readonly HashSet<Form> answered = new HashSet<Form>();
        /// <summary>
        /// One watcher per thread. A Forms timer ticks through the message loop of the thread that
        /// created it.
        /// </summary>
        [ThreadStatic] private static System.Windows.Forms.Timer watcher;
        /// <summary>
        /// A new file under the temp folder for each Ui, so tests never share data.
        /// </summary>
        private readonly string databaseFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
        public readonly Host Host;
        public readonly Form Window;

        public Ui(string sql = null, string user = "admin")
        {
            Host = new Host(databaseFile, user);
            if (sql != null) Exec(sql);
            Window = Host.NewWindow();
            Window.Show();
            // Pumped so that the window's load handlers run before tests touch its controls.
            Pump();
        }

        public T Open<T>() where T : Control
        {
            // Expects the window's first control to be a TabControl, with each module as the first
            // control of its page. Throws an ArgumentException naming T if no page holds one.
            TabControl tabs = (TabControl)Window.Controls[0];
            foreach (TabPage page in tabs.TabPages)
            {
                if (page.Controls[0] is T)
                {
                    tabs.SelectedTab = page;
                    // Pumped after selecting the tab so the module's load has run and its lists
                    // are filled.
                    Pump();
                    return (T)page.Controls[0];
                }
            }
            throw new ArgumentException(typeof(T).Name);
        }

        /// <summary>
        /// Changes data without the form knowing, through the same data access the program uses.
        /// </summary>
        public void Exec(string sql)
        {
            DataAccessStruct.CommandStruct cs = new DataAccessStruct.CommandStruct();
            cs.CommandText = sql;
            Host.DataAccess.ExecuteNonQuery(cs);
        }

        public DataTable Query(string sql)
        {
            return Host.DataAccess.ExecuteQueryDataTable(sql);
        }

        public static T Get<T>(object owner, string field)
        {
            // GetField gives null for an unknown name, so a misspelt field fails here with a
            // NullReferenceException.
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void Pump()
        {
            // Runs posted messages and timer ticks for about 50 ms, matching the watcher's
            // interval.
            for (int i = 0; i < 5; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static void PumpUntil(Func<bool> done)
        {
            // Fails the test after 30 seconds instead of letting it hang.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Pump();
            }
        }

        /// <summary>
        /// The next dialog that opens gets this answer.
        /// </summary>
        public static void Answer(Action<Form> answer)
        {
            answers.Enqueue(answer);
            // The timer is created once per thread and keeps running, so later calls only enqueue.
            if (watcher != null) return;
            watcher = new System.Windows.Forms.Timer();
            watcher.Interval = 50;
            watcher.Tick += delegate
            {
                // Each tick answers at most one dialog: the first visible modal form not yet
                // answered. A dialog with no queued answer waits for a later tick.
                foreach (Form form in Application.OpenForms)
                {
                    if (!form.Modal || !form.Visible || answered.Contains(form) || answers.Count == 0) continue;
                    answered.Add(form);
                    answers.Dequeue()(form);
                    return;
                }
            };
            watcher.Start();
        }

        public static void Answer(DialogResult result)
        {
            // Setting DialogResult on a modal form closes it with that result.
            Answer(form => form.DialogResult = result);
        }

        /// <summary>
        /// Ticks the picker's rows whose given column holds one of the values, then clicks 确定.
        /// </summary>
        public static void Pick(string column, params string[] values)
        {
            Answer(form =>
            {
                // The picker must be the dialog's first control, and column 0 of its rows is the
                // tick. Values are compared as strings.
                SelectItem picker = (SelectItem)form.Controls[0];
                foreach (DataRow dr in picker.DataSource.Rows)
                {
                    if (Array.IndexOf(values, dr[column].ToString()) >= 0) dr[0] = true;
                }
                // The 确定 button is found by its text, searching nested controls.
                Find<Button>(picker, "确定").PerformClick();
            });
        }

        public static T Find<T>(Control parent, string text) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                // Depth-first search: each control's children are searched before its next
                // sibling, and the first match wins.
                if (control is T && control.Text == text) return (T)control;
                T found = Find<T>(control, text);
                if (found != null) return found;
            }
            return null;
        }

        public void Dispose()
        {
            // The window is closed and disposed before the database file is deleted.
            Window.Close();
            Window.Dispose();
            File.Delete(databaseFile);
        }
    }
}
