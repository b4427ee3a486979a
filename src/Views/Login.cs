/*
 * Runs the login screen: it loads the stored provider data, decides between trial and activated
 * mode, checks the password (and, when activated, the activation code), then opens the home view
 * in the chosen startup mode. The constructor reads ProviderInfo through the DAL and decrypts its
 * fields into readonly members. It exits the process when a trial install runs a version other
 * than the recorded one, then fills the controls. The static IsFreeVersion flag, set by the
 * constructor and the checkbox handler, steers IsAuthenticated. btnLogin_Click checks
 * IsAuthenticated before running the backup-folder, categories, password-change and session-load
 * steps. SaveProviderInfo encrypts the control values back onto ProviderInfo.Instance and persists
 * them through iDal.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChartnotesManager.Helper;
using ChartnotesManager.Properties;
using ChartNotesManager.DataLayer;
using ChartNotesManager.Enums;
using ChartNotesManager.Helper;
using ChartNotesManager.Model;
using ChartNotesManager.Views;
using DevExpress.XtraEditors;

namespace ChartnotesManager.Views
{
    public partial class Login : XtraForm
    {
        /// <summary>
        /// Data layer created in the constructor; used for saving provider info and for loading
        /// sessions and categories after login.
        /// </summary>
        private IDAL iDal;
        /// <summary>
        /// Decrypted provider fields, read once in the constructor and copied into the matching
        /// text boxes.
        /// </summary>
        private readonly string ProviderName;
        private readonly string ProviderFirstName;
        private readonly string ProviderLastName;
        private readonly string ProviderDegree;
        private readonly string ProviderLicense;

        /// <summary>
        /// Starts from the stored flag, with null read as true. IsAuthenticated rewrites it, and
        /// btnLogin_Click reads it to pick the activated-only or trial-only steps.
        /// </summary>
        private bool IsActivated;
        /// <summary>
        /// Decrypted trial end date as text; SaveProviderInfo encrypts it again on every save.
        /// </summary>
        private readonly string LastDateForTrial;
        /// <summary>
        /// Decrypted trial version; if decryption fails it falls back to the running file version.
        /// </summary>
        private string AllowedVersionInTrial;

        /// <summary>
        /// Decrypted stored password that the password box text is compared against.
        /// </summary>
        private readonly string Password;
        private readonly bool IsDefaultPasswordChanged;
        /// <summary>
        /// Static, so it is shared by every Login instance. It starts true, the constructor clears
        /// it when activated, and the checkbox handler mirrors the checkbox into it.
        /// </summary>
        public static bool IsFreeVersion = true;
        /// <summary>
        /// Multiplied by 7 for AddDays, so 24 weeks gives 168 days.
        /// </summary>
        public static int TrialPeriodValidityInWeeks = 24;

        /// <summary>
        /// Getter with side effects: outside free mode it writes the activation result to both this
        /// form and ProviderInfo.Instance.
        /// </summary>
        public bool IsAuthenticated
        {
            get
            {
                // In free mode only the password is compared; the activation code box is ignored.
                if (IsFreeVersion)
                {
                    if (this.textEditPassword.Text == this.Password)
                        return true;
                    return false;
                }
                if (this.textEditPassword.Text == this.Password)
                {
                    // Passes if the box still holds the constructor's activated text while
                    // disabled, a state set only for an already activated install. Otherwise the
                    // concatenation Last+First+License+Degree must equal the decrypted code; for
                    // example "Doe", "Ann", "123", "MD" must decrypt to "DoeAnn123MD". Any
                    // exception from Decrypt reaches the catch in btnLogin_Click, which exits the
                    // application.
                    if ((this.textEditActivationCode.Text == "GRID is activated." && !this.textEditActivationCode.Enabled) ||
                        (this.textEditLastName.Text + this.textEditFirstName.Text + this.textEditLicense.Text + this.textEditDegree.Text == this.textEditActivationCode.Text.Decrypt()))
                    {
                        // Both copies are set so the value saved later agrees with what this form
                        // uses.
                        ProviderInfo.Instance.IsActivated = this.IsActivated = true;
                        return true;
                    }
                }
                // A wrong password or code outside free mode clears activation in both places.
                ProviderInfo.Instance.IsActivated = this.IsActivated = false;
                return false;
            }
        }

        public Login()
        {
            this.InitializeComponent();
            // File version of the executing assembly. It is appended to the version label and
            // compared with the recorded trial version.
            string versionNumber = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
            this.labelApplicationVersion.Text += versionNumber;
            // Index 1 is "New Chart Note". The login click casts the index to UserOptions, so the
            // radio item order must match that enum.
            this.radioGroupUserOptions.SelectedIndex = 1;
            // When the program was launched with a file, "Select Session to Load" is forced and
            // locked, so the login click loads that file.
            if (!string.IsNullOrEmpty(Program.FileChosenToOpenApplication))
            {
                radioGroupUserOptions.SelectedIndex = 2;
                radioGroupUserOptions.Enabled = false;
            }
            iDal = new DAL();
            ProviderInfo providerInfo = iDal.GetProviderInfo();
            // On first run the running version is recorded, encrypted, on both the fetched object
            // and the singleton, then saved.
            if (string.IsNullOrEmpty(providerInfo.AllowedVersionInTrial))
            {
                providerInfo.AllowedVersionInTrial = versionNumber.Encrypt();
                ProviderInfo.Instance.AllowedVersionInTrial = versionNumber.Encrypt();
                iDal.SaveProviderInfo();
            }
            // Fallback end date computed up front and encrypted, so it can go through the same
            // Decrypt call as a stored value.
            string newDateAfterAddingDays = DateTime.Now.AddDays(Login.TrialPeriodValidityInWeeks * 7).ToString().Encrypt();
            try
            {
                this.ProviderName = providerInfo.ProviderName.Decrypt();
                this.ProviderFirstName = providerInfo.FirstName.Decrypt();
                this.ProviderLastName = providerInfo.LastName.Decrypt();
                this.ProviderDegree = providerInfo.Degree.Decrypt();
                this.ProviderLicense = providerInfo.License.Decrypt();
                // The ?? applies before Decrypt, so a missing stored date becomes now plus 168
                // days.
                this.LastDateForTrial = (providerInfo.LastDateForTrial ?? newDateAfterAddingDays).Decrypt();
                this.IsActivated = providerInfo.IsActivated ?? true;
                this.AllowedVersionInTrial = providerInfo.AllowedVersionInTrial.Decrypt();
            }
            catch
            {
                // Any failure while decrypting lands here. It resets the fields and marks the
                // install as not activated, both locally and on the singleton.
                this.ProviderName = string.Empty;
                this.ProviderFirstName = string.Empty.Encrypt();
                this.ProviderLastName = string.Empty.Encrypt();
                this.ProviderDegree = string.Empty.Encrypt();
                this.ProviderLicense = string.Empty.Encrypt();
                this.LastDateForTrial = (newDateAfterAddingDays).Decrypt();
                this.AllowedVersionInTrial = versionNumber;
                this.IsActivated = false;
                ProviderInfo.Instance.IsActivated = false;
            }
            // This check decrypts the stored version again, outside the try. A trial running a
            // different version shows the message and ends the process with exit code 1 before the
            // form appears.
            if (!this.IsActivated && versionNumber != providerInfo.AllowedVersionInTrial.Decrypt())
            {
                CustomMessageBox cn = new CustomMessageBox(MessageTitle: "NOT ALLOWED", MessageText: Resources.UpdateNotAllowedInTrialVersion, MessageBoxButtons.OK, screens: Screens.Default, false, true);
                cn.ShowDialog(this);
                Environment.Exit(1);
            }
            // Once a provider name is stored, the signature box is locked.
            if (this.ProviderName != string.Empty)
                this.textEditProviderName.Enabled = false;
            // Read after the try, so an exception here is not caught by the constructor's catch.
            this.Password = providerInfo.Password.Decrypt();
            this.IsDefaultPasswordChanged = providerInfo.IsDefaultPasswordChanged;
            this.textEditProviderName.Text = providerInfo != null ? this.ProviderName : string.Empty;
            this.textEditFirstName.Text = providerInfo != null ? this.ProviderFirstName : string.Empty;
            this.textEditLastName.Text = providerInfo != null ? this.ProviderLastName : string.Empty;
            this.textEditDegree.Text = providerInfo != null ? this.ProviderDegree : string.Empty;
            this.textEditLicense.Text = providerInfo != null ? this.ProviderLicense : string.Empty;
            // Setting Checked to false raises CheckedChanged, which enables the activation box and
            // clears IsFreeVersion. The activated branch below then disables the box again, so
            // this order matters.
            this.chkBoxUseForFree.Checked = !this.IsActivated;
            // After the first password change, the default-password hint and the (**) marker are
            // removed.
            if (providerInfo.IsDefaultPasswordChanged)
            {
                labelStarMessages.Text = "*Provider Signature is required to Enable Login";
                labelPassword.Text = "Password";
            }
            // Activated installs can log in without typing a signature. The disabled box with this
            // exact text is the state that IsAuthenticated's first test matches.
            if (this.IsActivated)
            {
                this.btnLogin.Enabled = true;
                this.textEditActivationCode.Text = "GRID is activated.";
                this.textEditActivationCode.Enabled = false;
                IsFreeVersion = false;
                this.chkBoxUseForFree.Enabled = false;
                this.chkBoxUseForFree.Checked = false;
            }
            else
            {
                // Both reminder dialogs are shown from the constructor, before the form itself is
                // displayed.
                this.textEditActivationCode.Text = "Please activate or use free version.";
                this.ShowActivationMailReminder();
            }
        }        

        /// <summary>
        /// Shows two modal notices one after the other, both owned by this form.
        /// </summary>
        private void ShowActivationMailReminder()
        {
            CustomMessageBox cn = new CustomMessageBox(MessageTitle: "No-Cost Trial Version.", MessageText: Resources.CheckActivationMailMessage, MessageBoxButtons.OK, screens: Screens.Default, false, false);
            cn.ShowDialog(this);
            CustomMessageBox customMessageBox = new CustomMessageBox(MessageTitle: "DO NOT UPDATE TRIAL VERSION.", MessageText: Resources.TrialVersionDoNotUpdate, MessageBoxButtons.OK, screens: Screens.Default, false, true);
            customMessageBox.ShowDialog(this);
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.IsAuthenticated)
                {
                    // Order after a successful check: backup folder first, then category
                    // replacement (activated only), then a forced password change on first login,
                    // then the trial notices.
                    AskUserForBackUpFolderPath();
                    if (this.IsActivated)
                    {
                        this.AskUserToReplaceCategories();
                    }
                    if (!this.IsDefaultPasswordChanged)
                    {
                        // The change dialog receives the current password; provider info is saved
                        // only when it returns OK.
                        ChangePasswordView changePasswordView = new ChangePasswordView(this.Password);
                        if (changePasswordView.ShowDialog() == DialogResult.OK)
                        {
                            this.SaveProviderInfo();
                        }
                    }
                    if (!this.IsActivated)
                    {
                        CustomMessageBox cn = new CustomMessageBox(Resources.InformationTitle, Resources.FreeVersionLimitations,
                            MessageBoxButtons.OK, screens: Screens.Default, false, addLabelControl: true, addLinkLabelControl: "Register no-cost version");
                        cn.ShowDialog();
                        CustomMessageBox customMessageBox = new CustomMessageBox(MessageTitle: "DO NOT UPDATE TRIAL VERSION.", MessageText: Resources.TrialVersionDoNotUpdate, MessageBoxButtons.OK, screens: Screens.Default, false, true);
                        customMessageBox.ShowDialog(this);
                    }
                    // The login form is hidden rather than closed. Provider info is saved again,
                    // which picks up any edits to the name fields.
                    this.Hide();
                    this.SaveProviderInfo();
                    // Fixed fallback path used when no last session has been recorded.
                    var fileToBeLoaded = ProviderInfo.Instance.LastSessionChartNoteName ?? @"C:/LocalStorage/ChartNotes/LastSession.xml";
                    UserOptions userOption = (UserOptions)this.radioGroupUserOptions.SelectedIndex;
                    HomeView homeView = new HomeView();
                    // The DAL's static callbacks are pointed at this home view before any load
                    // runs, so loading can validate data and update the header.
                    HomeView.vm.IsDirty = false;
                    DAL.ValidateAndUpdateHomeView = new Action<bool>(homeView.ValidateDataAndDisplayErrors);
                    DAL.UpdateLoadedFileName = new Action<string>(homeView.UpdateFileNameInHeader);
                    if (!this.IsActivated)
                        homeView.HtmlText = homeView.Text + "<color=red><b> - Trial</b></color>";
                    switch (userOption)
                    {
                        case UserOptions.PreviousSession:
                            homeView.Show();
                            // When the last session file is missing, the home view opens without
                            // loading anything.
                            if (File.Exists(fileToBeLoaded))
                            {
                                this.iDal.LoadSession(fileToBeLoaded);
                            }
                            break;
                        case UserOptions.NewSession:
                            homeView.Show();
                            // A new session loads only the custom categories.
                            this.iDal.LoadCustomCategories();

                            break;
                        case UserOptions.SelectSession:
                            homeView.Show();
                            // The file passed at launch takes priority; otherwise the user picks
                            // one in a dialog.
                            if (!string.IsNullOrEmpty(Program.FileChosenToOpenApplication))
                                this.iDal.LoadSession(Program.FileChosenToOpenApplication);
                            else
                                ChooseSession();
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    CustomMessageBox cn = new CustomMessageBox("Error!!!", "Wrong Password or Activation code...", MessageBoxButtons.OK,
                        screens: Screens.Default, false, false);
                    cn.ShowDialog();
                }
            }
            catch (Exception )
            {
                // Any exception in the login flow, including decrypting an activation code, shows
                // this message and exits the application.
                CustomMessageBox cn = new CustomMessageBox("Fatal Error!", "The Activation Code must be an encrypted code provided over email.\nApplication will exit now.",
                    MessageBoxButtons.OK, Screens.Default, false, false);
                cn.ShowDialog();
                Application.Exit();
            }
        }

        /// <summary>
        /// Prompts only when the backup path is empty or the directory no longer exists. The chosen
        /// path goes onto ProviderInfo.Instance before the later SaveProviderInfo call; cancelling
        /// leaves it unset.
        /// </summary>
        private void AskUserForBackUpFolderPath()
        {
            if (string.IsNullOrEmpty(ProviderInfo.Instance.BackUpFolderPath) || !Directory.Exists(ProviderInfo.Instance.BackUpFolderPath))
            {
                CustomMessageBox cn = new CustomMessageBox(Resources.InformationTitle, "Backup folder is not configured. Please click Ok to choose the location on local drive where application data should be backed up", MessageBoxButtons.OK,
                    screens: Screens.Default, false, false);
                cn.ShowDialog();

                FolderBrowserDialog fbd = new FolderBrowserDialog();
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    ProviderInfo.Instance.BackUpFolderPath = fbd.SelectedPath;
                    string message = string.Format("Backup folder has been set to:\n{0}.\n\nYou can update this path using [Change Backup folder] option, under [Settings] from Home page.\n\n{1}",
                        fbd.SelectedPath, Resources.BackUpNote);
                    CustomMessageBox cn1 = new CustomMessageBox(Resources.InformationTitle, message, MessageBoxButtons.OK,
                        screens: Screens.Default, false, false);
                    cn1.ShowDialog();
                }
                else
                {
                    CustomMessageBox cn1 = new CustomMessageBox(Resources.InformationTitle, $"Backup folder is not set. Application backup will not be created.", MessageBoxButtons.OK,
                        screens: Screens.Default, false, false);
                    cn1.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Runs only while the user has not turned off this prompt. It compares the live categories
        /// file with the default using XMLfilesIdentical, and asks twice before overwriting.
        /// </summary>
        private void AskUserToReplaceCategories()
        {
            if (!UserChoices.Instance.StopShowingReplaceCategoriesConfirmationPopUP)
            {
                string latestCategoryFileContentInString = File.ReadAllText(@"C:/LocalStorage/Categories.xml");
                string defaultCategoryFileInStyring = File.ReadAllText(@"C:/LocalStorage/Categories_Default.xml");
                if (!latestCategoryFileContentInString.XMLfilesIdentical(defaultCategoryFileInStyring))
                {
                    string message = $"{Resources.CategoryReplaceMessage}<br><br>{Resources.CategoryReplaceWarning}<br><br>{Resources.ReplaceCategoryConfirmation}<br>";
                    Form askUserToReplaceCategories = new CustomMessageBox("Replace Categories Confirmation?", message,
                        MessageBoxButtons.YesNo, Screens.ReplaceLocalCategoryWithLatest, addCheckBox: true, true);
                    askUserToReplaceCategories.StartPosition = FormStartPosition.CenterScreen;
                    if (askUserToReplaceCategories.ShowDialog() == DialogResult.Yes)
                    {
                        CustomMessageBox customMessageBox = new CustomMessageBox(Resources.ConfirmationTitle, Resources.CategoryVersionReplaceFinalConfirmation,
                            MessageBoxButtons.YesNo, Screens.Default, false, false);
                        if (customMessageBox.ShowDialog() == DialogResult.Yes)
                        {
                            // A relative source path, so it resolves against the current working
                            // directory, unlike the absolute paths read above.
                            string source = "Categories_Default.xml";
                            string dest = @"C:/LocalStorage/Categories.xml";
                            File.Copy(source, dest, overwrite: true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the name, license, degree and trial date fields are written here, each encrypted,
        /// onto the shared singleton before the DAL saves.
        /// </summary>
        private void SaveProviderInfo()
        {
            ProviderInfo providerInfo = ProviderInfo.Instance;
            providerInfo.ProviderName = this.textEditProviderName.Text.Encrypt();
            providerInfo.FirstName = this.textEditFirstName.Text.Encrypt();
            providerInfo.LastName = this.textEditLastName.Text.Encrypt();
            providerInfo.License = this.textEditLicense.Text.Encrypt();
            providerInfo.Degree = this.textEditDegree.Text.Encrypt();
            providerInfo.LastDateForTrial = (this.LastDateForTrial ?? DateTime.Now.AddDays(Login.TrialPeriodValidityInWeeks * 7).ToString()).Encrypt();
            iDal.SaveProviderInfo();
        }

        private void ChooseSession()
        {
            Dictionary<string, string> categories = new Dictionary<string, string>();
            categories.Add(@"IsSelected", @"IsSelected");
            // Dictionary.Add throws on a duplicate CategoryName; this runs before the try, so such
            // an exception is not caught here.
            HomeView.vm.Categories.Where(x => !string.IsNullOrEmpty(x.CategoryName + x.CategoryCaption)).
                ToList().ForEach(cat =>
            {
                categories.Add(cat.CategoryName, cat.CategoryName);
            });

            try
            {

                // CheckFileExists makes the dialog reject names that do not exist. Load errors are
                // shown in a message box instead of exiting.
                OpenFileDialog fileDialog = new OpenFileDialog
                {
                    Title = "Load Chart Note...",
                    DefaultExt = ".xml",
                    InitialDirectory = @"C:/LocalStorage/ChartNotes",
                    AddExtension = true,
                    CheckFileExists = true
                };
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    string fileName = fileDialog.FileName;
                    iDal.LoadSession(fileName);
                }
            }
            catch (Exception e)
            {
                CustomMessageBox cn =
                    new CustomMessageBox("Error...", e.Message, MessageBoxButtons.OK, Screens.Default, true, false);
                cn.ShowDialog();
            }
        }

        /// <summary>
        /// Login is enabled only while the signature box is non-empty. Clearing it disables the
        /// button even for an activated install.
        /// </summary>
        private void textEditProviderName_EditValueChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.textEditProviderName.Text))
            {
                this.btnLogin.Enabled = true;
                return;
            }
            this.btnLogin.Enabled = false;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            HomeView.OpenHelp();
        }

        /// <summary>
        /// Checked means free mode: the activation code controls are disabled and the static flag
        /// used by IsAuthenticated is set.
        /// </summary>
        private void chkBoxUseForFree_CheckedChanged(object sender, EventArgs e)
        {
            this.lblActivationCode.Enabled = !this.chkBoxUseForFree.Checked;
            this.textEditActivationCode.Enabled = !this.chkBoxUseForFree.Checked;
            IsFreeVersion = this.chkBoxUseForFree.Checked;
        }
    }
}
