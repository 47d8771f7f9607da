/*
 * Shows one stored media record in a details window and lets its owner edit, rotate, re-thumbnail,
 * export or delete it. SelectedItemType picks the store: "DataItem" uses the main window's data
 * tables, and "TargetItem" uses the target tables and hides the copy-export and rotate controls.
 * The constructor loads the full record, fills the fields and two maps, and blurs the main window;
 * the failed-load branches and Window_Closing remove that blur. Rotation and choosing a video
 * frame change the in-memory image, rebuild the thumbnail and set PreviewChanged, which Save
 * checks for data items. RefreshRequired and IsReady are public flags for the code that opened the
 * window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using Emgu.CV;
using System.Drawing;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;
using Telerik.Windows;
using System.Threading.Tasks;
using System.Threading;


namespace RaldeDex
{
    /// <summary>
    /// Interaction logic for DM_Details.xaml
    /// </summary>
    public partial class DM_Details : Window
    {
        /// <summary>
        /// The application's main window, which supplies the local database, the source-type
        /// dictionary, the current user and the converter.
        /// </summary>
        MainWindow mainWindow;
        /// <summary>
        /// Replaced in the constructor by the fuller record that SelectDetails returns. Edits,
        /// rotation and map clicks change this object directly.
        /// </summary>
        private ObjectFrame SelectedObjectFrame;

        /// <summary>
        /// Set after a successful save or delete, and after an export dialog closes without a true
        /// result.
        /// </summary>
        public bool RefreshRequired = false;
        /// <summary>
        /// Holds "DataItem" or "TargetItem". Where code has an else branch, such as the guid
        /// display and export, any other value follows the target path.
        /// </summary>
        public string SelectedItemType = "";

        /// <summary>
        /// Turned false when loading fails in the constructor. The constructor then returns early,
        /// leaving fields empty and the maps unset.
        /// </summary>
        public bool IsReady = true;
        /// <summary>
        /// Tells Save to also store the thumbnail, and for images the media, because the pixels
        /// were rotated or a video frame was chosen.
        /// </summary>
        public bool PreviewChanged = false;


        /// <summary>
        /// Checked before playback and deletion. Nothing in this class sets it to false.
        /// </summary>
        public bool IsReproducable = true;

        /// <summary>
        /// The blur is set before InitializeComponent. A failed load must clear it by hand, because
        /// the window is not shown, so Window_Closing will not run.
        /// </summary>
        public DM_Details(ObjectFrame _selectedItem, string _selectedItemType)
        {
            SelectedObjectFrame = _selectedItem;
            SelectedItemType = _selectedItemType;

            mainWindow = (MainWindow)Application.Current.MainWindow;
            mainWindow.Effect = new BlurEffect();

            InitializeComponent();

            // PreviewKeyDown sees the Escape key even when a text box has focus.
            this.PreviewKeyDown += new KeyEventHandler(HandleEsc);

            if (SelectedItemType == "DataItem")
            {
                // A null Guid on the returned record is the failure signal for data items. Target
                // items check GuidTargetItem instead.
                SelectedObjectFrame = mainWindow.dbLocal.dbDataManagementItem.SelectDetails(SelectedObjectFrame);
                if(SelectedObjectFrame.Guid == null)
                {
                    MessageBox.Show("There was error in processing file. Please check error log.", "Error");   
                    IsReady = false;
                    mainWindow.Effect = null;
                    return;
                }
            }
            else if(SelectedItemType == "TargetItem")
            {
                // Target items offer neither copy export nor rotation. Only folder and zip export
                // remain for them.
                btnMMExportCopy.Visibility = System.Windows.Visibility.Collapsed;
                groupRotate.Visibility = System.Windows.Visibility.Collapsed;

                SelectedObjectFrame = mainWindow.dbLocal.dbTargetManagementItem.SelectDetails(SelectedObjectFrame);
                if (SelectedObjectFrame.GuidTargetItem == null)
                {
                    MessageBox.Show("There was error in processing file. Please check error log.", "Error");
                    IsReady = false;
                    mainWindow.Effect = null;
                    return;
                }
            }

            // Each ComboBoxItem's Name holds the dictionary key, and Save reads it back from
            // there. If no key matches FileSourceType, nothing is selected and Save stores "t0".
            foreach (KeyValuePair<string, string> item in mainWindow.dictionarySourceType)
            {
                ComboBoxItem cbi = new ComboBoxItem();
                cbi.Name = item.Key;
                cbi.Content = item.Value;
                if (SelectedObjectFrame.FileSourceType == item.Key)
                    cbi.IsSelected = true;

                cbSourceType.Items.Add(cbi);
            }

            // Only the user who created the record may edit it. Anyone else gets the options group
            // hidden and the four editing grids disabled.
            if(mainWindow.ObjectUser.Guid != SelectedObjectFrame.UserCreatedGuid)
            {
                groupOptions.Visibility = System.Windows.Visibility.Collapsed;
                grid_1.IsEnabled = false;
                grid_2.IsEnabled = false;
                grid_3.IsEnabled = false;
                grid_4.IsEnabled = false;
            }

            txt_fileName.Text = SelectedObjectFrame.FileName;
            txt_fileExtension.Text = SelectedObjectFrame.FileExtension;
            // FileType codes are "1" for image and "2" for video. Any other value is shown as
            // Stream.
            txt_fileType.Text = (SelectedObjectFrame.FileType == "1" ? "Image" : (SelectedObjectFrame.FileType == "2" ? "Video" : "Stream"));


            txt_fileAuthor.Text = SelectedObjectFrame.FileAuthor;

            txt_fileAuthorUsername.Text = SelectedObjectFrame.FileAuthorUsername;
            txt_fileSourceName.Text = SelectedObjectFrame.FileSourceName;
            txt_fileSourceDomain.Text = SelectedObjectFrame.FileSourceDomain;
            txt_fileSourceUrl.Text = SelectedObjectFrame.FileSourceUrl;
            txt_fileUrl.Text = SelectedObjectFrame.FileUrl;
            txt_fileDescription.Text = SelectedObjectFrame.FileDescription;

            txt_fileLocationName.Text = SelectedObjectFrame.FileLocationName;
            txt_fileLocationCountry.Text = SelectedObjectFrame.FileLocationCountry;
            txt_fileLocationCity.Text = SelectedObjectFrame.FileLocationCity;
            txt_fileLocationState.Text = SelectedObjectFrame.FileLocationState;
            txt_fileLocationAddress.Text = SelectedObjectFrame.FileLocationAddress;
            txt_fileLocationPostalCode.Text = SelectedObjectFrame.FileLocationPostalCode;
            txt_fileLocationDescription.Text = SelectedObjectFrame.FileLocationDescription;

            lblExifAuthor.Content = "Author: " + SelectedObjectFrame.FileExifAuthor;
            lblExif.Text = SelectedObjectFrame.FileExif;

            lblCameraMake.Content = "Brand: " + SelectedObjectFrame.FileExifCameraBrand;
            lblCameraModel.Content = "Model: " + SelectedObjectFrame.FileExifCameraModel;
            lblCameraSerial.Content = "Serial: " + SelectedObjectFrame.FileExifCameraSerial;

            lblFileName.Content = "Name: " + SelectedObjectFrame.FileName;
            lblFileName.ToolTip = SelectedObjectFrame.FileName;

            txt_fileDateImported.Text = SelectedObjectFrame.FileDateImportedLabel;
            txt_fileDateCreated.Text = SelectedObjectFrame.FileDateCreatedLabel;

            txt_fileLocationCoordinates.Text= SelectedObjectFrame.FileLocationCoordinates;
            // Data items and target items keep their identity in different guid fields.
            if (SelectedItemType == "DataItem")
                txt_guid.Text = SelectedObjectFrame.Guid;
            else
                txt_guid.Text = SelectedObjectFrame.GuidTargetItem;
            lbl_createdUsername.Content = SelectedObjectFrame.UserCreatedUsername;
            // The preview comes from the loaded record, not from the object passed in.
            previewImage.Source = SelectedObjectFrame.FrameBitmapSource;


            // Only images can be rotated; a camera or stream has no picture at all. For a video
            // the preview becomes the click target that opens the player.
            if (SelectedObjectFrame.FileType != "1") groupRotate.Visibility = System.Windows.Visibility.Collapsed;
            // Images return early in previewImage_MouseDown, so only non-image items act on a
            // click.
            if (SelectedObjectFrame.FileType == "2")
            {
                previewImage.Cursor = Cursors.Hand;
                previewImage.ToolTip = "Play";
            }


            // Coordinates are stored as "latitude;longitude", the format radMap_MapMouseClick
            // writes. A semicolon does not clash with a comma decimal separator, and double.Parse
            // and ToString both use the current culture. For example, "48.2;16.37" centres the map
            // there at zoom 8 and adds a marker.
            if (SelectedObjectFrame.FileLocationCoordinates != "")
            { 
                // --- Map Item ---
                string[] location = SelectedObjectFrame.FileLocationCoordinates.Split(new char[] { ';' });
                double latitude = double.Parse(location[0]);
                double longitude = double.Parse(location[1]);

                Location mapLocation = new Location();
                mapLocation.Latitude = latitude;
                mapLocation.Longitude = longitude;

                radMapLocation.Center = mapLocation;
                radMapLocation.ZoomLevel = 8; ;
                visualizationLayerLocation.Items.Add(mapLocation);

            }
            else
            {
                // With no coordinates, the map shows a wide view at 0,0 and zoom 3 with no marker.
                Location mapLocation = new Location();
                mapLocation.Latitude = 0;
                mapLocation.Longitude = 0;

                radMapLocation.Center = mapLocation;
                radMapLocation.ZoomLevel = 3;
            }





            // The same parsing is used for the EXIF position. radMap_MapMouseClick never changes
            // this map's marker layer.
            if (SelectedObjectFrame.FileExifLocationCoordinates != "")
            { // --- Map Item ---
                string[] location = SelectedObjectFrame.FileExifLocationCoordinates.Split(new char[] { ';' });
                double latitude = double.Parse(location[0]);
                double longitude = double.Parse(location[1]);

                Location mapLocation = new Location();
                mapLocation.Latitude = latitude;
                mapLocation.Longitude = longitude;

                radMapExif.Center = mapLocation;
                radMapExif.ZoomLevel = 8; ;
                visualizationLayerExif.Items.Add(mapLocation);
            }
            else
            {
                Location mapLocation = new Location();
                mapLocation.Latitude = 0;
                mapLocation.Longitude = 0;

                radMapExif.Center = mapLocation;
                radMapExif.ZoomLevel = 3;
            }

        }


        /// <summary>
        /// Copies every editable text field back onto the record, then stores it through the table
        /// that matches the item type.
        /// </summary>
        private void RadRibbonButton_Click_Save(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only an exactly empty name is rejected; a name made only of spaces passes.
                if(txt_fileName.Text == "")
                {
                    MessageBox.Show("Please provide file name.", "Error");
                    return;
                }

                SelectedObjectFrame.FileName = txt_fileName.Text;
                SelectedObjectFrame.FileAuthor = txt_fileAuthor.Text;
                SelectedObjectFrame.FileAuthorUsername = txt_fileAuthorUsername.Text;
                SelectedObjectFrame.FileSourceName = txt_fileSourceName.Text;
                SelectedObjectFrame.FileSourceDomain = txt_fileSourceDomain.Text;
                SelectedObjectFrame.FileSourceUrl = txt_fileSourceUrl.Text;
                // The key comes from the selected item's Name, set in the constructor. With no
                // selection it falls back to "t0".
                SelectedObjectFrame.FileSourceType = (cbSourceType.SelectedItem as ComboBoxItem)?.Name ?? "t0";
                SelectedObjectFrame.FileUrl = txt_fileUrl.Text;
                SelectedObjectFrame.FileDescription = txt_fileDescription.Text;

                SelectedObjectFrame.FileLocationName = txt_fileLocationName.Text;
                SelectedObjectFrame.FileLocationCountry = txt_fileLocationCountry.Text;
                SelectedObjectFrame.FileLocationCity = txt_fileLocationCity.Text;
                SelectedObjectFrame.FileLocationState = txt_fileLocationState.Text;
                SelectedObjectFrame.FileLocationAddress = txt_fileLocationAddress.Text;
                SelectedObjectFrame.FileLocationPostalCode = txt_fileLocationPostalCode.Text;
                SelectedObjectFrame.FileLocationDescription = txt_fileLocationDescription.Text;

                bool res = false;

                if (SelectedItemType == "DataItem")
                {
                    // The thumbnail is written only after a preview change. The media bytes are
                    // written only for images, whose pixels rotation altered; a video keeps its
                    // media and gets only a new thumbnail.
                    res = mainWindow.dbLocal.dbDataManagementItem.Update(SelectedObjectFrame);
                    if (PreviewChanged)
                    {
                        res = mainWindow.dbLocal.dbDataManagementItem.UpdateThumbnail(SelectedObjectFrame);
                        if(SelectedObjectFrame.FileType == "1")
                            res = mainWindow.dbLocal.dbDataManagementItem.UpdateMedia(SelectedObjectFrame);
                    }
                }
                else if(SelectedItemType == "TargetItem")
                {
                    // Target items store the fields only; PreviewChanged is not consulted here.
                    res = mainWindow.dbLocal.dbTargetManagementItem.Update(SelectedObjectFrame);
                }

                // A false result, or an exception, keeps the window open so the edits are not
                // lost.
                if (res)
                {
                    CloseWindow();
                    RefreshRequired = true;
                }
                else
                {
                    MessageBox.Show("File could not be saved.", "Error");
                }
            }
            catch (Exception ex){
                // Any exception from copying or storing is shown as its message.
                MessageBox.Show(ex.Message, "Error");
            }

        }



        /// <summary>
        /// Keeps a single marker by clearing the layer first. The coordinates and IsLocationDefined
        /// are written straight onto the record, so they stay on that object even if the window is
        /// closed without saving.
        /// </summary>
        private void radMap_MapMouseClick(object sender, MapMouseRoutedEventArgs eventArgs)
        {
            visualizationLayerLocation.Items.Clear();
            visualizationLayerLocation.Items.Add(eventArgs.Location);
            SelectedObjectFrame.FileLocationCoordinates = eventArgs.Location.Latitude.ToString() + ";" + eventArgs.Location.Longitude.ToString();
            SelectedObjectFrame.IsLocationDefined = "1";
            txt_fileLocationCoordinates.Text = SelectedObjectFrame.FileLocationCoordinates;
        }


        /// <summary>
        /// Asks for confirmation, then deletes on a worker thread and returns to the UI thread to
        /// close the window or report failure.
        /// </summary>
        private void RadRibbonButton_Click_Delete(object sender, RoutedEventArgs e)
        {
            if(!IsReproducable)
            {
                MessageBox.Show("Video cannot be deleted at this moment. Please first stop all existing streams.", "Error");
                return;
            }

            MessageBoxResult res = MessageBox.Show("Are you sure you want to delete file \"" + SelectedObjectFrame.FileName + SelectedObjectFrame.FileExtension + "\"?", "Delete confirmation", MessageBoxButton.YesNo);
            if (res == MessageBoxResult.Yes)
            {
                // For a video the worker waits half a second before calling Delete.
                Task.Run(() =>
                {
                    if (SelectedObjectFrame.FileType == "2")
                    {
                        Thread.Sleep(500);
                    }

                    bool result = false;
                    if (SelectedItemType == "DataItem")
                    {
                        result = mainWindow.dbLocal.dbDataManagementItem.Delete(SelectedObjectFrame);
                    }
                    else if (SelectedItemType == "TargetItem")
                    {
                        result = mainWindow.dbLocal.dbTargetManagementItem.Delete(SelectedObjectFrame);
                    }



                    // Closing the window and showing a message box must happen on the dispatcher
                    // thread, so the result is carried back through Invoke.
                    this.Dispatcher.Invoke(() =>
                    {
                        if (result)
                        {
                            CloseWindow();
                            RefreshRequired = true;

                        }
                        else
                        {
                            MessageBox.Show("File could not be deleted.", "Error");
                        }
                    });
                });
            }
        }

        private void RadRibbonButton_Click_Back(object sender, RoutedEventArgs e)
        {
            CloseWindow();
        }

        /// <summary>
        /// Rotate270FlipNone turns the image a quarter turn counter-clockwise in place. The WPF
        /// preview and the unwatermarked thumbnail are then rebuilt from the rotated bitmap.
        /// </summary>
        private void RadRibbonButton_Click_RotateLeft(object sender, RoutedEventArgs e)
        {
            try
            {
                SelectedObjectFrame.FrameDrawingImage.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);

                SelectedObjectFrame.FrameBitmapSource = new Converter().DrawingImageToBitmapSource(SelectedObjectFrame.FrameDrawingImage);
                previewImage.Source = SelectedObjectFrame.FrameBitmapSource;

                GenerateThumbnail(false);
                PreviewChanged = true;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        /// <summary>
        /// Rotate90FlipNone turns the image a quarter turn clockwise. The follow-up steps are the
        /// same as for left rotation.
        /// </summary>
        private void RadRibbonButton_Click_RotateRight(object sender, RoutedEventArgs e)
        {
            try
            {
                SelectedObjectFrame.FrameDrawingImage.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);

                SelectedObjectFrame.FrameBitmapSource = new Converter().DrawingImageToBitmapSource(SelectedObjectFrame.FrameDrawingImage);
                previewImage.Source = SelectedObjectFrame.FrameBitmapSource;



                GenerateThumbnail(false);
                PreviewChanged = true;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }

        }


        /// <summary>
        /// For a non-image item, opens the video player. If the player closes with a false result
        /// and a current frame, that frame becomes the new preview and a watermarked thumbnail.
        /// </summary>
        private void previewImage_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (SelectedObjectFrame.FileType == "1")
            {
                return;
            }
            else
            {
                if (!IsReproducable)
                {
                    MessageBox.Show("Video cannot be reproduced at this moment. Please first stop all other existing streams.", "Error");
                    return;
                }

                // A target file's video is kept in the database, so the player opens a temporary
                // copy, deleted when it closes.
                string temporaryPath = null;
                // When the record has media bytes but no file path, the bytes are written to a
                // uniquely named file under a relative LocalDatabase/Temp folder. The path is put
                // on the record only while the player is open.
                if (SelectedObjectFrame.FilePathMedia == null && SelectedObjectFrame.FrameByteMedia != null)
                {
                    temporaryPath = "LocalDatabase/Temp/" + Guid.NewGuid().ToString() + SelectedObjectFrame.FileExtension;
                    File.WriteAllBytes(temporaryPath, SelectedObjectFrame.FrameByteMedia);
                    SelectedObjectFrame.FilePathMedia = temporaryPath;
                }

                DM_PlayerVideo DM_PlayerVideoWindow = new DM_PlayerVideo(SelectedObjectFrame);

                DM_PlayerVideoWindow.Title = "Preview video";
                // ShowDialog returns the dialog result, which stays false unless the player sets
                // it to true. Only that case takes the frame.
                if (DM_PlayerVideoWindow.ShowDialog() == false)
                {
                    if (DM_PlayerVideoWindow.CurrentFrame != null)
                    {
                        // The player's CurrentFrame is converted to a System.Drawing bitmap and
                        // replaces the record's image. GenerateThumbnail(true) then draws the play
                        // icon on it.
                        SelectedObjectFrame.FrameDrawingImage = DM_PlayerVideoWindow.CurrentFrame.ToBitmap();

                        PreviewChanged = true;
                        GenerateThumbnail(true);
                    }

                    // Even when no frame was chosen, the preview is redrawn from the existing
                    // image, if there is one.
                    if(SelectedObjectFrame.FrameDrawingImage != null)
                        previewImage.Source = mainWindow.CONVERT.DrawingImageToBitmapSource(SelectedObjectFrame.FrameDrawingImage);
                    

                }
                // The path is cleared and the temporary file is deleted. An IOException, such as a
                // file still locked, is ignored and the file stays behind.
                if (temporaryPath != null)
                {
                    SelectedObjectFrame.FilePathMedia = null;
                    try { File.Delete(temporaryPath); } catch (IOException) { }
                }
            }
        }

        /// <summary>
        /// Landscape images are scaled to 480 pixels wide, and portrait or square ones to 270
        /// pixels high, keeping the aspect ratio. For example, 1920x1080 gives a ratio of 4 and a
        /// 480x270 thumbnail. 1080x1920 gives a ratio of about 7.11 and a width of 151.875, rounded
        /// to 152. 1000x1000 takes the height branch and gives 270x270.
        /// </summary>
        private void GenerateThumbnail(bool _watermark)
        {
            double height = SelectedObjectFrame.FrameDrawingImage.Size.Height;
            double width = SelectedObjectFrame.FrameDrawingImage.Size.Width;

            //Generate thumbnail
            if (width > height)
            {
                double ratio = width / 480;
                int theight = Convert.ToInt32(height / ratio);

                try
                {
                    SelectedObjectFrame.FrameDrawingImageThumbnail = SelectedObjectFrame.FrameDrawingImage.GetThumbnailImage(480, theight, null, IntPtr.Zero);
                }
                catch
                {
                    // If GetThumbnailImage throws, a blank bitmap of the same size is used, so the
                    // thumbnail field is still set.
                    SelectedObjectFrame.FrameDrawingImageThumbnail = new System.Drawing.Bitmap(480, theight);
                }
            }
            else
            {
                double ratio = height / 270;
                int twidth = Convert.ToInt32(width / ratio);

                try
                {
                    SelectedObjectFrame.FrameDrawingImageThumbnail = SelectedObjectFrame.FrameDrawingImage.GetThumbnailImage(twidth, 270, null, IntPtr.Zero);
                }
                catch
                {
                    // This is the same blank fallback for the height-fitted branch.
                    SelectedObjectFrame.FrameDrawingImageThumbnail = new System.Drawing.Bitmap(twidth, 270);
                }
            }

            if (_watermark)
            {
                var watermark = Properties.Resources.icon_watermark_play;
                using (var g = Graphics.FromImage(SelectedObjectFrame.FrameDrawingImageThumbnail))
                {
                    // Matching the icon's DPI to the thumbnail's keeps the drawn size equal to its
                    // pixel size.
                    watermark.SetResolution(g.DpiX, g.DpiY);

                    // This centres the icon. For example, a 64x64 icon on a 480x270 thumbnail is
                    // drawn at x 208, y 103.
                    int x = (SelectedObjectFrame.FrameDrawingImageThumbnail.Width - watermark.Width) / 2;
                    int y = (SelectedObjectFrame.FrameDrawingImageThumbnail.Height - watermark.Height) / 2;
                    g.DrawImage(watermark, x, y, watermark.Width, watermark.Height);
                }
            }

            // The byte form of the thumbnail is refreshed from the finished image, watermark
            // included.
            SelectedObjectFrame.FrameByteThumbnail = mainWindow.CONVERT.DrawingImageToByteArray(SelectedObjectFrame.FrameDrawingImageThumbnail);

        }



        /// <summary>
        /// Builds a search limited to this one item, with Total 1, and opens the export dialog
        /// named by the clicked menu item.
        /// </summary>
        private void RadMenuItemMMExport_Click(object sender, RadRoutedEventArgs e)
        {
            // The dropdown is closed first so it does not stay open behind the modal dialog.
            btnMMExport.IsOpen = false;

            RadMenuItem clickedElem = e.OriginalSource as RadMenuItem;


            DataManagementSearch _search = new DataManagementSearch(); //pass all filters from samples to export

            if (SelectedItemType == "DataItem")
            {
                _search.ListGuidDataItem.Add(SelectedObjectFrame.Guid);
                _search.GuidDataSetName = "";
                _search.Total = 1;

                
                // The clicked entry is identified by its element Name.
                if (clickedElem.Name == "btnMMExportCopy")
                {
                    DM_ExportCopy DM_ExportCopyWindow = new DM_ExportCopy(_search, new List<ObjectFrame>());
                    // Each export dialog sets RefreshRequired whenever it closes without a true
                    // result.
                    if (DM_ExportCopyWindow.ShowDialog() == false)
                    {
                        RefreshRequired = true;
                    }
                }
                else if (clickedElem.Name == "btnMMExportFolder")
                {
                    DM_ExportFolder DM_ExportFolderWindow = new DM_ExportFolder(_search);
                    if (DM_ExportFolderWindow.ShowDialog() == false)
                    {
                        RefreshRequired = true;
                    }
                }
                else if (clickedElem.Name == "btnMMExportZip")
                {
                    // Zip exports use the file name as the set name; the other export types leave
                    // it empty.
                    _search.GuidDataSetName = SelectedObjectFrame.FileName;
                    DM_ExportZip DM_ExportZipWindow = new DM_ExportZip(_search);
                    if (DM_ExportZipWindow.ShowDialog() == false)
                    {
                        RefreshRequired = true;
                    }
                }

            }
            else
            {
                // Target exports are selected by item and profile guid, not by a data-item list.
                _search.GuidTargetItem = SelectedObjectFrame.GuidTargetItem;
                _search.GuidTargetProfile = SelectedObjectFrame.GuidTargetProfile;
                _search.GuidTargetSetName = "";
                _search.Total = 1;
        
                // There is no copy branch here, matching the copy button hidden for targets in the
                // constructor.
                if (clickedElem.Name == "btnMMExportFolder")
                {
                    TM_ExportFolder TM_ExportFolderWindow = new TM_ExportFolder(_search);
                    if (TM_ExportFolderWindow.ShowDialog() == false)
                    {
                        RefreshRequired = true;
                    }
                }
                else if (clickedElem.Name == "btnMMExportZip")
                {
                    _search.GuidTargetSetName = SelectedObjectFrame.FileName;
                    TM_ExportZip TM_ExportZipWindow = new TM_ExportZip(_search);
                    if (TM_ExportZipWindow.ShowDialog() == false)
                    {
                        RefreshRequired = true;
                    }
                }
            }
        }


        /// <summary>
        /// Escape closes the window without saving, the same as the Back button.
        /// </summary>
        private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                CloseWindow();
            }
        }

        private void CloseWindow()
        {
            this.Close();
        }

        /// <summary>
        /// Runs on every close of a shown window, whether by save, delete, back or Escape, and
        /// removes the main window's blur.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            mainWindow.Effect = null;
        }
    }
}
