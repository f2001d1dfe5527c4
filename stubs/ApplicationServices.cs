// Stand-in for the host CAD program's API: open drawings and the document manager.
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.ApplicationServices
{
    /// <summary>
    /// One open drawing.
    /// </summary>
    public class Document
    {
        public Database Database { get; } = new Database();

        public Editor Editor { get; } = new Editor();
    }

    public class DocumentCollection
    {
        /// <summary>
        /// The drawing the user works in; null when no drawing is open.
        /// </summary>
        public Document MdiActiveDocument { get; set; }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();
    }
}
