// Stand-in for Telerik UI for WPF (assembly Telerik.Windows.Controls.ImageEditor): the image editor.
// An image editor is a renderer, so this one shows its image and holds its tool sections; it
// runs no tools.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Imaging;
using Telerik.Windows.Controls.ImageEditor;
using Telerik.Windows.Media.Imaging;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.ImageEditor")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Media.Imaging")]

namespace Telerik.Windows.Media.Imaging
{
    /// <summary>An editable copy of a bitmap.</summary>
    public class RadBitmap
    {
        public RadBitmap(BitmapSource source)
        {
            Bitmap = new WriteableBitmap(source);
        }

        public WriteableBitmap Bitmap { get; private set; }
    }
}

namespace Telerik.Windows.Media.Imaging.Tools
{
    /// <summary>Tool that changes the size of the edited image.</summary>
    public class ResizeTool { }
}

namespace Telerik.Windows.Media.Imaging.ImageEditorCommands.RoutedCommands
{
    public static class ImageEditorRoutedCommands
    {
        /// <summary>Runs the tool given as command parameter.</summary>
        public static readonly RoutedUICommand ExecuteTool = new RoutedUICommand("Execute tool", "ExecuteTool", typeof(ImageEditorRoutedCommands));
    }
}

namespace Telerik.Windows.Controls.ImageEditor
{
    /// <summary>Named group of tool buttons.</summary>
    public class ImageToolsSection : HeaderedItemsControl { }

    /// <summary>Tool button showing Text.</summary>
    public class ImageToolItem : Button
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(ImageToolItem),
            new PropertyMetadata(null, (d, e) => ((ImageToolItem)d).Content = e.NewValue));

        public string Text { get { return (string)GetValue(TextProperty); } set { SetValue(TextProperty, value); } }
    }
}

namespace Telerik.Windows.Controls
{
    /// <summary>Shows Image scaled by ScaleFactor, or fitted to the view when ScaleFactor is 0.</summary>
    public class RadImageEditor : ContentControl
    {
        public static readonly DependencyProperty ImageProperty = DependencyProperty.Register("Image", typeof(RadBitmap), typeof(RadImageEditor),
            new PropertyMetadata(null, (d, e) => ((RadImageEditor)d).Show()));
        public static readonly DependencyProperty ScaleFactorProperty = DependencyProperty.Register("ScaleFactor", typeof(double), typeof(RadImageEditor),
            new PropertyMetadata(0d, (d, e) => ((RadImageEditor)d).Show()));

        public RadBitmap Image { get { return (RadBitmap)GetValue(ImageProperty); } set { SetValue(ImageProperty, value); } }
        public double ScaleFactor { get { return (double)GetValue(ScaleFactorProperty); } set { SetValue(ScaleFactorProperty, value); } }

        private void Show()
        {
            var view = new Image { Source = Image?.Bitmap, Stretch = ScaleFactor > 0 ? System.Windows.Media.Stretch.None : System.Windows.Media.Stretch.Uniform };
            if (ScaleFactor > 0) view.LayoutTransform = new System.Windows.Media.ScaleTransform(ScaleFactor, ScaleFactor);
            Content = view;
        }
    }

    /// <summary>Image editor with its tool sections; Image is the editor's image.</summary>
    public class RadImageEditorUI : ContentControl
    {
        private readonly RadImageEditor imageEditor = new RadImageEditor();
        private readonly ObservableCollection<ImageToolsSection> imageToolsSections = new ObservableCollection<ImageToolsSection>();

        public RadImageEditorUI()
        {
            Content = imageEditor;
            Loaded += (sender, e) => ImageEditorLoaded?.Invoke(this, EventArgs.Empty);
        }

        public RadImageEditor ImageEditor { get { return imageEditor; } }
        public ObservableCollection<ImageToolsSection> ImageToolsSections { get { return imageToolsSections; } }
        public RadBitmap Image { get { return imageEditor.Image; } set { imageEditor.Image = value; } }

        public event EventHandler ImageEditorLoaded;
    }
}
