/*
 * Page holding a web browser control that navigates to a fixed local address when the page is
 * built.
 */
using System.Windows;
using System.Windows.Controls;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for WM_List.xaml
    /// </summary>
    public partial class WM_List : Page
    {
        public WM_List()
        {
            InitializeComponent();

            webBrowser.Navigate("http://localhost/WEBBOX/");
        }
    }
}
