using ChartnotesManager.Views;
using DevExpress.XtraGrid.Localization;
using System;
using System.Windows.Forms;

namespace ChartnotesManager
{
    public static class Program
    {
        /// <summary>
        /// The chart note file given on the command line ("ChartnotesManager.exe file.xml");
        /// Login then loads it with the start options locked.
        /// </summary>
        public static string FileChosenToOpenApplication { get; set; }

        [STAThread]
        public static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                FileChosenToOpenApplication = args[0];
            }
            GridLocalizer.Active = new CustomGridLocalizer();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Login());
        }
    }
}
