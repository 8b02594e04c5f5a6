// Stand-in for the host program's types: only the members that the plug-in and the start call.
using System.Collections.Generic;

namespace MinoTia.Plugins
{
    public interface IPlugin
    {
        string PluginName { get; }
    }
}

namespace MinoTia.HL7.ITS
{
    public class CV
    {
        public CV(string code, string codeSystem, string codeSystemName, string codeSystemVersion, string displayName, string originalText)
        {
            Code = code;
            CodeSystem = codeSystem;
            CodeSystemName = codeSystemName;
            CodeSystemVersion = codeSystemVersion;
            DisplayName = displayName;
            OriginalText = originalText;
        }

        public string Code { get; }
        public string CodeSystem { get; }
        public string CodeSystemName { get; }
        public string CodeSystemVersion { get; }
        public string DisplayName { get; }
        public string OriginalText { get; }
    }
}

namespace MinoTia.DocumentManagement
{
    public interface ITemplate
    {
    }

    public interface IPreviewControl
    {
    }

    public interface IDocumentViewerLite
    {
    }

    public interface IDocumentViewer
    {
        bool AllowAttach { get; }
        string DisplayName { get; }
        System.Drawing.Icon Icon { get; }
        string FilterPattern { get; }
        void Initialize(ITemplate template, IFile file, DMContext data);
        IFile CreateFile(byte[] data, string name);
        IFile Clone(IFile file, string newName);
        bool CanHandleFile(IFile file);
    }

    public interface IFile
    {
        string Name { get; set; }
        string FormatCode { get; set; }
        string MimeType { get; set; }
        byte[] Data { get; set; }
        string ClassCode { get; set; }
        IDictionary<string, object> Properties { get; }
    }

    public class DMContext
    {
        public IList<IFile> Files { get; } = new List<IFile>();
    }

    public static class DocumentManagementUtility
    {
        public static IFile CreateFile(DMContext context, string name, string formatCode, string mimeType, byte[] data)
        {
            IFile file = new DMFile { Name = name, FormatCode = formatCode, MimeType = mimeType, Data = data };
            context.Files.Add(file);
            return file;
        }

        private class DMFile : IFile
        {
            public string Name { get; set; }
            public string FormatCode { get; set; }
            public string MimeType { get; set; }
            public byte[] Data { get; set; }
            public string ClassCode { get; set; }
            public IDictionary<string, object> Properties { get; } = new Dictionary<string, object>();
        }
    }

    public delegate void ViewerDiscardedEventHandler(object sender, ViewerDiscardedEventArgs e);

    public class ViewerDiscardedEventArgs : System.EventArgs
    {
        public ViewerDiscardedEventArgs(bool documentChanged)
        {
            DocumentChanged = documentChanged;
        }

        public bool DocumentChanged { get; }
    }
}
