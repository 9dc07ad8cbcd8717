/*
 * Shared helpers for the dialer tests. Database writes the connection settings to the registry,
 * reloads the schema through a separate dotnet process and runs SQL through the program's
 * CDataAccessLayer. Ui queues actions to one background STA thread and blocks until each finishes.
 * Modals uses a WinForms timer created on that thread. The timer's ticks run through whatever
 * message loop is active there, including a ShowDialog loop a handler is blocked in, so modal
 * windows get answered. FormExtensions reaches private fields and event handlers by reflection.
 * Parallel runs are turned off because every test shares one database and one registry key.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dialer.Tests
{
    // Each test class starts from a freshly loaded PrileDorDialer database.
    public class Database
    {
        public Database()
        {
            // Opens or creates the current user's key and writes the server address, the
            // non-Express flag and the password before anything is loaded or queried.
            var key = Registry.CurrentUser.CreateSubKey("PrileDorCallCenterManager");
            key.SetValue("SQLIPAddress", "127.0.0.1");
            key.SetValue("SQLExpress", "False");
            key.SetValue("SQLPassword", "");
            // Climbs four directories from the test output folder to reach the folder holding the
            // stubs and the schema script.
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
            // Reloads the database from the schema script. A nonzero exit code fails the fixture,
            // and with it every test in the class.
            var p = Process.Start(new ProcessStartInfo("dotnet", "\"" + Path.Combine(root, "stubs/SqlServer/bin/SqlServerStandIn.dll") + "\" --reload --schema \"" + Path.Combine(root, "Dialer/db/PrileDorDialer.sql") + "\"") { UseShellExecute = false });
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
        }

        public static DataTable Query(string sql)
        {
            // Reads go through the read database constant. The result must be a data set whose
            // rows sit in the table named dsRecords.
            var ds = new CDataAccessLayer().DataAccess(sql, (int)ApplicationDatabases.iBrivoLiaDB, (int)DatabaseType.iSQL);
            Assert.NotNull(ds);
            return ds.Tables["dsRecords"];
        }

        public static void Execute(string sql)
        {
            // Writes use the update database constant, and their result is not checked.
            new CDataAccessLayer().DataAccess(sql, (int)ApplicationDatabases.iBrivoLiaDBUpdate, (int)DatabaseType.iSQL);
        }

        public static string Scalar(string sql)
        {
            var t = Query(sql);
            // Returns null when the query yields no rows and otherwise the first cell as text, so
            // COUNT(*) comes back as a string such as "0".
            return t.Rows.Count == 0 ? null : t.Rows[0][0].ToString();
        }
    }

    // Runs every piece of UI work on one thread, as the program has one UI thread.
    public static class Ui
    {
        /// <summary>
        /// Holds the pending UI actions. The single consumer thread runs them strictly one after
        /// another.
        /// </summary>
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static Ui()
        {
            // Background, so the endless consuming loop does not keep the test process alive. STA
            // is needed for Windows Forms.
            var t = new Thread(() => { foreach (var a in work.GetConsumingEnumerable()) a(); }) { IsBackground = true };
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        /// <summary>
        /// Blocks the calling test thread until the action has run. Calling Run from inside a
        /// queued action would wait forever, because the only UI thread is busy with the caller.
        /// </summary>
        public static void Run(Action action)
        {
            Exception failure = null;
            using (var done = new ManualResetEventSlim())
            {
                // Any exception is caught on the UI thread and rethrown wrapped on the test
                // thread, so assertion failures still fail the test.
                work.Add(() => { try { action(); } catch (Exception e) { failure = e; } finally { done.Set(); } });
                done.Wait();
            }
            if (failure != null)
                throw new Exception("UI action failed", failure);
        }
    }

    // Answers the modal windows a handler opens (message boxes and dialogs) and records them.
    public sealed class Modals : IDisposable
    {
        /// <summary>
        /// Reads a private text field of the library's nested message box form type. Message boxes
        /// can be told apart from other dialogs only while that type and field exist.
        /// </summary>
        static readonly FieldInfo MessageText = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm").GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
        /// <summary>
        /// Checks for new modal windows every 50 ms.
        /// </summary>
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        readonly HashSet<Form> seen = new HashSet<Form>();

        public readonly List<string> Messages = new List<string>();
        public readonly List<Form> Dialogs = new List<Form>();
        /// <summary>
        /// The button whose text, without its accelerator ampersand, equals this value is clicked.
        /// Failing that OK is clicked, then the first button, and a box with no buttons is closed.
        /// </summary>
        public DialogResult Answer = DialogResult.Yes;
        // Called with each dialog that is not a message box; closes it when it returns.
        public Action<Form> OnDialog = f => { };

        public Modals()
        {
            timer.Tick += (s, e) =>
            {
                // A dialog shown again (the same form) counts again.
                seen.RemoveWhere(f => f.IsDisposed || !f.Visible);
                // The snapshot is needed because clicking or closing a form changes OpenForms
                // while it is being enumerated.
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !seen.Contains(f)).ToList())
                {
                    seen.Add(form);
                    // Message boxes are recorded and answered inside the tick. Other modal forms
                    // go on to Dialogs.
                    if (MessageText.DeclaringType.IsInstanceOfType(form))
                    {
                        Messages.Add((string)MessageText.GetValue(form));
                        var buttons = form.Controls.OfType<Button>().ToList();
                        var button = buttons.FirstOrDefault(b => b.Text.Replace("&", "") == Answer.ToString()) ?? buttons.FirstOrDefault(b => b.Text.Replace("&", "") == "OK") ?? buttons.FirstOrDefault();
                        if (button != null) button.PerformClick(); else form.Close();
                        continue;
                    }
                    Dialogs.Add(form);
                    // Run after this tick, so that a message box the handling opens is answered too.
                    form.BeginInvoke(new Action(() => { OnDialog(form); if (form.Visible) form.Close(); }));
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Null when no message box has been seen.
        /// </summary>
        public string Last => Messages.LastOrDefault();

        /// <summary>
        /// Must be disposed on the UI thread that created the timer, which the using blocks inside
        /// Ui.Run do.
        /// </summary>
        public void Dispose() { timer.Stop(); timer.Dispose(); }
    }

    public static class FormExtensions
    {
        /// <summary>
        /// Looks up the field on the object's runtime type by name. A wrong name gives a null
        /// lookup and then an exception, and a wrong T fails the cast.
        /// </summary>
        public static T Field<T>(this object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);

        // Types the values into the editor's fields in order, on its tab if it stands on one.
        public static void Fill(this TableEditor editor, params string[] values)
        {
            // Selects the editor's tab and processes pending messages first, so the selection has
            // taken effect before the values are typed.
            if (editor.Parent is TabPage tab)
            {
                ((TabControl)tab.Parent).SelectedTab = tab;
                Application.DoEvents();
            }
            for (int i = 0; i < values.Length; i++)
            {
                var control = editor.Fields[i].pControl;
                // A check box is checked only for the value "1", and any other value clears it.
                // Other controls take the value as text.
                if (control is CheckBox box) box.Checked = values[i] == "1"; else control.Text = values[i];
            }
        }

        // Calls one of the form's own event handlers, as the control it is wired to would.
        public static void Raise(this object o, string handler) =>
            RaiseWith(o, handler, EventArgs.Empty);

        /// <summary>
        /// Invokes the named handler with the object itself as sender. Exceptions thrown inside the
        /// handler arrive wrapped in a TargetInvocationException.
        /// </summary>
        public static void RaiseWith(this object o, string handler, EventArgs e) =>
            o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, new object[] { o, e });
    }
}
