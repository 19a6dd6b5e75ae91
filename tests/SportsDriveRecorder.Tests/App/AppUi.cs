using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using SportsDriveRecorder.Properties;

namespace SportsDriveRecorder.Tests.App
{
    /// <summary>Runs the main window on its own STA thread and answers the dialogs it opens.</summary>
    internal static class AppUi
    {
        static AppUi()
        {
            // Mono keeps user.config under XDG_DATA_HOME; a temp folder keeps the tests off the user's settings.
            string dir = Path.Combine(Path.GetTempPath(), "sdr-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            // New controls install no context: Mono's posts to the process's first UI thread, not the test's (Open sets the test's).
            WindowsFormsSynchronizationContext.AutoInstall = false;
        }

        /// <summary>Default settings, no first-start dialog and a version file address that answers nothing.</summary>
        public static void ResetSettings()
        {
            Settings.Default.Reset();
            Settings.Default.dispViewerSettings = false;
            Settings.Default["urlVerCheck"] = "http://127.0.0.1:9/ver.txt"; // application scope: set for this run only
            Settings.Default.Save();
        }

        private static readonly List<System.Windows.Forms.Timer> timers = new List<System.Windows.Forms.Timer>();

        public static void Run(Action body)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                try { body(); } catch (Exception e) { error = e; }
                timers.ForEach(t => t.Dispose());
                timers.Clear();
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) { f.Close(); f.Dispose(); } // closed as the user would, so a failed test ends
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        public static bool Pump(Func<bool> until, int timeoutMs = 5000)
        {
            var watch = Stopwatch.StartNew();
            while (!until() && watch.ElapsedMilliseconds < timeoutMs)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return until();
        }

        private sealed class ThreadContext : SynchronizationContext
        {
            private readonly Control control = new Control();

            public ThreadContext() => control.CreateControl();

            public override void Post(SendOrPostCallback d, object state) => control.BeginInvoke(d, state);
        }

        /// <summary>Every form other than the main window that shows up is handed to <paramref name="answer"/> once, and recorded.</summary>
        public static List<Form> Answer(Func<Form, bool> answer)
        {
            var seen = new List<Form>();
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f is frmMain || !f.Visible || seen.Contains(f)) continue;
                    seen.Add(f);
                    if (answer(f)) f.Close();
                }
            };
            timers.Add(timer);
            timer.Start();
            return seen;
        }

        public static frmMain Open()
        {
            var form = new frmMain();
            // as Application.Run does, so that the version check and the progress dialogs report back on this thread
            SynchronizationContext.SetSynchronizationContext(new ThreadContext());
            bool shown = false;
            form.Shown += (s, e) => shown = true;
            form.Show();
            Pump(() => shown);
            return form;
        }

        /// <summary>Closes the window as File→Exit does, then reads the saved settings again as a restart would.</summary>
        public static frmMain Restart(frmMain form)
        {
            Exit(form);
            Settings.Default.Reload();
            return Open();
        }

        public static void Exit(frmMain form)
        {
            Item(form, "tsmiFileExit").PerformClick();
            Pump(() => form.IsDisposed);
        }

        /// <summary>Opens the main window and reads a new <see cref="TestCard"/> as File→Open ends.</summary>
        public static frmMain OpenCard()
        {
            var form = Open();
            Xunit.Assert.True(form.ReadFile(Path.Combine(TestCard.Write(), "MOVE")));
            return form;
        }

        /// <summary>The designer field <paramref name="name"/> of a form (names repeat inside user controls).</summary>
        public static T Find<T>(object form, string name) =>
            (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        /// <summary>The text of Mono's message box, or null for another form.</summary>
        public static string BoxText(Form f) => f.GetType().Name == "MessageBoxForm" ? Find<string>(f, "msgbox_text") : null;

        /// <summary>Clicks a button of a dialog once its own loop runs; false, as an answer that leaves the dialog to close itself.</summary>
        public static bool Later(Form f, string button)
        {
            f.BeginInvoke(new Action(() => Click(f, button)));
            return false;
        }

        /// <summary>Mono's save or open dialog (a common dialog's form): the file name is typed and the button pressed.</summary>
        public static bool TypeFileName(Form f, string path)
        {
            if (f.GetType().Name != "DialogForm") return false;
            f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            f.AcceptButton.PerformClick();
            return true;
        }

        public static ToolStripMenuItem Item(Form form, string name) =>
            form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Name == name);

        public static void Click(object form, string name) => Find<IButtonControl>(form, name).PerformClick();
    }
}
