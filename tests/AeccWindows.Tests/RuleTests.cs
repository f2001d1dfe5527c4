/*
 * Exercises the context rules in ContextRuleHelpers and the intersection lookups in
 * IntersectionUtil against a Drawing fixture built in memory. Each test adds objects to the
 * drawing, gets their ObjectIds back, and then either wraps them in selections with Drawing.Select
 * or marks them as picked with drawing.Pick before calling a rule. IxDrawing builds a ready-made
 * intersection setup whose centerline, offset and curb-return alignments, profiles and corridor
 * several tests share. Most assertions pin down edge answers: null ids, empty selections, a
 * missing active document, item order, and objects of the wrong kind.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Windows.Data;
using Autodesk.Civil.DatabaseServices;
using Xunit;

namespace Autodesk.Civil.Windows.Tests
{
    /// <summary>
    /// The rules, branches and error paths that the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// xUnit builds a new RuleTests instance for every test, so each test starts with its own
        /// Drawing and no ids leak between tests.
        /// </summary>
        private readonly Drawing drawing = new Drawing();

        /// <summary>
        /// A LabelGroup id passes IsDerivedFrom&lt;LabelGroup&gt; and a plain Label id does not, so
        /// the rule goes by the object's actual type.
        /// </summary>
        [Fact]
        public void IsDerivedFromCountsLabelGroupExactly()
        {
            ObjectId label = drawing.Add(new Label());
            ObjectId group = drawing.Add(new LabelGroup());

            Assert.True(ContextRuleHelpers.IsDerivedFrom<LabelGroup>(group));
            Assert.False(ContextRuleHelpers.IsDerivedFrom<LabelGroup>(label));
        }

        /// <summary>
        /// Clearing MdiActiveDocument after objects are added and picked shows the answer each
        /// check falls back to when there is no document.
        /// </summary>
        [Fact]
        public void WithoutAnActiveDrawingTheChecksGiveTheirStartingAnswers()
        {
            ObjectId alignment = drawing.Add(new Alignment());
            ObjectId line = drawing.Add(new MassHaulLine());
            drawing.Pick(line, drawing.Add(new MassHaulView { MassHaulLineId = line }));
            // The objects and the picked line/view pair still exist in the drawing, yet every call
            // below runs with no active document.
            AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument = null;

            Assert.False(ContextRuleHelpers.HasActiveDocument() || ContextRuleHelpers.HasActiveDatabase()
                || ContextRuleHelpers.HasActiveEditor() || ContextRuleHelpers.HasTransactionManager());
            Assert.Null(ContextRuleHelpers.GetActiveDatabase());
            Assert.Null(ContextRuleHelpers.GetActiveEditor());
            Assert.False(ContextRuleHelpers.IsCorridorSectionEditorCommandActive() || ContextRuleHelpers.IsDriveCommandActive()
                || ContextRuleHelpers.IsPressurePlanLayoutModeActive() || ContextRuleHelpers.IsPressureProfileLayoutModeActive());
            // With no document, the Mgd ContainsOnly checks answer true even though the alignment
            // is not a Profile.
            Assert.True(ContextRuleHelpers.ContainsOnlyWithDerivedClassMgd(Drawing.Select(alignment), typeof(Profile)));
            Assert.True(ContextRuleHelpers.ContainsOnlyWithoutDerivedClassMgd(Drawing.Select(alignment), typeof(Profile)));
            Assert.False(ContextRuleHelpers.IsFromPolyline(new DataItem(alignment)) || ContextRuleHelpers.HasParentAssembly(new DataItem(alignment)));
            // This stays false even though a matching mass haul line and view were picked above,
            // while IsSectionInTheView below falls back to true.
            Assert.False(ContextRuleHelpers.IsMHLinthisMHV());
            Assert.True(ContextRuleHelpers.IsSectionInTheView());
            Assert.False(ContextRuleHelpers.ContainsOnlyProfileProjectionEnts() || ContextRuleHelpers.ContainsOnlySectionProjectionEnts());
        }

        /// <summary>
        /// A null id is skipped rather than failing a rule, but an empty selection gets a fixed
        /// answer that differs from rule to rule.
        /// </summary>
        [Fact]
        public void NullIdsAndEmptySelections()
        {
            ObjectId centerline = drawing.Add(new Alignment());
            ObjectId sampleLine = drawing.Add(new SampleLine());
            ObjectId view = drawing.Add(new ProfileView());
            var empty = new Selection();

            // The null id in front of the alignment is passed over, so the selection still counts
            // as containing only Alignments.
            Assert.True(ContextRuleHelpers.ContainsOnlyWithDerivedClass(Drawing.Select(ObjectId.Null, centerline), typeof(Alignment)));
            Assert.True(ContextRuleHelpers.ContainsOnlyWithoutDerivedClassMgd(Drawing.Select(ObjectId.Null, centerline), typeof(Alignment)));
            // An empty selection fails this check, but IsCenterLineAlignment and IsSLinSLG below
            // answer true for the same empty selection.
            Assert.False(ContextRuleHelpers.ContainsOnlyWithDerivedClass(empty, typeof(Alignment)));
            // With no type given, the check answers false even for a one-alignment selection.
            Assert.False(ContextRuleHelpers.ContainsOnlyWithDerivedClass(Drawing.Select(centerline)));
            // A trailing null id after an alignment turns IsCenterLineAlignment false.
            Assert.False(ContextRuleHelpers.IsCenterLineAlignment(Drawing.Select(centerline, ObjectId.Null)));
            Assert.True(ContextRuleHelpers.IsCenterLineAlignment(empty));
            Assert.False(ContextRuleHelpers.IsSLinSLG(Drawing.Select(sampleLine, ObjectId.Null)));
            // A sample line paired with an alignment fails as well as one paired with a null id.
            Assert.False(ContextRuleHelpers.IsSLinSLG(Drawing.Select(sampleLine, centerline)));
            Assert.True(ContextRuleHelpers.IsSLinSLG(empty));
            // A selection holding only a null id is not "only labels", yet
            // ContainsOnlyReferenceEnts below answers true for the same kind of selection.
            Assert.False(ContextRuleHelpers.ContainsOnlyLabels(Drawing.Select(ObjectId.Null)));
            Assert.True(ContextRuleHelpers.IsInSameView(Drawing.Select(ObjectId.Null, view)));
            Assert.True(ContextRuleHelpers.IsInSameVFG(Drawing.Select(centerline, ObjectId.Null)));
            Assert.True(ContextRuleHelpers.ContainsOnlyReferenceEnts(Drawing.Select(ObjectId.Null)));
            // NumBelongsToIX on a null id returns 0 instead of failing.
            Assert.Equal(0, ContextRuleHelpers.NumBelongsToIX(new DataItem(ObjectId.Null)));
            Assert.False(ContextRuleHelpers.ContainsOnlyWithoutDerivedClass(empty, typeof(Alignment))
                || ContextRuleHelpers.ContainsOnlyWithDerivedClassMgd(empty, typeof(Alignment))
                || ContextRuleHelpers.ContainsOnlyWithoutDerivedClassMgd(empty, typeof(Alignment)));
            // Both network finders return ObjectId.Null for an empty collection.
            Assert.True(ContextRuleHelpers.FindCommonNetwork(new ObjectIdCollection()).IsNull);
            Assert.True(ContextRuleHelpers.FindCommonPressureNetwork(new ObjectIdCollection()).IsNull);
        }

        /// <summary>
        /// Checks that RibbonTransaction and the helpers that read objects leave the transaction
        /// count as they found it.
        /// </summary>
        [Fact]
        public void RibbonTransactionLeavesATopTransactionItReusesOpen()
        {
            TransactionManager tm = drawing.Document.Database.TransactionManager;
            // With a caller's transaction already open, disposing a RibbonTransaction built over
            // it with true leaves exactly that one transaction active.
            Transaction top = tm.StartOpenCloseTransaction();
            new ContextRuleHelpers.RibbonTransaction(top, true).Dispose();
            Assert.Equal(1, tm.NumberOfActiveTransactions);
            // The test closes its own top transaction, so the count below starts from zero.
            top.Dispose();

            var ix = new IxDrawing(drawing);
            ContextRuleHelpers.NumBelongsToIX(new DataItem(ix.SharedOffsetAlignment.ObjectId));
            ContextRuleHelpers.IsInSameNetwork(Drawing.Select(drawing.Add(new Interference()), drawing.Add(new Part())));
            // After the intersection lookup and the network check have read objects, no
            // transaction is left open.
            Assert.Equal(0, tm.NumberOfActiveTransactions);
        }

        /// <summary>
        /// Every pairing below answers false: two subassemblies of one assembly with or without the
        /// parent, mixed assemblies, the parent alone, and a loose subassembly or an alignment in
        /// the mix.
        /// </summary>
        [Fact]
        public void SubassembliesOfOneAssemblyWithAndWithoutTheParentSelected()
        {
            ObjectId a = drawing.Add(new Assembly()), b = drawing.Add(new Assembly());
            ObjectId subA1 = drawing.Add(new Subassembly { AssemblyId = a });
            ObjectId subA2 = drawing.Add(new Subassembly { AssemblyId = a });
            ObjectId subB = drawing.Add(new Subassembly { AssemblyId = b });
            // This subassembly is given no AssemblyId.
            ObjectId loose = drawing.Add(new Subassembly());

            Assert.False(ContextRuleHelpers.ContainsSubassembliesOfSameAssembly(Drawing.Select(subA1, subA2), true));
            Assert.False(ContextRuleHelpers.ContainsSubassembliesOfSameAssembly(Drawing.Select(subA1, subA2, a), false));
            Assert.False(ContextRuleHelpers.ContainsSubassembliesOfSameAssembly(Drawing.Select(subA1, subA2, b), true));
            Assert.False(ContextRuleHelpers.ContainsSubassembliesOfSameAssembly(Drawing.Select(subA1, subB), false));
            Assert.False(ContextRuleHelpers.ContainsSubassembliesOfSameAssembly(Drawing.Select(subA1, a, b), true));
            Assert.False(ContextRuleHelpers.ContainsSubassembliesOfSameAssembly(Drawing.Select(a), true));
            Assert.False(ContextRuleHelpers.ContainsSubassembliesOfSameAssembly(Drawing.Select(subA1, loose), false));
            Assert.False(ContextRuleHelpers.ContainsSubassembliesOfSameAssembly(Drawing.Select(subA1, drawing.Add(new Alignment())), false));
            // Without an AssemblyId the subassembly has no parent assembly and is not reported as
            // coming from a polyline.
            Assert.False(ContextRuleHelpers.HasParentAssembly(new DataItem(loose)));
            Assert.False(ContextRuleHelpers.IsFromPolyline(new DataItem(loose)));
        }

        [Fact]
        public void ViewFrameGroupsOfASelection()
        {
            ObjectId vfg1 = drawing.Add(new ViewFrameGroup()), vfg2 = drawing.Add(new ViewFrameGroup());
            ObjectId frame = drawing.Add(new ViewFrame { GroupId = vfg1 });
            ObjectId other = drawing.Add(new Alignment());

            // Two separate view frame groups are not in the same group.
            Assert.False(ContextRuleHelpers.IsInSameVFG(Drawing.Select(vfg1, vfg2)));
            // A frame followed by an unrelated alignment passes, but the reverse order on the next
            // line fails, so item order changes the answer.
            Assert.True(ContextRuleHelpers.IsInSameVFG(Drawing.Select(frame, other)));
            Assert.False(ContextRuleHelpers.IsInSameVFG(Drawing.Select(other, frame)));
        }

        /// <summary>
        /// FindCommonNetwork resolves each item to its network, and IsInSameNetwork compares parts
        /// across networks.
        /// </summary>
        [Fact]
        public void CommonPipeNetwork()
        {
            ObjectId net1 = drawing.Add(new DBObject()), net2 = drawing.Add(new DBObject());
            // An interference refers to two networks; twin refers to the same pair.
            ObjectId interference = drawing.Add(new Interference { Network1Id = net1, Network2Id = net2 });
            ObjectId twin = drawing.Add(new Interference { Network1Id = net1, Network2Id = net2 });
            ObjectId part2 = drawing.Add(new Part { NetworkId = net2 });
            // A profile view part reaches its network through ModelPartId, here a model part in
            // net1.
            ObjectId pvPart1 = drawing.Add(new ProfileViewPart { ModelPartId = drawing.Add(new Part { NetworkId = net1 }) });
            ObjectId other = drawing.Add(new Alignment());
            ObjectId inNet1Only = drawing.Add(new Interference { Network1Id = net1 });

            // Two interferences joining net1 and net2 yield net1, the first network they share.
            Assert.Equal(net1, ContextRuleHelpers.FindCommonNetwork(new ObjectIdCollection(new[] { interference, twin })));
            // A part in net2 and an interference touching only net1 share no network, so the
            // result is null.
            Assert.True(ContextRuleHelpers.FindCommonNetwork(new ObjectIdCollection(new[] { part2, inNet1Only })).IsNull);
            Assert.Equal(net2, ContextRuleHelpers.FindCommonNetwork(new ObjectIdCollection(new[] { interference, part2 })));
            // A lone interference returns its own id, not one of its networks.
            Assert.Equal(interference, ContextRuleHelpers.FindCommonNetwork(new ObjectIdCollection(new[] { interference })));
            Assert.Equal(net1, ContextRuleHelpers.FindCommonNetwork(new ObjectIdCollection(new[] { pvPart1 })));
            Assert.Equal(net2, ContextRuleHelpers.FindCommonNetwork(new ObjectIdCollection(new[] { part2 })));
            // An alignment next to part2 does not change the answer; contrast
            // FindCommonPressureNetwork, where a foreign object gives null.
            Assert.Equal(net2, ContextRuleHelpers.FindCommonNetwork(new ObjectIdCollection(new[] { part2, other })));
            // Parts in different networks fail in either order, as does a selection starting with
            // a non-part.
            Assert.False(ContextRuleHelpers.IsInSameNetwork(Drawing.Select(part2, pvPart1)));
            Assert.False(ContextRuleHelpers.IsInSameNetwork(Drawing.Select(pvPart1, part2)));
            Assert.False(ContextRuleHelpers.IsInSameNetwork(Drawing.Select(other, part2)));
        }

        [Fact]
        public void CommonPressureNetworkRejectsEveryOtherObject()
        {
            ObjectId net = drawing.Add(new DBObject());
            ObjectId part = drawing.Add(new PressurePart { NetworkId = net });
            ObjectId pvPart = drawing.Add(new ProfileViewPressurePart { ModelPartId = part });

            // A profile view pressure part resolves through its model part to the same network as
            // the part itself.
            Assert.Equal(net, ContextRuleHelpers.FindCommonPressureNetwork(new ObjectIdCollection(new[] { pvPart })));
            Assert.Equal(net, ContextRuleHelpers.FindCommonPressureNetwork(new ObjectIdCollection(new[] { part })));
            // Any object that is not a pressure part makes the common pressure network null.
            Assert.True(ContextRuleHelpers.FindCommonPressureNetwork(new ObjectIdCollection(new[] { part, drawing.Add(new Alignment()) })).IsNull);
            ObjectId otherPvPart = drawing.Add(new ProfileViewPressurePart { ModelPartId = drawing.Add(new PressurePart { NetworkId = drawing.Add(new DBObject()) }) });
            // Pressure parts of two different networks fail in either order.
            Assert.False(ContextRuleHelpers.IsInSamePressureNetwork(Drawing.Select(part, otherPvPart)));
            Assert.False(ContextRuleHelpers.IsInSamePressureNetwork(Drawing.Select(otherPvPart, part)));
        }

        /// <summary>
        /// Counts how many intersections an alignment, corridor or profile belongs to in the
        /// IxDrawing setup.
        /// </summary>
        [Fact]
        public void IntersectionCounts()
        {
            var ix = new IxDrawing(drawing);
            // A curb-return alignment added outside the intersection setup.
            ObjectId strayCurbReturn = drawing.Add(new Alignment { AlignmentType = AlignmentType.CurbReturn });

            // The shared offset alignment belongs to two intersections.
            Assert.Equal(2, ContextRuleHelpers.NumBelongsToIX(new DataItem(ix.SharedOffsetAlignment.ObjectId)));
            // The out value is the last intersection found, ix.Second, and AlignmentIXId returns
            // that same intersection.
            Assert.Equal(2, IntersectionUtil.NumOffsetBelongsToIX(ix.SharedOffsetAlignment, out ObjectId last));
            Assert.Equal(ix.Second, last);
            Assert.Equal(ix.Second, IntersectionUtil.AlignmentIXId(ix.SharedOffsetAlignment));
            // The corridor is counted in one intersection.
            Assert.Equal(1, ContextRuleHelpers.NumBelongsToIX(new DataItem(ix.Corridor.ObjectId)));
            // A curb-return alignment tied to no intersection counts 0, as do a profile and a
            // sample line outside the setup.
            Assert.Equal(0, ContextRuleHelpers.NumBelongsToIX(new DataItem(strayCurbReturn)));
            Assert.Equal(0, ContextRuleHelpers.NumBelongsToIX(new DataItem(drawing.Add(new Profile()))));
            Assert.Equal(0, ContextRuleHelpers.NumBelongsToIX(new DataItem(drawing.Add(new SampleLine()))));
        }

        [Fact]
        public void BothFilesSeeOneProfileAsTheSameKind()
        {
            var ix = new IxDrawing(drawing);

            // The curb-return profile resolves to ix.Second through IntersectionUtil, while
            // ContextRuleHelpers counts the offset profile in one intersection.
            Assert.Equal(ix.Second, IntersectionUtil.ProfileIXId(ix.CurbReturnProfile));
            Assert.Equal(1, ContextRuleHelpers.NumBelongsToIX(new DataItem(ix.OffsetProfile.ObjectId)));
        }

        [Fact]
        public void IntersectionLookupsThatFindNothing()
        {
            var ix = new IxDrawing(drawing);
            // A corridor added to the drawing but not made part of any intersection.
            var stray = new Corridor();
            drawing.Add(stray);

            // The stray corridor and null are both rejected, and both count zero intersections.
            Assert.False(IntersectionUtil.IsIXCorridor(stray) || IntersectionUtil.IsIXCorridor(null));
            Assert.Equal(0, IntersectionUtil.NumIXsInCorridor(stray) + IntersectionUtil.NumIXsInCorridor(null));
            Assert.True(IntersectionUtil.CorridorIXId(stray.ObjectId).IsNull);
            // The centerline is not a curb-return alignment and the offset profile is not a
            // curb-return profile.
            Assert.False(IntersectionUtil.IsIXCRAlignment(ix.Centerline) || IntersectionUtil.IsIXCRProfile(ix.OffsetProfile));
            Assert.Equal(0, IntersectionUtil.NumOffsetBelongsToIX(ix.Centerline) + IntersectionUtil.NumOffsetBelongsToIX(ix.CurbReturnProfile));
            Assert.True(IntersectionUtil.AlignmentIXId(ix.Centerline).IsNull);
            Assert.True(IntersectionUtil.AlignmentIXId(null).IsNull);
            // A profile never added to the drawing has no intersection id.
            Assert.True(IntersectionUtil.ProfileIXId(new Profile()).IsNull);
            // Passing an offset alignment where a curb-return alignment is expected gives a null
            // id.
            Assert.True(IntersectionUtil.IXIdFromCurbReturnAlignment(ix.OffsetAlignment).IsNull);
        }

        /// <summary>
        /// The dynamic checks need the right alignment or profile kind together with Dynamic update
        /// mode.
        /// </summary>
        [Fact]
        public void DynamicRulesNeedBothTheKindAndTheMode()
        {
            var dynamicCenterline = new Alignment();
            // A plain alignment with Dynamic update mode still fails both the offset and
            // curb-return checks.
            dynamicCenterline.OffsetAlignmentInfo.UpdateMode = AlignmentUpdateModeType.Dynamic;

            Assert.False(IntersectionUtil.IsDynamicOffsetAlignment(dynamicCenterline));
            Assert.False(IntersectionUtil.IsDynamicCurbReturnAlignment(dynamicCenterline));
            // An offset profile without Dynamic mode fails, and so does a Dynamic profile that is
            // not of the Offset type.
            Assert.False(IntersectionUtil.IsDynamicOffsetProfile(new Profile { ProfileType = ProfileType.Offset }));
            Assert.False(IntersectionUtil.IsDynamicOffsetProfile(new Profile { UpdateMode = ProfileUpdateType.Dynamic }));
            // Every dynamic check answers false for null.
            Assert.False(IntersectionUtil.IsDynamicCurbReturnAlignment(null) || IntersectionUtil.IsDynamicOffsetAlignment(null)
                || IntersectionUtil.IsDynamicCurbReturnProfile(null) || IntersectionUtil.IsDynamicOffsetProfile(null));
        }

        [Fact]
        public void LabelsAndViews()
        {
            ObjectId label1 = drawing.Add(new Label()), label2 = drawing.Add(new Label());

            // One DataItem carrying two label ids is not counted as only labels.
            Assert.False(ContextRuleHelpers.ContainsOnlyLabels(new Selection { new DataItem(label1, label2) }));
            // A single label is not reported as being in the same view.
            Assert.False(ContextRuleHelpers.IsInSameView(Drawing.Select(label1)));
        }

        /// <summary>
        /// A picked mass haul line and view, or a section and section view, must be exactly two
        /// items that belong together; their order does not matter.
        /// </summary>
        [Fact]
        public void PickedPairsMatchInEitherOrderAndOnlyInPairs()
        {
            ObjectId line = drawing.Add(new MassHaulLine());
            ObjectId view = drawing.Add(new MassHaulView { MassHaulLineId = line });
            ObjectId otherView = drawing.Add(new MassHaulView { MassHaulLineId = drawing.Add(new MassHaulLine()) });
            ObjectId sampleLine = drawing.Add(new SampleLine());
            ObjectId section = drawing.Add(new Section { SampleLineId = sampleLine });
            ObjectId sectionView = drawing.Add(new SectionView { ParentEntityId = sampleLine });
            ObjectId otherSectionView = drawing.Add(new SectionView { ParentEntityId = drawing.Add(new SampleLine()) });

            // With nothing picked both checks are false, unlike the no-document case earlier where
            // IsSectionInTheView was true.
            Assert.False(ContextRuleHelpers.IsMHLinthisMHV() || ContextRuleHelpers.IsSectionInTheView());
            // The view is picked before its line and still matches.
            drawing.Pick(view, line);
            Assert.True(ContextRuleHelpers.IsMHLinthisMHV());
            // A line with a view built on another line does not match.
            drawing.Pick(line, otherView);
            Assert.False(ContextRuleHelpers.IsMHLinthisMHV());
            // Three picks fail even though they hold a matching line and view.
            drawing.Pick(line, view, line);
            Assert.False(ContextRuleHelpers.IsMHLinthisMHV() || ContextRuleHelpers.IsSectionInTheView());
            drawing.Pick(section, sectionView);
            Assert.True(ContextRuleHelpers.IsSectionInTheView());
            // A section with a section view whose parent is a different sample line does not
            // match.
            drawing.Pick(otherSectionView, section);
            Assert.False(ContextRuleHelpers.IsSectionInTheView());
            // A section view picked with a mass haul line is not a section in its view.
            drawing.Pick(sectionView, line);
            Assert.False(ContextRuleHelpers.IsSectionInTheView());
        }

        [Fact]
        public void PressurePartsAreJudgedAsReferenceSubObjects()
        {
            // A pressure part flagged as a reference object.
            ObjectId partOfReferencedNetwork = drawing.Add(new PressurePart { IsReferenceObject = true });
            ObjectId reference = drawing.Add(new Alignment { IsReferenceObject = true });

            // The flagged pressure part still makes the selection fail, so pressure parts are not
            // judged by their own reference flag.
            Assert.False(ContextRuleHelpers.ContainsOnlyReferenceEnts(Drawing.Select(reference, partOfReferencedNetwork)));
            // A plain DBObject next to a reference alignment keeps the answer true, so objects of
            // other kinds are passed over.
            Assert.True(ContextRuleHelpers.ContainsOnlyReferenceEnts(Drawing.Select(reference, drawing.Add(new DBObject()))));
        }

        [Fact]
        public void ItemsThatAreNotOfTheKindAreSkipped()
        {
            ObjectId alignment = drawing.Add(new Alignment());
            ObjectId survey = drawing.Add(new CogoPoint { IsSurveyPoint = true });

            // One survey point among other items is enough for IsSurveyPoint; an alignment alone
            // is not.
            Assert.True(ContextRuleHelpers.IsSurveyPoint(Drawing.Select(alignment, survey)));
            Assert.False(ContextRuleHelpers.IsSurveyPoint(Drawing.Select(alignment)));
            // An entry that is not a DataItem, in either position, leaves HasMoreThanOneTypes
            // false.
            Assert.False(ContextRuleHelpers.HasMoreThanOneTypes(new Selection { "not a data item", new DataItem(alignment) }));
            Assert.False(ContextRuleHelpers.HasMoreThanOneTypes(new Selection { new DataItem(alignment), "not a data item" }));
        }

        [Fact]
        public void ProjectionNeedsAMarkerOfTheView()
        {
            var view = new ProfileView();
            // The profile view records marker 7 as a projection marker.
            view.ProjectionMarkers.Add((System.IntPtr)7);
            ObjectId pv = drawing.Add(view);

            // The same view is picked twice, at marker 7 and at marker 9, which the view does not
            // hold; the check answers false.
            drawing.Document.Editor.SetImpliedSelection(new SelectedObject(pv, (System.IntPtr)7), new SelectedObject(pv, (System.IntPtr)9));
            Assert.False(ContextRuleHelpers.ContainsOnlyProfileProjectionEnts());
            // A profile view is not reported as a point cloud.
            Assert.False(ContextRuleHelpers.IsC3DPointCloud(new DataItem(pv)));
        }
    }
}
