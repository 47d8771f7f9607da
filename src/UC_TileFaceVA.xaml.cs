/*
 * Shows one face item as a tile with an action menu. When the DataContext becomes a ListViewItem,
 * it hides one of two title labels based on Probability1. On the first such change it also fills
 * cbOptions with ComboBoxItems whose Name keys ("o1" to "o9") depend on the item's Type string.
 * Picking an entry runs ComboBox_SelectionChanged, which dispatches on that key to open a dialog,
 * delete a record or training entry, or write the face image as a JPEG. Several actions then raise
 * ExecuteMethod, and the combo is reset to no selection.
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
    /// Interaction logic for UC_TileFaceVA.xaml
    /// </summary>
    public partial class UC_TileFaceVA : UserControl
    {
        /// <summary>
        /// Becomes true after the first non-null ListViewItem context is handled. Later DataContext
        /// changes only adjust label visibility and never clear or rebuild cbOptions, so the menu
        /// keeps the entries chosen for the first item's Type.
        /// </summary>
        private bool IsInitialize = false;
        /// <summary>
        /// Holds the bound item. It is read again from DataContext on each selection rather than
        /// trusted from the last context change.
        /// </summary>
        private ListViewItem selectedItem;

        /// <summary>
        /// Raised through OnExecuteMethod after actions that delete data, or when a dialog reports
        /// a change. The sender is this control and the arguments are EventArgs.Empty.
        /// </summary>
        public event EventHandler ExecuteMethod;

        protected virtual void OnExecuteMethod()
        {
            // If ExecuteMethod != null, then call the method represented by the delegate instance.
            ExecuteMethod?.Invoke(this, EventArgs.Empty);
        }

        public UC_TileFaceVA()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on every DataContext change. If the new context is not a ListViewItem (null
        /// included), selectedItem becomes null and nothing else is touched.
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            selectedItem = this.DataContext as ListViewItem;
            if (selectedItem == null) return;

            // A Probability1 of exactly "-1" hides the probability title and leaves lblTitle. Any
            // other string, including an empty one, hides lblTitle instead.
            if (selectedItem.Probability1 == "-1")
            {
                lblTitleProbability.Visibility = Visibility.Hidden;
            }
            else
            {
                lblTitle.Visibility = Visibility.Hidden;
            }



            if (!IsInitialize)
            {
                // Each branch below appends 100x20 ComboBoxItems. Name is the key
                // ComboBox_SelectionChanged dispatches on, and Content is the visible text.
                // "Remove" maps to different keys by Type: "o4" for TargetEnroll deletes a stored
                // template, "o6" for Detected drops a training entry by Title1, and "o5" for
                // TargetToEnroll and FrameFace removes one face by index.
                if (selectedItem.Type == "TargetEnroll")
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
                else if (selectedItem.Type == "Recognized")
                {
                    // For Recognized: details, add as target, merge, biometrics and export. No
                    // removal entry is added.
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
                }
                else if (selectedItem.Type == "AnalysisRecognized")
                {
                    // For AnalysisRecognized: like Recognized, but "o9" Top Similarities takes the
                    // place of the merge entry.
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
                else if (selectedItem.Type == "AnalysisUnknown")
                {
                    // For AnalysisUnknown: the AnalysisRecognized list without "o1" Target
                    // Details.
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
                else if (selectedItem.Type == "Detected")
                {
                    // For Detected: the only Type given "o6", which removes the whole training
                    // entry keyed by Title1.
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
                else if (selectedItem.Type == "TargetToEnroll")
                {
                    // For TargetToEnroll: the same three entries as FrameFace, with "o5" removing
                    // a single face at ListIndex.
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
                else if (selectedItem.Type == "FrameFace")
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
                else if (selectedItem.Type == "Info")
                {
                    // For Info: only biometrics and export, with no removal entry.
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
                // Set even when Type matched no branch. An item with an unrecognised Type
                // therefore leaves this control with a permanently empty menu.
                IsInitialize = true;
            }
        }

        /// <summary>
        /// Dispatches the chosen menu entry by its Name key. Keys with no branch fall through to
        /// the reset at the end.
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The reset to -1 at the end re-enters this handler, and this check ends that second
            // pass without acting.
            if (cbOptions.SelectedIndex == -1) return;
            selectedItem = this.DataContext as ListViewItem;
            // The cast holds because only ComboBoxItems are ever added to cbOptions.
            string selectedOption = ((ComboBoxItem)cbOptions.SelectedItem).Name;
            if (selectedOption == "o1")
            {
                // "o1": copies the profile and set GUIDs from ObjectFrame1 into a new ObjectList
                // and opens TMI_Edit modally. No event is raised afterward.
                ObjectList objectList = new ObjectList();
                objectList.GuidTargetProfile = selectedItem.ObjectFrame1.GuidTargetProfile;
                objectList.GuidTargetSet = selectedItem.ObjectFrame1.GuidTargetSet;
                TMI_Edit window = new TMI_Edit(objectList);
                window.ShowDialog();
            }
            else if (selectedOption == "o2")
            {
                DF_Target window = new DF_Target(selectedItem);
                window.ShowDialog();
                // "o2": ExecuteMethod fires only when the closed DF_Target reports
                // RefreshRequired.
                if (window.RefreshRequired) OnExecuteMethod();
            }
            else if (selectedOption == "o3")
            {
                // "o3": opens DF_Bio modally for the item and raises no event.
                DF_Bio window = new DF_Bio(selectedItem);
                window.ShowDialog();
            }
            else if (selectedOption == "o4")
            {
                // "o4": asks for confirmation, naming Title1. On Yes it deletes ObjectFrame1
                // through the main window's dbLocal template store. The cast requires
                // Application.Current.MainWindow to be a MainWindow.
                MessageBoxResult result = MessageBox.Show("Are you sure you want to delete target item \"" + selectedItem.Title1 + "\"?", "Delete confirmation", MessageBoxButton.YesNo);
                if (result == MessageBoxResult.Yes)
                {
                    MainWindow mw = (MainWindow)System.Windows.Application.Current.MainWindow;
                    mw.dbLocal.dbTargetManagementItemTemplate.Delete(selectedItem.ObjectFrame1);
                    OnExecuteMethod();
                }
            }
            else if (selectedOption == "o5")
            {
                MessageBoxResult result = MessageBox.Show("Are you sure you want to delete item?", "Delete confirmation", MessageBoxButton.YesNo);
                if (result == MessageBoxResult.Yes)
                {
                    // "o5": removes the face at ListIndex from the trained list under Name1. It
                    // then removes the same index from the recognized list if Name1 is a key
                    // there, otherwise from the unknown list. For example, ListIndex 2 drops the
                    // third entry of both lists, so their positions must stay aligned.
                    selectedItem.Train_FML.DictionaryTrainedFaces[selectedItem.Name1].RemoveAt(selectedItem.ListIndex);
                    if (selectedItem.Train_FML.DictionaryRecognizedFaces.ContainsKey(selectedItem.Name1))
                    {
                        selectedItem.Train_FML.DictionaryRecognizedFaces[selectedItem.Name1].RemoveAt(selectedItem.ListIndex);
                    }
                    else if (selectedItem.Train_FML.DictionaryUnknownFaces.ContainsKey(selectedItem.Name1))
                    {
                        selectedItem.Train_FML.DictionaryUnknownFaces[selectedItem.Name1].RemoveAt(selectedItem.ListIndex);
                    }
                    // Checked after the removal above. Deleting the last trained face, with the
                    // count going from 1 to 0, removes the whole training for Name1.
                    if (selectedItem.Train_FML.DictionaryTrainedFaces[selectedItem.Name1].Count == 0) selectedItem.Train_FML.RemoveTraining(selectedItem.Name1);
                    OnExecuteMethod();
                }
            }
            else if (selectedOption == "o6")
            {
                MessageBoxResult result = MessageBox.Show("Are you sure you want to delete detected face?", "Delete confirmation", MessageBoxButton.YesNo);
                if (result == MessageBoxResult.Yes)
                {
                    // "o6": removes training keyed by Title1, not Name1 as "o5" uses.
                    selectedItem.Train_FML.RemoveTraining(selectedItem.Title1);
                    OnExecuteMethod();
                }
            }
            else if (selectedOption == "o7")
            {
                VI_Merge window = new VI_Merge(selectedItem);
                // "o7": ExecuteMethod fires only when VI_Merge returns false. A true or null
                // result raises nothing.
                bool? result = window.ShowDialog();
                if (result == false)
                {
                    OnExecuteMethod();
                }
            }
            else if (selectedOption == "o8")
            {
                // "o8": uses the Windows Forms folder picker. Any result other than OK writes
                // nothing.
                System.Windows.Forms.FolderBrowserDialog folderDialog = new System.Windows.Forms.FolderBrowserDialog();
                System.Windows.Forms.DialogResult dialogResult = folderDialog.ShowDialog();
                if (dialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // Encodes DetectedFace1 as a single JPEG frame at the highest quality level,
                    // 100.
                    var encoder = new JpegBitmapEncoder();
                    encoder.Frames.Add(BitmapFrame.Create(selectedItem.DetectedFace1));
                    encoder.QualityLevel = 100;
                    // Colons become underscores, so "10:42" is saved as "10_42.jpg". A title of
                    // "n/a" or an empty title is saved as "Unknown.jpg".
                    string filename = selectedItem.Title1.Replace(':', '_');
                    if (filename == "n/a" || filename == "") filename = "Unknown";
                    string fullFileName = folderDialog.SelectedPath + "\\" + filename + ".jpg";
                    // An existing file is replaced only after a Yes, via File.Create. On No
                    // nothing is written and no message is shown.
                    if (File.Exists(fullFileName))
                    {
                        MessageBoxResult result = MessageBox.Show("The destination already has a file named \"" + filename + ".jpg\". Do you want to replace the file?", "Overwrite confirmation", MessageBoxButton.YesNo);
                        if (result == MessageBoxResult.Yes)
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
                        // The file did not exist at the check above, so File.OpenWrite creates it
                        // here.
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
                // "o9": opens VI_TopN for ObjectFrame1 and raises no event.
                VI_TopN window = new VI_TopN(selectedItem.ObjectFrame1);
                window.ShowDialog();
            }
            // Clearing the selection lets the same entry be chosen again later. This re-entry
            // returns at the -1 check.
            cbOptions.SelectedIndex = -1;
        }

    }



}
