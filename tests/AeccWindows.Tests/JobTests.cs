/*
 * Runs each check of the library against a drawing built with the host's own classes. Every test
 * gets a fresh Drawing, whose constructor makes its document the active one, adds objects to it
 * and then asks ContextRuleHelpers or IntersectionUtil about them. Drawing.Select wraps each id in
 * its own DataItem for the checks that take a Selection, while Drawing.Pick or SetImpliedSelection
 * fills the editor's implied selection for the checks called with no arguments. The ribbon and the
 * runtime class table are static and outlive a single test; only the drawing is new for each.
 */
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Windows.Data;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Windows.Resources;
using Autodesk.Windows;
using Xunit;

namespace Autodesk.Civil.Windows.Tests
{
    /// <summary>
    /// One short test for each job of the library (shared/JOBS.md), through its own code on a
    /// drawing built the way the host builds it.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// xUnit makes a new instance of the class for each test, so this field gives every test
        /// its own active drawing.
        /// </summary>
        private readonly Drawing drawing = new Drawing();

        [Fact]
        public void LoadAttributesAndVersion()
        {
            System.Reflection.Assembly library = typeof(ContextRuleHelpers).Assembly;
            Assert.Equal(Aecc.AssemblyInformation.ProductVersion, library.GetName().Version.ToString());
            // ToDictionary throws on a duplicate key, so each of these attributes must be applied
            // to the library exactly once.
            var attributes = library.GetCustomAttributesData().ToDictionary(a => a.AttributeType, a => a.ConstructorArguments);
            Assert.Equal("6.0", attributes[typeof(Aecc.SupportedPlatformInfoAttribute)][0].Value);
            // An enum argument comes back from attribute data as its underlying integer, hence the
            // cast: 1 | 2 | 4 gives 7 here, and Windows | X64 below gives 1 | 2 = 3.
            Assert.Equal((int)(Aecc.Product.C3D | Aecc.Product.C3DLDT | Aecc.Product.C3DSC),
                attributes[typeof(Aecc.RuntimeVersionAttribute)][0].Value);
            Assert.Equal((int)(AutoCAD.Runtime.OSClass.Windows | AutoCAD.Runtime.OSClass.X64),
                attributes[typeof(AutoCAD.Runtime.AcDbMgdAssemblyAttribute)][0].Value);
            Assert.Equal(true, attributes[typeof(AutoCAD.Runtime.AcDbCompatibilityAttribute)][0].Value);
            // Only the presence of this attribute is checked, not its argument.
            Assert.Contains(typeof(AutoCAD.Runtime.AutoCADDocumentationAttribute), attributes.Keys);
        }

