// Stand-in for AutoCAD's .NET API (Autodesk.AutoCAD.ApplicationServices and .EditorInput), which
// cannot run here. It starts with one active document, as AutoCAD starts with one drawing.
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();
    }

    public class DocumentCollection
    {
        public Document MdiActiveDocument { get; } = new Document();
    }

    public class Document
    {
        public Database Database { get; } = new Database();
        public Editor Editor { get; } = new Editor();
    }
}

namespace Autodesk.AutoCAD.EditorInput
{
    public class Editor
    {
        /// <summary>
        /// Standard output is the command line here.
        /// </summary>
        public void WriteMessage(string _Message) => Console.Write(_Message);
    }
}
