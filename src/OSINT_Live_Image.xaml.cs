/*
 * Shows one image from the given bytes in its own window while the main window is blurred. Escape
 * or the Back button closes it, and closing clears the main window's effect.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for OSINT_Live_Image.xaml
    /// </summary>
    public partial class OSINT_Live_Image : Window
    {
        MainWindow mainWindow;

        #region CONSTRUCTOR
        public OSINT_Live_Image(byte[] _image)
        {
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;

            InitializeComponent();
            mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();

            PreviewKeyDown += new KeyEventHandler(HandleEsc);

            imgPreview.Source = new Converter().ByteToBitmapSource(_image);
        }
        #endregion

        #region EVENT HANDLERS
        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Pairs with the blur set in the constructor; the effect is set to null rather than
            // restored to any earlier value.
            mainWindow.Effect = null;
        }

        #region KEYBOARD
        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }
        #endregion
        #endregion
    }
}
