using System.Linq;
using System.Windows.Forms;
using ChartnotesManager.Views;
using ChartNotesManager.Model;
using Xunit;

namespace ChartnotesManager.Tests
{
    public class LoginTests : AppTest
    {
        [Fact]
        public void DefaultPasswordLogsInToTheHomeWindowWithOneNewNote()
        {
            var home = LogIn();

            Assert.True(home != null, string.Join("\n---\n", Dialogs.Seen));
            Assert.True(home.Visible);
            Assert.Contains("- Trial", home.HtmlText);
            Assert.Single(HomeView.vm.ChartNotesCollection);
            Assert.True(Dialogs.Any("Backup folder is not configured"));
        }
    }
}
