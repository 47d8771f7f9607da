/*
 * Shows a dialog for enrolling faces into a target profile. On opening it blurs the main window
 * and fills two lists: lvFaces with the images already stored under the selected item's profile,
 * loaded only when its ObjectFrame1 has a Guid, and lvEnroll with the candidate faces. Candidates
 * are either the one analysed face (types "AnalysisRecognized" and "AnalysisUnknown") or every
 * face Train_FML holds under the item's name. Add inserts each candidate of at least 20 by 20 as a
 * new template through dbTargetManagementItemTemplate and sets RefreshRequired. Import instead
 * hands a frame to the main window's buffer and switches its ribbon tab. Closing clears the blur,
 * and Escape closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;

namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for DF_Target.xaml
    /// </summary>
    public partial class DF_Target : Window
    {
        /// <summary>
        /// The tile the dialog was opened for; its Type chooses between the analysis path and the
        /// trained-face path in the constructor, ShowEnroll, Add and Import.
        /// </summary>
        private ListViewItem selectedListViewItem;
        /// <summary>
        /// Taken from Application.Current.MainWindow in the constructor; supplies the local
        /// database, the CONVERT helpers, the current user and the buffer fields.
        /// </summary>
        private MainWindow mainWindow;
        /// <summary>
        /// Replaced on each GetTargetItems call, so it always holds the templates lvFaces last
        /// showed.
        /// </summary>
        ObservableCollection<ObjectFrame> listTargetItems = new ObservableCollection<ObjectFrame>();
        /// <summary>
        /// Set to true after any Add answered Yes and after any refresh, and never reset here, so
        /// whoever opened the dialog can check it after closing.
        /// </summary>
        public bool RefreshRequired = false;

        /// <summary>
        /// The main window is resolved first because its Effect is set before InitializeComponent,
        /// and selectedListViewItem must be stored before the Guid check and ShowEnroll read it.
        /// </summary>
        public DF_Target(ListViewItem _selectedListViewItem)
        {
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            // The blur stays on the main window until Window_Closing sets Effect back to null.
            mainWindow.Effect = new BlurEffect();

            selectedListViewItem = _selectedListViewItem;

            InitializeComponent();

            // Only an item whose frame has a Guid gets a visible Add button and loaded profile
            // images; otherwise lvFaces keeps no source and btnAdd keeps its XAML visibility.
            if(selectedListViewItem.ObjectFrame1.Guid != null)
            {
                btnAdd.Visibility = Visibility.Visible;
                GetTargetItems();
            }

            ShowEnroll();

            // PreviewKeyDown is raised before child controls see the key, so Escape closes the
            // dialog even while a list has focus.
            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);
        }

        /// <summary>
        /// Loads the templates stored for the item's GuidTargetProfile and turns each into a black
        /// "TargetEnroll" tile.
        /// </summary>
        private void GetTargetItems()
        {
            ObjectList objectList = new ObjectList();
            // Only GuidTargetProfile is set on the filter object passed to Select.
            objectList.GuidTargetProfile = selectedListViewItem.ObjectFrame1.GuidTargetProfile;

            listTargetItems = mainWindow.dbLocal.dbTargetManagementItemTemplate.Select(objectList, new DataManagementSearch { Limit = "-1" });

            ObservableCollection<ListViewItem> objects = new ObservableCollection<ListViewItem>();

            // Each tile keeps its ObjectFrame in ObjectFrame1, so later handlers can reach the
            // stored template behind a tile.
            for (int i = 0; i < listTargetItems.Count; i++)
            {
                ObjectFrame item = listTargetItems[i];

                ListViewItem listViewItem = new ListViewItem();
                listViewItem.Type = "TargetEnroll";
                listViewItem.ObjectFrame1 = item;
                listViewItem.Id1 = item.Id;
                listViewItem.Title1 = item.FileName;
                listViewItem.DetectedFace1 = mainWindow.CONVERT.DrawingImageToBitmapSource(item.FrameDrawingImage);
                listViewItem.TileColor1 = "Black";
                listViewItem.BorderColor1 = "Black";

                objects.Add(listViewItem);
            }

            // A new collection is assigned on each call, so repeated calls replace the tiles
            // rather than append to them.
            lvFaces.ItemsSource = objects;
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Passes a frame to the main window through bufferObjectFrame and
        /// BufferRequestedFromWindow, then focuses it, selects ribbon tab index 1 and closes this
        /// dialog.
        /// </summary>
        private void RadRibbonButton_Click_ImportBuffer(object sender, RoutedEventArgs e)
        {
            // An analysis face has no stored frame of its own, so one is built around the face
            // crop; any other type passes its existing ObjectFrame1 on unchanged.
            if (selectedListViewItem.Type == "AnalysisRecognized" || selectedListViewItem.Type == "AnalysisUnknown")
            {
                ObjectFrame objectFrame = new ObjectFrame();
                objectFrame.Name = selectedListViewItem.SourceName;
                objectFrame.GuidTargetItem = "";
                objectFrame.UserCreatedGuid = mainWindow.ObjectUser.Guid;
                objectFrame.UserCreatedUsername = mainWindow.ObjectUser.Username;
                objectFrame.GuidTargetProfile = selectedListViewItem.ObjectFrame1.GuidTargetProfile;
                objectFrame.GuidTargetSet = selectedListViewItem.ObjectFrame1.GuidTargetSet;
                // The buffered media is the detected face crop encoded as bytes, not a full source
                // image.
                objectFrame.FrameByteMedia = mainWindow.CONVERT.DrawingImageToByteArray(selectedListViewItem.ObjectFace1.DetectedDrawingImage);
                // The original ObjectFace1 is added, not a clone as in Add, so the buffered frame
                // and the tile share one face object.
                objectFrame.ListFaces.Add(selectedListViewItem.ObjectFace1);

                mainWindow.bufferObjectFrame = objectFrame;
                // The tag names the source of the buffer: "VisualAnalysis" for a built frame,
                // "VisualIntelligence" for a passed-through one.
                mainWindow.BufferRequestedFromWindow = "VisualAnalysis";
            }
            else
            {
                mainWindow.bufferObjectFrame = selectedListViewItem.ObjectFrame1;
                mainWindow.BufferRequestedFromWindow = "VisualIntelligence";
            }

            mainWindow.Focus();
            mainWindow.radRibbonView.SelectedIndex = 1;
            this.Close();
        }

        /// <summary>
        /// Fills lvEnroll with the same faces Add would enroll: one tile for an analysis item, or
        /// one tile per trained face for any other type.
        /// </summary>
        private void ShowEnroll()
        {
            ObservableCollection<ListViewItem> objects = new ObservableCollection<ListViewItem>();

            if (selectedListViewItem.Type == "AnalysisRecognized" || selectedListViewItem.Type == "AnalysisUnknown")
            {
                ListViewItem faceItem = new ListViewItem();
                faceItem.DetectedFace1 = selectedListViewItem.DetectedFace1;
                faceItem.Name1 = selectedListViewItem.Title1;
                faceItem.Title1 = selectedListViewItem.Title1;
                faceItem.Guid = selectedListViewItem.ObjectFace1.RecognizedGuidTargetProfile;
                faceItem.TileColor1 = "Black";
                faceItem.BorderColor1 = "Black";

                // Every tile gets a fresh ObjectFrame holding just its one face, so the face is
                // reachable as ObjectFrame1.ListFaces[0].
                ObjectFrame objectFrame = new ObjectFrame();
                objectFrame.ListFaces.Add(selectedListViewItem.ObjectFace1);
                faceItem.ObjectFrame1 = objectFrame;

                faceItem.Type = "AnalysisTargetToEnroll";

                objects.Add(faceItem);
            }
            else
            {
                // A name whose last face was removed (tile menu) is no longer a key and has no faces.
                List<ObjectFace> trainedFaces;
                // TryGetValue leaves trainedFaces null when the name is missing, and the ?? below
                // turns that into an empty loop, so lvEnroll gets an empty collection.
                selectedListViewItem.Train_FML.DictionaryTrainedFaces.TryGetValue(selectedListViewItem.ObjectFrame1.Name, out trainedFaces);
                foreach (ObjectFace objectFace in trainedFaces ?? new List<ObjectFace>())
                {
                    ListViewItem faceItem = new ListViewItem();
                    faceItem.DetectedFace1 = mainWindow.CONVERT.DrawingImageToBitmapSource(objectFace.DetectedDrawingImage);
                    faceItem.Name1 = selectedListViewItem.Title1;
                    faceItem.Title1 = selectedListViewItem.Title1;
                    faceItem.Guid = objectFace.RecognizedGuidTargetProfile;
                    // ListIndex is the tile's position: three trained faces get 0, 1 and 2 in the
                    // order the dictionary list holds them.
                    faceItem.ListIndex = objects.Count;
                    // Every tile shares the selected item's Train_FML instance rather than a copy
                    // of the dictionary.
                    faceItem.Train_FML = selectedListViewItem.Train_FML;
                    faceItem.TileColor1 = "Black";
                    faceItem.BorderColor1 = "Black";

                    ObjectFrame objectFrame = new ObjectFrame();
                    objectFrame.ListFaces.Add(objectFace);
                    faceItem.ObjectFrame1 = objectFrame;

                    faceItem.Type = "TargetToEnroll";

                    objects.Add(faceItem);
                }
            }

            lvEnroll.ItemsSource = objects;
        }

        /// <summary>
        /// "AnalysisRecognized" and "AnalysisUnknown" take the single-face path. Every other
        /// type falls through to the trained-face loop.
        /// </summary>
        private void RadRibbonButton_Click_Add(object sender, RoutedEventArgs e)
        {
            // Nothing is inserted unless the answer is Yes; No leaves both lists and
            // RefreshRequired untouched.
            MessageBoxResult result = MessageBox.Show("Are you sure you want to add target image to profile?", "Add Confirmation",
                System.Windows.MessageBoxButton.YesNo);

            if (result == MessageBoxResult.Yes)
            {
                if (selectedListViewItem.Type == "AnalysisRecognized" || selectedListViewItem.Type == "AnalysisUnknown")
                {
                    // The test is strict less-than, so a 20 by 20 crop is enrolled while a 30 by
                    // 15 one is rejected on its height.
                    if (selectedListViewItem.ObjectFace1.DetectedDrawingImage.Width < 20 || selectedListViewItem.ObjectFace1.DetectedDrawingImage.Height < 20)
                    {
                        MessageBox.Show("Face cannot be enrolled because it is too small.", "Info");
                    }
                    else
                    {
                        ObjectFrame objectFrame = new ObjectFrame();
                        objectFrame.Name = selectedListViewItem.SourceName;
                        objectFrame.GuidTargetItem = "";
                        objectFrame.UserCreatedGuid = mainWindow.ObjectUser.Guid;
                        objectFrame.UserCreatedUsername = mainWindow.ObjectUser.Username;
                        objectFrame.GuidTargetProfile = selectedListViewItem.ObjectFrame1.GuidTargetProfile;
                        objectFrame.GuidTargetSet = selectedListViewItem.ObjectFrame1.GuidTargetSet;
                        objectFrame.FrameByteMedia = mainWindow.CONVERT.DrawingImageToByteArray(selectedListViewItem.ObjectFace1.DetectedDrawingImage);
                        // A recognised face holds the guid of the template it matched; the new
                        // template gets one of its own from Insert.
                        ObjectFace objectFace = selectedListViewItem.ObjectFace1.Clone();
                        objectFace.RecognizedGuidTargetTemplate = null;
                        objectFrame.ListFaces.Add(objectFace);

                        mainWindow.dbLocal.dbTargetManagementItemTemplate.Insert(objectFrame);
                    }
                }
                else
                {
                    // Collects whether any trained face was skipped, so one message is shown after
                    // the loop instead of one per face.
                    bool skippedTooSmall = false;

                    List<ObjectFace> trainedFaces;
                    // Same lookup as ShowEnroll, so the inserts match the tiles in lvEnroll; a
                    // missing name inserts nothing and shows no message.
                    selectedListViewItem.Train_FML.DictionaryTrainedFaces.TryGetValue(selectedListViewItem.ObjectFrame1.Name, out trainedFaces);
                    foreach (ObjectFace objectFace in trainedFaces ?? new List<ObjectFace>())
                    {
                        // Each trained face becomes its own frame and template; a frame built for
                        // a face that is then skipped is simply not inserted.
                        ObjectFrame objectFrame = new ObjectFrame();
                        objectFrame.Name = selectedListViewItem.ObjectFrame1.Name;
                        objectFrame.GuidTargetItem = "";
                        objectFrame.UserCreatedGuid = mainWindow.ObjectUser.Guid;
                        objectFrame.UserCreatedUsername = mainWindow.ObjectUser.Username;
                        objectFrame.GuidTargetProfile = selectedListViewItem.ObjectFrame1.GuidTargetProfile;
                        objectFrame.GuidTargetSet = selectedListViewItem.ObjectFrame1.GuidTargetSet;

                        // Faces of 40 by 40, 12 by 50 and 25 by 25 give two inserts, the second
                        // face is skipped and the message below is shown.
                        if (objectFace.DetectedDrawingImage.Width < 20 || objectFace.DetectedDrawingImage.Height < 20)
                        {
                            skippedTooSmall = true;
                        }
                        else
                        {
                            objectFrame.FrameByteMedia = mainWindow.CONVERT.DrawingImageToByteArray(objectFace.DetectedDrawingImage);
                            // As above: the new template gets a guid of its own.
                            ObjectFace newFace = objectFace.Clone();
                            newFace.RecognizedGuidTargetTemplate = null;
                            objectFrame.ListFaces.Add(newFace);

                            mainWindow.dbLocal.dbTargetManagementItemTemplate.Insert(objectFrame);
                        }
                    }

                    if(skippedTooSmall) MessageBox.Show("Some faces were not enrolled because they were too small.", "Info");
                }

                // Reloads the profile images so the new inserts show; the caller reloads too.
                GetTargetItems();
                // Set after any Yes answer, even when the single analysis face was rejected as too
                // small.
                RefreshRequired = true;
            }
        }

        /// <summary>
        /// Rebuilds both lists and marks a refresh; unlike the constructor, it loads profile images
        /// without checking the frame's Guid.
        /// </summary>
        protected void ParentWPF_method_Refresh(object sender, EventArgs e)
        {
            ShowEnroll();
            GetTargetItems();

            RefreshRequired = true;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Undoes the blur the constructor set on the main window.
            mainWindow.Effect = null;
        }

        private void HandleEsc(object sender, KeyEventArgs e)
        {
            // Only Escape is acted on; e.Handled is not set, so other keys go on to the controls.
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }
    }
}
