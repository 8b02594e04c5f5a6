/*
 * A PDF document viewer plugin that recognises files by their format code and builds new PDF file
 * records from raw bytes. Initialize stores the file and the DMContext. CreateFile, and Clone
 * through it, pass that context on, so Initialize has to run before either is called. The display
 * name and icons come from resources.
 */
using System;
using System.Drawing;
using MinoTia.DocumentManagement;
using MinoTia.DocumentManagement.Viewers.Properties;
using MinoTia.HL7.ITS;
using MinoTia.Plugins;

namespace Pdf
{
    public class PdfDocumentViewer : IDocumentViewer, IPlugin
    {
        /// <summary>
        /// One constant is the format code matched in CanHandleFile, the format stamped on every
        /// file CreateFile makes, and the PluginName.
        /// </summary>
        private const string FORMAT = "PDF";

        private DMContext _context;
        private IFile _document;
        /// <summary>
        /// Default file-dialog pattern. FilterPattern can replace it at any time.
        /// </summary>
        private string _filterPattern = "*.pdf";
        #region IDocumentViewer Members

        public bool AllowAttach
        {
            get { return true; }
        }

        public bool AllowNew
        {
            get { return false; }
        }

        public bool CanHandleFile(IFile file)
        {
            // This is an exact, case-sensitive string comparison, so a FormatCode of "pdf" does
            // not match. A null file throws here.
            if (file.FormatCode == PdfDocumentViewer.FORMAT) return true;
            return false;
        }

        public bool CanHandleFile(string fileName, byte[] data)
        {
            // Detection by name and bytes always answers false, so only the IFile overload can
            // accept a PDF.
            return false;
        }

        public IFile Clone(IFile file, string newName)
        {    
            // The clone is built from the source's Data and the new name alone, so it gets
            // CreateFile's class code and type code.
            return CreateFile(file.Data, newName);
        }

        public IFile CreateFile(byte[] data, string name)
        {
            // This depends on _context having been set by Initialize.
            IFile newFile = DocumentManagementUtility.CreateFile(_context, name, FORMAT, "application/pdf", data);
            newFile.ClassCode = "CORRESPONDENCE";
            // The type code is stored under the "typeCode" property key as a coded value whose
            // code system is labelled LOINC.
            newFile.Properties["typeCode"] = new CV("34108-1", "2.16.840.1.113883.6.1", "LOINC", null, "Outpatient Evaluation And Management", null);
            return newFile;
        }

        public string DisplayName
        {
            get { return MinoTia.DocumentManagement.Viewers.Properties.Resources.PdfDocumentString; }
        }

        public string FilterPattern
        {
            get { return _filterPattern; }
            set { _filterPattern = value; }
        }

        public IFile GetFile()
        {
            return _document;
        }

        public System.Drawing.Icon GetIcon(IFile file)
        {
            return Resources.PdfDocumentIcon;
        }

        public System.Drawing.Icon Icon
        {
            get { return Resources.PdfDocumentIcon; }
        }

        public void Initialize(ITemplate template, IFile file, DMContext data)
        {
            // The template argument is not kept. Only the file and the context are stored.
            _document = file;
            _context = data;
        }

        public void New()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Open()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public MinoTia.DocumentManagement.IPreviewControl Preview
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public void Print(int copies)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void ShowPrintPreview()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool Sign()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string TemplateFilterPattern
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        #region IDocumentViewerLite Members

        public IDocumentViewerLite CreateNewDocumentViewerLite()
        {
            return null;
        }

        #endregion
        #endregion
        #region IDocumentViewer Members


        public event ViewerDiscardedEventHandler ViewerDiscarded;

        #endregion
        #region IPlugin Members

        public string PluginName
        {
            // Plugin identity is the same "PDF" string used as the format code.
            get { return PdfDocumentViewer.FORMAT; }
        }

        #endregion

        private void OnViewerDiscarded(bool documentChanged)
        {
            // The null check means nothing is raised when no handler has subscribed.
            if (ViewerDiscarded != null)
            {
                ViewerDiscarded(this, new ViewerDiscardedEventArgs(documentChanged));
            }
        }
    }
}
