// Stand-in for the host CAD program's API: the civil objects of a drawing, with the members the
// library reads and the setters the host uses to build them.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public enum AlignmentType
    {
        Centerline,
        Offset,
        CurbReturn,
        Utility,
        Rail
    }

    public enum AlignmentUpdateModeType
    {
        Static,
        Dynamic
    }

    /// <summary>
    /// The kinds of profile. Each kind that an intersection makes is known under two names.
    /// </summary>
    public enum ProfileType
    {
        /// <summary>
        /// A profile that no intersection made.
        /// </summary>
        Layout,
        CurbReturnBC,
        CurbReturnProfile = CurbReturnBC,
        Offset,
        OffsetProfile = Offset
    }

    public enum ProfileUpdateType
    {
        Static,
        Dynamic
    }

    public enum SubassemblyGeometryGenerateMode
    {
        GenerateFromPositionOffset
    }

    /// <summary>
    /// Base of the civil objects.
    /// </summary>
    public class Entity : DBObject
    {
        /// <summary>
        /// True when the object is a read-only reference to an object of another drawing.
        /// </summary>
        public bool IsReferenceObject { get; set; }

        /// <summary>
        /// True when the object belongs to a network that is a reference to another drawing.
        /// </summary>
        public bool IsReferenceSubObject { get; set; }
    }

    public class OffsetAlignmentInfo
    {
        public AlignmentUpdateModeType UpdateMode { get; set; }
    }

    public class Alignment : Entity
    {
        public AlignmentType AlignmentType { get; set; }

        public OffsetAlignmentInfo OffsetAlignmentInfo { get; } = new OffsetAlignmentInfo();
    }

    public class Profile : Entity
    {
        public ProfileType ProfileType { get; set; }

        public ProfileUpdateType UpdateMode { get; set; }
    }

    public class Corridor : Entity
    {
    }

    public class IntersectionRegion
    {
        public ObjectId CurbReturnAlignmentId { get; set; }

        public ObjectId CurbReturnProfileId { get; set; }
    }

    public class IntersectionRegionCollection : Collection<IntersectionRegion>
    {
    }

    public class IntersectionRoad
    {
        public ObjectId OffsetLeftAlignmentId { get; set; }

        public ObjectId OffsetRightAlignmentId { get; set; }

        public ObjectId OffsetLeftProfileId { get; set; }

        public ObjectId OffsetRightProfileId { get; set; }
    }

    public class IntersectionRoadCollection : Collection<IntersectionRoad>
    {
    }

    public class Intersection : Entity
    {
        public ObjectId CorridorId { get; set; }

        public IntersectionRegionCollection IntersectionRegions { get; } = new IntersectionRegionCollection();

        public IntersectionRoadCollection IntersectionRoads { get; } = new IntersectionRoadCollection();
    }

    public class Assembly : Entity
    {
    }

    public class SubassemblyGeometryGenerator
    {
        public SubassemblyGeometryGenerateMode GeometryGenerateMode { get; }
    }

    public class Subassembly : Entity
    {
        public ObjectId AssemblyId { get; set; }

        /// <summary>
        /// Null unless the subassembly was generated from geometry such as a polyline.
        /// </summary>
        public SubassemblyGeometryGenerator GeometryGenerator { get; set; }
    }

    /// <summary>
    /// Base of the views.
    /// </summary>
    public class Graph : Entity
    {
        /// <summary>
        /// The graphics markers of the objects projected into the view.
        /// </summary>
        public HashSet<System.IntPtr> ProjectionMarkers { get; } = new HashSet<System.IntPtr>();
    }

    public class ProfileView : Graph
    {
    }

    public class SectionView : Graph
    {
        public ObjectId ParentEntityId { get; set; }
    }

    public class MassHaulView : Graph
    {
        public ObjectId MassHaulLineId { get; set; }
    }

    public class MassHaulLine : Entity
    {
    }

    public class SampleLine : Entity
    {
        public ObjectId GroupId { get; set; }
    }

    public class Section : Entity
    {
        public ObjectId SampleLineId { get; set; }
    }

    public class CogoPoint : Entity
    {
        public bool IsSurveyPoint { get; set; }
    }

    public class ViewFrameGroup : Entity
    {
    }

    public class ViewFrame : Entity
    {
        public ObjectId GroupId { get; set; }
    }

    public class MatchLine : Entity
    {
        public ObjectId GroupId { get; set; }
    }

    public class Part : Entity
    {
        public ObjectId NetworkId { get; set; }
    }

    public class ProfileViewPart : Entity
    {
        public ObjectId ModelPartId { get; set; }
    }

    public class Interference : Entity
    {
        public ObjectId Network1Id { get; set; }

        public ObjectId Network2Id { get; set; }
    }

    public class PressurePart : Entity
    {
        public ObjectId NetworkId { get; set; }
    }

    public class ProfileViewPressurePart : Entity
    {
        public ObjectId ModelPartId { get; set; }
    }

    public class LabelBase : Entity
    {
        /// <summary>
        /// The object or view the label annotates.
        /// </summary>
        public ObjectId FeatureId { get; set; }
    }

    public class LabelGroup : LabelBase
    {
    }

    public class Label : LabelGroup
    {
    }

    public class PointCloud : Entity
    {
        /// <summary>
        /// True for a point cloud that the civil side manages.
        /// </summary>
        public bool IsCivil { get; set; }
    }

    public static class ProjectionUtil
    {
        /// <summary>
        /// True when id names a profile view and the marker is that of an object projected into it.
        /// </summary>
        public static bool IsProfileProjectionObject(ObjectId id, System.IntPtr marker)
        {
            return id.Target is ProfileView view && view.ProjectionMarkers.Contains(marker);
        }

        /// <summary>
        /// True when id names a section view and the marker is that of an object projected into it.
        /// </summary>
        public static bool IsSectionProjectionObject(ObjectId id, System.IntPtr marker)
        {
            return id.Target is SectionView view && view.ProjectionMarkers.Contains(marker);
        }
    }

    public static class PointCloudUtility
    {
        public static bool IsCivilPointCloud(ObjectId id)
        {
            return id.Target is PointCloud cloud && cloud.IsCivil;
        }
    }
}
