/*
 * A tile control that offers a per-item action menu in the combo box cbOptions, driven by a
 * ListViewItem set as its DataContext. On the first such data context, the menu is filled with
 * options whose set depends on the item's Type. Picking an option opens a modal dialog, deletes
 * data, or exports the face image to a folder. Actions that change stored data raise ExecuteMethod
 * so the host can reload. After each pick the selection is cleared again, and that clearing
 * re-enters the selection handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for UC_TileFaceVALink1.xaml
    /// </summary>
    public partial class UC_TileFaceVALink1 : UserControl
    {
        /// <summary>
        /// Raised with no payload after data-changing actions. These are a target added with
        /// RefreshRequired, any confirmed delete, and a merge dialog that returns false.
        /// Subscribers are expected to re-query their own data rather than read anything from the
        /// event.
        /// </summary>
        public event EventHandler ExecuteMethod;

        /// <summary>
        /// The null-conditional invoke means raising the event with no subscriber does nothing
        /// rather than throwing.
        /// </summary>
        protected virtual void OnExecuteMethod()
        {
            ExecuteMethod?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Guards menu building so options are added only for the first ListViewItem data context.
        /// If the control later receives a different item, the original option set stays, even when
        /// the new item's Type differs.
        /// </summary>
        bool IsInitialize = false;

        /// <summary>
        /// Holds the current ListViewItem. Both handlers reassign it from DataContext before use.
        /// </summary>
        ListViewItem selectedItem;

        public UC_TileFaceVALink1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the option list once, choosing entries by selectedItem.Type; for each option, the
        /// Name is the key the selection handler dispatches on, and the Content is display text
        /// only.
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            selectedItem = this.DataContext as ListViewItem;
            // A null or non-ListViewItem data context returns before IsInitialize is set, so
            // building waits for a later ListViewItem.
            if (selectedItem == null) return;

            if (!IsInitialize)
            {
                // Each "Remove" entry carries a different key depending on Type. For TargetEnroll
                // it is o4, which deletes from the database. For Detected it is o6, which drops a
                // whole training entry. For TargetToEnroll and FrameFace it is o5, which drops one
                // face.
                if (selectedItem.Type == "TargetEnroll")
                {
                    ComboBoxItem comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = "o3";
                    comboBoxItem.Width = 100;
                    comboBoxItem.Height = 20;
                    comboBoxItem.Content = "Biometrics";
                    cbOptions.Items.Add(comboBoxItem);
                    comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = "o8";
                    comboBoxItem.Width = 100;
                    comboBoxItem.Height = 20;
                    comboBoxItem.Content = "Export Image";
                    cbOptions.Items.Add(comboBoxItem);
                    comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = "o4";
                    comboBoxItem.Width = 100;
                    comboBoxItem.Height = 20;
                    comboBoxItem.Content = "Remove";
                    cbOptions.Items.Add(comboBoxItem);
                }
                else if (selectedItem.Type == "Recognized")
                {
                    // Recognized items get five options: Target Details, Add as Target, Merge
                    // Collection, Biometrics and Export Image. None of them is a Remove.
                    ComboBoxItem comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = "o1";
                    comboBoxItem.Width = 100;
                    comboBoxItem.Height = 20;
                    comboBoxItem.Content = "Target Details";
                    cbOptions.Items.Add(comboBoxItem);
                    comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = "o2";
                    comboBoxItem.Width = 100;
                    comboBoxItem.Height = 20;
                    comboBoxItem.Content = "Add as Target";
                    cbOptions.Items.Add(comboBoxItem);
                    comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = "o7";
                    comboBoxItem.Width = 100;
                    comboBoxItem.Height = 20;
                    comboBoxItem.Content = "Merge Collection";
                    cbOptions.Items.Add(comboBoxItem);
                    comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = "o3";
                    comboBoxItem.Width = 100;
                    comboBoxItem.Height = 20;
                    comboBoxItem.Content = "Biometrics";
                    cbOptions.Items.Add(comboBoxItem);
                    comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = "o8";
                    comboBoxItem.Width = 100;
                    comboBoxItem.Height = 20;
                    comboBoxItem.Content = "Export Image";
                    cbOptions.Items.Add(comboBoxItem);
                }
                else if (selectedItem.Type == "AnalysisRecognized")
                {
                    // AnalysisRecognized matches Recognized except that Top Similarities (o9)
                    // takes the place of Merge Collection.
                    ComboBoxItem comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = "o1";
                    comboBoxItem.Width = 100;
                    comboBoxItem.Height = 20;
                    comboBoxItem.Content = "Target Details";
                    cbOptions.Items.Add(comboBoxItem);
                    comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = "o2";
                    comboBoxItem.Width = 100;
                    comboBoxItem.Height = 20;
                    comboBoxItem.Content = "Add as Target";
                    cbOptions.Items.Add(comboBoxItem);
                    comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = "o9";
                    comboBoxItem.Width = 100;
                    comboBoxItem.Height = 20;
                    comboBoxItem.Content = "Top Similarities";
                    cbOptions.Items.Add(comboBoxItem);
                    comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = "o3";
                    comboBoxItem.Width = 100;
                    comboBoxItem.Height = 20;
                    comboBoxItem.Content = "Biometrics";
                    cbOptions.Items.Add(comboBoxItem);
                    comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = "o8";
                    comboBoxItem.Width = 100;
                    comboBoxItem.Height = 20;
                    comboBoxItem.Content = "Export Image";
                    cbOptions.Items.Add(comboBoxItem);
                }
                else if (selectedItem.Type == "AnalysisUnknown")
                {
                    // AnalysisUnknown has no Target Details (o1), since that option reads target
                    // GUIDs from ObjectFrame1.
                    ComboBoxItem comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = "o2";
                    comboBoxItem.Width = 100;
                    comboBoxItem.Height = 20;
                    comboBoxItem.Content = "Add as Target";
                    cbOptions.Items.Add(comboBoxItem);
                    comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = "o9";
                    comboBoxItem.Width = 100;
                    comboBoxItem.Height = 20;
                    comboBoxItem.Content = "Top Similarities";
                    cbOptions.Items.Add(comboBoxItem);
                    comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = "o3";
                    comboBoxItem.Width = 100;
                    comboBoxItem.Height = 20;
                    comboBoxItem.Content = "Biometrics";
                    cbOptions.Items.Add(comboBoxItem);
                    comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = "o8";
                    comboBoxItem.Width = 100;
                    comboBoxItem.Height = 20;
                    comboBoxItem.Content = "Export Image";
                    cbOptions.Items.Add(comboBoxItem);
                }
                else if (selectedItem.Type == "Detected")
                {
                    // Detected is the only Type whose Remove maps to o6.
                    ComboBoxItem comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = "o2";
                    comboBoxItem.Width = 100;
                    comboBoxItem.Height = 20;
                    comboBoxItem.Content = "Add as Target";
                    cbOptions.Items.Add(comboBoxItem);
                    comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = "o7";
                    comboBoxItem.Width = 100;
                    comboBoxItem.Height = 20;
                    comboBoxItem.Content = "Merge Collection";
                    cbOptions.Items.Add(comboBoxItem);
                    comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = "o3";
                    comboBoxItem.Width = 100;
                    comboBoxItem.Height = 20;
                    comboBoxItem.Content = "Biometrics";
                    cbOptions.Items.Add(comboBoxItem);
                    comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = "o8";
                    comboBoxItem.Width = 100;
                    comboBoxItem.Height = 20;
                    comboBoxItem.Content = "Export Image";
                    cbOptions.Items.Add(comboBoxItem);
                    comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = "o6";
                    comboBoxItem.Width = 100;
                    comboBoxItem.Height = 20;
                    comboBoxItem.Content = "Remove";
                    cbOptions.Items.Add(comboBoxItem);
                }

                else if (selectedItem.Type == "TargetToEnroll")
                {
                    // TargetToEnroll and FrameFace build identical lists, each ending with the o5
                    // single-face Remove.
                    ComboBoxItem comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = "o3";
                    comboBoxItem.Width = 100;
                    comboBoxItem.Height = 20;
                    comboBoxItem.Content = "Biometrics";
                    cbOptions.Items.Add(comboBoxItem);
                    comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = "o8";
                    comboBoxItem.Width = 100;
                    comboBoxItem.Height = 20;
                    comboBoxItem.Content = "Export Image";
                    cbOptions.Items.Add(comboBoxItem);
                    comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = "o5";
                    comboBoxItem.Width = 100;
                    comboBoxItem.Height = 20;
                    comboBoxItem.Content = "Remove";
                    cbOptions.Items.Add(comboBoxItem);
                }
                else if (selectedItem.Type == "FrameFace")
                {
                    ComboBoxItem comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = "o3";
                    comboBoxItem.Width = 100;
                    comboBoxItem.Height = 20;
                    comboBoxItem.Content = "Biometrics";
                    cbOptions.Items.Add(comboBoxItem);
                    comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = "o8";
                    comboBoxItem.Width = 100;
                    comboBoxItem.Height = 20;
                    comboBoxItem.Content = "Export Image";
                    cbOptions.Items.Add(comboBoxItem);
                    comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = "o5";
                    comboBoxItem.Width = 100;
                    comboBoxItem.Height = 20;
                    comboBoxItem.Content = "Remove";
                    cbOptions.Items.Add(comboBoxItem);
                }
                else if (selectedItem.Type == "Info")
                {
                    // Info items can only be viewed and exported; no delete option is offered.
                    ComboBoxItem comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = "o3";
                    comboBoxItem.Width = 100;
                    comboBoxItem.Height = 20;
                    comboBoxItem.Content = "Biometrics";
                    cbOptions.Items.Add(comboBoxItem);
                    comboBoxItem = new ComboBoxItem();
                    comboBoxItem.Name = "o8";
                    comboBoxItem.Width = 100;
                    comboBoxItem.Height = 20;
                    comboBoxItem.Content = "Export Image";
                    cbOptions.Items.Add(comboBoxItem);
                }
                // Set even when Type matched no branch, so an unrecognised Type leaves the combo
                // box permanently empty.
                IsInitialize = true;
            }
        }

        /// <summary>
        /// Dispatches on the Name of the chosen ComboBoxItem; every path then falls through to
        /// clearing the selection at the end.
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the selection at the end of this method raises SelectionChanged again with
            // index -1. This guard stops that second call from doing anything.
            if (cbOptions.SelectedIndex == -1) return;

            // Re-read so the action works on the item bound now, not on whatever was stored
            // earlier.
            selectedItem = this.DataContext as ListViewItem;

            // Only ComboBoxItems added by the DataContextChanged handler are expected here; the
            // Name string chooses the branch below.
            string selectedOption = (cbOptions.SelectedItem as ComboBoxItem).Name;

            if (selectedOption == "o1")
            {
                // Target Details copies only the two target GUIDs from ObjectFrame1 into a fresh
                // ObjectList for the edit dialog. No refresh is raised afterwards.
                ObjectList objectList = new ObjectList();
                objectList.GuidTargetProfile = selectedItem.ObjectFrame1.GuidTargetProfile;
                objectList.GuidTargetSet = selectedItem.ObjectFrame1.GuidTargetSet;
                TMI_Edit targetManagementItemEdit = new TMI_Edit(objectList);
                targetManagementItemEdit.ShowDialog();
            }
            else if (selectedOption == "o2") //Add as target
            {
                // The target form receives the whole ListViewItem and is shown modally.
                DF_Target dataFormTarget = new DF_Target(selectedItem);

                dataFormTarget.ShowDialog();

                // The host refreshes only when the form reports that something changed.
                if (dataFormTarget.RefreshRequired) OnExecuteMethod();
            }
            else if (selectedOption == "o3") //DF_Bio
            {
                DF_Bio dataFormBiometrics = new DF_Bio(selectedItem);
                dataFormBiometrics.ShowDialog();
            }

            else if (selectedOption == "o4")
            {
                // The prompt names the item by Title1; answering No leaves everything untouched.
                MessageBoxResult result = MessageBox.Show("Are you sure you want to delete target item \"" + selectedItem.Title1 + "\"?", "Delete confirmation", MessageBoxButton.YesNo);

                if (result == MessageBoxResult.Yes)
                {
                    // The application's main window is cast to MainWindow to reach its dbLocal
                    // store, where ObjectFrame1 is deleted.
                    MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;
                    mainWindow.dbLocal.dbTargetManagementItemTemplate.Delete(selectedItem.ObjectFrame1);
                    OnExecuteMethod();
                }
            }

            else if (selectedOption == "o5")
            {
                MessageBoxResult result = MessageBox.Show("Are you sure you want to delete item?", "Delete confirmation", MessageBoxButton.YesNo);

                if (result == MessageBoxResult.Yes)
                {
                    // Removes the face at ListIndex from the trained list under Name1. The same
                    // index is then removed from the recognized list, or, if Name1 is not a key
                    // there, from the unknown list. That index therefore has to point to the same
                    // face in the trained list and in whichever other list is used.
                    selectedItem.Train_FML.DictionaryTrainedFaces[selectedItem.Name1].RemoveAt(selectedItem.ListIndex);

                    if (selectedItem.Train_FML.DictionaryRecognizedFaces.ContainsKey(selectedItem.Name1))
                    {
                        selectedItem.Train_FML.DictionaryRecognizedFaces[selectedItem.Name1].RemoveAt(selectedItem.ListIndex);
                    }
                    else if (selectedItem.Train_FML.DictionaryUnknownFaces.ContainsKey(selectedItem.Name1))
                    {
                        selectedItem.Train_FML.DictionaryUnknownFaces[selectedItem.Name1].RemoveAt(selectedItem.ListIndex);
                    }

                    // When the last face is gone, the whole training entry is dropped. For
                    // example, a trained list of one face, removed at index 0, leaves Count 0, so
                    // RemoveTraining(Name1) runs.
                    if (selectedItem.Train_FML.DictionaryTrainedFaces[selectedItem.Name1].Count == 0) selectedItem.Train_FML.RemoveTraining(selectedItem.Name1);
                    OnExecuteMethod();
                }
            }

            else if (selectedOption == "o6")
            {
                MessageBoxResult result = MessageBox.Show("Are you sure you want to delete detected face?", "Delete confirmation", MessageBoxButton.YesNo);

                if (result == MessageBoxResult.Yes)
                {
                    // Unlike o5, this removes the whole training entry, keyed by Title1 rather
                    // than Name1.
                    selectedItem.Train_FML.RemoveTraining(selectedItem.Title1);
                    OnExecuteMethod();
                }
            }
            else if (selectedOption == "o7") //Merge Collection
            {

                VI_Merge vI_Merge = new VI_Merge(selectedItem);
                var add = vI_Merge.ShowDialog();
                // ShowDialog returns bool?, so the refresh runs only on an explicit false. True
                // and null both skip it.
                if (add == false)
                {
                    OnExecuteMethod();
                }
            }
            else if (selectedOption == "o8") //Export Image
            {
                // The folder picker comes from Windows Forms, so its result is compared with the
                // Forms DialogResult, not the WPF MessageBoxResult.
                System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
                System.Windows.Forms.DialogResult result = folderBrowserDialog.ShowDialog();

                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    JpegBitmapEncoder jpgEncoder = new JpegBitmapEncoder();
                    // Encodes the item's DetectedFace1 bitmap as a single JPEG frame at maximum
                    // quality (100).
                    BitmapFrame frame = BitmapFrame.Create(selectedItem.DetectedFace1);
                    jpgEncoder.Frames.Add(frame);
                    jpgEncoder.QualityLevel = 100;
                    // Colons are replaced because Windows file names cannot contain them. For
                    // example, a title "12:30" becomes "12_30.jpg". A title of "n/a" or an empty
                    // title becomes "Unknown.jpg".
                    string name = selectedItem.Title1.Replace(':', '_');
                    if (name == "n/a" || name == "") name = "Unknown";
                    string filepath = folderBrowserDialog.SelectedPath + "\\" + name + ".jpg";
                    // If a file with that name exists, the user must confirm. On Yes, File.Create
                    // truncates it before writing. On No, nothing is written and no message is
                    // shown.
                    if (System.IO.File.Exists(filepath))
                    {
                        MessageBoxResult result1 = MessageBox.Show("The destination already has a file named \"" + name + ".jpg\". Do you want to replace the file?", "Overwrite confirmation", MessageBoxButton.YesNo);

                        if(result1 == MessageBoxResult.Yes)
                        {
                            using (var filestream = System.IO.File.Create(filepath))
                            {
                                jpgEncoder.Save(filestream);
                            }

                            MessageBox.Show("File \"" + name + ".jpg\" downloaded to " + folderBrowserDialog.SelectedPath, "Download Info");
                        }
                    }
                    else
                    {
                        // The path did not exist at the check, so OpenWrite creates a new file
                        // here.
                        using (var filestream = System.IO.File.OpenWrite(filepath))
                        {
                            jpgEncoder.Save(filestream);
                        }

                        MessageBox.Show("File \"" + name + ".jpg\" downloaded to " + folderBrowserDialog.SelectedPath, "Download Info");
                    }
                }
            }

            else if (selectedOption == "o9")
            {
                // Top Similarities opens a modal view for ObjectFrame1 and raises no refresh.
                VI_TopN vI_TopN = new VI_TopN(selectedItem.ObjectFrame1);
                vI_TopN.ShowDialog();
            }

            // Clears the selection so the combo box shows no choice and the same option can be
            // picked again next time. This assignment re-enters the handler, which the -1 guard at
            // the top then stops.
            cbOptions.SelectedIndex = -1;
        }
    }
}
