/*
 * Dialog that shows the detail page for one selected diagram item inside frameMain and closes on
 * Escape or the ribbon button.
 */
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;

namespace RaldeDex
{
    public partial class VA_NetworkWindow : Window
    {
        public VA_NetworkWindow(ObjectList _selectedItem)
        {
            InitializeComponent();
            // PreviewKeyDown tunnels, so Escape reaches the window even when a control inside the
            // hosted page has focus.
            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);

            // Page is chosen by Type: Recognized, Unknown or Link; each gets the item and has Show
            // called before it becomes the frame content, and any other Type leaves the frame
            // empty.
            if (_selectedItem.Type == "Recognized")
            {
                VA_Recognized _recognizedPage = new VA_Recognized();
                _recognizedPage.selectedItem = _selectedItem;
                _recognizedPage.Show();
                this.frameMain.Content = _recognizedPage;
            }
            else if (_selectedItem.Type == "Unknown")
            {
                VA_Unknown _unknownPage = new VA_Unknown();
                _unknownPage.selectedItem = _selectedItem;
                _unknownPage.Show();
                this.frameMain.Content = _unknownPage;
            }
            else if (_selectedItem.Type == "Link")
            {
                VA_Links _linkPage = new VA_Links();
                _linkPage.selectedItem = _selectedItem;
                _linkPage.Show();
                this.frameMain.Content = _linkPage;
            }
        }
        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                Close();
            }
        }

        private void RadRibbonButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
