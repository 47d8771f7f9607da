/*
 * Offers the same tile action menu for the second face carried by a ListViewItem. The menu is
 * chosen from Type2 instead of Type, and no title labels are hidden. On each selection it builds a
 * new ListViewItem whose first-slot fields are filled from the source item's second-slot fields.
 * Every action then runs on that copy, so dialogs and exports that read Title1, ObjectFrame1 or
 * DetectedFace1 see the second face. After handling, the combo is reset to no selection, as in the
 * single-face tile.
 */
using System;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.IO;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for UC_TileFaceVALink2.xaml
    /// </summary>
    public partial class UC_TileFaceVALink2 : UserControl
    {
        /// <summary>
        /// Becomes true once the menu has been built for the first ListViewItem context. The menu
        /// is never rebuilt when the context changes later.
        /// </summary>
        private bool IsInitialize = false;
        /// <summary>
        /// Holds the bound source item, whose second-slot fields feed each action.
        /// </summary>
        private ListViewItem selectedItem;

        /// <summary>
        /// Raised after data-changing actions, or when DF_Target reports RefreshRequired. The
        /// sender is this control.
        /// </summary>
        public event EventHandler ExecuteMethod;

        protected virtual void OnExecuteMethod()
        {
            // If ExecuteMethod != null, then call the method represented by the delegate instance.
            ExecuteMethod?.Invoke(this, EventArgs.Empty);
        }

        public UC_TileFaceVALink2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on every DataContext change. Unlike UC_TileFaceVA, no label visibility is changed
        /// here.
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            selectedItem = this.DataContext as ListViewItem;
            // A context that is not a ListViewItem (null included) leaves the menu unbuilt until
            // one arrives.
            if (selectedItem == null) return;
            if (!IsInitialize)
            {
                // Keys and entry order per Type2 match UC_TileFaceVA. The key is read back by
                // ComboBox_SelectionChanged below.
                if (selectedItem.Type2 == "TargetEnroll")
                {
                    ComboBoxItem itemType = new ComboBoxItem();
                    itemType.Name = "o3"; //Biometric
                    itemType.Width = 100;
                    itemType.Height = 20;
                    itemType.Content = "Biometrics";
                    cbOptions.Items.Add(itemType);
                    itemType = new ComboBoxItem();
                    itemType.Name = "o8"; //Export Image
                    itemType.Width = 100;
                    itemType.Height = 20;
                    itemType.Content = "Export Image";
                    cbOptions.Items.Add(itemType);
                    itemType = new ComboBoxItem();
                    itemType.Name = "o4"; //Remove
                    itemType.Width = 100;
                    itemType.Height = 20;
                    itemType.Content = "Remove";
                    cbOptions.Items.Add(itemType);
                }
                else if (selectedItem.Type2 == "Recognized")
                {
                    // For Recognized, the "o7" entry reads "Merge Here" rather than "Merge
                    // Collection".
                    ComboBoxItem itemType = new ComboBoxItem();
                    itemType.Name = "o1"; //target details
                    itemType.Width = 100;
                    itemType.Height = 20;
                    itemType.Content = "Target Details";
                    cbOptions.Items.Add(itemType);
                    itemType = new ComboBoxItem();
                    itemType.Name = "o2"; //Target
                    itemType.Width = 100;
                    itemType.Height = 20;
                    itemType.Content = "Add as Target";
                    cbOptions.Items.Add(itemType);
                    itemType = new ComboBoxItem();
                    itemType.Name = "o7"; //Merge
                    itemType.Width = 100;
                    itemType.Height = 20;
                    itemType.Content = "Merge Here";
                    cbOptions.Items.Add(itemType);
                    itemType = new ComboBoxItem();
                    itemType.Name = "o3"; //Biometric
                    itemType.Width = 100;
                    itemType.Height = 20;
                    itemType.Content = "Biometrics";
                    cbOptions.Items.Add(itemType);
                    itemType = new ComboBoxItem();
                    itemType.Name = "o8"; //Export Image
                    itemType.Width = 100;
                    itemType.Height = 20;
                    itemType.Content = "Export Image";
                    cbOptions.Items.Add(itemType);
                }
                else if (selectedItem.Type2 == "AnalysisRecognized")
                {
                    // For AnalysisRecognized: "o9" Top Similarities replaces the merge entry.
                    ComboBoxItem itemType = new ComboBoxItem();
                    itemType.Name = "o1"; //target details
                    itemType.Width = 100;
                    itemType.Height = 20;
                    itemType.Content = "Target Details";
                    cbOptions.Items.Add(itemType);
                    itemType = new ComboBoxItem();
                    itemType.Name = "o2"; //Target
                    itemType.Width = 100;
                    itemType.Height = 20;
                    itemType.Content = "Add as Target";
                    cbOptions.Items.Add(itemType);
                    itemType = new ComboBoxItem();
                    itemType.Name = "o9"; //Top Similarities
                    itemType.Width = 100;
                    itemType.Height = 20;
                    itemType.Content = "Top Similarities";
                    cbOptions.Items.Add(itemType);
                    itemType = new ComboBoxItem();
                    itemType.Name = "o3"; //Biometric
                    itemType.Width = 100;
                    itemType.Height = 20;
                    itemType.Content = "Biometrics";
                    cbOptions.Items.Add(itemType);
                    itemType = new ComboBoxItem();
                    itemType.Name = "o8"; //Export Image
                    itemType.Width = 100;
                    itemType.Height = 20;
                    itemType.Content = "Export Image";
                    cbOptions.Items.Add(itemType);
                }
                else if (selectedItem.Type2 == "AnalysisUnknown")
                {
                    // For AnalysisUnknown: the AnalysisRecognized list without "o1".
                    ComboBoxItem itemType = new ComboBoxItem();
                    itemType.Name = "o2"; //Target
                    itemType.Width = 100;
                    itemType.Height = 20;
                    itemType.Content = "Add as Target";
                    cbOptions.Items.Add(itemType);
                    itemType = new ComboBoxItem();
                    itemType.Name = "o9"; //Top Similarities
                    itemType.Width = 100;
                    itemType.Height = 20;
                    itemType.Content = "Top Similarities";
                    cbOptions.Items.Add(itemType);
                    itemType = new ComboBoxItem();
                    itemType.Name = "o3"; //Biometric
                    itemType.Width = 100;
                    itemType.Height = 20;
                    itemType.Content = "Biometrics";
                    cbOptions.Items.Add(itemType);
                    itemType = new ComboBoxItem();
                    itemType.Name = "o8"; //Export Image
                    itemType.Width = 100;
                    itemType.Height = 20;
                    itemType.Content = "Export Image";
                    cbOptions.Items.Add(itemType);
                }
                else if (selectedItem.Type2 == "Detected")
                {
                    // For Detected: add, merge, biometrics, export and the "o6" removal key.
                    ComboBoxItem itemType = new ComboBoxItem();
                    itemType.Name = "o2"; //Target
                    itemType.Width = 100;
                    itemType.Height = 20;
                    itemType.Content = "Add as Target";
                    cbOptions.Items.Add(itemType);
                    itemType = new ComboBoxItem();
                    itemType.Name = "o7"; //Merge
                    itemType.Width = 100;
                    itemType.Height = 20;
                    itemType.Content = "Merge Collection";
                    cbOptions.Items.Add(itemType);
                    itemType = new ComboBoxItem();
                    itemType.Name = "o3"; //Biometric
                    itemType.Width = 100;
                    itemType.Height = 20;
                    itemType.Content = "Biometrics";
                    cbOptions.Items.Add(itemType);
                    itemType = new ComboBoxItem();
                    itemType.Name = "o8"; //Export Image
                    itemType.Width = 100;
                    itemType.Height = 20;
                    itemType.Content = "Export Image";
                    cbOptions.Items.Add(itemType);
                    itemType = new ComboBoxItem();
                    itemType.Name = "o6"; //Remove
                    itemType.Width = 100;
                    itemType.Height = 20;
                    itemType.Content = "Remove";
                    cbOptions.Items.Add(itemType);
                }
                else if (selectedItem.Type2 == "TargetToEnroll")
                {
                    // TargetToEnroll and FrameFace get identical lists ending in the "o5" key.
                    ComboBoxItem itemType = new ComboBoxItem();
                    itemType.Name = "o3"; //Biometric
                    itemType.Width = 100;
                    itemType.Height = 20;
                    itemType.Content = "Biometrics";
                    cbOptions.Items.Add(itemType);
                    itemType = new ComboBoxItem();
                    itemType.Name = "o8"; //Export Image
                    itemType.Width = 100;
                    itemType.Height = 20;
                    itemType.Content = "Export Image";
                    cbOptions.Items.Add(itemType);
                    itemType = new ComboBoxItem();
                    itemType.Name = "o5"; //Remove
                    itemType.Width = 100;
                    itemType.Height = 20;
                    itemType.Content = "Remove";
                    cbOptions.Items.Add(itemType);
                }
                else if (selectedItem.Type2 == "FrameFace")
                {
                    ComboBoxItem itemType = new ComboBoxItem();
                    itemType.Name = "o3"; //Biometric
                    itemType.Width = 100;
                    itemType.Height = 20;
                    itemType.Content = "Biometrics";
                    cbOptions.Items.Add(itemType);
                    itemType = new ComboBoxItem();
                    itemType.Name = "o8"; //Export Image
                    itemType.Width = 100;
                    itemType.Height = 20;
                    itemType.Content = "Export Image";
                    cbOptions.Items.Add(itemType);
                    itemType = new ComboBoxItem();
                    itemType.Name = "o5"; //Remove
                    itemType.Width = 100;
                    itemType.Height = 20;
                    itemType.Content = "Remove";
                    cbOptions.Items.Add(itemType);
                }
                else if (selectedItem.Type2 == "Info")
                {
                    // For Info: biometrics and export only.
                    ComboBoxItem itemType = new ComboBoxItem();
                    itemType.Name = "o3"; //Biometric
                    itemType.Width = 100;
                    itemType.Height = 20;
                    itemType.Content = "Biometrics";
                    cbOptions.Items.Add(itemType);
                    itemType = new ComboBoxItem();
                    itemType.Name = "o8"; //Export Image
                    itemType.Width = 100;
                    itemType.Height = 20;
                    itemType.Content = "Export Image";
                    cbOptions.Items.Add(itemType);
                }
                // Set even when Type2 matched no branch, which leaves the menu empty for good.
                IsInitialize = true;
            }

        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Setting the index to -1 at the end re-enters here, and this return stops that pass.
            if (cbOptions.SelectedIndex == -1) return;
            selectedItem = this.DataContext as ListViewItem;
            // A new copy is built for every selection. Only these five fields are copied. Fields
            // such as Train_FML, Name1 and ListIndex keep whatever the ListViewItem constructor
            // gives them.
            ListViewItem itemWindow = new ListViewItem();
            itemWindow.Title1 = selectedItem.Title2;
            itemWindow.ObjectFrame1 = selectedItem.ObjectFrame2;
            itemWindow.ObjectFace1 = selectedItem.ObjectFace2;
            // Type is taken from Type2, so anything reading itemWindow.Type sees the second face's
            // type.
            itemWindow.Type = selectedItem.Type2;
            itemWindow.DetectedFace1 = selectedItem.DetectedFace2;
            // The cast holds because only ComboBoxItems are added to cbOptions.
            string selectedOption = ((ComboBoxItem)cbOptions.SelectedItem).Name;
            if (selectedOption == "o1")
            {
                // "o1": builds an ObjectList from the GUIDs of the second frame, copied into
                // ObjectFrame1, and opens TMI_Edit modally.
                ObjectList objectList = new ObjectList();
                objectList.GuidTargetProfile = itemWindow.ObjectFrame1.GuidTargetProfile;
                objectList.GuidTargetSet = itemWindow.ObjectFrame1.GuidTargetSet;
                TMI_Edit window = new TMI_Edit(objectList);
                window.ShowDialog();
            }
            else if (selectedOption == "o2")
            {
                // "o2": DF_Target receives the copy, not the source item. ExecuteMethod fires only
                // if the dialog reports RefreshRequired.
                DF_Target window = new DF_Target(itemWindow);
                window.ShowDialog();
                if (window.RefreshRequired) OnExecuteMethod();
            }
            else if (selectedOption == "o3")
            {
                // "o3": DF_Bio also receives the copy.
                DF_Bio window = new DF_Bio(itemWindow);
                window.ShowDialog();
            }
            else if (selectedOption == "o4")
            {
                // "o4": confirms using the second title. On Yes it deletes the second frame
                // through the main window's dbLocal template store. Application.Current.MainWindow
                // must be a MainWindow for the cast.
                MessageBoxResult result = MessageBox.Show("Are you sure you want to delete target item \"" + itemWindow.Title1 + "\"?", "Delete confirmation", MessageBoxButton.YesNo);
                if (result == MessageBoxResult.Yes)
                {
                    MainWindow mw = (MainWindow)System.Windows.Application.Current.MainWindow;
                    mw.dbLocal.dbTargetManagementItemTemplate.Delete(itemWindow.ObjectFrame1);
                    OnExecuteMethod();
                }
            }
            else if (selectedOption == "o8")
            {
                // "o8": cancelling the folder picker writes nothing.
                System.Windows.Forms.FolderBrowserDialog folderDialog = new System.Windows.Forms.FolderBrowserDialog();
                System.Windows.Forms.DialogResult dialogResult = folderDialog.ShowDialog();
                if (dialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    var encoder = new JpegBitmapEncoder();
                    // Encodes the second face image, copied into DetectedFace1, as a single JPEG
                    // frame at quality 100.
                    BitmapFrame outputFrame = BitmapFrame.Create(itemWindow.DetectedFace1);
                    encoder.Frames.Add(outputFrame);
                    encoder.QualityLevel = 100;
                    // Colons become underscores, so "10:42" gives "10_42.jpg". A title of "n/a" or
                    // an empty title gives "Unknown.jpg".
                    string filename = itemWindow.Title1.Replace(':', '_');
                    if (filename == "n/a" || filename == "") filename = "Unknown";
                    string fullFileName = folderDialog.SelectedPath + "\\" + filename + ".jpg";
                    // An existing file is replaced via File.Create only after a Yes. On No nothing
                    // is written and no message appears.
                    if (File.Exists(fullFileName))
                    {
                        MessageBoxResult result = MessageBox.Show("The destination already has a file named \"" + filename + ".jpg\". Do you want to replace the file?", "Overwrite confirmation", MessageBoxButton.YesNo);
                        if(result == MessageBoxResult.Yes)
                        {
                            using (var filestream = File.Create(fullFileName))
                            {
                                encoder.Save(filestream);
                            }
                            MessageBox.Show("File \"" + filename + ".jpg\" downloaded to " + folderDialog.SelectedPath, "Download Info");
                        }
                    }
                    else
                    {
                        // The file did not exist at the check above, so File.OpenWrite creates it.
                        using (var filestream = File.OpenWrite(fullFileName))
                        {
                            encoder.Save(filestream);
                        }
                        MessageBox.Show("File \"" + filename + ".jpg\" downloaded to " + folderDialog.SelectedPath, "Download Info");
                    }

                }
            }
            else if (selectedOption == "o9")
            {
                // "o9": opens VI_TopN for the second frame and raises no event.
                VI_TopN window = new VI_TopN(itemWindow.ObjectFrame1);
                window.ShowDialog();
            }
            // Clearing the selection lets the same entry be chosen again. This re-entry returns at
            // the -1 check.
            cbOptions.SelectedIndex = -1;
        }
    }
}
