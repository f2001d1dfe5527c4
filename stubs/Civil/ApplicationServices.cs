// Stand-in for the host CAD program's API: the civil side of the active drawing and the modes
// that the host's commands and editors put it in.
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;

namespace Autodesk.Civil.ApplicationServices
{
    public static class CivilApplication
    {
        private static readonly ConditionalWeakTable<Document, CivilDocument> civilDocuments =
            new ConditionalWeakTable<Document, CivilDocument>();

        /// <summary>
        /// The civil document of the active drawing, the same object on each call; null when no
        /// drawing is open.
        /// </summary>
        public static CivilDocument ActiveDocument
        {
            get
            {
                Document document = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                if (document == null)
                    return null;
                return civilDocuments.GetValue(document, d => new CivilDocument(d.Database));
            }
        }
    }

    public class CivilDocument
    {
        private readonly Database database;

        internal CivilDocument(Database database)
        {
            this.database = database;
        }

        /// <summary>
        /// True while the host's corridor section editor runs in this drawing.
        /// </summary>
        public bool IsCorridorSectionViewActive { get; set; }

        /// <summary>
        /// True while one of the host's drive commands runs in this drawing.
        /// </summary>
        public bool IsDriveActive { get; set; }

        /// <summary>
        /// Set by the host while the pressure network plan layout mode runs.
        /// </summary>
        public bool PressurePlanLayoutActive { get; set; }

        /// <summary>
        /// Set by the host while the pressure network profile layout mode runs.
        /// </summary>
        public bool PressureProfileLayoutActive { get; set; }

        /// <summary>
        /// The ids of the intersections in the drawing, in the order they were added.
        /// </summary>
        public ObjectIdCollection GetIntersectionIds()
        {
            return new ObjectIdCollection(database.Objects.OfType<Intersection>().Select(ix => ix.ObjectId).ToArray());
        }
    }

    public static class CivilDocumentPressurePipesExtension
    {
        public static bool IsPressurePlanLayoutActive(this CivilDocument document)
        {
            return document.PressurePlanLayoutActive;
        }

        public static bool IsPressureProfileLayoutActive(this CivilDocument document)
        {
            return document.PressureProfileLayoutActive;
        }
    }
}
