/*
 * Drives the login window and the home window it opens through xUnit tests covering password
 * handling, provider locking, the start options that load a saved session, activation and the free
 * version's patient limit. Each test logs in through LogIn or OpenLogin from AppTest. It then
 * reads back the dialog texts seen, the home window's fields, and the provider and patients stored
 * by the data layer. Tests that need a second program start write state through the data layer
 * first and then call Restart, so the next login reads everything from storage. A dialog that
 * needs a scripted reply gets one through Dialogs.Answer before the login that shows it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChartnotesManager.Helper;
using ChartnotesManager.Views;
using ChartNotesManager.DataLayer;
using ChartNotesManager.Model;
using DevExpress.XtraEditors;
using Xunit;

namespace ChartnotesManager.Tests
{
    public class LoginTests : AppTest
    {
        /// <summary>
        /// Kept as a constant so the InlineData rows of the start-option theory can name the same
        /// file that the helpers save to.
        /// </summary>
        private const string SessionFile = "C:/LocalStorage/ChartNotes/Ann.xml";

        [Fact]
        public void DefaultPasswordLogsInToTheHomeWindowWithOneNewNote()
        {
            var home = LogIn();

            // The failure message joins every dialog text seen, so a login that returns no home
            // window shows what was asked on the way.
            Assert.True(home != null, string.Join("\n---\n", Dialogs.Seen));
            Assert.True(home.Visible);
            // A first start runs as the trial, warns twice about the unset backup folder and opens
            // with a single note.
            Assert.Contains("- Trial", home.HtmlText);
            Assert.Single(HomeView.vm.ChartNotesCollection);
            Assert.True(Dialogs.Any("Backup folder is not configured"));
            Assert.True(Dialogs.Any("Backup folder is not set"));
            // The provider name is read back from storage and decrypted, showing that the login
            // stored what was typed.
            Assert.Equal("Dr Test", new DAL().GetProviderInfo().ProviderName.Decrypt());
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            // A refused login gives null instead of a home window, and the other tests rely on
            // that.
            Assert.Null(LogIn("wrong"));
            Assert.True(Dialogs.Any("Wrong Password or Activation code..."));
        }

        [Fact]
        public void LoginIsEnabledOnlyWhileAProviderNameIsTyped()
        {
            var login = OpenLogin();
            var name = Get<TextEdit>(login, "textEditProviderName");
            var button = Get<SimpleButton>(login, "btnLogin");

            // The button follows the name field on each change of text and turns off again once
            // the field is cleared.
            name.Text = "Dr Test";
            Assert.True(button.Enabled);
            name.Text = string.Empty;
            Assert.False(button.Enabled);
        }

        [Fact]
        public void ChangedPasswordPersistsAcrossStarts()
        {
            // The scripted answer must be in place before LogIn, because the change-password
            // dialog comes up during the first login with the default password.
            AnswerChangePassword("Secret1", "Secret1");
            Assert.NotNull(LogIn());

            Restart();
            // After the restart the provider is read from storage again, so the old default
            // password now fails.
            Assert.Null(LogIn(DefaultPassword));
            Assert.True(Dialogs.Any("Wrong Password or Activation code..."));

            Restart();
            // Once a provider is stored, the login window shows its name and locks the field.
            var login = OpenLogin();
            Assert.Equal("Dr Test", Get<TextEdit>(login, "textEditProviderName").Text);
            Assert.False(Get<TextEdit>(login, "textEditProviderName").Enabled);
            login.Dispose();
            Assert.NotNull(LogIn("Secret1"));
            // No new-password prompt appears once the changed password has been stored.
            Assert.False(Dialogs.Any("New Password"));
        }

        [Theory]
        [InlineData("", "", "can not be empty")]
        [InlineData("Secret1", "Secret2", "do not match")]
        public void ChangePasswordRefusesAnEmptyOrUnmatchedPassword(string password, string confirmation, string message)
        {
            // In both rows the dialog stays open with an error, the script then cancels it, and
            // the login still goes through.
            AnswerChangePassword(password, confirmation);
            Assert.NotNull(LogIn());

            Assert.True(Dialogs.Any(message));
            var stored = new DAL().GetProviderInfo();
            // The stored provider still counts as using the default password, and that password is
            // unchanged.
            Assert.False(stored.IsDefaultPasswordChanged);
            Assert.Equal(DefaultPassword, stored.Password.Decrypt());
        }

        [Theory]
        [InlineData(0, SessionFile, SessionFile, "Ann")]
        [InlineData(0, "C:/LocalStorage/ChartNotes/LastSession.xml", null, "Ann")]
        [InlineData(1, SessionFile, SessionFile, "")]
        public void StartOptionLoadsThePreviousSessionOrStartsEmpty(int option, string file, string lastSession, string firstName)
        {
            // The session is written before the last-session name is set. SaveProviderInfo then
            // stores that name so the restarted program can read it.
            SaveSessionOf("Ann", file);
            ProviderInfo.Instance.LastSessionChartNoteName = lastSession;
            new DAL().SaveProviderInfo();

            Restart();
            var home = LogIn(startOption: option);

            // FirstName may be null when nothing was loaded, so it is compared as an empty string.
            // In row two, option 0 still loads the patient from the LastSession file even though
            // no last-session name is stored. With option 1 the note starts empty.
            Assert.Equal(firstName, HomeView.vm.PatientInfo.FirstName ?? string.Empty);
            Assert.Equal(firstName, Get<TextEdit>(home, "textEditFirstName").Text);
        }

        [Fact]
        public void SelectSessionLoadsTheFileChosenInTheDialog()
        {
            SaveSessionOf("Ann", SessionFile);
            Restart();
            // Only the load dialog gets a file typed into it; every other dialog keeps its default
            // answer.
            Dialogs.Answer = (form, text) => text.StartsWith("Load Chart Note...") ? ChooseFile(form, SessionFile) : Dialogs.DefaultAnswer(form);

            // Option 2 asks for the file through the load dialog instead of reading a stored name.
            LogIn(startOption: 2);

            Assert.Equal("Ann", HomeView.vm.PatientInfo.FirstName);
        }

        [Fact]
        public void CommandLineFileIsLoadedWithTheStartOptionsLocked()
        {
            SaveSessionOf("Ann", SessionFile);
            Restart();
            // Set before OpenLogin, whose window then shows option 2 and disables the option
            // group.
            Program.FileChosenToOpenApplication = SessionFile;

            var login = OpenLogin();
            var options = Get<RadioGroup>(login, "radioGroupUserOptions");
            Assert.False(options.Enabled);
            Assert.Equal(2, options.SelectedIndex);
            login.Dispose();
            // Option 1 is passed, yet the file still loads and no load dialog appears, so a file
            // given on the command line overrides the chosen option.
            LogIn(startOption: 1);

            Assert.Equal("Ann", HomeView.vm.PatientInfo.FirstName);
            Assert.DoesNotContain(Dialogs.Seen, x => x.Contains("Load Chart Note"));
        }

        [Theory]
        [InlineData("wrong", "Wrong Password or Activation code...")]
        [InlineData(DefaultPassword, "Fatal Error!")]
        public void ActivationCodeNotGivenByEmailIsRefused(string password, string message)
        {
            var login = OpenLogin();
            Get<TextEdit>(login, "textEditProviderName").Text = "Dr Test";
            Get<TextEdit>(login, "textEditPassword").Text = password;
            // Clearing the free-use box makes the activation code count, and a code that was never
            // sent by email is refused.
            Get<CheckBox>(login, "chkBoxUseForFree").Checked = false;
            Get<RichTextBox>(login, "textEditActivationCode").Text = "NOTACODE";
            Get<SimpleButton>(login, "btnLogin").PerformClick();
            // DoEvents runs whatever the click posted to the message queue before anything is
            // checked.
            Application.DoEvents();

            // With a wrong password the password message appears; with the default password the
            // code itself fails.
            Assert.True(Dialogs.Any(message), string.Join("\n---\n", Dialogs.Seen));
            Assert.Empty(Application.OpenForms.OfType<HomeView>());
            // NotEqual(true) passes whether the flag is false or unset.
            Assert.NotEqual(true, ProviderInfo.Instance.IsActivated);
        }

        [Theory]
        [InlineData(7, true)]
        [InlineData(8, false)]
        public void FreeVersionAllowsEightPatientsWhenTheHomeWindowStarts(int recorded, bool enabled)
        {
            // Seven stored patients leave room for one more; eight reach the limit.
            RecordPatients(recorded);

            var home = LogIn();

            Assert.Equal(!enabled, Dialogs.Any("exhausted the total number of patients"));
            foreach (var field in new[] { "textEditPatientID", "textEditFirstName", "textEditLastName", "comboBoxEditGender", "dobEdit" })
            {
                // Every patient-entry field is enabled or disabled together, according to the
                // limit.
                Assert.Equal(enabled, Get<Control>(home, field).Enabled);
            }
        }

        [Fact]
        public void NewSessionAfterTheEighthPatientIsSavedDisablesThePatientFields()
        {
            RecordPatients(7);
            var home = LogIn();
            Get<TextEdit>(home, "textEditFirstName").Text = "Eighth";
            // Calls the private save-as handler, which brings the stored count to eight while the
            // current note stays editable.
            Call(home, "barButtonItemSaveAs_ItemClick", null, null);
            Assert.True(Get<TextEdit>(home, "textEditFirstName").Enabled);

            // The limit is checked again only when a new note starts, so the fields lock here and
            // not when the note is saved.
            Call(home, "barButtonItemNew_ItemClick", null, null);

            Assert.Equal(8, new DAL().GetAllPatients().Count);
            Assert.True(Dialogs.Any("exhausted the total number of patients"));
            Assert.False(Get<TextEdit>(home, "textEditFirstName").Enabled);
        }

        /// <summary>
        /// Answers ChangePasswordView by typing the two passwords and pressing its OK button (after
        /// the timer's tick, so an error message it shows is answered too); Cancel once it stays open.
        /// </summary>
        private void AnswerChangePassword(string password, string confirmation)
        {
            // The flag is captured by the answer and shared across its calls, so the passwords are
            // typed only once.
            var typed = false;
            Dialogs.Answer = (form, text) =>
            {
                if (!(form is ChangePasswordView))
                {
                    return Dialogs.DefaultAnswer(form);
                }
                if (typed)
                {
                    // A later call while the dialog is still shown means the password was refused.
                    // An OK result is left alone and anything else is cancelled, so the dialog
                    // cannot wait for ever.
                    return form.DialogResult == DialogResult.OK ? (DialogResult?)null : DialogResult.Cancel;
                }
                typed = true;
                Get<TextEdit>(form, "textEditNewPassword").Text = password;
                Get<TextEdit>(form, "textEditConfirmPassword").Text = confirmation;
                // BeginInvoke queues the click, so it runs after this answer returns and the
                // dialog is pumping its own messages.
                form.BeginInvoke(new Action(() => Get<SimpleButton>(form, "btnOK").PerformClick()));
                return null;
            };
        }

        /// <summary>Logs in, gives the new note's patient a first name and saves it with the data layer.</summary>
        private void SaveSessionOf(string firstName, string file)
        {
            var home = LogIn();
            Get<TextEdit>(home, "textEditFirstName").Text = firstName;
            // Writes straight through the data layer to the given file, so no save dialog is
            // involved.
            new DAL().SaveSession(file);
        }

        /// <summary>Types the file's full path into a file dialog and presses Open.</summary>
        private static DialogResult? ChooseFile(Form dialog, string file)
        {
            // The editable combo box takes the file name, and the full path is typed so the dialog
            // gets an absolute path whatever its current folder is.
            Dialogs.AllControls(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = Path.GetFullPath(file);
            Dialogs.AllControls(dialog).OfType<Button>().First(b => b.Text == "Open").PerformClick();
            return DialogResult.OK;
        }

        private static void RecordPatients(int count)
        {
            // Builds count patients with IDs P1 to Pn in the static list, which
            // SaveAllPatientsInfo then writes; a count of 0 stores an empty list.
            HomeView.TotalPatients = Enumerable.Range(1, count).Select(i => new PatientInfo { PatientID = "P" + i, FirstName = "Patient" + i }).ToList();
            new DAL().SaveAllPatientsInfo();
        }

        /// <summary>Closes every window and forgets the cached provider, as a new start of the program does.</summary>
        private void Restart()
        {
            // The open forms are copied to a list first, because disposing a form removes it from
            // Application.OpenForms during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
            // Clearing the private static field makes the next ProviderInfo.Instance load from
            // storage again.
            typeof(ProviderInfo).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // Dialog texts from before the restart are dropped, so later Any checks see only what
            // the new start showed.
            Dialogs.Seen.Clear();
        }
    }
}
