/*
 * Builds a statistics dashboard page from the counts held in mainWindow.FAI. Show clears and
 * refills bar series for faces, links, camera fields and location fields, a date line and column
 * chart, and two maps whose points come from "lat;lon" strings. Selecting a bar in
 * chartDateCreatedLocation stores its category in SelectedSeriesBar. ShowMapLocation then uses
 * that value to pick the date's coordinates, and ShowChartDateCreated uses it to recolour the
 * matching column. The export menu renders the visible tab to a JPEG with Screenshot, either
 * straight into a project folder or into a temporary folder that is packed into a
 * password-protected 7z archive. Clicking a map marker opens a details dialog for its Guid.
 */
using Emgu.CV;
using Microsoft.Win32;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace RaldeDex
{
	public partial class VA_Dashboard : Page
	{
		/// <summary>
		/// Set once in the constructor; it is the source of all chart data (FAI) and of the project
		/// name used in export paths.
		/// </summary>
		public MainWindow mainWindow;
		public ObjectList selectedItem;
		private LinkObject selectedList;
		private ObservableCollection<ObjectFrame> list;
		/// <summary>
		/// Unix epoch in UTC. Date keys in ListSortedDateCreated are seconds after it, so "86400"
		/// becomes 2 January 1970 once formatted.
		/// </summary>
		private DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		/// <summary>
		/// Long-date text of the bar last selected in chartDateCreatedLocation, empty until a
		/// selection is made. It is compared with the formatted column categories and used as the
		/// key into DictionaryLocationCoordinatesByDate.
		/// </summary>
		private string SelectedSeriesBar = "";

		public VA_Dashboard()
		{
			// The cast throws InvalidCastException if the application's main window is of another
			// type.
			mainWindow = (MainWindow)Application.Current.MainWindow;
			this.InitializeComponent();
		}

		/// <summary>
		/// Rebuilds every chart and both maps from the current FAI state. Each series is cleared
		/// first, so calling it again replaces points rather than appending them.
		/// </summary>
		public void Show()
		{
			//Recognized
			this.barSeriesRecognized.DataPoints.Clear();
			// Start index for the top entries. With more than 20 keys it is 19, so indices 19 down
			// to 0 give 20 bars. With 5 keys it is 4, and with none it is -1 and the loop adds
			// nothing. Walking downward adds index 0 last.
			int CountR = mainWindow.FAI.ListSortedRecognized.Count > 20 ? 19 : mainWindow.FAI.ListSortedRecognized.Count - 1;
			for (int i = CountR; i >= 0; i--)
			{
				// Every key in the sorted list must exist in DictionaryDetectedRecognizedFaces, or
				// the indexer throws KeyNotFoundException. The bar height is the count of that
				// key's collection.
				string keyR = mainWindow.FAI.ListSortedRecognized[i];
				this.barSeriesRecognized.DataPoints.Add(new Telerik.Charting.CategoricalDataPoint()
				{
					Category = keyR,
					Value = mainWindow.FAI.DictionaryDetectedRecognizedFaces[keyR].Count,
					Label = mainWindow.FAI.DictionaryDetectedRecognizedFaces[keyR].Count
				});
			}
			//Unknown
			this.barSeriesUnknown.DataPoints.Clear();
			// Same top-20 rule as the recognized series, applied to the unknown faces.
			int CountU = mainWindow.FAI.ListSortedUnknown.Count > 20 ? 19 : mainWindow.FAI.ListSortedUnknown.Count - 1;
			for (int i = CountU; i >= 0; i--)
			{
				string keyU = mainWindow.FAI.ListSortedUnknown[i];
				this.barSeriesUnknown.DataPoints.Add(new Telerik.Charting.CategoricalDataPoint()
				{
					Category = keyU,
					Value = mainWindow.FAI.DictionaryDetectedUnknownFaces[keyU].Count,
					Label = mainWindow.FAI.DictionaryDetectedUnknownFaces[keyU].Count
				});
			}
			//Links
			this.barSeriesLinks.DataPoints.Clear();
			// Same top-20 rule; each bar is the number of entries in the key's linkSource.
			int CountL = mainWindow.FAI.ListSortedLinks.Count > 20 ? 19 : mainWindow.FAI.ListSortedLinks.Count - 1;
			for (int i = CountL; i >= 0; i--)
			{
				string key = mainWindow.FAI.ListSortedLinks[i];
				this.barSeriesLinks.DataPoints.Add(new Telerik.Charting.CategoricalDataPoint()
				{
					Category = key,
					Value = mainWindow.FAI.DictionaryLinkCount[key].linkSource.Count,
					Label = mainWindow.FAI.DictionaryLinkCount[key].linkSource.Count
				});
			}
			//Camera Brand
			this.barSeriesExifCameraBrand.DataPoints.Clear();
			// Camera and location series keep only the top 10: more than 10 keys gives start index
			// 9. Here the dictionary values are plain counts.
			int CountEB = mainWindow.FAI.ListSortedExifCameraBrand.Count > 10 ? 9 : mainWindow.FAI.ListSortedExifCameraBrand.Count - 1;
			for (int i = CountEB; i >= 0; i--)
			{
				string key = mainWindow.FAI.ListSortedExifCameraBrand[i];
				this.barSeriesExifCameraBrand.DataPoints.Add(new Telerik.Charting.CategoricalDataPoint()
				{
					Category = key,
					Value = mainWindow.FAI.DictionaryExifCameraBrand[key],
					Label = mainWindow.FAI.DictionaryExifCameraBrand[key]
				});
			}
			//CameraModel
			this.barSeriesExifCameraModel.DataPoints.Clear();
			int CountEM = mainWindow.FAI.ListSortedExifCameraModel.Count > 10 ? 9 : mainWindow.FAI.ListSortedExifCameraModel.Count - 1;
			for (int i = CountEM; i >= 0; i--)
			{
				string key = mainWindow.FAI.ListSortedExifCameraModel[i];
				this.barSeriesExifCameraModel.DataPoints.Add(new Telerik.Charting.CategoricalDataPoint()
				{
					Category = key,
					Value = mainWindow.FAI.DictionaryExifCameraModel[key],
					Label = mainWindow.FAI.DictionaryExifCameraModel[key]
				});
			}
			//CameraSerial
			this.barSeriesExifCameraSerial.DataPoints.Clear();
			int CountES = mainWindow.FAI.ListSortedExifCameraSerial.Count > 10 ? 9 : mainWindow.FAI.ListSortedExifCameraSerial.Count - 1;
			for (int i = CountES; i >= 0; i--)
			{
				string key = mainWindow.FAI.ListSortedExifCameraSerial[i];
				this.barSeriesExifCameraSerial.DataPoints.Add(new Telerik.Charting.CategoricalDataPoint()
				{
					Category = key,
					Value = mainWindow.FAI.DictionaryExifCameraSerial[key],
					Label = mainWindow.FAI.DictionaryExifCameraSerial[key]
				});
			}
			//Map
			this.visualizationLayerExif.ItemsSource = null;
			// Each value must be two numbers split by ';', latitude then longitude. double.Parse
			// uses the current culture, so the decimal separator must match it. A value without
			// ';' throws IndexOutOfRangeException on sa[1].
			ObservableCollection<MapItem> ed = new ObservableCollection<MapItem>();
			foreach (KeyValuePair<string, string> kvp in mainWindow.FAI.DictionaryExifLocationCoordinates)
			{
				string[] sa = kvp.Value.Split(';');
				double d1 = double.Parse(sa[0]);
				double d2 = double.Parse(sa[1]);
				ed.Add(new MapItem("Location", kvp.Key, new Telerik.Windows.Controls.Map.Location(d1, d2), 1, new Telerik.Windows.Controls.Map.ZoomRange(1, 20), null, "", ""));
			}
			// The new collection and the reset view (centre 0,0, zoom 2) are applied through
			// Dispatcher.Invoke, which runs the delegate synchronously on the UI thread.
			Application.Current.Dispatcher.Invoke(delegate
			{
				this.visualizationLayerExif.ItemsSource = ed;
				this.radMapExif.Center = new Telerik.Windows.Controls.Map.Location { Latitude = 0, Longitude = 0 };
				this.radMapExif.ZoomLevel = 2;
			});

			//DateTime
			this.lineSeriesDateCreated.DataPoints.Clear();
			// Unlike the bar series, this walks the whole list, giving one point per date key.
			for (int i = mainWindow.FAI.ListSortedDateCreated.Count - 1; i >= 0; i--)
			{
				string keyR = mainWindow.FAI.ListSortedDateCreated[i];
				int valR = mainWindow.FAI.DictionaryDateCreated[keyR];
				// The key is parsed as seconds since epoch and replaced by culture-dependent long
				// date text.
				keyR = epoch.AddSeconds(double.Parse(keyR)).ToLongDateString();
				this.lineSeriesDateCreated.DataPoints.Add(new Telerik.Charting.CategoricalDataPoint()
				{
					Category = keyR,
					Value = valR,
					Label = valR
				});
			}
			// Builds the column counterpart of this line series, which also carries the selection
			// highlight.
			ShowChartDateCreated();

			//ChartLocation
			//Name
			this.barSeriesLocationName.DataPoints.Clear();
			// Location fields also show only the top 10.
			int L1 = mainWindow.FAI.ListSortedLocationName.Count > 10 ? 9 : mainWindow.FAI.ListSortedLocationName.Count - 1;
			for (int i = L1; i >= 0; i--)
			{
				string key = mainWindow.FAI.ListSortedLocationName[i];
				this.barSeriesLocationName.DataPoints.Add(new Telerik.Charting.CategoricalDataPoint()
				{
					Category = key,
					Value = mainWindow.FAI.DictionaryLocationName[key],
					Label = mainWindow.FAI.DictionaryLocationName[key]
				});
			}
			//Country
			this.barSeriesLocationCountry.DataPoints.Clear();
			int L2 = mainWindow.FAI.ListSortedLocationCountry.Count > 10 ? 9 : mainWindow.FAI.ListSortedLocationCountry.Count - 1;
			for (int i = L2; i >= 0; i--)
			{
				string key = mainWindow.FAI.ListSortedLocationCountry[i];
				this.barSeriesLocationCountry.DataPoints.Add(new Telerik.Charting.CategoricalDataPoint()
				{
					Category = key,
					Value = mainWindow.FAI.DictionaryLocationCountry[key],
					Label = mainWindow.FAI.DictionaryLocationCountry[key]
				});
			}
			//State
			this.barSeriesLocationState.DataPoints.Clear();
			int L3 = mainWindow.FAI.ListSortedLocationState.Count > 10 ? 9 : mainWindow.FAI.ListSortedLocationState.Count - 1;
			for (int i = L3; i >= 0; i--)
			{
				string key = mainWindow.FAI.ListSortedLocationState[i];
				this.barSeriesLocationState.DataPoints.Add(new Telerik.Charting.CategoricalDataPoint()
				{
					Category = key,
					Value = mainWindow.FAI.DictionaryLocationState[key],
					Label = mainWindow.FAI.DictionaryLocationState[key]
				});
			}
			//City
			this.barSeriesLocationCity.DataPoints.Clear();
			int L4 = mainWindow.FAI.ListSortedLocationCity.Count > 10 ? 9 : mainWindow.FAI.ListSortedLocationCity.Count - 1;
			for (int i = L4; i >= 0; i--)
			{
				string key = mainWindow.FAI.ListSortedLocationCity[i];
				this.barSeriesLocationCity.DataPoints.Add(new Telerik.Charting.CategoricalDataPoint()
				{
					Category = key,
					Value = mainWindow.FAI.DictionaryLocationCity[key],
					Label = mainWindow.FAI.DictionaryLocationCity[key]
				});
			}
			//Address
			this.barSeriesLocationAddress.DataPoints.Clear();
			int L5 = mainWindow.FAI.ListSortedLocationAddress.Count > 10 ? 9 : mainWindow.FAI.ListSortedLocationAddress.Count - 1;
			for (int i = L5; i >= 0; i--)
			{
				string key = mainWindow.FAI.ListSortedLocationAddress[i];
				this.barSeriesLocationAddress.DataPoints.Add(new Telerik.Charting.CategoricalDataPoint()
				{
					Category = key,
					Value = mainWindow.FAI.DictionaryLocationAddress[key],
					Label = mainWindow.FAI.DictionaryLocationAddress[key]
				});
			}
			//Postal Code
			this.barSeriesLocationPostalCode.DataPoints.Clear();
			int L6 = mainWindow.FAI.ListSortedLocationPostalCode.Count > 10 ? 9 : mainWindow.FAI.ListSortedLocationPostalCode.Count - 1;
			for (int i = L6; i >= 0; i--)
			{
				string key = mainWindow.FAI.ListSortedLocationPostalCode[i];
				this.barSeriesLocationPostalCode.DataPoints.Add(new Telerik.Charting.CategoricalDataPoint()
				{
					Category = key,
					Value = mainWindow.FAI.DictionaryLocationPostalCode[key],
					Label = mainWindow.FAI.DictionaryLocationPostalCode[key]
				});
			}

			//MapLocation
			this.ShowMapLocation(mainWindow.FAI.DictionaryLocationCoordinates);
		}

		/// <summary>
		/// Rebuilds the whole column series from the date dictionary each time. A change of
		/// SelectedSeriesBar is therefore shown by recolouring every point rather than by editing
		/// one.
		/// </summary>
		private void ShowChartDateCreated()
		{
			//DateTimeTaken
			this.columnSeriesDateCreated.DataPoints.Clear();
			for (int i = mainWindow.FAI.ListSortedDateCreated.Count - 1; i >= 0; i--)
			{
				string keyR = mainWindow.FAI.ListSortedDateCreated[i];
				int valR = mainWindow.FAI.DictionaryDateCreated[keyR];
				keyR = epoch.AddSeconds(double.Parse(keyR)).ToLongDateString();
				string color = "#2A579A";
				// The comparison is ordinal string equality with the formatted long-date text, the
				// same form SelectedSeriesBar receives from the bar chart's categories.
				if (this.SelectedSeriesBar == keyR)
				{
					color = "#FFD800";
				}
				// Label carries the colour string instead of the count: #FFD800 for the selected
				// date and #2A579A for the rest.
				this.columnSeriesDateCreated.DataPoints.Add(new Telerik.Charting.CategoricalDataPoint()
				{
					Category = keyR,
					Value = valR,
					Label = color
				});
			}
		}

		/// <summary>
		/// Runs when the selection in chartDateCreatedLocation changes. Its first series must be a
		/// BarSeries or the cast throws.
		/// </summary>
		private void BarChartSelectionBehavior_SelectionChanged(object sender, Telerik.Windows.Controls.ChartView.ChartSelectionChangedEventArgs e)
		{
			Telerik.Windows.Controls.ChartView.BarSeries obj = (Telerik.Windows.Controls.ChartView.BarSeries)this.chartDateCreatedLocation.Series[0];
			foreach (var dataPoint in obj.DataPoints)
			{
				IEnumerable<System.Windows.Controls.Border> barVisualElements = this.chartDateCreatedLocation.Series[0].ChildrenOfType<Border>();
				Border border = barVisualElements.FirstOrDefault(b => b.DataContext == dataPoint);
				// Every point is checked, so with several selected the last one in series order
				// wins. With none selected, SelectedSeriesBar keeps its earlier value, which is
				// empty at first.
				if (dataPoint.IsSelected)
				{
					SelectedSeriesBar = dataPoint.Category.ToString();
				}
			}
			// The Dictionary indexer throws KeyNotFoundException unless SelectedSeriesBar is a key
			// of DictionaryLocationCoordinatesByDate, so those keys must use the same text as the
			// bar categories. The map is redrawn before the columns are recoloured.
			this.ShowMapLocation(mainWindow.FAI.DictionaryLocationCoordinatesByDate[SelectedSeriesBar]);
			ShowChartDateCreated();
		}

		/// <summary>
		/// Replaces the location map's markers with one per entry of _dictionary, parsing values as
		/// "lat;lon" the same way as the EXIF map. It then resets the view to centre 0,0 at zoom
		/// level 2. It sets these directly, without the dispatcher, so it must run on the UI
		/// thread.
		/// </summary>
		private void ShowMapLocation(Dictionary<string, string> _dictionary)
		{
			this.visualizationLayerLocation.ItemsSource = null;
			ObservableCollection<MapItem> el = new ObservableCollection<MapItem>();
			foreach (KeyValuePair<string, string> kvp in _dictionary)
			{
				string[] sa = kvp.Value.Split(';');
				double d1 = double.Parse(sa[0]);
				double d2 = double.Parse(sa[1]);
				el.Add(new MapItem("Location", kvp.Key, new Telerik.Windows.Controls.Map.Location(d1, d2), 1, new Telerik.Windows.Controls.Map.ZoomRange(1, 20), null, "", ""));
			}
			this.visualizationLayerLocation.ItemsSource = el;
			this.radMapLocation.Center = new Telerik.Windows.Controls.Map.Location { Latitude = 0, Longitude = 0 };
			this.radMapLocation.ZoomLevel = 2;
		}

		private void uiElement_MouseEnter(object sender, MouseEventArgs e)
		{
			UIElement element = (UIElement)sender;
			// Hover feedback: half opacity while the pointer is over the element, restored to full
			// in uiElement_MouseLeave. The sender must be a UIElement for the cast.
			element.Opacity = 0.5;
		}

		private void uiElement_MouseLeave(object sender, MouseEventArgs e)
		{
			UIElement element = (UIElement)sender;
			element.Opacity = 1.0;
		}

		/// <summary>
		/// Closes the export drop-down, then dispatches on the clicked item's Name. Names other
		/// than the two export items do nothing.
		/// </summary>
		private void RadMenuItemDMExport_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
		{
			this.btnDMExport.IsOpen = false;
			var item = e.OriginalSource as RadMenuItem;
			if (item.Name == "btnDMExportFolder")
			{
				ExportFolderItem();
			}
			else if (item.Name == "btnDMExportZip")
			{
				ExportZipItem();
			}
		}

		/// <summary>
		/// Asks for a folder and writes a JPEG of the current tab into a subfolder named after the
		/// selected project. Cancelling the dialog does nothing.
		/// </summary>
		public void ExportFolderItem()
		{
			System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();
			System.Windows.Forms.DialogResult result = fbd.ShowDialog();
			//Export
			if (result == System.Windows.Forms.DialogResult.OK)
			{
				try
				{
					// For example, choosing C:\Out for project P gives C:\Out\P\, and at 09:05:07
					// on tab 0 the file is faces_090507.jpg. Only the time of day goes into the
					// name.
					string export_path = fbd.SelectedPath + "\\" + this.mainWindow.SelectedProject.Name + "\\";
					string filename = "";
					// Only tab indices 0 to 2 set a name. Any other index leaves filename empty,
					// and Screenshot then throws, which the catch block reports.
					if (this.tabMain.SelectedIndex == 0) filename = export_path + "faces_" + DateTime.Now.Hour.ToString("D2") + DateTime.Now.Minute.ToString("D2") + DateTime.Now.Second.ToString("D2") + ".jpg";
					else if (this.tabMain.SelectedIndex == 1) filename = export_path + "exif_" + DateTime.Now.Hour.ToString("D2") + DateTime.Now.Minute.ToString("D2") + DateTime.Now.Second.ToString("D2") + ".jpg";
					else if (this.tabMain.SelectedIndex == 2) filename = export_path + "location_" + DateTime.Now.Hour.ToString("D2") + DateTime.Now.Minute.ToString("D2") + DateTime.Now.Second.ToString("D2") + ".jpg";
					// CreateDirectory also creates any missing parent folders.
					if (!Directory.Exists(export_path)) Directory.CreateDirectory(export_path);
					this.Screenshot(filename);
					MessageBox.Show("Export successfully saved to " + export_path, "Info");
				}
				catch (Exception ex)
				{
					// Any failure, from building the path to writing the file, ends here and is
					// shown only as a message box.
					MessageBox.Show(ex.Message, "Error");
				}
			}
		}

		/// <summary>
		/// Packs a JPEG of the current tab into a password-protected 7z archive, going through a
		/// temporary folder.
		/// </summary>
		public void ExportZipItem()
		{
			VI_ExportPassword password = new VI_ExportPassword();
			bool? showPasswordWindow = password.ShowDialog();
			// Continues only when the password dialog's ShowDialog returned false and its IsValid
			// is set. A null or true result skips the export.
			if (showPasswordWindow == false && password.IsValid)
			{
				System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();
				System.Windows.Forms.DialogResult result = fbd.ShowDialog();
				//Export
				if (result == System.Windows.Forms.DialogResult.OK)
				{
					try
					{
						string export_path = fbd.SelectedPath + "\\" + this.mainWindow.SelectedProject.Name + "\\";
						string filename = "";
						// Same names as the folder export but without an extension. An unmatched
						// tab index leaves the name empty, giving a file named .jpg and an archive
						// named .7z.
						if (this.tabMain.SelectedIndex == 0) filename = "faces_" + DateTime.Now.Hour.ToString("D2") + DateTime.Now.Minute.ToString("D2") + DateTime.Now.Second.ToString("D2");
						else if (this.tabMain.SelectedIndex == 1) filename = "exif_" + DateTime.Now.Hour.ToString("D2") + DateTime.Now.Minute.ToString("D2") + DateTime.Now.Second.ToString("D2");
						else if (this.tabMain.SelectedIndex == 2) filename = "location_" + DateTime.Now.Hour.ToString("D2") + DateTime.Now.Minute.ToString("D2") + DateTime.Now.Second.ToString("D2");
						// A relative path, so it resolves against the process's current directory.
						// Each project gets its own temp folder.
						string temp_path = @"LocalDatabase\Temp\" + this.mainWindow.SelectedProject.Name;
						string temp_file = temp_path + "\\" + filename + ".jpg";
						// export_path is created, but the archive below is written into the chosen
						// folder itself.
						if (!Directory.Exists(export_path)) Directory.CreateDirectory(export_path);
						if (!Directory.Exists(temp_path)) Directory.CreateDirectory(temp_path);
						this.Screenshot(temp_file);
						// Points SevenZipSharp at the native 7z library, which is also given as a
						// relative path.
						SevenZip.SevenZipBase.SetLibraryPath(@"x64/7z.dll");
						string zip_path = fbd.SelectedPath;
						string zip_name = filename + ".7z";
						SevenZip.SevenZipCompressor szc = new SevenZip.SevenZipCompressor();
						szc.DirectoryStructure = false;
						szc.PreserveDirectoryRoot = true;
						szc.CompressionLevel = SevenZip.CompressionLevel.Normal;
						szc.CompressionMethod = SevenZip.CompressionMethod.Lzma2;
						// Compresses the whole temp folder, not only temp_file, with the entered
						// password, so anything else left in that folder is archived too.
						szc.CompressDirectory(temp_path, zip_path + "\\" + zip_name, password.txt_password.Password);
						// Cleanup runs only after a successful compression. If any earlier step
						// throws, the catch reports it and the temp folder stays.
						this.mainWindow.CONVERT.DeleteFilesAndFoldersRecursively(temp_path);
						MessageBox.Show("Export successfully saved to " + fbd.SelectedPath + "\\" + filename + ".7z", "Info");
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message, "Error");
					}
				}
			}
		}

		/// <summary>
		/// Renders tabMain as displayed to a JPEG at _filename, at 96 DPI and quality 100. Painting
		/// it through a VisualBrush into a DrawingVisual at (0,0) captures it from its own top-left
		/// corner, wherever it sits in the page. Sizes are truncated to whole pixels, so 800.7
		/// becomes 800.
		/// </summary>
		private void Screenshot(string _filename)
		{
			// The bitmap and the brush's area take tabMain's own size, so the tab control is drawn
			// undistorted.
			RenderTargetBitmap rtb = new RenderTargetBitmap((int)this.tabMain.ActualWidth, (int)this.tabMain.ActualHeight, 96, 96, PixelFormats.Pbgra32);
			Rect bounds = new Rect(0, 0, this.tabMain.ActualWidth, this.tabMain.ActualHeight);
			DrawingVisual dv = new DrawingVisual();
			using (DrawingContext dc = dv.RenderOpen())
			{
				VisualBrush vb = new VisualBrush(this.tabMain);
				dc.DrawRectangle(vb, null, new Rect(new Point(), bounds.Size));
			}
			rtb.Render(dv);
			JpegBitmapEncoder encoder = new JpegBitmapEncoder();
			BitmapFrame frame = BitmapFrame.Create(rtb);
			encoder.Frames.Add(frame);
			encoder.QualityLevel = 100;
			// File.OpenWrite creates the file if needed, but the target folder must already exist,
			// which both callers ensure before calling.
			using (Stream stream = File.OpenWrite(_filename))
			{
				encoder.Save(stream);
			}
		}

		/// <summary>
		/// Opens the details dialog for a clicked map marker, keyed only by the MapItem's Guid. The
		/// dialog is shown modally, and only when IsReady reports true.
		/// </summary>
		private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			var border = sender as FrameworkElement;
			if (border != null)
			{
				var file = border.DataContext as MapItem;
				if (file != null)
				{
					DM_Details DetailsDialog = new DM_Details(new ObjectFrame { Guid = file.Guid }, "DataItem");
					if (DetailsDialog.IsReady)
						DetailsDialog.ShowDialog();
				}
			}
			// The event is marked handled in every case, including when the sender's DataContext
			// is not a MapItem. Handlers further up the tree then skip the click unless they ask
			// for handled events.
			e.Handled = true;
		}
	}
}
