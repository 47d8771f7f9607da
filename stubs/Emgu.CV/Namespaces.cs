// Stand-in for Emgu CV's Emgu.CV.Util and Emgu.CV.Face namespaces (Emgu CV 4.x is not served
// here). The program names them only in using lines and uses nothing from them; a namespace
// exists in an assembly only through a type, so each holds one empty internal class.
namespace Emgu.CV.Util
{
    internal static class NamespaceHolder { }
}

namespace Emgu.CV.Face
{
    internal static class NamespaceHolder { }
}
