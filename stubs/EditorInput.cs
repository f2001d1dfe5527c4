// Stand-in for the host CAD program's API: the editor and the objects the user has picked.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus
    {
        OK,
        Error
    }

    /// <summary>
    /// One picked object, with the graphics marker of the sub-object that was picked.
    /// </summary>
    public class SelectedObject
    {
        public SelectedObject(ObjectId id, System.IntPtr graphicsSystemMarker)
        {
            ObjectId = id;
            GraphicsSystemMarkerPtr = graphicsSystemMarker;
        }

        public ObjectId ObjectId { get; }

        public System.IntPtr GraphicsSystemMarkerPtr { get; }
    }

    public class SelectionSet : ReadOnlyCollection<SelectedObject>
    {
        internal SelectionSet(IList<SelectedObject> objects) : base(objects)
        {
        }
    }

    public class PromptSelectionResult
    {
        internal PromptSelectionResult(PromptStatus status, SelectionSet value)
        {
            Status = status;
            Value = value;
        }

        public PromptStatus Status { get; }

        public SelectionSet Value { get; }
    }

    public class Editor
    {
        private SelectedObject[] implied = new SelectedObject[0];

        /// <summary>
        /// Marks the objects the user has picked before a command.
        /// </summary>
        public void SetImpliedSelection(params SelectedObject[] selectedObjects)
        {
            implied = selectedObjects;
        }

        /// <summary>
        /// The picked objects; status Error and no value when nothing is picked.
        /// </summary>
        public PromptSelectionResult SelectImplied()
        {
            if (implied.Length == 0)
                return new PromptSelectionResult(PromptStatus.Error, null);
            return new PromptSelectionResult(PromptStatus.OK, new SelectionSet(implied));
        }
    }
}
