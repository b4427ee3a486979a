/*
 * Makes a password-protected AES-256 zip of the C:/LocalStorage folder in the backup folder held
 * by ProviderInfo. It first deletes older archives so that at most nine earlier ones remain. If no
 * folder is set, it asks the user to pick one and stores the choice; if the user cancels, it shows
 * a notice and creates no backup. Messages are shown as modal CustomMessageBox dialogs, so the
 * method blocks until the user responds.
 */
using ChartNotesManager.Enums;
using ChartNotesManager.Helper;
using ChartNotesManager.Model;
using ChartNotesManager.Views;
using Ionic.Zip;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ChartnotesManager.Helper
{
    public static class BackupCreator
    {
        public static void CreateApplicationBackUp()
        {
            string backUpFolderName = "/GRID_Charting_BackUP";
            // The leading slash in backUpFolderName joins the folder path and the file name in
            // backupFilePath.
            string backupFileName = string.Format("{0} on {1:ddd MM.dd.yyy 'At' HH-mm tt}.zip", backUpFolderName, DateTime.Now);
            // The stored path has no trailing separator, so it is joined directly to the file name
            // on the next lines.
            string backupFolderPath = ProviderInfo.Instance.BackUpFolderPath;

            if (!string.IsNullOrEmpty(backupFolderPath))
            {
                // Newest first by creation time, and the first nine are kept. For example, with 12
                // matching archives the 3 oldest are deleted; after the new save the folder holds
                // 10.
                var files = new DirectoryInfo(backupFolderPath).GetFiles().Where(x => x.Name.Contains("GRID_Charting_BackUP")).OrderByDescending(x => x.CreationTime).Skip<FileInfo>(9);

                foreach (FileInfo file in files)
                {
                    file.Delete();
                }
            }

            // This check runs after pruning, so a folder chosen here is not pruned on this run.
            if (string.IsNullOrEmpty(backupFolderPath))
            {
                string message = "Auto back up is running but Backup folder is not set yet. Please click Ok to choose a back up location.";
                new CustomMessageBox(Properties.Resources.SeriousWarning, message, MessageBoxButtons.OK, Screens.Default).ShowDialog();
                FolderBrowserDialog folderBrowser =
                    new FolderBrowserDialog();
                if (folderBrowser.ShowDialog() == DialogResult.OK)
                {
                    ProviderInfo.Instance.BackUpFolderPath = folderBrowser.SelectedPath;
                    string backupInfoMsg = string.Format("Backup folder has been set to:\n{0}.\n\nYou can update this path using [Change Backup folder] option, under [Settings].\n\n{1}", folderBrowser.SelectedPath, Properties.Resources.BackUpNote);
                    new CustomMessageBox(Properties.Resources.InformationTitle, backupInfoMsg, MessageBoxButtons.OK, Screens.Default).ShowDialog();
                    // The path is read back from ProviderInfo rather than taken from the dialog,
                    // so the value used is the stored one.
                    backupFolderPath = ProviderInfo.Instance.BackUpFolderPath;
                }
                else
                {
                    new CustomMessageBox(Properties.Resources.InformationTitle, "Backup folder is not set. Application backup will not be created.", MessageBoxButtons.OK, Screens.Default).ShowDialog();
                    return;
                }
            }

            string backupFilePath = backupFolderPath + backupFileName;

            // The name only changes from minute to minute, so a second run in the same minute
            // replaces the earlier archive.
            if (File.Exists(backupFilePath))
            {
                File.Delete(backupFilePath);
            }
            using (ZipFile zip = new ZipFile())
            {
                string localStorageFolder = "C:/LocalStorage";
                // DotNetZip applies Password and Encryption to entries added after they are set,
                // so both must come before AddDirectory.
                zip.Password = EncryptDecryptHelper.Decrypt(ProviderInfo.Instance.Password);
                zip.Encryption = EncryptionAlgorithm.WinZipAes256;
                zip.AddDirectory(localStorageFolder);
                zip.Save(backupFilePath);
            }
        }
    }
}
