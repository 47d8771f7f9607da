/*
 * Makes the user adjust the ambient temperature calibration held on the main window before this
 * window can be closed. Each image handler changes the main window's ambient value by 0.1, builds
 * an ObjectCustom snapshot of all thermal settings from the main window's controls, shows the new
 * value and passes the snapshot to DbCustomThermal.Insert. The Close button works only after at
 * least one such adjustment.
 */
using System.Windows;
using System.Windows.Input;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for ThermalWarning.xaml
    /// </summary>
    public partial class ThermalWarning : Window
    {
        /// <summary>
        /// Main window whose thermal controls are read and changed; set in the constructor and used
        /// by both image handlers.
        /// </summary>
        MainWindow mainWindow;
        /// <summary>
        /// Snapshot from the latest adjustment; replaced on every click.
        /// </summary>
        ObjectCustom objectCustom;
        public ThermalWarning(MainWindow _mainWindow)
        {
            mainWindow = _mainWindow;
            InitializeComponent();
        }

        /// <summary>
        /// Oznaka je li kalibracija promijenjena
        /// </summary>
        private bool IsChanged = false;

        /// <summary>
        /// Button-a za zatvaranje prozora
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Stays false until an image handler runs, so even +0.1 followed by -0.1 unlocks
            // closing.
            if (IsChanged==false)
            {
                MessageBox.Show("Nije detektirana promjena u kalibraciji. Molimo, u slučaju iste ambijentalne temperature napraviti +/- promjenu kako bi sustav potvrdio promjenu.", "Upozorenje");
            }
            else
            {
                Close();
            }
        }

        private void Image_MouseUp(object sender, MouseButtonEventArgs e)
        {
            IsChanged = true;
            // For example, an ambient value of 22.0 becomes 22.1.
            mainWindow.confThermalAmbient.Value = mainWindow.confThermalAmbient.Value + 0.1;

            // Param_2 is read after the change, so the snapshot carries the new ambient value.
            objectCustom = new ObjectCustom()
            {
                Param_1=mainWindow.confThermalThreshold.Value.ToString(),
                Param_2=mainWindow.confThermalAmbient.Value.ToString(),
                Param_3=mainWindow.confThermalPopUp.IsChecked.ToString(),
                Param_4=mainWindow.confThermalEmail.IsChecked.ToString(),
                Param_5=mainWindow.confThermalSMS.IsChecked.ToString(),
                Param_6=mainWindow.confThermalEmailSetup.Text,
                Param_7=mainWindow.confThermalSMSSetup.Text,
                Param_8=mainWindow.confThermalSound.IsChecked.ToString()
            };

            // Formats to one decimal, so 22.1 shows as "22.1 °C".
            lblAmbient.Content = double.Parse(mainWindow.confThermalAmbient.Value.ToString()).ToString("N1")+" °C";
            var dbm = new DbCustomThermal(mainWindow);
            // Insert runs once per click, so repeated clicks send repeated snapshots.
            dbm.Insert(objectCustom);
        }

        private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            IsChanged = true;
            // Mirrors the other handler with -0.1, so 22.1 becomes 22.0.
            mainWindow.confThermalAmbient.Value = mainWindow.confThermalAmbient.Value - 0.1;

            objectCustom = new ObjectCustom()
            {
                Param_1 = mainWindow.confThermalThreshold.Value.ToString(),
                Param_2 = mainWindow.confThermalAmbient.Value.ToString(),
                Param_3 = mainWindow.confThermalPopUp.IsChecked.ToString(),
                Param_4 = mainWindow.confThermalEmail.IsChecked.ToString(),
                Param_5 = mainWindow.confThermalSMS.IsChecked.ToString(),
                Param_6 = mainWindow.confThermalEmailSetup.Text,
                Param_7 = mainWindow.confThermalSMSSetup.Text,
                Param_8 = mainWindow.confThermalSound.IsChecked.ToString()
            };

            lblAmbient.Content = double.Parse(mainWindow.confThermalAmbient.Value.ToString()).ToString("N1") + " °C";
            var dbm = new DbCustomThermal(mainWindow);
            dbm.Insert(objectCustom);
        }
    }
}
