using System.Windows;
using System.Windows.Controls;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for ThermalDialog.xaml
    /// </summary>
    public partial class ThermalDialog : Window
    {
        public ThermalDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Button-a za zatvaranje prozora
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // DialogResult is never set, so a ShowDialog caller gets false after OK.
            Close();
        }
    }
}
