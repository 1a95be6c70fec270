/*
 * On startup, shows the dashboard window from KaWorksAddIn.GetDashBoard as the application's main
 * window.
 */
using System.Windows;
using Jalsanor.AddIn.Link;

namespace Jalsanor.AddIn.Dashboard
{
    public partial class App : Application
    {
        private void App_OnStartup(object sender, StartupEventArgs e)
        {
            // The window must be assigned to MainWindow before Show is called on it.
            MainWindow = KaWorksAddIn.GetDashBoard();
            MainWindow.Show();
        }
    }
}
