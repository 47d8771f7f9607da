/*
 * Lets the user adjust the four focus margins (up, down, left, right) of the selected frame's
 * ObjectDataItemConfig within a capture area of the given width and height. Each Upsize click
 * lowers one margin by resizeIncrement, each Downsize click raises one, and Reset sets all four to
 * zero. Every handler then sets IsSetupChanged and calls ShowSetup to refresh the four labels. The
 * margins are edited on SelectedObjectFrame itself, and the caller can read IsSetupChanged after
 * the window closes. Escape or the close button closes the window.
 */
using System.Windows;
using System.Windows.Input;

namespace RaldeDex
{
    public partial class FocusDigital : Window
    {
        public ObjectFrame SelectedObjectFrame;
        /// <summary>
        /// Capture size from the constructor. Downsize uses it as the bound, so a margin plus its
        /// opposite margin stays below it.
        /// </summary>
        private int CaptureWidth = 0;
        private int CaptureHeight = 0;
        /// <summary>
        /// Amount added to or taken from one margin per click.
        /// </summary>
        private int resizeIncrement = 50;
        public bool IsSetupChanged = false;

        public FocusDigital(ObjectFrame _selectedObjectFrame,int _width,int _height)
        {
            SelectedObjectFrame = _selectedObjectFrame;
            CaptureWidth = _width;
            CaptureHeight = _height;
            // ShowSetup runs after InitializeComponent because the labels it fills are created
            // there.
            InitializeComponent();
            // PreviewKeyDown tunnels from the window downward, so Escape is seen even when a child
            // control has focus.
            PreviewKeyDown += new KeyEventHandler(HandleEsc);
            ShowSetup();
        }

        private void Button_Click_Upsize(object sender, RoutedEventArgs e)
        {
            // The branch is chosen by the clicked button's Name, and a margin at 0 or below is
            // left unchanged. IsSetupChanged is still set when the guard changed nothing.
            var name = (sender as System.Windows.Controls.Button).Name;
            if (name == "UpsizeDown" && SelectedObjectFrame.ObjectDataItemConfig.FocusDown > 0)
                SelectedObjectFrame.ObjectDataItemConfig.FocusDown = SelectedObjectFrame.ObjectDataItemConfig.FocusDown - resizeIncrement;
            else if (name == "UpsizeLeft" && SelectedObjectFrame.ObjectDataItemConfig.FocusLeft > 0)
                SelectedObjectFrame.ObjectDataItemConfig.FocusLeft = SelectedObjectFrame.ObjectDataItemConfig.FocusLeft - resizeIncrement;
            else if (name == "UpsizeRight" && SelectedObjectFrame.ObjectDataItemConfig.FocusRight > 0)
                SelectedObjectFrame.ObjectDataItemConfig.FocusRight = SelectedObjectFrame.ObjectDataItemConfig.FocusRight - resizeIncrement;
            else if (name == "UpsizeUp" && SelectedObjectFrame.ObjectDataItemConfig.FocusUp > 0)
                SelectedObjectFrame.ObjectDataItemConfig.FocusUp = SelectedObjectFrame.ObjectDataItemConfig.FocusUp - resizeIncrement;
            IsSetupChanged = true;
            ShowSetup();
        }

        private void Button_Click_Downsize(object sender, RoutedEventArgs e)
        {
            var name = (sender as System.Windows.Controls.Button).Name;
            // A margin grows only while it is below the capture size minus the opposite margin
            // minus the step, so after the step the two together stay under the size. Example:
            // width 640, right 100, left 450: 450 < 490, so left becomes 500; the next click tests
            // 500 < 490, fails, and leaves a 40-wide gap.
            if (name == "DownsizeDown" && SelectedObjectFrame.ObjectDataItemConfig.FocusDown < (CaptureHeight - SelectedObjectFrame.ObjectDataItemConfig.FocusUp - resizeIncrement))
                SelectedObjectFrame.ObjectDataItemConfig.FocusDown = SelectedObjectFrame.ObjectDataItemConfig.FocusDown + resizeIncrement;
            else if (name == "DownsizeLeft" && SelectedObjectFrame.ObjectDataItemConfig.FocusLeft < (CaptureWidth - SelectedObjectFrame.ObjectDataItemConfig.FocusRight - resizeIncrement))
                SelectedObjectFrame.ObjectDataItemConfig.FocusLeft = SelectedObjectFrame.ObjectDataItemConfig.FocusLeft + resizeIncrement;
            else if (name == "DownsizeRight" && SelectedObjectFrame.ObjectDataItemConfig.FocusRight < (CaptureWidth - SelectedObjectFrame.ObjectDataItemConfig.FocusLeft - resizeIncrement))
                SelectedObjectFrame.ObjectDataItemConfig.FocusRight = SelectedObjectFrame.ObjectDataItemConfig.FocusRight + resizeIncrement;
            else if (name == "DownsizeUp" && SelectedObjectFrame.ObjectDataItemConfig.FocusUp < (CaptureHeight - SelectedObjectFrame.ObjectDataItemConfig.FocusDown - resizeIncrement))
                SelectedObjectFrame.ObjectDataItemConfig.FocusUp = SelectedObjectFrame.ObjectDataItemConfig.FocusUp + resizeIncrement;
            IsSetupChanged = true;
            ShowSetup(); 
        }

        private void Button_Click_Reset(object sender, RoutedEventArgs e)
        {
            SelectedObjectFrame.ObjectDataItemConfig.FocusUp = 0;
            SelectedObjectFrame.ObjectDataItemConfig.FocusDown = 0;
            SelectedObjectFrame.ObjectDataItemConfig.FocusLeft = 0;
            SelectedObjectFrame.ObjectDataItemConfig.FocusRight = 0;
            IsSetupChanged = true;
            ShowSetup();
        }

        public void ShowSetup()
        {
      
            // Each label shows its margin after a minus sign, so FocusUp 100 gives "-100", and a
            // zero margin gives an empty label.
            lblUp.Content = SelectedObjectFrame.ObjectDataItemConfig.FocusUp == 0 ? "" : "-" + SelectedObjectFrame.ObjectDataItemConfig.FocusUp.ToString();
            lblDown.Content = SelectedObjectFrame.ObjectDataItemConfig.FocusDown == 0 ? "" : "-" + SelectedObjectFrame.ObjectDataItemConfig.FocusDown.ToString();
            lblLeft.Content = SelectedObjectFrame.ObjectDataItemConfig.FocusLeft == 0 ? "" : "-" + SelectedObjectFrame.ObjectDataItemConfig.FocusLeft.ToString();
            lblRight.Content = SelectedObjectFrame.ObjectDataItemConfig.FocusRight == 0 ? "" : "-" + SelectedObjectFrame.ObjectDataItemConfig.FocusRight.ToString();
        }

        void HandleEsc(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.Escape)
            {
                Close();
            }
        }

        private void Button_Click_Close(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
