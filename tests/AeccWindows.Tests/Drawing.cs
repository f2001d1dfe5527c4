using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Windows.Data;

// The active drawing is the host's global state, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Autodesk.Civil.Windows.Tests
{
    /// <summary>
    /// Does the host's part for a test: opens a new drawing as the active document, adds objects
    /// to it and builds the selections the ribbon hands to the rules.
    /// </summary>
    public class Drawing
    {
        public Document Document { get; } = new Document();

        public Drawing()
        {
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument = Document;
        }

        public ObjectId Add(DBObject obj)
        {
            return Document.Database.Add(obj);
        }

        public static Selection Select(params ObjectId[] ids)
        {
            var selection = new Selection();
            foreach (ObjectId id in ids)
                selection.Add(new DataItem(id));
            return selection;
        }

        /// <summary>
        /// Marks objects as picked in the editor, with no sub-object marker.
        /// </summary>
        public void Pick(params ObjectId[] ids)
        {
            Document.Editor.SetImpliedSelection(System.Array.ConvertAll(ids, id => new SelectedObject(id, System.IntPtr.Zero)));
        }
    }
}