        [Fact]
        public void TabTitlesResolveToTheTextsTheirDocCommentsGive()
        {
            var expected = new System.Collections.Generic.Dictionary<string, string>
            {
                ["ALIGNMENT"] = "Alignment", ["ASSEMBLY"] = "Assembly", ["COGO_POINT"] = "Point",
                ["CORRIDOR"] = "Corridor", ["CORRIDOR_SECTION"] = "Corridor Section",
                ["CURBRETURN_ALIGNMENT"] = "Curb Return Alignment", ["FEATURE_LINE"] = "Feature Line",
                ["INTERSECTION"] = "Intersection", ["LABELS"] = "Labels", ["MASS_HAUL_LINE"] = "Mass Haul Line",
                ["MASS_HAUL_VIEW"] = "Mass Haul View", ["MATCH_LINE"] = "Match Line",
                ["MATERIAL_SECTION"] = "Material Section", ["OFFSET_ALIGNMENT"] = "Offset Alignment",
                ["RAIL_ALIGNMENT"] = "Rail Alignment", ["PARCEL"] = "Parcel",
                ["PIPE_NETWORK_SECTION"] = "Pipe Network Section", ["PIPENETWORKS"] = "Pipe Network",
                ["PROFILE"] = "Profile", ["PROFILE_VIEW"] = "Profile View", ["SAMPLE_LINE"] = "Sample Line",
                ["SAMPLE_LINE_GROUP"] = "Sample Line Group", ["SECTION"] = "Section", ["SECTION_SHEET"] = "Sheet",
                ["SECTION_VIEW"] = "Section View", ["SUBASSEMBLY"] = "Subassembly",
                ["SURFACE_DATA_REFERENCE"] = "Surface Data Reference", ["SURFACE_GRID"] = "Surface Grid",
                ["SURFACE_GRID_VOL"] = "Surface Grid Volume", ["SURFACE_TIN"] = "Surface TIN",
                ["SURFACE_TIN_VOL"] = "Surface TIN Volume", ["SURVEY_FIGURE"] = "Survey Figure",
                ["SURVEY_NETWORK"] = "Survey Network", ["SURVEY_POINT"] = "Survey Point",
                ["VIEW_FRAME"] = "View Frame", ["VIEW_FRAME_GROUP"] = "View Frame Group",
            };
            // Strings is internal, so its properties are found with the NonPublic flag; the prefix
            // is cut off, turning TAB_TITLE_ALIGNMENT into the key ALIGNMENT.
            var titles = typeof(Strings).GetProperties(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
                .Where(p => p.Name.StartsWith("TAB_TITLE_"))
                .ToDictionary(p => p.Name.Substring("TAB_TITLE_".Length), p => (string)p.GetValue(null));
            // Both sides are sorted by key so dictionary order does not matter; a missing, extra
            // or differently worded title makes the sequences differ.
            Assert.Equal(expected.OrderBy(e => e.Key), titles.OrderBy(t => t.Key));
        }

        [Fact]
        public void ActiveDrawingAndRibbonTransaction()
        {
            // All four hold once the Drawing constructor has set the active document.
            Assert.True(ContextRuleHelpers.HasActiveDocument() && ContextRuleHelpers.HasActiveDatabase()
                && ContextRuleHelpers.HasActiveEditor() && ContextRuleHelpers.HasTransactionManager());
            Assert.Same(drawing.Document, ContextRuleHelpers.GetActiveDocument());
            Assert.Same(drawing.Document.Database, ContextRuleHelpers.GetActiveDatabase());
            Assert.Same(drawing.Document.Editor, ContextRuleHelpers.GetActiveEditor());

            var alignment = new Alignment();
            ObjectId id = drawing.Add(alignment);
            // Inside the block exactly one transaction of the drawing's manager is open, and
            // disposing the ribbon transaction brings the count back to zero.
            using (ContextRuleHelpers.RibbonTransaction tr = ContextRuleHelpers.StartRibbonTransaction())
            {
                // Each overload returns the very object that was added, whatever the open mode or
                // flags.
                Assert.Same(alignment, tr.GetObject(id));
                Assert.Same(alignment, tr.GetObject(id, OpenMode.ForWrite));
                Assert.Same(alignment, tr.GetObject(id, OpenMode.ForRead, false));
                Assert.Same(alignment, tr.GetObject(id, OpenMode.ForRead, false, true));
                Assert.Equal(1, drawing.Document.Database.TransactionManager.NumberOfActiveTransactions);
            }
            Assert.Equal(0, drawing.Document.Database.TransactionManager.NumberOfActiveTransactions);
        }

        [Fact]
        public void ClassFiltersOnASelection()
        {
            ObjectId alignment = drawing.Add(new Alignment());
            ObjectId profile = drawing.Add(new Profile());
            ObjectId label = drawing.Add(new Label());
            ObjectId group = drawing.Add(new LabelGroup());
            ObjectId section1 = drawing.Add(new Section());
            ObjectId section2 = drawing.Add(new Section());

            // RXClass.IsDerivedFrom accepts the same class or a subclass, so an Alignment counts
            // as an Entity.
            Assert.True(ContextRuleHelpers.IsDerivedFrom<Entity>(alignment));
            Assert.True(ContextRuleHelpers.ContainsOnlyWithDerivedClass(Drawing.Select(alignment, profile), typeof(Entity)));
            // The profile is not an Alignment, so the whole selection fails.
            Assert.False(ContextRuleHelpers.ContainsOnlyWithDerivedClass(Drawing.Select(alignment, profile), typeof(Alignment)));
            Assert.True(ContextRuleHelpers.ContainsOnlyWithoutDerivedClass(Drawing.Select(section1, section2), typeof(Section)));
            // Label derives from LabelGroup, so a Label next to a LabelGroup fails the check that
            // wants the exact class only.
            Assert.False(ContextRuleHelpers.ContainsOnlyWithoutDerivedClass(Drawing.Select(label, group), typeof(LabelGroup)));
            Assert.True(ContextRuleHelpers.ContainsOnlyWithDerivedClassMgd(Drawing.Select(label, group), typeof(LabelGroup)));
            Assert.False(ContextRuleHelpers.ContainsOnlyWithDerivedClassMgd(Drawing.Select(label, alignment), typeof(LabelGroup)));
            // Each object matches one of the listed classes exactly: the label is a Label and the
            // alignment an Alignment.
            Assert.True(ContextRuleHelpers.ContainsOnlyWithoutDerivedClassMgd(Drawing.Select(label, alignment), typeof(Label), typeof(Alignment)));
            Assert.False(ContextRuleHelpers.ContainsOnlyWithoutDerivedClassMgd(Drawing.Select(label, group), typeof(LabelGroup)));
            Assert.True(ContextRuleHelpers.HasMoreThanOneTypes(Drawing.Select(section1, profile)));
            Assert.True(ContextRuleHelpers.IsSameSectionType(Drawing.Select(section1, section2)));
            // Both Label and LabelGroup count as labels; an alignment in the selection makes it
            // false.
            Assert.True(ContextRuleHelpers.ContainsOnlyLabels(Drawing.Select(label, group)));
            Assert.False(ContextRuleHelpers.ContainsOnlyLabels(Drawing.Select(label, alignment)));
        }

        [Fact]
        public void TabVisibility()
        {
            // The ribbon is static and keeps its tabs between tests, so the ids carry the class
            // name to stay apart from tabs added elsewhere.
            RibbonControl ribbon = AutoCAD.Ribbon.RibbonServices.RibbonPaletteSet.RibbonControl;
            ribbon.Tabs.Add(new RibbonTab { Id = "JobTests.Shown" });
            ribbon.Tabs.Add(new RibbonTab { Id = "JobTests.Hidden", IsVisible = false });

            Assert.True(ContextRuleHelpers.IsTabVisible("JobTests.Shown"));
            Assert.False(ContextRuleHelpers.IsTabVisible("JobTests.Hidden"));
            // FindTab returns null for an unknown id, and the test expects false rather than an
            // exception.
            Assert.False(ContextRuleHelpers.IsTabVisible("JobTests.Missing"));
        }

        [Fact]
        public void ModeFlagsOfTheDrawing()
        {
            // A new drawing's civil document starts with all four mode flags false.
            Assert.False(ContextRuleHelpers.IsCorridorSectionEditorCommandActive() || ContextRuleHelpers.IsDriveCommandActive()
                || ContextRuleHelpers.IsPressurePlanLayoutModeActive() || ContextRuleHelpers.IsPressureProfileLayoutModeActive());

            // ActiveDocument returns the same civil document for a given drawing on each call, so
            // flags set here are what the helpers read below.
            CivilDocument civil = CivilApplication.ActiveDocument;
            civil.IsCorridorSectionViewActive = true;
            civil.IsDriveActive = true;
            civil.PressurePlanLayoutActive = true;
            civil.PressureProfileLayoutActive = true;

            Assert.True(ContextRuleHelpers.IsCorridorSectionEditorCommandActive());
            Assert.True(ContextRuleHelpers.IsDriveCommandActive());
            Assert.True(ContextRuleHelpers.IsPressurePlanLayoutModeActive());
            Assert.True(ContextRuleHelpers.IsPressureProfileLayoutModeActive());
        }

        [Fact]
        public void ReferenceObjects()
        {
            ObjectId reference = drawing.Add(new Alignment { IsReferenceObject = true });
            ObjectId referencePart = drawing.Add(new PressurePart { IsReferenceSubObject = true });
            ObjectId own = drawing.Add(new Alignment());

            // One object marked IsReferenceObject and one marked IsReferenceSubObject both count
            // as references; an own alignment with neither flag makes the selection fail.
            Assert.True(ContextRuleHelpers.ContainsOnlyReferenceEnts(Drawing.Select(reference, referencePart)));
            Assert.False(ContextRuleHelpers.ContainsOnlyReferenceEnts(Drawing.Select(reference, own)));
        }

        [Fact]
        public void AlignmentKinds()
        {
            ObjectId Add(AlignmentType type) => drawing.Add(new Alignment { AlignmentType = type });
            ObjectId centerline = Add(AlignmentType.Centerline), offset = Add(AlignmentType.Offset);
            ObjectId rail = Add(AlignmentType.Rail), curbReturn = Add(AlignmentType.CurbReturn);
            ObjectId utility = Add(AlignmentType.Utility), other = drawing.Add(new Profile());

            Assert.True(ContextRuleHelpers.IsCenterLineAlignment(Drawing.Select(centerline, Add(AlignmentType.Centerline))));
            // Unlike the centerline check at the end, which fails once an offset alignment is
            // selected with it, this check is expected to pass with a profile selected next to the
            // offset alignment.
            Assert.True(ContextRuleHelpers.IsOffsetAlignment(Drawing.Select(offset, other)));
            Assert.True(ContextRuleHelpers.IsRailAlignment(Drawing.Select(rail, Add(AlignmentType.Rail))));
            Assert.True(ContextRuleHelpers.IsCurbReturnAlignment(Drawing.Select(curbReturn, Add(AlignmentType.CurbReturn))));
            // A utility alignment falls under IsMiscAlignment.
            Assert.True(ContextRuleHelpers.IsMiscAlignment(Drawing.Select(utility, Add(AlignmentType.Utility))));
            Assert.False(ContextRuleHelpers.IsCenterLineAlignment(Drawing.Select(centerline, offset)));
        }

        [Fact]
        public void Subassemblies()
        {
            ObjectId assembly = drawing.Add(new Assembly());
            var fromPolyline = new SubassemblyGeometryGenerator();
            // A non-null GeometryGenerator marks a subassembly as generated from geometry; sub2
            // has none but still names the assembly.
            ObjectId sub1 = drawing.Add(new Subassembly { AssemblyId = assembly, GeometryGenerator = fromPolyline });
            ObjectId sub2 = drawing.Add(new Subassembly { AssemblyId = assembly });

            Assert.True(ContextRuleHelpers.IsFromPolyline(new DataItem(sub1)));
            Assert.True(ContextRuleHelpers.HasParentAssembly(new DataItem(sub2)));
            Assert.True(ContextRuleHelpers.ContainsSubassembliesOfSameAssembly(Drawing.Select(sub1, sub2), false));
            // With the second argument true, the selection is expected to pass even with the
            // parent assembly itself included.
            Assert.True(ContextRuleHelpers.ContainsSubassembliesOfSameAssembly(Drawing.Select(sub1, sub2, assembly), true));
        }

        [Fact]
        public void PickedPairsFromTheImpliedSelection()
        {
            ObjectId line = drawing.Add(new MassHaulLine());
            ObjectId view = drawing.Add(new MassHaulView { MassHaulLineId = line });
            // Pick fills the editor's implied selection with zero markers, which is what the
            // no-argument check reads.
            drawing.Pick(line, view);
            Assert.True(ContextRuleHelpers.IsMHLinthisMHV());

            ObjectId sampleLine = drawing.Add(new SampleLine());
            ObjectId section = drawing.Add(new Section { SampleLineId = sampleLine });
            ObjectId sectionView = drawing.Add(new SectionView { ParentEntityId = sampleLine });
            // SetImpliedSelection replaces the earlier pick, so the mass haul check below sees
            // only the section view and the section. The view's ParentEntityId and the section's
            // SampleLineId name the same sample line.
            drawing.Pick(sectionView, section);
            Assert.True(ContextRuleHelpers.IsSectionInTheView());
            Assert.False(ContextRuleHelpers.IsMHLinthisMHV());
        }

        [Fact]
        public void SameGroupOrView()
        {
            ObjectId slg = drawing.Add(new DBObject());
            ObjectId sl1 = drawing.Add(new SampleLine { GroupId = slg });
            ObjectId sl2 = drawing.Add(new SampleLine { GroupId = slg });
            // The third sample line gets a group of its own, added inline.
            ObjectId sl3 = drawing.Add(new SampleLine { GroupId = drawing.Add(new DBObject()) });
            Assert.True(ContextRuleHelpers.IsSLinSLG(Drawing.Select(sl1, sl2)));
            Assert.False(ContextRuleHelpers.IsSLinSLG(Drawing.Select(sl1, sl3)));

            ObjectId vfg = drawing.Add(new ViewFrameGroup());
            ObjectId frame = drawing.Add(new ViewFrame { GroupId = vfg });
            ObjectId match = drawing.Add(new MatchLine { GroupId = vfg });
            ObjectId otherFrame = drawing.Add(new ViewFrame { GroupId = drawing.Add(new ViewFrameGroup()) });
            // The group itself may be in the selection alongside a frame and a match line of that
            // group.
            Assert.True(ContextRuleHelpers.IsInSameVFG(Drawing.Select(match, vfg, frame)));
            Assert.False(ContextRuleHelpers.IsInSameVFG(Drawing.Select(frame, otherFrame)));
            // An empty selection is expected to pass.
            Assert.True(ContextRuleHelpers.IsInSameVFG(new Selection()));

            ObjectId view = drawing.Add(new SectionView());
            ObjectId label = drawing.Add(new Label { FeatureId = view });
            ObjectId otherLabel = drawing.Add(new LabelGroup { FeatureId = drawing.Add(new ProfileView()) });
            // The label's FeatureId names the selected view; otherLabel points at a profile view
            // instead.
            Assert.True(ContextRuleHelpers.IsInSameView(Drawing.Select(view, label)));
            Assert.False(ContextRuleHelpers.IsInSameView(Drawing.Select(view, otherLabel)));
        }

        [Fact]
        public void SurveyPoints()
        {
            ObjectId survey1 = drawing.Add(new CogoPoint { IsSurveyPoint = true });
            ObjectId survey2 = drawing.Add(new CogoPoint { IsSurveyPoint = true });
            ObjectId plain = drawing.Add(new CogoPoint());

            // Every selected point has to be a survey point; one plain point makes it false.
            Assert.True(ContextRuleHelpers.IsSurveyPoint(Drawing.Select(survey1, survey2)));
            Assert.False(ContextRuleHelpers.IsSurveyPoint(Drawing.Select(survey1, plain)));
        }

        [Fact]
        public void ProjectedObjects()
        {
            var profileView = new ProfileView();
            profileView.ProjectionMarkers.Add((System.IntPtr)7);
            profileView.ProjectionMarkers.Add((System.IntPtr)8);
            ObjectId pv = drawing.Add(profileView);
            // Both picks name the profile view with markers registered in its ProjectionMarkers,
            // so ProjectionUtil accepts each; the section check fails because the view is not a
            // SectionView.
            drawing.Document.Editor.SetImpliedSelection(new SelectedObject(pv, (System.IntPtr)7), new SelectedObject(pv, (System.IntPtr)8));
            Assert.True(ContextRuleHelpers.ContainsOnlyProfileProjectionEnts());
            Assert.False(ContextRuleHelpers.ContainsOnlySectionProjectionEnts());

            var sectionView = new SectionView();
            sectionView.ProjectionMarkers.Add((System.IntPtr)7);
            ObjectId sv = drawing.Add(sectionView);
            // Picking the same marker twice still passes, since each pick is looked up in the set
            // on its own.
            drawing.Document.Editor.SetImpliedSelection(new SelectedObject(sv, (System.IntPtr)7), new SelectedObject(sv, (System.IntPtr)7));
            Assert.True(ContextRuleHelpers.ContainsOnlySectionProjectionEnts());
            Assert.False(ContextRuleHelpers.ContainsOnlyProfileProjectionEnts());
        }

        [Fact]
        public void PointClouds()
        {
            ObjectId civil = drawing.Add(new PointCloud { IsCivil = true });
            ObjectId other = drawing.Add(new PointCloud());

            // PointCloudUtility reads IsCivil, so only the first cloud counts.
            Assert.True(ContextRuleHelpers.IsC3DPointCloud(new DataItem(civil)));
            Assert.False(ContextRuleHelpers.IsC3DPointCloud(new DataItem(other)));
        }

        [Fact]
        public void SamePipeNetworkAndSamePressureNetwork()
        {
            ObjectId network = drawing.Add(new DBObject());
            ObjectId pipe = drawing.Add(new Part { NetworkId = network });
            ObjectId structure = drawing.Add(new Part { NetworkId = network });
            ObjectId pvPart = drawing.Add(new ProfileViewPart { ModelPartId = pipe });
            // The profile view part resolves to the network through its ModelPartId, the pipe, so
            // all three ids share one network.
            Assert.Equal(network, ContextRuleHelpers.FindCommonNetwork(new ObjectIdCollection(new[] { pipe, structure, pvPart })));
            Assert.True(ContextRuleHelpers.IsInSameNetwork(Drawing.Select(pvPart, pipe)));

            ObjectId pressureNetwork = drawing.Add(new DBObject());
            ObjectId pressurePipe = drawing.Add(new PressurePart { NetworkId = pressureNetwork });
            ObjectId fitting = drawing.Add(new PressurePart { NetworkId = pressureNetwork });
            ObjectId pvPressurePart = drawing.Add(new ProfileViewPressurePart { ModelPartId = fitting });
            // The profile view pressure part reaches the pressure network through the fitting it
            // points to.
            Assert.Equal(pressureNetwork, ContextRuleHelpers.FindCommonPressureNetwork(new ObjectIdCollection(new[] { pvPressurePart, pressurePipe })));
            Assert.True(ContextRuleHelpers.IsInSamePressureNetwork(Drawing.Select(pressurePipe, fitting)));
            // The gravity pipe's network is a different object, so the pair fails.
            Assert.False(ContextRuleHelpers.IsInSamePressureNetwork(Drawing.Select(pressurePipe, pipe)));
        }

        [Fact]
        public void IntersectionMembershipOfASelectedObject()
        {
            var ix = new IxDrawing(drawing);

            // The curb return alignment appears only in the second intersection's region, giving a
            // count of 1.
            Assert.Equal(1, ContextRuleHelpers.NumBelongsToIX(new DataItem(ix.CurbReturnAlignment.ObjectId)));
            Assert.True(ContextRuleHelpers.BelongsToOnlyOneIX(new DataItem(ix.CurbReturnProfile.ObjectId)));
            // SharedOffsetAlignment is the right offset of a road in both intersections, so it
            // belongs to more than one; the centerline appears in none.
            Assert.True(ContextRuleHelpers.BelongsToMoreThanOneIX(new DataItem(ix.SharedOffsetAlignment.ObjectId)));
            Assert.False(ContextRuleHelpers.BelongsToOnlyOneIX(new DataItem(ix.Centerline.ObjectId)));
        }

        [Fact]
        public void DynamicObjectsOfAnIntersection()
        {
            var dynamicOffset = new Alignment { AlignmentType = AlignmentType.Offset };
            dynamicOffset.OffsetAlignmentInfo.UpdateMode = AlignmentUpdateModeType.Dynamic;

            // A curb return alignment with default settings is expected to count as dynamic.
            Assert.True(IntersectionUtil.IsDynamicCurbReturnAlignment(new Alignment { AlignmentType = AlignmentType.CurbReturn }));
            Assert.True(IntersectionUtil.IsDynamicOffsetAlignment(dynamicOffset));
            Assert.True(IntersectionUtil.IsDynamicCurbReturnProfile(new Profile { ProfileType = ProfileType.CurbReturnBC, UpdateMode = ProfileUpdateType.Dynamic }));
            Assert.True(IntersectionUtil.IsDynamicOffsetProfile(new Profile { ProfileType = ProfileType.Offset, UpdateMode = ProfileUpdateType.Dynamic }));
            // Default update modes are Static for both alignments and profiles, so these are not
            // dynamic.
            Assert.False(IntersectionUtil.IsDynamicOffsetAlignment(new Alignment { AlignmentType = AlignmentType.Offset }));
            Assert.False(IntersectionUtil.IsDynamicCurbReturnProfile(new Profile { ProfileType = ProfileType.CurbReturnBC }));
        }

        [Fact]
        public void IntersectionLookups()
        {
            var ix = new IxDrawing(drawing);
            Alignment curbReturn = ix.CurbReturnAlignment, offset = ix.OffsetAlignment;
            Profile curbReturnProfile = ix.CurbReturnProfile, offsetProfile = ix.OffsetProfile;
            Corridor corridor = ix.Corridor;

            Assert.True(IntersectionUtil.IsIXCorridor(corridor));
            Assert.True(IntersectionUtil.IsIXCRAlignment(curbReturn));
            Assert.True(IntersectionUtil.IsIXCRProfile(curbReturnProfile));
            // The offset alignment and offset profile appear only in the first intersection's
            // road, so each count is 1 and the out argument names ix.First.
            Assert.Equal(1, IntersectionUtil.NumOffsetBelongsToIX(offset));
            Assert.Equal(1, IntersectionUtil.NumOffsetBelongsToIX(offsetProfile));
            Assert.Equal(1, IntersectionUtil.NumOffsetBelongsToIX(offset, out ObjectId byAlignment));
            Assert.Equal(1, IntersectionUtil.NumOffsetBelongsToIX(offsetProfile, out ObjectId byProfile));
            Assert.Equal(ix.First, byAlignment);
            Assert.Equal(ix.First, byProfile);
            // Curb return lookups land on ix.Second, which holds the region.
            Assert.Equal(ix.Second, IntersectionUtil.IXIdFromCurbReturnAlignment(curbReturn));
            Assert.Equal(ix.First, IntersectionUtil.AlignmentIXId(offset));
            Assert.Equal(ix.Second, IntersectionUtil.IXIdFromCurbReturnProfile(curbReturnProfile));
            Assert.Equal(ix.First, IntersectionUtil.ProfileIXId(offsetProfile));
            Assert.Equal(ix.First, IntersectionUtil.CorridorIXId(corridor.ObjectId));
            // Only the first intersection names the corridor; the second leaves CorridorId at
            // Null.
            Assert.Equal(1, IntersectionUtil.NumIXsInCorridor(corridor));
        }
    }
}
