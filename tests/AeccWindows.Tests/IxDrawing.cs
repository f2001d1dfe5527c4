using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;

namespace Autodesk.Civil.Windows.Tests
{
    /// <summary>
    /// Two intersections in a drawing, as the host makes them. The first has a corridor and a road
    /// with offset alignments and an offset profile; the second has a region with a curb return
    /// alignment and profile, and a road that shares one offset alignment with the first. A
    /// centerline alignment belongs to neither.
    /// </summary>
    public class IxDrawing
    {
        public Corridor Corridor { get; } = new Corridor();
        public Alignment CurbReturnAlignment { get; } = new Alignment { AlignmentType = AlignmentType.CurbReturn };
        public Profile CurbReturnProfile { get; } = new Profile { ProfileType = ProfileType.CurbReturnBC };
        public Alignment OffsetAlignment { get; } = new Alignment { AlignmentType = AlignmentType.Offset };
        public Alignment SharedOffsetAlignment { get; } = new Alignment { AlignmentType = AlignmentType.Offset };
        public Profile OffsetProfile { get; } = new Profile { ProfileType = ProfileType.Offset };
        public Alignment Centerline { get; } = new Alignment { AlignmentType = AlignmentType.Centerline };
        public ObjectId First { get; }
        public ObjectId Second { get; }

        public IxDrawing(Drawing drawing)
        {
            foreach (DBObject obj in new DBObject[] { Corridor, CurbReturnAlignment, CurbReturnProfile, OffsetAlignment,
                SharedOffsetAlignment, OffsetProfile, Centerline })
                drawing.Add(obj);

            var first = new Intersection { CorridorId = Corridor.ObjectId };
            first.IntersectionRoads.Add(new IntersectionRoad
            {
                OffsetLeftAlignmentId = OffsetAlignment.ObjectId,
                OffsetRightAlignmentId = SharedOffsetAlignment.ObjectId,
                OffsetLeftProfileId = OffsetProfile.ObjectId
            });
            First = drawing.Add(first);

            var second = new Intersection();
            second.IntersectionRegions.Add(new IntersectionRegion
            {
                CurbReturnAlignmentId = CurbReturnAlignment.ObjectId,
                CurbReturnProfileId = CurbReturnProfile.ObjectId
            });
            second.IntersectionRoads.Add(new IntersectionRoad { OffsetRightAlignmentId = SharedOffsetAlignment.ObjectId });
            Second = drawing.Add(second);
        }
    }
}
