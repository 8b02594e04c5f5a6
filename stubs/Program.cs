// Stand-in for the host program's start: loads a viewer plug-in and hands it the files of a folder.
using System;
using System.IO;
using System.Reflection;
using MinoTia.DocumentManagement;
using MinoTia.HL7.ITS;
using MinoTia.Plugins;

namespace MinoTia
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            foreach (Type type in Assembly.LoadFrom(args[0]).GetExportedTypes())
            {
                if (!typeof(IDocumentViewer).IsAssignableFrom(type)) continue;
                IDocumentViewer viewer = (IDocumentViewer)Activator.CreateInstance(type);
                Console.WriteLine("{0}: {1}, icon {2}, filter {3}", ((IPlugin)viewer).PluginName, viewer.DisplayName, viewer.Icon.Size, viewer.FilterPattern);
                DMContext context = new DMContext();
                viewer.Initialize(null, null, context);
                if (viewer.AllowAttach)
                {
                    foreach (string path in Directory.GetFiles(args[1], viewer.FilterPattern))
                    {
                        IFile file = viewer.CreateFile(File.ReadAllBytes(path), Path.GetFileName(path));
                        foreach (IFile made in new[] { file, viewer.Clone(file, "Copy of " + file.Name) })
                        {
                            Console.WriteLine("  {0}: {1} {2}, {3} bytes, {4}, {5}, CanHandleFile {6}", made.Name, made.FormatCode, made.MimeType, made.Data.Length, made.ClassCode, ((CV)made.Properties["typeCode"]).Code, viewer.CanHandleFile(made));
                        }
                    }
                }
                Console.WriteLine("{0} files in the context", context.Files.Count);
            }
        }
    }
}
