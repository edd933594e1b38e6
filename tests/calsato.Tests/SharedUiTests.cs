using calsato.Views;
using Xamarin.Forms;
using Xunit;

namespace calsato.Tests
{
    public class SharedUiTests
    {
        [Fact]
        public void HomeShellMessagesSelectTheirTabs()
        {
            AppStart.FreshInstall();
            var app = AppStart.Start();
            var shell = new HomeShell();
            app.MainPage = shell;

            shell.Message = "MoreInfoTabPage";
            Assert.Equal("moreinfo", shell.CurrentItem.CurrentItem.CurrentItem.Route);
            shell.Message = "ParkDetailTabPage";
            Assert.Equal("parkdetail", shell.CurrentItem.CurrentItem.CurrentItem.Route);
            shell.Message = "DashboardTabPage";
            Assert.Equal("dashboard", shell.CurrentItem.CurrentItem.CurrentItem.Route);
        }

        [Fact]
        public void TranslateFindsTheAppsStringOrKeepsTheKey()
        {
            Assert.Equal("Search", new TranslateExtension { Text = "SearchTab" }.ProvideValue(null));
            Assert.Equal("NoSuchKey", new TranslateExtension { Text = "NoSuchKey" }.ProvideValue(null));
        }
    }
}
