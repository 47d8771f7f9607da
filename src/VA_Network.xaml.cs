/*
 * Builds a Telerik diagram from the main window's FAI link table, with one node per face name and
 * one edge per link whose source count meets the threshold chosen in cbConnections, then lets the
 * user inspect and export it. Show is the single rebuild path: the threshold combo box and the
 * Recognized/Unknown toggles all call it, and it replaces ListNodes each time. Selecting a node or
 * edge stores it in selectedPerson or selectedLink and swaps the right sidebar panels; the detail
 * buttons read those fields, so a selection must come first. Exports render the diagram to a JPEG
 * through Screenshot, either straight into a folder or inside a password-protected 7z archive.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Telerik.Windows.Controls.Diagrams.Extensions.ViewModels;
using Telerik.Windows.Diagrams.Core;

namespace RaldeDex
{
    public partial class VA_Network : Page
    {
        /// <summary>
        /// The application's main window, cast once at construction; it supplies the FAI face and
        /// link data, the CONVERT helpers and the selected project used by exports.
        /// </summary>
        public MainWindow mainWindow;
        /// <summary>
        /// Set by diagram_SelectionChanged when a Person node is picked and read by
        /// Button_Click_Person.
        /// </summary>
        private Person selectedPerson;
        /// <summary>
        /// Set by diagram_SelectionChanged for any non-Person selection and read by the three link
        /// buttons.
        /// </summary>
        private LinkViewModelBase<NodeViewModelBase> selectedLink;
        /// <summary>
        /// Graph source rebuilt from scratch on every Show call and then assigned to the diagram.
        /// </summary>
        private ObservableGraphSourceBase<NodeViewModelBase, LinkViewModelBase<NodeViewModelBase>> ListNodes;
        /// <summary>
        /// Mirror the Recognized and Unknown toggle buttons; both start true so the first Show
        /// includes both kinds of face.
        /// </summary>
        private bool IsRecognizedChecked = true;
        private bool IsUnknownChecked = true;

        public VA_Network()
        {
            // Assigned before InitializeComponent, so any handler that runs while the XAML loads
            // and calls Show already has the main window.
            mainWindow = (MainWindow)Application.Current.MainWindow;
            InitializeComponent();
        }

        public void Show()
        {
            // Returns early when no FAI data exists yet or the diagram element has not been
            // created, so Show can be called before either is ready.
            if (mainWindow.FAI == null || diagram == null) return;

            // Collect names from Links
            Dictionary<string, string> _dictName = new Dictionary<string, string>();
            // First pass collects every name at either end of a qualifying link; the dictionary
            // only serves as a duplicate-free set, with each key mapped to itself.
            foreach (KeyValuePair<string, LinkObject> _link in mainWindow.FAI.DictionaryLinkCount)
            {
                // Threshold is SelectedIndex + 1: index 0 keeps links with at least one source,
                // index 2 keeps links with three or more, so a link with two sources is skipped at
                // index 2 because 2 < 3.
                if (_link.Value.linkSource.Count < cbConnections.SelectedIndex + 1)
                {
                    continue;
                }

                if (!_dictName.ContainsKey(_link.Value.linkId1)) _dictName.Add(_link.Value.linkId1, _link.Value.linkId1);
                if (!_dictName.ContainsKey(_link.Value.linkId2)) _dictName.Add(_link.Value.linkId2, _link.Value.linkId2);
            }

            // Add Nodes for Links
            List<string> _list = _dictName.Keys.ToList();
            
            // Maps each added name to its position in ListNodes.InternalItems, so the second pass
            // can find both endpoint nodes by name.
            var nodeIndexMap = new Dictionary<string, int>();
            ListNodes = new ObservableGraphSourceBase<NodeViewModelBase, LinkViewModelBase<NodeViewModelBase>>();
            for (var i = 0; i < _list.Count; i++)
            {
                // Recognized is tested first, so a name present in both face dictionaries becomes
                // a Recognized node; a name whose kind is toggled off, or found in neither
                // dictionary, gets no node and no map entry.
                if (IsRecognizedChecked && mainWindow.FAI.DictionaryDetectedRecognizedFaces.ContainsKey(_list[i]))
                {
                    List<ObjectFace> _values = mainWindow.FAI.DictionaryDetectedRecognizedFaces[_list[i]];
                    // The first face in the list supplies the node's picture, so each list looked
                    // up here is expected to hold at least one entry.
                    ObjectFace _top_value = mainWindow.FAI.DictionaryDetectedRecognizedFaces[_list[i]][0];

                    ListNodes.AddNode(new Person(_list[i], "Found face: " + _values.Count.ToString(), mainWindow.CONVERT.DrawingImageToBitmapSource(mainWindow.CONVERT.ByteArrayToDrawingImage(_top_value.DetectedByte)), "Recognized"));
                    // Count before the add equals the new node's index: the first node added gets
                    // 0, the second 1, and so on, matching the order of AddNode calls.
                    nodeIndexMap.Add(_list[i], nodeIndexMap.Count);
                }
                else if (IsUnknownChecked && mainWindow.FAI.DictionaryDetectedUnknownFaces.ContainsKey(_list[i]))
                {
                    List <ObjectFace> _values = mainWindow.FAI.DictionaryDetectedUnknownFaces[_list[i]];
                    ObjectFace _top_value = mainWindow.FAI.DictionaryDetectedUnknownFaces[_list[i]][0];

                    // Same as the recognized branch but tagged Unknown, which later decides the
                    // page VA_NetworkWindow opens for this node.
                    ListNodes.AddNode(new Person(_list[i], "Found faces: " + _values.Count.ToString(), mainWindow.CONVERT.DrawingImageToBitmapSource(mainWindow.CONVERT.ByteArrayToDrawingImage(_top_value.DetectedByte)), "Unknown"));
                    nodeIndexMap.Add(_list[i], nodeIndexMap.Count);
                }
            }

            // Add Links
            foreach (KeyValuePair<string, LinkObject> _link in mainWindow.FAI.DictionaryLinkCount)
            {
                // Second pass applies the same threshold as the first, so only links whose names
                // were collected are considered.
                if (_link.Value.linkSource.Count < cbConnections.SelectedIndex + 1)
                {
                    continue;
                }

                // Skips links with an endpoint that got no node, such as one whose face kind is
                // toggled off.
                if (!nodeIndexMap.ContainsKey(_link.Value.linkId1) || !nodeIndexMap.ContainsKey(_link.Value.linkId2))
                {
                    continue;
                }

                int _from_id = nodeIndexMap[_link.Value.linkId1];
                int _to_id = nodeIndexMap[_link.Value.linkId2];

                // Edge runs from linkId1 to linkId2; the stored indexes assume InternalItems keeps
                // nodes in AddNode order.
                ListNodes.AddLink(new LinkViewModelBase<NodeViewModelBase>(ListNodes.InternalItems[_from_id], ListNodes.InternalItems[_to_id]));
            }

            // Assigning GraphSource swaps in the whole new graph; the previous ListNodes is no
            // longer shown.
            diagram.GraphSource = ListNodes;

            TreeLayoutSettings settings = new TreeLayoutSettings()
            {
                TreeLayoutType = (TreeLayoutType)5,
                VerticalDistance = 30
            };

            // Layout is started asynchronously and the view is then fitted and reset to zoom 1.0;
            // diagram_Loaded fits once more after the control has loaded.
            diagram.LayoutAsync(LayoutType.Tree, settings);
            diagram.AutoFit();
            diagram.Zoom = 1.0;

            // Subscribed on every Show call; the handler removes itself after it runs.
            diagram.Loaded += diagram_Loaded;
        }

        private void cbConnections_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Ignores a cleared selection; any real choice rebuilds the graph with the new
            // threshold.
            if (cbConnections.SelectedItem == null) return;
            Show();
        }

        #region Diagram Events
        private void RadDiagram_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Holding either Shift key switches the diagram to the pointer tool; RadDiagram_KeyUp
            // switches back on release.
            if (e.Key == System.Windows.Input.Key.RightShift || e.Key == System.Windows.Input.Key.LeftShift)
            {
                diagram.ActiveTool = Telerik.Windows.Diagrams.Core.MouseTool.PointerTool;
            }
        }

        private void RadDiagram_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.RightShift || e.Key == System.Windows.Input.Key.LeftShift)
            {
                // Releasing Shift restores the tool given by the numeric value 2.
                diagram.ActiveTool = (Telerik.Windows.Diagrams.Core.MouseTool)2;
            }
        }

        private void diagram_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Nothing to show when the selection was cleared.
            if (diagram.SelectedItem == null) return;
            var selectedGraphItem = diagram.SelectedItem;
            if (selectedGraphItem is Person)
            {
                // Person selection remembers the node, marks its Background red and shows only the
                // person panels, collapsing the link rows 7 to 9 to zero height.
                this.selectedPerson = selectedGraphItem as Person;
                (diagram.SelectedItem as Person).Background = "Red";
                #region Person Selected 
                // Details Right Sidebar
                this.lblSelectedPersonName.Content = this.selectedPerson.Name;
                this.imgSelectedPerson.Source = this.selectedPerson.PersonImage;

                container_1.Visibility = Visibility.Visible;
                container_2.Visibility = Visibility.Visible;

                container_4.Visibility = Visibility.Collapsed;
                container_5.Visibility = Visibility.Collapsed;
                container_6.Visibility = Visibility.Collapsed;
                container_7.Visibility = Visibility.Collapsed;
                container_8.Visibility = Visibility.Collapsed;

                gridDetails.RowDefinitions[7].Height = new GridLength(0);
                gridDetails.RowDefinitions[8].Height = new GridLength(0);
                gridDetails.RowDefinitions[9].Height = new GridLength(0);
                #endregion
            }
            else
            {
                // Any other selection is treated as a link; its endpoints, when present, fill the
                // From and To panels.
                this.selectedLink = selectedGraphItem as LinkViewModelBase<NodeViewModelBase>;

                if (this.selectedLink.Source != null)
                {
                    this.lblSelectedLinkFrom.Content = (this.selectedLink.Source as Person).Name;
                    this.imgSelectedLinkFrom.Source = (this.selectedLink.Source as Person).PersonImage;
                }

                if (this.selectedLink.Target != null)
                {
                    this.lblSelectedLinkTo.Content = (this.selectedLink.Target as Person).Name;
                    this.imgSelectedLinkTo.Source = (this.selectedLink.Target as Person).PersonImage;
                }

                // Total comes from DictionaryLinkCount under the key "SourceName,TargetName"; the
                // dictionary indexer needs that exact key to exist.
                this.lblLinkTotal.Content = mainWindow.FAI.DictionaryLinkCount[(this.selectedLink.Source as Person).Name + "," + (this.selectedLink.Target as Person).Name].linkSource.Count;

                // Show Details Right Sidebar
                container_1.Visibility = Visibility.Collapsed;
                container_2.Visibility = Visibility.Collapsed;

                container_4.Visibility = Visibility.Visible;
                container_5.Visibility = Visibility.Visible;
                container_6.Visibility = Visibility.Visible;
                container_7.Visibility = Visibility.Visible;
                container_8.Visibility = Visibility.Visible;

                // Link selection gives rows 7 to 9 heights of 35, 200 and 35 units, reversing the
                // zero heights set for a person.
                gridDetails.RowDefinitions[7].Height = new GridLength(35);
                gridDetails.RowDefinitions[8].Height = new GridLength(200);
                gridDetails.RowDefinitions[9].Height = new GridLength(35);
            }
        }
        /// <summary>
        /// Opens the detail dialog for the selected person; its Type string, Recognized or Unknown,
        /// chooses the page shown.
        /// </summary>
        private void Button_Click_Person(object sender, System.Windows.RoutedEventArgs e)
        {
            ObjectList _selectedItem = new ObjectList();
            _selectedItem.Name = this.selectedPerson.Name;
            _selectedItem.Type = this.selectedPerson.Type;
            VA_NetworkWindow VAWindow = new VA_NetworkWindow(_selectedItem);
            VAWindow.ShowDialog();
        }
        private void Button_Click_Link(object sender, System.Windows.RoutedEventArgs e)
        {
            ObjectList _selectedItem = new ObjectList();
            // Link name uses the same "Source,Target" form as the DictionaryLinkCount key, and
            // Type Link selects the link page.
            _selectedItem.Name = (this.selectedLink.Source as Person).Name + "," + (this.selectedLink.Target as Person).Name;
            _selectedItem.Type = "Link";
            VA_NetworkWindow VAWindow = new VA_NetworkWindow(_selectedItem);
            VAWindow.ShowDialog();
        }
        /// <summary>
        /// Opens the source endpoint of the selected link as a person, with its own name and type.
        /// </summary>
        private void Button_Click_LinkFrom(object sender, RoutedEventArgs e)
        {
            ObjectList _selectedItem = new ObjectList();
            _selectedItem.Name = (this.selectedLink.Source as Person).Name;
            _selectedItem.Type = (this.selectedLink.Source as Person).Type;
            VA_NetworkWindow VAWindow = new VA_NetworkWindow(_selectedItem);
            VAWindow.ShowDialog();
        }
        /// <summary>
        /// Opens the target endpoint of the selected link the same way.
        /// </summary>
        private void Button_Click_LinkTo(object sender, RoutedEventArgs e)
        {
            ObjectList _selectedItem = new ObjectList();
            _selectedItem.Name = (this.selectedLink.Target as Person).Name;
            _selectedItem.Type = (this.selectedLink.Target as Person).Type;
            VA_NetworkWindow VAWindow = new VA_NetworkWindow(_selectedItem);
            VAWindow.ShowDialog();
        }
        /// <summary>
        /// Fits the view once the diagram has loaded, then unsubscribes so later Loaded events do
        /// not refit.
        /// </summary>
        private void diagram_Loaded(object sender, RoutedEventArgs e)
        {
            diagram.AutoFit();
            diagram.Loaded -= diagram_Loaded;
        }
        #endregion

        #region Button Click
        private void RadToggleButton_Click(object sender, RoutedEventArgs e)
        {
            // Copies both toggle states before rebuilding; IsChecked is nullable, so .Value
            // expects each button to hold true or false.
            IsRecognizedChecked = btnRecognized.IsChecked.Value;
            IsUnknownChecked = btnUnknown.IsChecked.Value;
            Show();
        }
        #endregion

        private void RadMenuItemDMExport_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            // Closes the export drop-down before any dialog opens, then dispatches on the clicked
            // item's Name; any other item does nothing.
            btnDMExport.IsOpen = false;
            Telerik.Windows.Controls.RadMenuItem menuItem = e.OriginalSource as Telerik.Windows.Controls.RadMenuItem;
            if (menuItem.Name == "btnDMExportFolder")
            {
                ExportFolderItem();
            }
            else if (menuItem.Name == "btnDMExportZip")
            {
                ExportZipItem();
            }
        }

        #region Functions
        /// <summary>
        /// Saves a JPEG of the diagram into the chosen folder's subfolder named after the project,
        /// creating it if needed; cancelling the folder dialog does nothing and any failure is
        /// shown in an error box.
        /// </summary>
        public void ExportFolderItem()
        {
            System.Windows.Forms.FolderBrowserDialog _folder_dialog = new System.Windows.Forms.FolderBrowserDialog();
            System.Windows.Forms.DialogResult _result = _folder_dialog.ShowDialog();
            if (_result == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    string _main_folder = _folder_dialog.SelectedPath + @"\" + mainWindow.SelectedProject.Name + @"\";
                    // File name uses the current time as two-digit hours, minutes and seconds: at
                    // 14:05:09 it becomes diagram_140509.jpg.
                    string _new_filename = _main_folder + "diagram_" + DateTime.Now.Hour.ToString("D2") + DateTime.Now.Minute.ToString("D2") + DateTime.Now.Second.ToString("D2") + ".jpg";

                    if (!System.IO.Directory.Exists(_main_folder)) System.IO.Directory.CreateDirectory(_main_folder);
                    Screenshot(_new_filename);

                    System.Windows.MessageBox.Show("Export successfully saved to " + _main_folder, "Info");
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show(ex.Message, "Error");
                }
            }
        }
        /// <summary>
        /// The password dialog must return false and report IsValid before a folder is asked for.
        /// </summary>
        public void ExportZipItem()
        {
            VI_ExportPassword passwordConfirmation = new VI_ExportPassword();
            bool? _Confirmation = passwordConfirmation.ShowDialog();

            if (_Confirmation == false && passwordConfirmation.IsValid)
            {
                System.Windows.Forms.FolderBrowserDialog _folder_dialog = new System.Windows.Forms.FolderBrowserDialog();
                System.Windows.Forms.DialogResult _result = _folder_dialog.ShowDialog();
                if (_result == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        string _main_folder = _folder_dialog.SelectedPath + @"\" + mainWindow.SelectedProject.Name + @"\";
                        string _filename = @"diagram_" + DateTime.Now.Hour.ToString("D2") + DateTime.Now.Minute.ToString("D2") + DateTime.Now.Second.ToString("D2");
                        // Screenshot goes to a temporary project folder, relative to the working
                        // directory, whose whole content is then archived.
                        string _temp_dest = @"LocalDatabase\Temp\" + mainWindow.SelectedProject.Name;
                        string _temp_filename = _temp_dest + @"\" + _filename + ".jpg";

                        if (!System.IO.Directory.Exists(_main_folder)) System.IO.Directory.CreateDirectory(_main_folder);
                        if (!System.IO.Directory.Exists(_temp_dest)) System.IO.Directory.CreateDirectory(_temp_dest);
                        Screenshot(_temp_filename);

                        // Points the SevenZip wrapper at x64/7z.dll, a relative path, before the
                        // compressor is created.
                        SevenZip.SevenZipBase.SetLibraryPath(@"x64/7z.dll");
                        string _folderpath = _folder_dialog.SelectedPath;
                        string _filename_zip = _filename + ".7z";

                        SevenZip.SevenZipCompressor _compressor = new SevenZip.SevenZipCompressor();
                        // Files are stored without their folder structure, at Ultra LZMA
                        // compression.
                        _compressor.DirectoryStructure = false;
                        _compressor.PreserveDirectoryRoot = true;
                        _compressor.CompressionLevel = SevenZip.CompressionLevel.Ultra;
                        _compressor.CompressionMethod = SevenZip.CompressionMethod.Lzma;
                        // Archive is written straight into the chosen folder as diagram_HHmmss.7z,
                        // encrypted with the entered password.
                        _compressor.CompressDirectory(_temp_dest, _folderpath + @"\" + _filename_zip, passwordConfirmation.txt_password.Password);

                        // Temporary folder is removed once the archive has been written.
                        mainWindow.CONVERT.DeleteFilesAndFoldersRecursively(_temp_dest);

                        System.Windows.MessageBox.Show("Export successfully saved to " + _folder_dialog.SelectedPath + @"\" + _filename + ".7z", "Info");
                    }
                    catch (Exception ex)
                    {
                        System.Windows.MessageBox.Show(ex.Message, "Error");
                    }
                }
            }
        }
        /// <summary>
        /// Renders the diagram's current on-screen area and writes it as a JPEG to _filename.
        /// </summary>
        private void Screenshot(string _filename)
        {
            // Bitmap size comes from the diagram, at 96 DPI so one pixel equals one
            // device-independent unit.
            var target = new RenderTargetBitmap(
                (int)diagram.ActualWidth,
                (int)diagram.ActualHeight,
                96d,
                96d,
                System.Windows.Media.PixelFormats.Pbgra32
            );

            // Pixel size was truncated to whole numbers above, so a width of 812.6 gives an
            // 812-pixel bitmap, while this rect keeps the fractional size.
            var bounds = new Rect(0, 0, diagram.ActualWidth, diagram.ActualHeight);
            
            DrawingVisual dv = new DrawingVisual();
            using (DrawingContext dc = dv.RenderOpen())
            {
                VisualBrush vb = new VisualBrush(diagram);
                // The diagram is painted through a VisualBrush at its own size.
                dc.DrawRectangle(vb, null, new Rect(new System.Windows.Point(), bounds.Size));
            }

            // Rendering the DrawingVisual instead of the diagram itself places the drawing at the
            // origin, regardless of where the diagram sits in its parent.
            target.Render(dv);

            JpegBitmapEncoder encoder = new JpegBitmapEncoder();
            BitmapFrame outputFrame = BitmapFrame.Create(target);
            encoder.Frames.Add(outputFrame);

            // Quality 100 is the JPEG encoder's highest setting.
            encoder.QualityLevel = 100;
            using (var fs = System.IO.File.OpenWrite(_filename))
            {
                encoder.Save(fs);
            }
        }
        #endregion
    }

    /// <summary>
    /// Diagram node for one face name: Show fills it with the name, a face-count description, the
    /// first face image and the kind Recognized or Unknown; Background starts as Black and
    /// diagram_SelectionChanged sets it to Red. Each property only stores its backing field.
    /// </summary>
    public class Person : NodeViewModelBase
    {
        private BitmapSource _PersonImage;
        private string _Name;
        private string _Type;
        private string _Description;
        private string _Background;
        public Person(string _name, string _description, BitmapSource _image, string _type)
        {
            this.Name = _name;
            this.PersonImage = _image;
            this.Description = _description;
            this.Type = _type;
            this.Background = "Black";
        }

        public BitmapSource PersonImage
        {
            get { return this._PersonImage; }
            set
            {
                this._PersonImage = value;
            }
        }
        public string Name
        {
            get { return this._Name; }
            set
            {
                this._Name = value;
            }
        }
        public string Type
        {
            get { return this._Type; }
            set
            {
                this._Type = value;
            }
        }
        public string Description
        {
            get { return this._Description; }
            set
            {
                this._Description = value;
            }
        }
        public string Background
        {
            get { return this._Background; }
            set
            {
                this._Background = value;
            }
        }
    }
}
