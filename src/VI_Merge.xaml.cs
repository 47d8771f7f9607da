/*
 * Lets the user fold other trained names into the selected item's name. ShowDetected lists every
 * trained frame from the item's Train_FML except those already carrying its title. It then calls
 * ShowEnroll, which lists the faces currently held by the item's own frame. Picking a row in the
 * grid asks for confirmation. It then merges that name into the item's title, reloads the item's
 * face list from the trained faces and rebuilds both lists. The main window is blurred while this
 * window is open.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Emgu.CV;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;
using Luxand;
using Telerik.Windows.Controls;
using System.Collections.ObjectModel;
using MySql.Data.MySqlClient;
using MimeKit;
using MailKit.Net.Smtp;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using System.Management;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for VI_Merge.xaml
    /// </summary>
    public partial class VI_Merge : Window
    {
        MainWindow mainWindow;

        /// <summary>
        /// selectedItem must be set before ShowDetected runs, since both lists and the heading read
        /// it; the item must not be null.
        /// </summary>
        public VI_Merge(ListViewItem _selectedItem)
        {
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            mainWindow.Effect = new BlurEffect();
            InitializeComponent();
            this.PreviewKeyDown += HandleEsc;

            selectedItem = _selectedItem;

            ShowDetected();
            lblMergeCollection.Content = "Merge collection of \"" + selectedItem.Title1 + "\"";
        }

        private void ShowDetected()
        {
            ObservableCollection<ListViewItem> list = new ObservableCollection<ListViewItem>();
            // Takes a snapshot of the trained frames via ToList, then skips frames whose name
            // equals the target title so a name cannot be merged into itself.
            foreach (ObjectFrame _objectFrame in selectedItem.Train_FML.DictionaryTrainedFrames.Values.ToList())
            {
                if (_objectFrame.Name == selectedItem.Title1) continue;
                ListViewItem _Item = new ListViewItem();
                _Item.Guid = _objectFrame.Guid;
                _Item.DetectedFace1 = mainWindow.CONVERT.DrawingImageToBitmapSource(_objectFrame.FrameDrawingImage);
                _Item.ObjectFrame1 = _objectFrame;
                _Item.Title1 = _objectFrame.Name;

                list.Add(_Item);
            }
            radGridView.ItemsSource = list;
            ShowEnroll();
        }


        /// <summary>
        /// Item whose collection receives merges; its ObjectFrame1.ListFaces is replaced after each
        /// merge.
        /// </summary>
        ListViewItem selectedItem;
        /// <summary>
        /// Builds one tile per face in the item's frame. Each tile gets its own single-face
        /// ObjectFrame so that tile carries only its face.
        /// </summary>
        private void ShowEnroll()
        {
            ObservableCollection<ListViewItem> currentList = new ObservableCollection<ListViewItem>();
            foreach (ObjectFace _objectFace in selectedItem.ObjectFrame1.ListFaces)
            {
                ListViewItem base_item = new ListViewItem();

                base_item.DetectedFace1 = mainWindow.CONVERT.DrawingImageToBitmapSource(_objectFace.DetectedDrawingImage);
                base_item.Title1 = _objectFace.RecognizedName;
                base_item.Guid = _objectFace.RecognizedGuidTargetProfile;
                // Position of the tile in the list, counted before the add, so indices run 0, 1, 2
                // and so on.
                base_item.ListIndex = currentList.Count;
                base_item.TileColor1 = "Black";
                base_item.BorderColor1 = "Black";
                ObjectFrame temp_frame = new ObjectFrame();
                temp_frame.ListFaces.Add(_objectFace);
                base_item.ObjectFrame1 = temp_frame;
                base_item.Type = "Info";
                currentList.Add(base_item);
            }
            lvEnroll.ItemsSource = currentList;
        }

        //------------------------BACK BUTTON----------------------------------
        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            Close();
        }


        private void radGridView_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
            // Returns when the selection is cleared, so only a real pick prompts for a merge.
            if (radGridView.SelectedItem == null) return;
            string itemToMerge = (radGridView.SelectedItem as ListViewItem).Title1;
            MessageBoxResult result = System.Windows.MessageBox.Show("Are you sure you want to merge \"" + itemToMerge + "\" TO \"" + selectedItem.Title1 + "\"?", "Merge Confirmation", MessageBoxButton.YesNo);
            if (result == MessageBoxResult.Yes)
            {
                // Merges the picked name (first argument) into the target title (second). The
                // indexer then throws if the frame's name has no trained-faces entry.
                selectedItem.Train_FML.MergeTraining(itemToMerge, selectedItem.Title1);
                selectedItem.ObjectFrame1.ListFaces = selectedItem.Train_FML.DictionaryTrainedFaces[selectedItem.ObjectFrame1.Name];
                // Rebuilds both lists, so the merged name no longer appears as a separate frame.
                ShowDetected();
            }
        }








        //-------------------------BLURRED BACKGROUND--------------------------
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Clears the blur set in the constructor.
            mainWindow.Effect = null;
        }
        //---------------------------------------------------------------------

        //------------------------ESCAPE BUTTON HANDLE-------------------------
        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }
        //---------------------------------------------------------------------
    }
}
