using System.Windows;
using Jalsanor.AddIn.Data.Models.Settings;

namespace Jalsanor.AddIn.Link
{
    /// <summary>
    /// One tab for each feature's settings; each control is bound to its setting, which is stored
    /// as soon as the binding writes it.
    /// </summary>
    public partial class Dashboard : Window
    {
        public Dashboard()
        {
            InitializeComponent();
            // Id 1 is the properties export and Id 2 the BOM export.
            PropertiesExportTab.Content = new FeatExportSetting(1);
            BomExportTab.Content = new FeatExportSetting(2);
        }
    }
}
