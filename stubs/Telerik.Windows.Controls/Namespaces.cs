// Stand-in for Telerik UI for WPF: maps the Telerik XAML namespace to the code namespaces of this
// assembly, and gives a type to the namespaces that the project imports but uses nothing from.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.GridView")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.TileView")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.DataPager")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.Map")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.ChartView")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Charting")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Diagrams.Core")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.Diagrams.Extensions.ViewModels")]

// Imported by job_edit, param_category, param_datatype, OSINT_Profile and UC_TileFaceVALink1.
namespace Telerik.Windows.Data { internal static class NamespaceImported { } }
// Imported by job_edit and JobTask_backup.
namespace Telerik.Windows.Controls.DragDrop { internal static class NamespaceImported { } }
// Imported by JobTask_backup.
namespace Telerik.Windows.Controls.TreeMap { internal static class NamespaceImported { } }
// Imported by VI_List.
namespace Telerik.Windows.Controls.Primitives { internal static class NamespaceImported { } }
// Imported by VI_List.
namespace Telerik.Windows.Controls.ExportPanel { internal static class NamespaceImported { } }
