using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace RaldeDex
{
    /// <summary>
    /// Shows a message in a dialog's message label and bar for the given number of seconds, then
    /// clears the label and collapses the bar. A null label or bar is skipped.
    /// </summary>
    public class Log
    {
        public Log(string _message, int _seconds, Label _label, DockPanel _panel)
        {
            if (_label != null) _label.Content = _message;
            if (_panel != null) _panel.Visibility = Visibility.Visible;

            DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(_seconds) };
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                if (_label != null) _label.Content = "";
                if (_panel != null) _panel.Visibility = Visibility.Collapsed;
            };
            timer.Start();
        }
    }
}
