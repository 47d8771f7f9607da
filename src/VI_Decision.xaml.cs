/*
 * Dialog that blurs the main window while open, tells the user a title was already reproduced, and
 * stores the chosen action in the public selection field before closing; callers read selection
 * after the dialog closes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RaldeDex
{
/// <summary>
/// Interaction logic for VI_Decision.xaml
/// </summary>
public partial class VI_Decision : Window
{
    MainWindow mainWindow;
    /// <summary>
    /// Stays empty when the dialog closes without a button, such as through Escape.
    /// </summary>
    public string selection = "";

    public VI_Decision()
    {
        // The cast throws if the application's main window is not a MainWindow.
        mainWindow = (MainWindow)(System.Windows.Application.Current.MainWindow);
        mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();
        InitializeComponent();
        PreviewKeyDown += new KeyEventHandler(HandleEsc);
    }

    private void Button_Click_Cancel(object sender, RoutedEventArgs e)
    {
        selection = "Cancel";
        Close();
    }

    private void Button_Click_Open(object sender, RoutedEventArgs e)
    {
        selection = "Open";
        Close();
    }

    private void Button_Click_Restart(object sender, RoutedEventArgs e)
    {
        selection = "Restart";
        Close();
    }

    private void Button_Click_Play(object sender, RoutedEventArgs e)
    {
        // The Play button reports "Resume", not "Play".
        selection = "Resume";
        Close();
    }

    private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // Undoes the constructor's blur so the main window is not left blurred.
        mainWindow.Effect = null;
    }

    public void SetMessage(string _title)
    {
        lblMessage.Content = _title + " was already reproduced. How do you want to proceed?";
    }
    private void HandleEsc(object sender, KeyEventArgs e)
    {
        // Closes without setting selection.
        if (e.Key == Key.Escape)
        {
            Close();
        }
    }
}
}
