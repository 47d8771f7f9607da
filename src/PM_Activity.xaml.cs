/*
 * Shows the activities of one project set in a grid and blurs the main window while open. Rows
 * come from the local project-management store through GetList, which runs at construction, on
 * Reload, after a successful New dialog and after each Edit dialog. Selecting a row stores it in
 * SelectedActivity and shows Edit. Edit and double-click both open the edit dialog for that stored
 * activity. Escape and Back both close the window.
 */
using RaldeDex.RaldeDexWS_IIS;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace RaldeDex
{
    public partial class PM_Activity : Window
    {
        /// <summary>
        /// Taken from Application.Current.MainWindow; it supplies the data store and receives the
        /// blur effect.
        /// </summary>
        private MainWindow mainWindow;

        private ObjectProjectSet SelectedProjectSet;
        private ObjectProjectActivity SelectedActivity;
        /// <summary>
        /// Bound directly as the grid's ItemsSource and replaced by a new list on each reload.
        /// </summary>
        private List<ObjectProjectActivity> List;

        public PM_Activity(ObjectProjectSet _SelectedProjectSet)
        {
            SelectedProjectSet = _SelectedProjectSet;

            InitializeComponent();

            // The cast requires the application's main window to be a MainWindow; the blur set
            // here stays until Window_Closing resets Effect.
            mainWindow = (MainWindow)Application.Current.MainWindow;
            mainWindow.Effect = new System.Windows.Media.Effects.BlurEffect();

            // As a preview (tunneling) handler, it sees Escape before focused child controls such
            // as the grid can handle it.
            PreviewKeyDown += new KeyEventHandler(HandleEsc);

            GetList();
        }

        /// <summary>
        /// Reloads every activity of the project set and rebinds the grid. The
        /// selection is lost on rebind, so Edit is hidden until a row is selected again.
        /// </summary>
        private void GetList()
        {
            List = mainWindow.dbLocal.dbProjectManagement.SelectActivity(new ObjectProjectActivity
            {
                GuidProject = SelectedProjectSet.GuidProjectSet
            }).ToList();

            radGridView.ItemsSource = List;

            btnEdit.Visibility = Visibility.Hidden;
        }

        private void RadRibbonButton_Click_New(object sender, RoutedEventArgs e)
        {
            PM_Activity_New window = new PM_Activity_New(SelectedProjectSet);
            // A dialog closed without DialogResult being set returns false, so this branch runs
            // after a plain Close(); the reload then depends on IsSaved.
            if (window.ShowDialog() == false)
                if (window.IsSaved)
                {
                    GetList();
                }
        }

        private void RadRibbonButton_Click_Edit(object sender, RoutedEventArgs e)
        {
            Edit();
        }

        private void radGridView_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            // A cleared selection returns early, so SelectedActivity keeps the last row and Edit
            // keeps its visibility.
            if (radGridView.SelectedItem == null) return;

            SelectedActivity = radGridView.SelectedItem as ObjectProjectActivity;

            if (SelectedActivity != null)
            {
                btnEdit.Visibility = Visibility.Visible;
            }
        }

        private void RadRibbonButton_Click_Reload(object sender, RoutedEventArgs e)
        {
            GetList();
        }

        private void Edit()
        {
            PM_Activity_Edit window = new PM_Activity_Edit(SelectedActivity);
            // Reloads whenever the dialog returns false, whether or not anything was changed.
            if (window.ShowDialog() == false)
            {
                GetList();
            }
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Clears the blur set in the constructor.
            mainWindow.Effect = null;
        }

        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        private void radGridView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-clicks with no selected row are ignored; otherwise Edit uses the stored
            // SelectedActivity.
            if (radGridView.SelectedItem == null) return;

            Edit();
        }

        private void radGridView_CurrentCellChanged(object sender, Telerik.Windows.Controls.GridViewCurrentCellChangedEventArgs e)
        {
            if (radGridView.CurrentCell != null)
            {
                // Removing the current cell's border brush hides the outline the grid draws around
                // the active cell.
                radGridView.CurrentCell.CurrentBorderBrush = null;
            }
        }
    }
}
