/*
 * Checks the PDF viewer against the host types: creating and cloning files into the context,
 * matching by format code, the need to initialize first, and the name, icon and filter it reports.
 * Each test runs on a fresh viewer and context.
 */
using System;
using MinoTia.DocumentManagement;
using MinoTia.HL7.ITS;
using Pdf;
using Xunit;

public class PdfDocumentViewerTests
{
    /// <summary>
    /// xUnit builds a new instance for each fact, so each test starts with an empty context and a
    /// viewer that has not been initialized.
    /// </summary>
    private readonly DMContext _context = new DMContext();
    private readonly PdfDocumentViewer _viewer = new PdfDocumentViewer();

    [Fact]
    public void CreatesAndClonesWithTheCodesSetAgain()
    {
        _viewer.Initialize(null, null, _context);
        IFile file = _viewer.CreateFile(new byte[] { 37, 80 }, "a.pdf");
        // The source's class code is changed before cloning, so the "CORRESPONDENCE" expected on
        // the copy shows that Clone sets the codes again rather than copying them.
        file.ClassCode = "OTHER";
        IFile copy = _viewer.Clone(file, "b.pdf");

        // Both CreateFile and Clone add their file to the context, in that order.
        Assert.Equal(new[] { file, copy }, _context.Files);
        Assert.Equal("b.pdf", copy.Name);
        Assert.Equal(file.Data, copy.Data);
        Assert.Equal("PDF", copy.FormatCode);
        Assert.Equal("application/pdf", copy.MimeType);
        Assert.Equal("CORRESPONDENCE", copy.ClassCode);
        CV typeCode = (CV)copy.Properties["typeCode"];
        Assert.Equal("34108-1", typeCode.Code);
        Assert.Equal("2.16.840.1.113883.6.1", typeCode.CodeSystem);
    }

    [Fact]
    public void HandlesOnlyTheExactFormatCode()
    {
        _viewer.Initialize(null, null, _context);
        IFile file = _viewer.CreateFile(new byte[0], "a.pdf");
        Assert.True(_viewer.CanHandleFile(file));
        // Lowercase "pdf" is rejected, so the format code must match exactly, including case.
        file.FormatCode = "pdf";
        Assert.False(_viewer.CanHandleFile(file));
        Assert.False(_viewer.CanHandleFile("a.pdf", file.Data));
    }

    [Fact]
    public void CreateFileBeforeInitializeFails()
    {
        // Without Initialize the viewer has no context to add the file to, and the test expects a
        // NullReferenceException.
        Assert.Throws<NullReferenceException>(() => _viewer.CreateFile(new byte[0], "a.pdf"));
    }

    [Fact]
    public void DescribesItself()
    {
        Assert.Equal("PDF", _viewer.PluginName);
        Assert.Equal("PDF Document", _viewer.DisplayName);
        Assert.Equal(16, _viewer.Icon.Width);
        Assert.Equal("*.pdf", _viewer.FilterPattern);
    }
}
