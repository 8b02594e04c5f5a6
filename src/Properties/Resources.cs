using System.Drawing;

namespace MinoTia.DocumentManagement.Viewers.Properties
{
    /// <summary>
    /// The plug-in's display name and its icon, a blank placeholder embedded in the assembly.
    /// </summary>
    internal static class Resources
    {
        internal static string PdfDocumentString
        {
            get { return "PDF Document"; }
        }

        internal static Icon PdfDocumentIcon
        {
            get { return new Icon(typeof(Resources).Assembly.GetManifestResourceStream("PdfDocument.ico")); }
        }
    }
}
