using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChartnotesManager;
using ChartnotesManager.Views;
using ChartNotesManager.Model;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Localization;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ChartnotesManager.Tests
{
    /// <summary>
    /// Each test runs in a fresh copy of the seed C:/LocalStorage, with the cached singletons
    /// dropped, no header filter and no window left open from an earlier test.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        public const string DefaultPassword = "Grid2022";
        protected readonly Dialogs Dialogs = new Dialogs();

        protected AppTest()
        {
            var folder = Path.Combine(Path.GetTempPath(), "cnm-" + Guid.NewGuid().ToString("N"));
            CopyFolder(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "C:"), Path.Combine(folder, "C:"));
            Environment.CurrentDirectory = folder;
            foreach (var empty in new[] { "Category_Versions", "ChartNotes", "Templates" })
            {
                Directory.CreateDirectory("C:/LocalStorage/" + empty);
            }
            foreach (var type in new[] { typeof(ProviderInfo), typeof(UserChoices) })
            {
                type.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
            Login.IsFreeVersion = true;
            HomeView.VisibleCategories = null;
            Program.FileChosenToOpenApplication = null;
            GridLocalizer.Active = new CustomGridLocalizer();
        }

        public void Dispose()
        {
            Dialogs.Stop();
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
        }

        private static void CopyFolder(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (var dir in Directory.GetDirectories(from))
            {
                CopyFolder(dir, Path.Combine(to, Path.GetFileName(dir)));
            }
            foreach (var file in Directory.GetFiles(from))
            {
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            }
        }

        /// <summary>Opens Login as Program does and answers its start-up reminders.</summary>
        protected Login OpenLogin()
        {
            Dialogs.Start();
            var login = new Login();
            login.Show();
            Application.DoEvents();
            return login;
        }

        /// <summary>
        /// Logs in through the Login form with the given start option and returns the home window.
        /// </summary>
        protected HomeView LogIn(string password = DefaultPassword, int startOption = 1, string providerName = "Dr Test")
        {
            var login = OpenLogin();
            Get<DevExpress.XtraEditors.TextEdit>(login, "textEditProviderName").Text = providerName;
            Get<DevExpress.XtraEditors.TextEdit>(login, "textEditPassword").Text = password;
            if (Get<DevExpress.XtraEditors.RadioGroup>(login, "radioGroupUserOptions").Enabled)
            {
                Get<DevExpress.XtraEditors.RadioGroup>(login, "radioGroupUserOptions").SelectedIndex = startOption;
            }
            Get<DevExpress.XtraEditors.SimpleButton>(login, "btnLogin").PerformClick();
            Application.DoEvents();
            return Application.OpenForms.OfType<HomeView>().LastOrDefault();
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            var type = owner as Type ?? owner.GetType();
            var info = type.GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .Single(m => m.Name == method && m.GetParameters().Length == args.Length);
            return info.Invoke(owner is Type ? null : owner, args);
        }

        public static IDictionary<string, object> Note(int index)
        {
            return HomeView.vm.ChartNotesCollection[index];
        }

        // Ticks a header in the Headers filter, as the user does.
        public static void TickHeader(HomeView home, string description)
        {
            var headers = Get<CheckedComboBoxEdit>(home, "cmbBoxHeaders");
            headers.Properties.Items.Cast<CheckedListBoxItem>().First(i => i.Description == description).CheckState = CheckState.Checked;
            Call(home, "cmbBoxHeaders_EditValueChanged", headers, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Answers the modal windows the program opens while a test runs: a WinForms timer, which also
    /// ticks inside ShowDialog's message loop, hands each new modal form to the current answer and
    /// records its title and texts.
    /// </summary>
    public class Dialogs
    {
        private readonly Timer timer = new Timer { Interval = 30 };
        private readonly HashSet<Form> handled = new HashSet<Form>();
        public readonly List<string> Seen = new List<string>();

        /// <summary>
        /// Chooses the result for a dialog from its whole text; null leaves it open. By default a
        /// dialog is answered with its first button's result (OK, Yes, ...), a file or folder
        /// dialog with Cancel.
        /// </summary>
        public Func<Form, string, DialogResult?> Answer = (form, text) => DefaultAnswer(form);

        public Dialogs()
        {
            timer.Tick += (s, e) => Poll();
        }

        public void Start() => timer.Start();

        public void Stop() => timer.Stop();

        public bool Any(string part) => Seen.Any(x => x.Contains(part));

        private void Poll()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !handled.Contains(f)).ToList())
            {
                var text = form.Text + "\n" + string.Join("\n", AllControls(form).Select(c => c.Text).Where(t => !string.IsNullOrEmpty(t)));
                var result = Answer(form, text);
                if (result == null)
                {
                    continue;
                }
                handled.Add(form);
                Seen.Add(text);
                form.DialogResult = result.Value;
            }
        }

        public static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (var grandChild in AllControls(child))
                {
                    yield return grandChild;
                }
            }
        }

        public static DialogResult DefaultAnswer(Form form)
        {
            if (form.GetType().Namespace?.StartsWith("System.Windows.Forms") == true)
            {
                return DialogResult.Cancel;
            }
            var button = AllControls(form).OfType<IButtonControl>().Select(b => b.DialogResult).FirstOrDefault(r => r != DialogResult.None);
            return button == DialogResult.None ? DialogResult.OK : button;
        }
    }
}
