/*
 * Searches for the best matching enrolled profiles for one face and lists those scoring at least
 * 50%. The constructor copies the template of the frame's first face, shows that face, and starts
 * Process. In local mode Process matches the template against every target on a worker thread and
 * keeps the best score per profile. It then ranks the profiles and builds up to 100 tiles. In
 * remote mode it asks the web service for top similarities instead. Results and the busy indicator
 * are handed back to the UI thread. IsRunning is the flag shared by all handlers: double-clicking
 * the busy indicator clears it to stop the local loop, and closing is refused while it is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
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
using System.Drawing;
using System.Management;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for VI_TopN.xaml
    /// </summary>
    public partial class VI_TopN : Window
    {
        MainWindow mainWindow;
        /// <summary>
        /// Search request. Only DetectedTemplate is filled, and both the local matcher and the web
        /// service read it.
        /// </summary>
        RaldeDex.RaldeDexWS_IIS.ObjectFace SelectedObjectFace = new RaldeDex.RaldeDexWS_IIS.ObjectFace();
        ObjectFrame SelectedObjectFrame;
        /// <summary>
        /// True from the start of Process until its UI-thread completion or error path. It gates
        /// closing and is checked by the local matching loop.
        /// </summary>
        bool IsRunning = false;

        public VI_TopN(ObjectFrame _SelectedObjectFrame)
        {

            SelectedObjectFrame = _SelectedObjectFrame;
            mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            mainWindow.Effect = new BlurEffect();
            InitializeComponent();
            this.PreviewKeyDown += HandleEsc;

                SelectedObjectFace = new RaldeDexWS_IIS.ObjectFace();
                // Uses only the first face of the frame; the frame needs at least one face.
                SelectedObjectFace.DetectedTemplate = SelectedObjectFrame.ListFaces[0].DetectedTemplate;

                List<ListViewItem> base_items = new List<ListViewItem>();
                // The face being searched for, shown as a single tile.
                base_items.Add(new ListViewItem() { DetectedFace1 = mainWindow.CONVERT.DrawingImageToBitmapSource(SelectedObjectFrame.ListFaces[0].DetectedDrawingImage) });
                lvFaces.ItemsSource = base_items;
                
                Process();

        }

        /// <summary>
        /// Returns as soon as the worker task is queued; all list building happens off the UI
        /// thread and only the final assignment is dispatched.
        /// </summary>
        public void Process()
        {
            IsRunning = true;
            busy.IsIndeterminate = true;
            busy.IsBusy = true;
            Task.Run(() =>
            {
                try
                {
                    Dictionary<string, int> Dict_Similarity = new Dictionary<string, int>();
                    Dictionary<string, ObjectFace> Dict_ObjectFace = new Dictionary<string, ObjectFace>();

                    ObservableCollection<ListViewItem> list = new ObservableCollection<ListViewItem>();

                    // Connection type chooses the path: "Local" matches in process with FSDK, and
                    // any other value calls the web service.
                    if (mainWindow.selectedObjectSysConnection.Type == "Local")
                    {
                        float Similarity = 0;
                        // A profile can own several target templates, so results are keyed by
                        // GuidTargetProfile.
                        foreach (ObjectTemplate _targetFace in mainWindow.FDR.ListTargets)
                        {
                            byte[] detected = SelectedObjectFace.DetectedTemplate;
                            // Similarity is overwritten by each call; it is a 0 to 1 score.
                            FSDK.MatchFaces(ref detected, ref _targetFace.Template, ref Similarity);
                            // The first template of a profile creates its entry. Later templates
                            // replace the score and image only when strictly higher, so each
                            // profile keeps its best match.
                            if (!Dict_ObjectFace.ContainsKey(_targetFace.GuidTargetProfile))
                            {
                                Dict_ObjectFace.Add(_targetFace.GuidTargetProfile, new ObjectFace()
                                {
                                    RecognizedGuidTargetProfile = _targetFace.GuidTargetProfile,
                                    RecognizedName = _targetFace.TargetName,
                                    RecognizedSimilarityDouble = Similarity,
                                    RecognizedByte = _targetFace.Image.Clone() as byte[],
                                    RecognizedAge = _targetFace.TargetAge,
                                    RecognizedTargetSetName = _targetFace.TargetSetName,
                                    RecognizedType = _targetFace.TargetType,
                                    RecognizedGender = _targetFace.TargetGender,
                                    RecognizedPriority = _targetFace.TargetPriority,
                                    RecognizedDescription = _targetFace.TargetDescription
                                });
                                // Stores the score as a whole percent for ranking, e.g. 0.914
                                // becomes 91.4 and rounds to 91. ToEven only matters at exact
                                // halves.
                                Dict_Similarity.Add(_targetFace.GuidTargetProfile, Int32.Parse(Math.Round(Similarity * 100, 0, MidpointRounding.ToEven).ToString()));
                            }
                            else
                            {
                                if (Dict_ObjectFace[_targetFace.GuidTargetProfile].RecognizedSimilarityDouble < Similarity)
                                {
                                    Dict_ObjectFace[_targetFace.GuidTargetProfile].RecognizedSimilarityDouble = Similarity;
                                    Dict_ObjectFace[_targetFace.GuidTargetProfile].RecognizedByte = _targetFace.Image.Clone() as byte[];
                                    Dict_Similarity[_targetFace.GuidTargetProfile] = Int32.Parse(Math.Round(Similarity * 100, 0, MidpointRounding.ToEven).ToString());
                                }
                            }
                            // Double-clicking the busy indicator clears IsRunning and stops
                            // matching here. The profiles seen so far are still ranked and shown.
                            if (IsRunning == false)
                            {
                                break;
                            }

                        }

                        int count = 0;
                        // Walks profiles from highest percent down. count reaching 101 stops the
                        // loop, so at most 100 tiles are built.
                        foreach (var item in Dict_Similarity.OrderByDescending(i => i.Value))
                        {
                            count += 1;
                            if (count > 100)
                            {
                                break;
                            }
                            ObjectFace _ObjectFace = Dict_ObjectFace[item.Key];
                            _ObjectFace.RecognizedDrawingImage = new Converter().ByteArrayToDrawingImage(_ObjectFace.RecognizedByte);
                            // Decodes the stored image only for profiles that are actually listed,
                            // then estimates its quality.
                            int _qualityEstimation = new FDR().ImageQuality(_ObjectFace.RecognizedDrawingImage);

                            ListViewItem base_Item1 = new ListViewItem();
                            int Percent = Int32.Parse(Math.Round(_ObjectFace.RecognizedSimilarityDouble * 100, 0, MidpointRounding.ToEven).ToString());

                            // The order is descending, so the first profile under 50% means every
                            // remaining one is lower too.
                            if (Percent < 50)
                            {
                                break;
                            }

                            // Distance of the estimate from zero is subtracted from 5; an estimate
                            // of -2 or 2 gives 3.
                            base_Item1.RecognizedQuality = 5-Math.Abs(_qualityEstimation);
                            base_Item1.Type = "Similarity";
                            base_Item1.Guid = _ObjectFace.RecognizedGuidTargetProfile;
                            base_Item1.TargetSetName = _ObjectFace.RecognizedTargetSetName;
                            // Indexes the main window's priority dictionary, which needs an entry
                            // for the profile's priority.
                            base_Item1.TargetPriority = "Priority: " + mainWindow.dictionaryPriority[_ObjectFace.RecognizedPriority];
                            base_Item1.TargetType = "Type: " + _ObjectFace.RecognizedType;
                            base_Item1.Probability1 = Math.Round(_ObjectFace.RecognizedSimilarityDouble * 100, 0, MidpointRounding.ToEven).ToString() + "% ";
                            base_Item1.Age1 = "Age: " + _ObjectFace.RecognizedAge;
                            base_Item1.Gender1 = "Gender: " + _ObjectFace.RecognizedGender;
                            base_Item1.Description = _ObjectFace.RecognizedDescription;
                            base_Item1.DetectedFace1 = mainWindow.CONVERT.ByteToBitmapSource(_ObjectFace.RecognizedByte);
                            base_Item1.Title1 = _ObjectFace.RecognizedName;
                            base_Item1.TileColor1 = "Black";
                            base_Item1.BorderColor1 = "Black";
                            base_Item1.ProbabilityFontColor1 = "White";

                            list.Add(base_Item1);
                        }




                    }
                    else if (mainWindow.selectedObjectSysConnection.Type != "Local")
                    {
                        // Remote results arrive already as faces with a Confidence score and an
                        // image; no cap of 100 is applied on this path.
                        RaldeDex.RaldeDexWS_IIS.ObjectFace[] _result = mainWindow.webService.FR_CheckTopSimilarity(SelectedObjectFace);
                        foreach (RaldeDex.RaldeDexWS_IIS.ObjectFace _ObjectFace in _result)
                        {
                            ListViewItem base_Item1 = new ListViewItem();
                            int Percent = Int32.Parse(Math.Round(_ObjectFace.Confidence * 100, 0, MidpointRounding.ToEven).ToString());

                            // Stops at the first result under 50%, so any results after it in the
                            // array are not listed.
                            if (Percent < 50)
                            {
                                break;
                            }

                            // Remote results get a fixed quality of 5, with no estimate.
                            base_Item1.RecognizedQuality = 5;
                            base_Item1.Type = "Similarity";
                            base_Item1.Guid = _ObjectFace.GuidTargetProfile;
                            base_Item1.TargetType = "Type: " + _ObjectFace.RecognizedType;
                            base_Item1.Probability1 = Math.Round(_ObjectFace.Confidence * 100, 0, MidpointRounding.ToEven).ToString() + "% ";
                            base_Item1.Age1 = "Age: " + _ObjectFace.RecognizedAge;
                            base_Item1.Gender1 = "Gender: " + _ObjectFace.RecognizedGender;
                            base_Item1.Description = _ObjectFace.RecognizedDescription;
                            base_Item1.DetectedFace1 = mainWindow.CONVERT.ByteToBitmapSource(_ObjectFace.ImageByte);
                            base_Item1.Title1 = _ObjectFace.Name;
                            base_Item1.TileColor1 = "Black";
                            base_Item1.BorderColor1 = "Black";
                            base_Item1.ProbabilityFontColor1 = "White";

                            list.Add(base_Item1);
                        }
                    }

                    // Setting ItemsSource and the labels must happen on the UI thread, so the
                    // finished list is passed back through the dispatcher.
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        lvFiles.ItemsSource = list;
                        // More than 100 can only come from the remote path, since the local path
                        // stops at 100.
                        if (list.Count > 100)
                            lblTitle.Content = "Found top 100 matches";
                        else if (list.Count > 0)
                            lblTitle.Content = "Found top " + list.Count.ToString() + " matches";
                        else
                        {
                            lblTitle.Content = "No matches found";
                            System.Windows.MessageBox.Show("No matches found over 50% confidence", "Info");
                        }
                        // Clearing the flag here, on the UI thread, is what allows the window to
                        // close again.
                        IsRunning = false;
                        busy.IsBusy = false;
                    }));
                }
                catch (Exception ex)
                {
                    // Shows the error, then still clears IsRunning and the busy indicator so the
                    // window is not left unclosable.
                    System.Windows.MessageBox.Show(ex.Message);
                    System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        IsRunning = false;
                        busy.IsBusy = false;
                    }));
                }

            });
        }



        /// <summary>
        /// Only the local matching loop checks the flag; a web-service call already in progress
        /// runs on.
        /// </summary>
        private void busy_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            IsRunning = false;
        }

        //------------------------BACK BUTTON----------------------------------
        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            // Blocks leaving while the search runs, matching the Window_Closing guard.
            if (IsRunning == true)
            {
                MessageBox.Show("Please wait for process to finish!", "Error");
            }
            else
            {
                Close();
            }

        }

        //-------------------------BLURRED BACKGROUND--------------------------
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling here also blocks Escape and the title-bar close while the search runs.
            // The blur is removed only when the close goes ahead.
            if (IsRunning == true)
            {
                System.Windows.MessageBox.Show("Please wait for process to finish!", "Error");
                e.Cancel = true;
            }
            else
            {
                mainWindow.Effect = null;
            }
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

        private void radGridView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Opens the profile editor for the item selected in lvFaces, passing an ObjectList
            // that holds only that item's Guid.
            if (lvFaces.SelectedItem == null) return;
            string Guid = (lvFaces.SelectedItem as ListViewItem).Guid;
            TMI_Edit _TMI_Edit;
            ObjectList _ObjectTarget = new ObjectList();
            {
                _ObjectTarget.GuidTargetProfile = Guid;
            }
            _TMI_Edit = new TMI_Edit(_ObjectTarget);
            _TMI_Edit.ShowDialog();
        }

        private void radGridView_CurrentCellChanged(object sender, GridViewCurrentCellChangedEventArgs e)
        {
        }

        /// <summary>
        /// Opens the profile editor modally for the picked match. Its Guid is the profile's
        /// GuidTargetProfile, set when the tile was built.
        /// </summary>
        private void lvFiles_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lvFiles.SelectedItem == null) return;
            string Guid = (lvFiles.SelectedItem as ListViewItem).Guid;
            TMI_Edit _TMI_Edit;
            ObjectList _ObjectTarget = new ObjectList();
            {
                _ObjectTarget.GuidTargetProfile = Guid;
            }
            _TMI_Edit = new TMI_Edit(_ObjectTarget);
            _TMI_Edit.ShowDialog();
        }
    }
}
