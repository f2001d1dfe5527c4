/*
 * Decides whether context-dependent ribbon rules apply by inspecting the active drawing and either
 * a ribbon Selection or the editor's pre-selected (implied) set. Most checks first confirm an
 * active document, database or transaction manager through the Has* helpers. They then open
 * objects read-only inside a RibbonTransaction from StartRibbonTransaction, which commits and
 * disposes its open-close transaction when the using block ends. Class tests go through
 * IsDerivedFrom, which reads the runtime class stored on an ObjectId without opening the object.
 * Property checks open each item and compare ids such as parent groups, assemblies, views or
 * networks. The network helpers copy a Selection into an ObjectIdCollection and look for one
 * network that every item shares.
 */
using Autodesk.Windows;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;   
using Autodesk.AutoCAD.DatabaseServices;   
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.Windows.Data;

namespace Autodesk.Civil.Windows
{
    /// <summary>
    /// Has only static members plus the nested RibbonTransaction and keeps no fields of its own, so
    /// each predicate reads the current active document afresh on every call.
    /// </summary>
    public class ContextRuleHelpers
    {

        /// <summary>
        /// Wraps a Transaction and forwards the GetObject overloads to it. On Dispose it commits
        /// and disposes the wrapped transaction, unless it was told the transaction is a reused top
        /// transaction that someone else owns.
        /// </summary>
        public class RibbonTransaction : System.IDisposable
        {
            /// <summary>
            /// Guard flag that turns a second Dispose call, or the finalizer after an explicit
            /// Dispose, into a no-op.
            /// </summary>
            protected bool disposed = false;
            /// <summary>
            /// The wrapped transaction, set to null on dispose, so GetObject must not be called on
            /// a disposed wrapper.
            /// </summary>
            Transaction innerTrans;
            /// <summary>
            /// When true, Dispose leaves the wrapped transaction open, because ending it is the
            /// owner's job; StartRibbonTransaction passes false, so its wrappers own their
            /// transaction.
            /// </summary>
            bool reusingTopTrans;

            /// <summary>
            /// Stores both arguments as given; with reusingTopTrans false the wrapper takes
            /// ownership and will commit and dispose innerTrans.
            /// </summary>
            public RibbonTransaction(Transaction innerTrans, bool reusingTopTrans)
            {
                this.innerTrans = innerTrans;
                this.reusingTopTrans = reusingTopTrans;
            }

            /// <summary>
            /// Convenience overload that opens the object read-only, which is the mode every caller
            /// in this class uses.
            /// </summary>
            public DBObject GetObject(ObjectId id)
            {
                return innerTrans.GetObject(id, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead);
            }

            public DBObject GetObject(ObjectId id, OpenMode openMode)
            {
                return innerTrans.GetObject(id, openMode);
            }

            /// <summary>
            /// openErased is passed through and controls whether an erased object may still be
            /// opened.
            /// </summary>
            public DBObject GetObject(ObjectId id, OpenMode openMode, bool openErased)
            {
                return innerTrans.GetObject(id, openMode, openErased);
            }

            /// <summary>
            /// forceOpenOnLockedLayer is passed through so objects on locked layers can be opened;
            /// ContainsOnlyReferenceEnts relies on this overload.
            /// </summary>
            public DBObject GetObject(ObjectId id, OpenMode openMode, bool openErased, bool forceOpenOnLockedLayer)
            {
                return innerTrans.GetObject(id, openMode, openErased, forceOpenOnLockedLayer);
            }
            /// <summary>
            /// Standard dispose entry point; SuppressFinalize is called because after Dispose(true)
            /// the finalizer would have nothing left to do.
            /// </summary>
            public void Dispose()
            {
                Dispose(true);
                System.GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Does the cleanup once, guarded by disposed. Only the explicit Dispose path
            /// (disposing true) touches the wrapped transaction, following the standard pattern in
            /// which a finalizer must not call into other managed objects.
            /// </summary>
            protected void Dispose(bool disposing)
            {
                if (!disposed)
                {
                    if (disposing)
                    {
                        // A reused top transaction belongs to its owner, so it is neither
                        // committed nor disposed here.
                        if (!reusingTopTrans)
                        {
                            if (null != innerTrans)
                            {
                                // Commit comes before Dispose because disposing an AutoCAD
                                // transaction that was not committed aborts it.
                                innerTrans.Commit();
                                innerTrans.Dispose();
                            }
                        }
                    }

                    // Cleared on both the explicit and the finalizer path, so the wrapper no
                    // longer references the transaction.
                    innerTrans = null;
                    disposed = true;
                }
            }

            /// <summary>
            /// Reached only when Dispose was never called; it passes false, so the transaction is
            /// not committed from the finalizer thread.
            /// </summary>
            ~RibbonTransaction()
            {
                Dispose(false);
            }
        }


        /// <summary>
        /// MdiActiveDocument is null when no drawing is open, which makes this the base guard for
        /// the other Has* checks.
        /// </summary>
        public static bool HasActiveDocument()
        {
            // Check for active Document
            return null != GetActiveDocument();
        }

        /// <summary>
        /// Checks the document first so that GetActiveDatabase is only reached when a document
        /// exists.
        /// </summary>
        public static bool HasActiveDatabase()
        {
            // Check for active Document and active Database
            if (!HasActiveDocument())
                return false;

            return null != GetActiveDatabase();
        }

        /// <summary>
        /// Same pattern as HasActiveDatabase, applied to the document's Editor.
        /// </summary>
        public static bool HasActiveEditor()
        {
            // Check for active Document and active Editor
            if (!HasActiveDocument())
                return false;

            return null != GetActiveEditor();
        }

        /// <summary>
        /// Guard that most predicates call before StartRibbonTransaction, since
        /// StartRibbonTransaction dereferences the database and its TransactionManager without any
        /// null checks of its own.
        /// </summary>
        public static bool HasTransactionManager()
        {
            // Check for active Document and active TransactionManager
            if (!HasActiveDocument())
                return false;

            Database dwgDB = GetActiveDatabase();
            if (null == dwgDB || null == dwgDB.TransactionManager)
                return false;

            return true;
        }

        /// <summary>
        /// Reads the active document through the core Application class on each call, so the result
        /// follows document switches.
        /// </summary>
        public static Document GetActiveDocument()
        {
            return Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
        }

        /// <summary>
        /// Returns null instead of throwing when no document is active, so callers can test the
        /// result.
        /// </summary>
        public static Database GetActiveDatabase()
        {
            if (null == GetActiveDocument())
                return null;
            return GetActiveDocument().Database;
        }

        /// <summary>
        /// Returns null when no document is active.
        /// </summary>
        public static Editor GetActiveEditor()
        {
            if (null == GetActiveDocument())
                return null;
            return GetActiveDocument().Editor;
        }

        /// <summary>
        /// Callers must have checked HasTransactionManager first. It starts an open-close
        /// transaction and passes false, so the returned wrapper owns it and commits and disposes
        /// it when the caller's using block ends.
        /// </summary>
        public static RibbonTransaction StartRibbonTransaction()
        {
            Autodesk.AutoCAD.DatabaseServices.TransactionManager tm = GetActiveDatabase().TransactionManager;
            return new RibbonTransaction(tm.StartOpenCloseTransaction(), false);
        }

        /// <summary>
        /// Generic shortcut that resolves T to a System.Type and defers to the non-generic
        /// overload, including its LabelGroup special case.
        /// </summary>
        public static bool IsDerivedFrom<T>(ObjectId dbId)
        {
            return IsDerivedFrom(dbId, typeof(T));
        }

        /// <summary>
        /// Compares the RXClass recorded on the ObjectId against the class registered for the .NET
        /// type, so no transaction or open object is needed. Example: for a Label id, asking about
        /// LabelGroup returns false, and asking about Label returns true.
        /// </summary>
        public static bool IsDerivedFrom(ObjectId dbId, System.Type baseType)
        {
            if (baseType == typeof(LabelGroup))
            {
                // LabelGroup is the base class of Label, and its subclasses.
                // Since we want to test for *exact* LabelGroup, we need to exclude Label
                // and its subclasses.
                return dbId.ObjectClass.IsDerivedFrom(RXObject.GetClass(baseType))
                    && !dbId.ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(Label)));
            }

            // For every other type a match includes the type itself as well as any subclass.
            return dbId.ObjectClass.IsDerivedFrom(RXObject.GetClass(baseType));
        }

        /// <summary>
        /// True when the selection and the type list are non-empty and every item with a non-null
        /// id derives from at least one of the types. Items are cast straight to IDataItem, so each
        /// item must be one. Example: types {Alignment}, where the second item is a Profile, gives
        /// false at the second item.
        /// </summary>
        public static bool ContainsOnlyWithDerivedClass(Autodesk.AutoCAD.Windows.Data.Selection selection, params System.Type[] baseTypes)
        {
            // An empty selection or an empty type list gives false before the loop runs, even
            // though the loop itself would find no mismatch.
            bool bResult = selection.Count > 0 && baseTypes.Length > 0;

            foreach (var obj in selection)
            {
                ObjectId objId = ((IDataItem)obj).ObjectId;
                // Null ids are skipped and leave the result as it was, so a non-empty selection
                // made only of null ids yields true.
                if (!objId.IsNull)
                {
                    bool bDerivedFromAny = false;
                    foreach (System.Type baseType in baseTypes)
                    {
                        if (IsDerivedFrom(objId, baseType))
                        {
                            bDerivedFromAny = true;
                            break;
                        }
                    }

                    // The first item that matches none of the types decides the answer and ends
                    // the loop.
                    if (!bDerivedFromAny)
                    {
                        bResult = false;
                        break;
                    }
                }
            }

            return bResult;
        }

        /// <summary>
        /// Like ContainsOnlyWithDerivedClass, but the item's runtime class must equal one of the
        /// given classes exactly, so subclasses do not count. Null ids are skipped, and empty
        /// inputs give false.
        /// </summary>
        public static bool ContainsOnlyWithoutDerivedClass(Autodesk.AutoCAD.Windows.Data.Selection selection, params System.Type[] types)
        {
            bool bResult = selection.Count > 0 && types.Length > 0;

            foreach (var obj in selection)
            {
                ObjectId objId = ((IDataItem)obj).ObjectId;
                if (!objId.IsNull)
                {
                    bool bMatchesAny = false;
                    foreach (System.Type type in types)
                    {
                        // Compares the RXClass of the id with the class registered for the type;
                        // unlike IsDerivedFrom there is no LabelGroup special case here.
                        if (objId.ObjectClass == RXObject.GetClass(type))
                        {
                            bMatchesAny = true;
                            break;
                        }
                    }
                    if (!bMatchesAny)
                    {
                        bResult = false;
                        break;
                    }
                }
            }

            return bResult;
        }

        /// <summary>
        /// Managed counterpart of ContainsOnlyWithDerivedClass that opens each object and tests its
        /// .NET type instead of its RXClass. Without a transaction manager the loop is skipped and
        /// the initial value is returned as it stands.
        /// </summary>
        public static bool ContainsOnlyWithDerivedClassMgd(Autodesk.AutoCAD.Windows.Data.Selection selection, params System.Type[] baseTypes)
        {
            bool bResult = selection.Count > 0 && baseTypes.Length > 0;

            if (HasTransactionManager())
            {
                using (RibbonTransaction tr = StartRibbonTransaction())
                {
                    foreach (var obj in selection)
                    {
                        ObjectId objId = ((IDataItem)obj).ObjectId;
                        if (!objId.IsNull)
                        {
                            System.Type objType = null;
                            // Opened read-only; a null result is skipped in the same way as a null
                            // id.
                            DBObject dbo = tr.GetObject(objId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead);
                            if (null != dbo)
                            {
                                objType = dbo.GetType();
                                bool bDerivedFromAny = false;
                                foreach (System.Type baseType in baseTypes)
                                {
                                    // The equality test is needed because Type.IsSubclassOf
                                    // returns false when a type is compared with itself.
                                    if (objType == baseType || objType.IsSubclassOf(baseType))
                                    {
                                        bDerivedFromAny = true;
                                        break;
                                    }
                                }

                                if (!bDerivedFromAny)
                                {
                                    bResult = false;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return bResult;
        }

        /// <summary>
        /// Managed counterpart of ContainsOnlyWithoutDerivedClass: the opened object's .NET type
        /// must equal one of the given types exactly. As in the derived variant, no transaction
        /// manager means no loop and the initial value is returned.
        /// </summary>
        public static bool ContainsOnlyWithoutDerivedClassMgd(Autodesk.AutoCAD.Windows.Data.Selection selection, params System.Type[] types)
        {
            bool bResult = selection.Count > 0 && types.Length > 0;

            if (HasTransactionManager())
            {
                using (RibbonTransaction tr = StartRibbonTransaction())
                {
                    foreach (var obj in selection)
                    {
                        ObjectId objId = ((IDataItem)obj).ObjectId;
                        if (!objId.IsNull)
                        {
                            System.Type objType = null;
                            DBObject dbo = tr.GetObject(objId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead);
                            if (null != dbo)
                            {
                                objType = dbo.GetType();
                                bool bMatchesAny = false;
                                foreach (System.Type type in types)
                                {
                                    // Exact type equality only, so an object whose type derives
                                    // from one of the listed types does not match.
                                    if (objType == type)
                                    {
                                        bMatchesAny = true;
                                        break;
                                    }
                                }
                                if (!bMatchesAny)
                                {
                                    bResult = false;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return bResult;
        }

        /// <summary>
        /// False when the ribbon control is not available or no tab has the given id; otherwise it
        /// reports the tab's IsVisible flag.
        /// </summary>
        public static bool IsTabVisible(string strTabId)
        {
            bool bIsVisible = false;

            RibbonControl rc = Autodesk.AutoCAD.Ribbon.RibbonServices.RibbonPaletteSet.RibbonControl;

            if (null != rc)
            {
                RibbonTab rt = rc.FindTab(strTabId);
                if (null != rt)
                {
                    bIsVisible = rt.IsVisible;
                }
            }

            return bIsVisible;
        }

        /// <summary>
        /// Both guards must pass before CivilApplication.ActiveDocument is read; with no drawing
        /// open the answer is false.
        /// </summary>
        public static bool IsCorridorSectionEditorCommandActive()
        {
            bool bActive = false;

            if (HasActiveDocument() && HasActiveDatabase())
            {
                bActive = CivilApplication.ActiveDocument.IsCorridorSectionViewActive;
            }

            return bActive;
        }

        #region  drive commands aren't context tab specific, but they're not always run against running views

        /// <summary>
        /// Reports the Civil document's IsDriveActive flag, or false when there is no active
        /// document or database.
        /// </summary>
        public static bool IsDriveCommandActive()
        {
            bool bActive = false;

            if (HasActiveDocument() && HasActiveDatabase())
            {
                bActive = CivilApplication.ActiveDocument.IsDriveActive;
            }

            return bActive;
        }
        #endregion

        #region PressurePipes related commands

        /// <summary>
        /// Asks the pressure pipes document extension whether plan layout mode is on; false without
        /// an active document and database.
        /// </summary>
        public static bool IsPressurePlanLayoutModeActive()
        {
            bool active = false;

            if (HasActiveDocument() && HasActiveDatabase())
            {
                active = CivilDocumentPressurePipesExtension.IsPressurePlanLayoutActive(CivilApplication.ActiveDocument);
            }

            return active;
        }

        /// <summary>
        /// Profile layout counterpart of IsPressurePlanLayoutModeActive, with the same guards.
        /// </summary>
        public static bool IsPressureProfileLayoutModeActive()
        {
            bool active = false;

            if (HasActiveDocument() && HasActiveDatabase())
            {
                active = CivilDocumentPressurePipesExtension.IsPressureProfileLayoutActive(CivilApplication.ActiveDocument);
            }

            return active;
        }

        #endregion  

        /// <summary>
        /// Starts true, so an empty selection, a missing transaction manager, items that are not
        /// IDataItem, null ids and objects that are not Civil entities all leave it true. Pressure
        /// parts must be reference sub-objects; every other Civil entity must be a reference
        /// object. The first entity that fails ends the loop with false.
        /// </summary>
        public static bool ContainsOnlyReferenceEnts(Autodesk.AutoCAD.Windows.Data.Selection selection)
        {
            bool bResult = true;

            if (HasTransactionManager())
            {
                using (RibbonTransaction tr = StartRibbonTransaction())
                {
                    foreach (var obj in selection)
                    {
                        IDataItem dataItem = obj as IDataItem;
                        if (dataItem != null)
                        {
                            ObjectId objId = dataItem.ObjectId;
                            if (objId != ObjectId.Null)
                            {
                                // Check for Reference ent
                                Autodesk.Civil.DatabaseServices.Entity ent = tr.GetObject(objId,
                                        Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead, false, true) as Autodesk.Civil.DatabaseServices.Entity;
                                // The open uses openErased false and forceOpenOnLockedLayer true,
                                // so items on locked layers can still be checked; the as-cast
                                // makes non-Civil entities null, and they are skipped.
                                if (ent != null)
                                {
                                    // Pressure parts are judged by IsReferenceSubObject instead of
                                    // IsReferenceObject.
                                    if (ent.GetRXClass().IsDerivedFrom(RXObject.GetClass(typeof(PressurePart))))
                                    {

                                        if (ent.IsReferenceSubObject)
                                        {
                                            // A pressure part that is a reference sub-object
                                            // passes, and the loop moves on to the next item.
                                            continue;
                                        }
                                        else
                                        {
                                            bResult = false;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // Any other Civil entity has to be a reference object
                                        // itself.
                                        if (!ent.IsReferenceObject)
                                        {
                                            bResult = false;
                                            break;
                                        }
                                    }
                                }

                            }

                        }
                    }
                }
            }

            return bResult;
        }

        /// <summary>
        /// Starts true and fails on the first alignment whose AlignmentType differs from alignType
        /// or on any null id; items that are not alignments pass. Example with Centerline:
        /// {centerline alignment, COGO point} gives true, and {centerline, offset alignment} gives
        /// false at the second item. An empty selection or no transaction manager gives true.
        /// </summary>
        private static bool IsSpecificAlignment(Autodesk.AutoCAD.Windows.Data.Selection selection, AlignmentType alignType)
        {
            bool bResult = true;

            if (HasTransactionManager())
            {
                using (RibbonTransaction tr = StartRibbonTransaction())
                {
                    foreach (var obj in selection)
                    {
                        ObjectId objId = ((IDataItem)obj).ObjectId;
                        if (objId != ObjectId.Null)
                        {
                            // The as-cast leaves align null for non-alignments, and those are not
                            // treated as a mismatch.
                            Alignment align = tr.GetObject(objId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Alignment;

                            if (align != null &&
                                align.AlignmentType != alignType)
                            {
                                bResult = false;
                                break;
                            }
                        }
                        else
                        {
                            bResult = false;
                            break;
                        }
                    }
                }
            }

            return bResult;
        }

        /// <summary>
        /// Each wrapper fixes one AlignmentType and inherits IsSpecificAlignment's rules, including
        /// true for a selection that holds no alignments.
        /// </summary>
        public static bool IsCenterLineAlignment(Autodesk.AutoCAD.Windows.Data.Selection selection)
        {
            return IsSpecificAlignment(selection, AlignmentType.Centerline);
        }

        public static bool IsOffsetAlignment(Autodesk.AutoCAD.Windows.Data.Selection selection)
        {
            return IsSpecificAlignment(selection, AlignmentType.Offset);
        }

        public static bool IsRailAlignment(Autodesk.AutoCAD.Windows.Data.Selection selection)
        {
            return IsSpecificAlignment(selection, AlignmentType.Rail);
        }

        public static bool IsCurbReturnAlignment(Autodesk.AutoCAD.Windows.Data.Selection selection)
        {
            return IsSpecificAlignment(selection, AlignmentType.CurbReturn);
        }

        /// <summary>
        /// Maps to AlignmentType.Utility.
        /// </summary>
        public static bool IsMiscAlignment(Autodesk.AutoCAD.Windows.Data.Selection selection)
        {
            return IsSpecificAlignment(selection, AlignmentType.Utility);
        }

        /// <summary>
        /// True only when the object opens as a Subassembly whose geometry generator mode is
        /// GenerateFromPositionOffset. Anything else, including an object that is not an IDataItem
        /// or no transaction manager, gives false.
        /// </summary>
        public static bool IsFromPolyline(object subassembly)
        {
            bool isFromPolyline = false;

            IDataItem dataItem = subassembly as IDataItem;
            if (dataItem != null && HasTransactionManager())
            {
                using (RibbonTransaction tr = StartRibbonTransaction())
                {
                    Subassembly subasm = tr.GetObject(dataItem.ObjectId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Subassembly;
                    if (subasm != null)
                    {
                        // Any exception raised while reading GeometryGenerator or its mode is
                        // swallowed, which leaves the result false.
                        try
                        {
                            isFromPolyline = (subasm.GeometryGenerator.GeometryGenerateMode ==
                                SubassemblyGeometryGenerateMode.GenerateFromPositionOffset);
                        }
                        catch
                        {

                        }
                    }
                }
            }
            
            return isFromPolyline;
        }

        /// <summary>
        /// True when the object opens as a Subassembly whose AssemblyId is not null; false for
        /// every other case, including no transaction manager.
        /// </summary>
        public static bool HasParentAssembly(object subassembly)
        {
            bool hasParentAssembly = false;

            IDataItem dataItem = subassembly as IDataItem;
            if (dataItem != null && HasTransactionManager())
            {
                using (RibbonTransaction tr = StartRibbonTransaction())
                {
                    Subassembly subasm = tr.GetObject(dataItem.ObjectId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Subassembly;
                    if (subasm != null)
                    {
                        hasParentAssembly = (subasm.AssemblyId != ObjectId.Null);
                    }
                }
            }

            return hasParentAssembly;
        }

        /// <summary>
        /// Accepts at most one Assembly plus subassemblies that share a single non-null parent
        /// assembly; any other class gives false straight away. With mustSelectParentAssembly
        /// false, the subassemblies must be selected without an assembly. With it true, the
        /// selected assembly must be their parent. Example: {A, S1 of A, S2 of A} gives true when
        /// parent selection is required and false otherwise.
        /// </summary>
        public static bool ContainsSubassembliesOfSameAssembly(Autodesk.AutoCAD.Windows.Data.Selection selection, bool mustSelectParentAssembly)
        {
            // assemblyId records the one selected Assembly; idSubAsm records the parent shared by
            // the subassemblies seen so far.
            ObjectId assemblyId = ObjectId.Null;
            ObjectId idSubAsm = ObjectId.Null;

            if (HasTransactionManager())
            {
                using (RibbonTransaction tr = StartRibbonTransaction())
                {
                    foreach (var obj in selection)
                    {
                        ObjectId objId = ((IDataItem)obj).ObjectId;
                        if (objId != ObjectId.Null)
                        {
                            // Class tests read the id's runtime class, so only subassemblies need
                            // to be opened inside the transaction.
                            if (IsDerivedFrom<Autodesk.Civil.DatabaseServices.Assembly>(objId))
                            {
                                if (assemblyId == ObjectId.Null)
                                    assemblyId = objId;
                                else
                                    return false;
                            }
                            else if (IsDerivedFrom<Subassembly>(objId))
                            {
                                Subassembly subasm = tr.GetObject(objId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Subassembly;
                                if (subasm == null)
                                    continue;

                                // A subassembly with no parent assembly makes the answer false.
                                if (subasm.AssemblyId == ObjectId.Null)
                                    return false;

                                // The first subassembly fixes the parent; a later one with a
                                // different parent gives false, for example {S1 of A, S2 of B}.
                                if (idSubAsm == ObjectId.Null)
                                    idSubAsm = subasm.AssemblyId;
                                else if (idSubAsm != subasm.AssemblyId)
                                    return false;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            if (!mustSelectParentAssembly)
            {
                // Needs at least one subassembly and no selected assembly; an empty selection or
                // no transaction manager leaves both ids null and gives false.
                return idSubAsm != ObjectId.Null && assemblyId == ObjectId.Null;
            }
            else
            {
                // With no assembly selected, assemblyId is null and cannot equal the non-null
                // parent, so the result is false.
                if (idSubAsm != ObjectId.Null)
                    return idSubAsm == assemblyId;
                else
                    return false;
            }
        }


        /// <summary>
        /// Check the pre-selected set to see if it is a mass haul line and a mass haul view
        /// in the same graph and the mass haul view is in the right direction with the 
        /// mass haul line.
        /// </summary>
        /// <returns>true for yes, false for no</returns>
        public static bool IsMHLinthisMHV()
        {
            // Reads the editor's implied selection instead of a ribbon Selection. It requires
            // exactly two objects, one MassHaulView and one MassHaulLine in either order, where
            // the view's MassHaulLineId is that line; every other case gives false.
            bool isMHLinthisMHV = false;
            if (!HasActiveEditor())
                return isMHLinthisMHV;

            Editor ed = GetActiveEditor();
            PromptSelectionResult res = ed.SelectImplied();
            if (res.Status == PromptStatus.OK)
            {
                SelectionSet set = res.Value;
                // Any count other than two gives false without opening anything.
                if (set.Count != 2)
                    isMHLinthisMHV = false;
                else if (HasTransactionManager())
                {
                    using (RibbonTransaction tr = StartRibbonTransaction())
                    {
                        ObjectId lineId = ObjectId.Null;
                        ObjectId viewId = ObjectId.Null;
                        // Both orders are tried with class tests, so the pre-selection order does
                        // not matter.
                        if (IsDerivedFrom<MassHaulView>(set[0].ObjectId) &&
                            IsDerivedFrom<MassHaulLine>(set[1].ObjectId))
                        {
                            viewId = set[0].ObjectId;
                            lineId = set[1].ObjectId;
                        }
                        else if (IsDerivedFrom<MassHaulView>(set[1].ObjectId) &&
                            IsDerivedFrom<MassHaulLine>(set[0].ObjectId))
                        {
                            viewId = set[1].ObjectId;
                            lineId = set[0].ObjectId;
                        }

                        // If neither pairing matched, both ids are still null and the result stays
                        // false.
                        if (!lineId.IsNull && !viewId.IsNull)
                        {
                            MassHaulView mhView = tr.GetObject(viewId,
                                Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as MassHaulView;
                            if (mhView != null && mhView.MassHaulLineId == lineId)
                                isMHLinthisMHV = true;
                        }

                    }
                }
            }
            return isMHLinthisMHV;
        }

        /// <summary>
        /// Check the pre-selected set to see if it is a set of Sample Lines that all
        /// belong to the same Sample Line Group (SLG)
        /// </summary>
        /// <returns>true for yes, false for no</returns>
        public static bool IsSLinSLG(Autodesk.AutoCAD.Windows.Data.Selection selection)
        {
            // Starts true, so an empty selection or no transaction manager gives true. Every item
            // needs a non-null id, must open as a SampleLine and must share the GroupId of the
            // first sample line. Example: three sample lines in groups G, G and H give false at
            // the third.
            bool isSLinSLG = true;

            if (HasTransactionManager())
            {
                using (RibbonTransaction tr = StartRibbonTransaction())
                {
                    ObjectId sLGId = ObjectId.Null;
                    foreach (var obj in selection)
                    {
                        ObjectId sLId = ((IDataItem)obj).ObjectId;
                        if (sLId != ObjectId.Null)
                        {
                            SampleLine sLine = tr.GetObject(sLId,
                                Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as SampleLine;
                            if (sLine != null)
                            {
                                // The first sample line fixes the group that all later ones are
                                // compared against.
                                if (sLGId == ObjectId.Null)
                                    sLGId = sLine.GroupId;
                                else
                                {
                                    if (sLGId != sLine.GroupId)
                                    {
                                        isSLinSLG = false;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                isSLinSLG = false;
                                break;
                            }
                        }
                        else
                        {
                            isSLinSLG = false;
                            break;
                        }
                    }
                }
            }
            return isSLinSLG;
        }

        /// <summary>
        /// Starts false and turns true on a survey COGO point; items that do not open as a
        /// CogoPoint are skipped and do not reset it. Example: {survey point, alignment} gives
        /// true, {alignment} alone gives false, and {survey point, non-survey COGO point} gives
        /// false at the second item.
        /// </summary>
        public static bool IsSurveyPoint(Autodesk.AutoCAD.Windows.Data.Selection selection)
        {
            bool bResult = false;

            if (HasTransactionManager())
            {
                using (RibbonTransaction tr = StartRibbonTransaction())
                {
                    foreach (var obj in selection)
                    {
                        IDataItem dataItem = obj as IDataItem;
                        if (dataItem != null)
                        {
                            CogoPoint pnt = tr.GetObject(dataItem.ObjectId,
                                Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as CogoPoint;
                            if (pnt != null)
                            {
                                // A non-survey COGO point forces false and ends the loop, even
                                // after earlier survey points set the result to true.
                                if (pnt.IsSurveyPoint)
                                {
                                    bResult = true;
                                }
                                else
                                {
                                    bResult = false;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return bResult;
        }

        /// <summary>
        /// Compares the runtime classes of all items, not only sections, so an empty or single-item
        /// selection gives true.
        /// </summary>
        public static bool IsSameSectionType(Autodesk.AutoCAD.Windows.Data.Selection selection)
        {
            return !HasMoreThanOneTypes(selection);
        }

        /// <summary>
        /// Check the pre-selected set to see if it is a section view and a sections of the
        /// same sampe line and the section view is in the right direction with the section.
        /// </summary>
        /// <returns>true for yes, false for no</returns>
        public static bool IsSectionInTheView()
        {
            // Starts true and keeps that value when there is no active editor, and also when two
            // objects are pre-selected but there is no transaction manager. Otherwise it requires
            // exactly two pre-selected objects, a SectionView and a Section in either order, where
            // the view's ParentEntityId equals the section's SampleLineId.
            bool isSecinView = true;
            if (!HasActiveEditor())
                return isSecinView;

            Editor ed = GetActiveEditor();
            PromptSelectionResult res = ed.SelectImplied();
            if (res.Status == PromptStatus.OK)
            {
                SelectionSet set = res.Value;
                if (set.Count == 2)
                {
                    if (HasTransactionManager())
                    {
                        using (RibbonTransaction tr = StartRibbonTransaction())
                        {
                            SectionView sView = null;
                            Autodesk.Civil.DatabaseServices.Section sec = null;

                            // If set[0] opens as a SectionView, set[1] is taken as the section;
                            // otherwise the roles are swapped.
                            if ((sView = tr.GetObject(set[0].ObjectId,
                                    Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as SectionView) != null)
                            {
                                sec = tr.GetObject(set[1].ObjectId,
                                    Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Section;
                            }
                            else
                            {
                                sView = tr.GetObject(set[1].ObjectId,
                                    Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as SectionView;
                                sec = tr.GetObject(set[0].ObjectId,
                                    Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Section;
                            }

                            // Either cast failing, for instance two sections, gives false.
                            if (sView != null && sec != null)
                            {
                                // Links the pair through the sample line: the view's parent entity
                                // must be the section's sample line.
                                if (sView.ParentEntityId == sec.SampleLineId)
                                    isSecinView = true;
                                else
                                    isSecinView = false;
                            }
                            else
                            {
                                isSecinView = false;
                            }
                        }
                    }
                }
                else
                    isSecinView = false;
            }
            else
                isSecinView = false;

            return isSecinView;
        }

        /// <summary>
        /// True when some item's runtime class differs from the first item's. Items that are not
        /// IDataItem are skipped; if the first item is not one, the result is false. Selections of
        /// zero or one item give false.
        /// </summary>
        public static bool HasMoreThanOneTypes(Autodesk.AutoCAD.Windows.Data.Selection selection)
        {
            bool hasMoreThanOneTypes = false;
            if (selection.Count > 1)
            {
                IDataItem data = selection[0] as IDataItem;
                if (data != null)
                {
                    RXObject subClass = data.ObjectId.ObjectClass;
                    for (int i = 1; i < selection.Count; i++)
                    {
                        IDataItem data1 = selection[i] as IDataItem;
                        if (data1 != null)
                        {
                            // Only ObjectClass values are compared, so no transaction is needed.
                            if (subClass != data1.ObjectId.ObjectClass)
                            {
                                hasMoreThanOneTypes = true;
                                break;
                            }
                        }
                    }
                }
            }
            return hasMoreThanOneTypes;
        }

        /// <summary>
        /// Uses the implied selection. Each selected object, together with its graphics system
        /// marker, must be recognised by ProjectionUtil as a profile projection object. A single
        /// miss gives false, and if the loop runs zero times the result stays false.
        /// </summary>
        public static bool ContainsOnlyProfileProjectionEnts()
        {
            bool bResult = false;

            if (!HasActiveEditor())
                return bResult;

            Editor ed = GetActiveEditor();
            PromptSelectionResult res = ed.SelectImplied();
            if (res.Status == PromptStatus.OK)
            {
                SelectionSet set = res.Value;
                foreach (SelectedObject selObj in set)
                {
                    // The marker identifies which part of the selected entity was picked, and it
                    // is passed along with the id.
                    if (ProjectionUtil.IsProfileProjectionObject(selObj.ObjectId, selObj.GraphicsSystemMarkerPtr))
                    {
                        bResult = true;
                    }
                    else
                    {
                        bResult = false;
                        break;
                    }
                }

            }

            return bResult;
        }
        /// <summary>
        /// Section projection counterpart of ContainsOnlyProfileProjectionEnts, with the same
        /// all-or-nothing rule and false when nothing is tested.
        /// </summary>
        public static bool ContainsOnlySectionProjectionEnts()
        {
            bool bResult = false;

            if (!HasActiveEditor())
                return bResult;

            Editor ed = GetActiveEditor();
            PromptSelectionResult res = ed.SelectImplied();
            if (res.Status == PromptStatus.OK)
            {
                SelectionSet set = res.Value;
                foreach (SelectedObject selObj in set)
                {
                    if (ProjectionUtil.IsSectionProjectionObject(selObj.ObjectId, selObj.GraphicsSystemMarkerPtr))
                    {
                        bResult = true;
                    }
                    else
                    {
                        bResult = false;
                        break;
                    }
                }

            }

            return bResult;
        }

        /// <summary>
        /// Maps one item to its view frame group: a ViewFrameGroup maps to its own id, and a
        /// ViewFrame or MatchLine maps to its GroupId. Null ids, other classes and a missing
        /// transaction manager map to ObjectId.Null. Each call starts its own transaction.
        /// </summary>
        private static ObjectId GetPlanProdVFGId(object obj)
        {
            ObjectId vfgId = ObjectId.Null;
            ObjectId objId = ((IDataItem)obj).ObjectId;
            if (objId != ObjectId.Null)
            {
                // The group case is decided from the class alone, before any transaction is
                // started.
                if (IsDerivedFrom<ViewFrameGroup>(objId))
                {
                    vfgId = objId;
                }
                else
                {
                    if (HasTransactionManager())
                    {
                        using (RibbonTransaction tr = StartRibbonTransaction())
                        {
                            if (IsDerivedFrom<ViewFrame>(objId))
                            {
                                ViewFrame vf = tr.GetObject(objId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as ViewFrame;
                                if (vf != null)
                                {
                                    vfgId = vf.GroupId;
                                }
                            }
                            else if (IsDerivedFrom<MatchLine>(objId))
                            {
                                MatchLine ml = tr.GetObject(objId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as MatchLine;
                                if (ml != null)
                                {
                                    vfgId = ml.GroupId;
                                }
                            }
                        }
                    }
                }
            }

            return vfgId;
        }

        /// <summary>
        /// A first pass rejects selections that hold two or more ViewFrameGroup objects. A second
        /// pass maps each item to a group and requires every non-null group to equal the first
        /// item's. Example: {view frame in G, match line in G} gives true, and {view frame in G,
        /// view frame in H} gives false.
        /// </summary>
        public static bool IsInSameVFG(Autodesk.AutoCAD.Windows.Data.Selection selection)
        {
            bool bResult = true;

            int vfgCount = 0;
            foreach (var obj in selection)
            {
                ObjectId objId = ((IDataItem)obj).ObjectId;
                if (objId != ObjectId.Null && IsDerivedFrom<ViewFrameGroup>(objId))
                {
                    // Counting stops at the second group, and the break leaves vfgCount at 2,
                    // which skips the second pass.
                    vfgCount++;
                    if (vfgCount >= 2)
                    {
                        bResult = false;
                        break;
                    }
                }
            }

            // selection[0] is resolved here and again inside the loop, where it compares equal to
            // itself.
            if (vfgCount < 2 && selection.Count > 0)
            {
                // An empty selection keeps the starting true. If the first item maps to Null, any
                // item with a group makes the result false.
                ObjectId vfgId0 = GetPlanProdVFGId(selection[0]);
                foreach (var obj in selection)
                {
                    ObjectId vfgId = GetPlanProdVFGId(obj);
                    if (vfgId != ObjectId.Null && vfgId != vfgId0)
                    {
                        bResult = false;
                        break;
                    }
                }

            }

            return bResult;
        }
     
        /// <summary>
        /// Counts the intersections an object belongs to. A curb return alignment or profile counts
        /// 1 when IntersectionUtil recognises it. Offset alignments and profiles take their count
        /// from IntersectionUtil. A corridor reports the number of intersections it holds.
        /// Everything else, a null id or no transaction manager gives 0.
        /// </summary>
        public static int NumBelongsToIX(object obj)
        {
            int nMember = 0;

            ObjectId objId = ((IDataItem)obj).ObjectId;

            if (!objId.IsNull && HasTransactionManager())
            {
                using (RibbonTransaction tr = StartRibbonTransaction())
                {
                    if (IsDerivedFrom<Alignment>(objId))
                    {
                        Alignment align = tr.GetObject(objId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Alignment;

                        if (align != null)
                        {
                            // Among alignments, only curb return and offset types are looked up;
                            // any other alignment type is 0.
                            if (align.AlignmentType == AlignmentType.CurbReturn)
                            {
                                if (IntersectionUtil.IsIXCRAlignment(align))
                                {
                                    nMember = 1;
                                }
                            }
                            else if (align.AlignmentType == AlignmentType.Offset)
                            {
                                nMember = IntersectionUtil.NumOffsetBelongsToIX(align);
                            }
                            else
                                nMember = 0;
                            
                        }
                    }
                    else if (IsDerivedFrom<Profile>(objId))
                    {
                        Profile profile = tr.GetObject(objId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Profile;

                        if (profile != null)
                        {
                            // Profiles follow the same split, by curb return and offset profile
                            // type.
                            if (profile.ProfileType == ProfileType.CurbReturnProfile)
                            {
                                if (IntersectionUtil.IsIXCRProfile(profile))
                                {
                                    nMember = 1;
                                }
                            }
                            else if (profile.ProfileType == ProfileType.OffsetProfile)
                            {
                                nMember = IntersectionUtil.NumOffsetBelongsToIX(profile);
                            }
                            else
                                nMember = 0;

                        }
                    }
                    else if (IsDerivedFrom<Corridor>(objId))
                    {
                        Corridor corridor = tr.GetObject(objId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Corridor;
                        if (corridor != null)
                        {
                            nMember = IntersectionUtil.NumIXsInCorridor(corridor);
                        }
                    }
                }
            }

            return nMember;
        }

        /// <summary>
        /// Exactly one intersection; 0 and counts above 1 both give false.
        /// </summary>
        public static bool BelongsToOnlyOneIX(object obj)
        {
            return NumBelongsToIX(obj) == 1;
        }

        /// <summary>
        /// Two or more intersections.
        /// </summary>
        public static bool BelongsToMoreThanOneIX(object obj)
        {
            return NumBelongsToIX(obj) > 1;
        }

        /// <summary>
        /// True when every Part, ProfileViewPart and Interference in objs refers to idNetwork.
        /// Objects of other classes are skipped, so they do not break the match. A null idNetwork
        /// or a missing transaction manager skips the checks and returns true.
        /// </summary>
        private static bool HasCommonNetwork(ObjectIdCollection objs, ObjectId idNetwork)
        {
            bool hasCommonNetwork = true;

            if (!idNetwork.IsNull && HasTransactionManager())
            {
                using (RibbonTransaction tr = StartRibbonTransaction())
                {
                    foreach (ObjectId objId in objs)
                    {
                        if (IsDerivedFrom<Autodesk.Civil.DatabaseServices.Part>(objId))
                        {
                            Autodesk.Civil.DatabaseServices.Part part = tr.GetObject(objId, 
                                Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Part;
                            // A Part that does not open, or that lies in another network, ends the
                            // check with false.
                            if (part == null || part.NetworkId != idNetwork)
                            {
                                hasCommonNetwork = false;
                                break;
                            }
                        }
                        else if (IsDerivedFrom<Autodesk.Civil.DatabaseServices.ProfileViewPart>(objId))
                        {
                            Autodesk.Civil.DatabaseServices.ProfileViewPart pPart = tr.GetObject(objId,
                                Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.ProfileViewPart;

                            // A ProfileViewPart that does not open is skipped, not counted as a
                            // mismatch.
                            if (pPart == null)
                                continue;

                            // Profile view parts are resolved to their model part, whose network
                            // is the one compared.
                            Autodesk.Civil.DatabaseServices.Part part =
                                tr.GetObject(pPart.ModelPartId,
                                Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Part;

                            if (part == null || part.NetworkId != idNetwork)
                            {
                                hasCommonNetwork = false;
                                break;
                            }
                        }
                        else if (IsDerivedFrom<Autodesk.Civil.DatabaseServices.Interference>(objId))
                        {
                            Autodesk.Civil.DatabaseServices.Interference interfer =
                                tr.GetObject(objId,
                                Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Interference;

                            // An interference passes when either of its two networks is idNetwork.
                            if (interfer == null ||
                                (interfer.Network1Id != idNetwork && interfer.Network2Id != idNetwork))
                            {
                                hasCommonNetwork = false;
                                break;
                            }
                        }
                    }
                }
            }

            return hasCommonNetwork;
        }

        /// <summary>
        /// Returns the network every object shares, or ObjectId.Null. A single object yields the
        /// network of its part or model part; for a lone Interference the returned id is the
        /// interference's own id. With several objects, the first object proposes a candidate and
        /// HasCommonNetwork checks it against all of them.
        /// </summary>
        public static ObjectId FindCommonNetwork(ObjectIdCollection objs)
        {
            ObjectId idNetwork = ObjectId.Null;
            // An empty collection matches neither branch and returns ObjectId.Null.
            if (objs.Count == 1)
            {
                if (HasTransactionManager())
                {
                    using (RibbonTransaction tr = StartRibbonTransaction())
                    {
                        ObjectId objId = objs[0];
                        if (IsDerivedFrom<Autodesk.Civil.DatabaseServices.Part>(objId))
                        {
                            Autodesk.Civil.DatabaseServices.Part part = tr.GetObject(objId,
                                Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Part;
                            if (part != null)
                            {
                                idNetwork = part.NetworkId;
                            }
                        }
                        else if (IsDerivedFrom<Autodesk.Civil.DatabaseServices.ProfileViewPart>(objId))
                        {
                            Autodesk.Civil.DatabaseServices.ProfileViewPart pPart = tr.GetObject(objId,
                                Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.ProfileViewPart;

                            if (pPart != null)
                            {
                                Autodesk.Civil.DatabaseServices.Part part =
                                    tr.GetObject(pPart.ModelPartId,
                                    Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Part;

                                if (part != null)
                                {
                                    idNetwork = part.NetworkId;
                                }
                            }
                        }
                        else if (IsDerivedFrom<Autodesk.Civil.DatabaseServices.Interference>(objId))
                        {
                            idNetwork = objId;
                        }
                    }
                }
            }
            else if (objs.Count > 1 && HasTransactionManager())
            {
                using (RibbonTransaction tr = StartRibbonTransaction())
                {
                    ObjectId objId = objs[0];
                    // HasCommonNetwork starts its own transaction while this one is still open.
                    if (IsDerivedFrom<Autodesk.Civil.DatabaseServices.Part>(objId))
                    {
                        Autodesk.Civil.DatabaseServices.Part part = tr.GetObject(objId,
                            Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Part;
                        if (HasCommonNetwork(objs, part.NetworkId))
                        {
                            idNetwork = part.NetworkId;
                        }
                    }
                    else if (IsDerivedFrom<Autodesk.Civil.DatabaseServices.ProfileViewPart>(objId))
                    {
                        Autodesk.Civil.DatabaseServices.ProfileViewPart pPart = tr.GetObject(objId,
                            Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.ProfileViewPart;

                        if (pPart != null)
                        {
                            Autodesk.Civil.DatabaseServices.Part part =
                                tr.GetObject(pPart.ModelPartId,
                                Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Part;

                            if (part != null && HasCommonNetwork(objs, part.NetworkId))
                            {
                                idNetwork = part.NetworkId;
                            }
                        }
                    }
                    else if (IsDerivedFrom<Autodesk.Civil.DatabaseServices.Interference>(objId))
                    {
                        // For an Interference first, Network1Id is tried before Network2Id.
                        // Example: an interference between N1 and N2 followed by a part in N2
                        // fails the N1 check at the part and then returns N2.
                        Autodesk.Civil.DatabaseServices.Interference interfer =
                            tr.GetObject(objId,
                            Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Interference;

                        if (interfer != null)
                        {
                            if (HasCommonNetwork(objs, interfer.Network1Id))
                            {
                                idNetwork = interfer.Network1Id;
                            }
                            else if (HasCommonNetwork(objs, interfer.Network2Id))
                            {
                                idNetwork = interfer.Network2Id;
                            }
                        }
                    }
                }
            }

            return idNetwork;
        }

        private static ObjectId FindCommonNetwork(Autodesk.AutoCAD.Windows.Data.Selection selection)
        {
            // The collection is built from an array sized to the selection and then filled by
            // index, keeping the selection order, since the first entry drives the candidate
            // network.
            var idObjCol = new ObjectIdCollection(new ObjectId[selection.Count]);

            for (int i = 0; i < selection.Count; i++)
                idObjCol[i] = ((IDataItem)selection[i]).ObjectId;

            return FindCommonNetwork(idObjCol);
        }

        /// <summary>
        /// True only when FindCommonNetwork finds a network, so an empty selection gives false.
        /// </summary>
        public static bool IsInSameNetwork(Autodesk.AutoCAD.Windows.Data.Selection selection)
        {
            bool bResult = true;

            ObjectId idNetwork = FindCommonNetwork(selection);

            if (idNetwork.IsNull)
                bResult = false;

            return bResult;
        }

        /// <summary>
        /// Every non-null item must resolve to one shared view id. A Graph is its own view id,
        /// while a Label or LabelGroup contributes its FeatureId. Any other class, or a label with
        /// no transaction manager, resolves to null and gives false. Null ids are skipped, so an
        /// empty selection gives true.
        /// </summary>
        public static bool IsInSameView(Autodesk.AutoCAD.Windows.Data.Selection selection)
        {
            bool bResult = true;

            ObjectId sameView = ObjectId.Null;
            foreach (var obj in selection)
            {
                ObjectId objId = ((IDataItem)obj).ObjectId;
                if (objId != ObjectId.Null)
                {
                    ObjectId viewId = ObjectId.Null;
                    if (IsDerivedFrom<Autodesk.Civil.DatabaseServices.Graph>(objId))
                    {
                        viewId = objId;
                    }
                    else if (IsDerivedFrom<Autodesk.Civil.DatabaseServices.LabelGroup>(objId) || IsDerivedFrom<Autodesk.Civil.DatabaseServices.Label>(objId))
                    {
                        if (HasTransactionManager())
                        {
                            // A transaction is started per label item, and the break below ends
                            // the loop after that transaction is disposed.
                            using (RibbonTransaction tr = StartRibbonTransaction())
                            {
                                Autodesk.Civil.DatabaseServices.LabelBase labelBase = tr.GetObject(objId, 
                                    Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.LabelBase;
                                if (labelBase != null)
                                {
                                    viewId = labelBase.FeatureId;
                                }
                                else
                                {
                                    bResult = false;
                                    break;
                                }
                            }
                        }
                        
                    }

                    // A null view id here means the item was neither a graph nor a resolvable
                    // label.
                    if (viewId == ObjectId.Null)
                    {
                        bResult = false;
                        break;
                    }
                    else
                    {
                        // The first resolved view becomes the reference; any later item with a
                        // different view gives false.
                        if (sameView == ObjectId.Null)
                        {
                            sameView = viewId;
                        }
                        else if (sameView != viewId)
                        {
                            bResult = false;
                            break;
                        }
                    }
                }
            }

            return bResult;
        }

        /// <summary>
        /// True when every item is a Label or LabelGroup with a single non-null id; an empty
        /// selection gives true. The foreach casts each item to IDataItem.
        /// </summary>
        public static bool ContainsOnlyLabels(Autodesk.AutoCAD.Windows.Data.Selection selection)
        {
            bool bResult = true;

            foreach (IDataItem data in selection)
            {
                ObjectId objId = ObjectId.Null;
                try
                {
                    objId = data.ObjectId;
                }
                catch(System.InvalidOperationException)
                {
                    //this exception is thrown when there are more than one ObjectIds come from this container
                    bResult = false;
                    break;
                }
                if (objId != ObjectId.Null)
                {
                    // Either type passes; IsDerivedFrom's exact-LabelGroup rule keeps the two
                    // tests from overlapping.
                    if (IsDerivedFrom<Autodesk.Civil.DatabaseServices.Label>(objId) ||
                        IsDerivedFrom<Autodesk.Civil.DatabaseServices.LabelGroup>(objId))
                    {
                        continue;
                    }
                    else
                    {
                        bResult = false;
                        break;
                    }
                }
                else
                {
                    bResult = false;
                    break;
                }
            }
            return bResult;
        }

        /// <summary>
        /// Requires the exact PointCloud class, since subclasses do not match, and then asks
        /// PointCloudUtility whether the cloud is a Civil one.
        /// </summary>
        public static bool IsC3DPointCloud(object obj)
        {
            bool bResult = false;

            ObjectId idEnt = ((IDataItem)obj).ObjectId;
            if (idEnt.ObjectClass == RXObject.GetClass(typeof(Autodesk.Civil.DatabaseServices.PointCloud)))
            {
               bResult = PointCloudUtility.IsCivilPointCloud(idEnt);
            }

            return bResult;
        }

        /// <summary>
        /// Stricter than HasCommonNetwork: every object must be a PressurePart, or a
        /// ProfileViewPressurePart whose model part opens, in network idNetwork. Any other class,
        /// or a profile view part that does not open, gives false. A null idNetwork or no
        /// transaction manager returns true.
        /// </summary>
        private static bool HasCommonPressureNetwork(ObjectIdCollection objs, ObjectId idNetwork)
        {
            bool hasCommonNetwork = true;

            if (!idNetwork.IsNull && HasTransactionManager())
            {
                using (RibbonTransaction tr = StartRibbonTransaction())
                {
                    foreach (ObjectId objId in objs)
                    {
                        if (IsDerivedFrom<Autodesk.Civil.DatabaseServices.PressurePart>(objId))
                        {
                            Autodesk.Civil.DatabaseServices.PressurePart part = tr.GetObject(objId, 
                                Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.PressurePart;
                            if (part == null || part.NetworkId != idNetwork)
                            {
                                hasCommonNetwork = false;
                                break;
                            }
                        }
                        else if (IsDerivedFrom<Autodesk.Civil.DatabaseServices.ProfileViewPressurePart>(objId))
                        {
                            Autodesk.Civil.DatabaseServices.ProfileViewPressurePart pPart = tr.GetObject(objId,
                                Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.ProfileViewPressurePart;

                            if (pPart != null)
                            {
                                Autodesk.Civil.DatabaseServices.PressurePart part =
                                    tr.GetObject(pPart.ModelPartId,
                                    Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.PressurePart;

                                if (part == null || part.NetworkId != idNetwork)
                                {
                                    hasCommonNetwork = false;
                                    break;
                                }

                            }
                            else
                            {
                                hasCommonNetwork = false;
                                break;
                            }
                        }
                        else
                        {
                            hasCommonNetwork = false;
                            break;
                        }
                    }
                }
            }

            return hasCommonNetwork;
        }

        /// <summary>
        /// Pressure counterpart of FindCommonNetwork with no Interference branch, so a first object
        /// of any other class yields ObjectId.Null. An empty collection also yields ObjectId.Null.
        /// </summary>
        public static ObjectId FindCommonPressureNetwork(ObjectIdCollection objs)
        {
            ObjectId idNetwork = ObjectId.Null;
            if (objs.Count == 1)
            {
                if (HasTransactionManager())
                {
                    using (RibbonTransaction tr = StartRibbonTransaction())
                    {
                        ObjectId objId = objs[0];
                        if (IsDerivedFrom<Autodesk.Civil.DatabaseServices.PressurePart>(objId))
                        {
                            Autodesk.Civil.DatabaseServices.PressurePart part = tr.GetObject(objId,
                                Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.PressurePart;
                            if (part != null)
                            {
                                idNetwork = part.NetworkId;
                            }
                        }
                        else if (IsDerivedFrom<Autodesk.Civil.DatabaseServices.ProfileViewPressurePart>(objId))
                        {
                            Autodesk.Civil.DatabaseServices.ProfileViewPressurePart pPart = tr.GetObject(objId,
                                Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.ProfileViewPressurePart;

                            if (pPart != null)
                            {
                                Autodesk.Civil.DatabaseServices.PressurePart part =
                                    tr.GetObject(pPart.ModelPartId,
                                    Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.PressurePart;

                                if (part != null)
                                {
                                    idNetwork = part.NetworkId;
                                }
                            }
                        }

                    }
                }
            }
            else if (objs.Count > 1 && HasTransactionManager())
            {
                using (RibbonTransaction tr = StartRibbonTransaction())
                {
                    ObjectId objId = objs[0];
                    if (IsDerivedFrom<Autodesk.Civil.DatabaseServices.PressurePart>(objId))
                    {
                        Autodesk.Civil.DatabaseServices.PressurePart part = tr.GetObject(objId,
                            Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.PressurePart;
                        // HasCommonPressureNetwork opens its own transaction while this one is
                        // still active.
                        if (HasCommonPressureNetwork(objs, part.NetworkId))
                        {
                            idNetwork = part.NetworkId;
                        }
                    }
                    else if (IsDerivedFrom<Autodesk.Civil.DatabaseServices.ProfileViewPressurePart>(objId))
                    {
                        Autodesk.Civil.DatabaseServices.ProfileViewPressurePart pPart = tr.GetObject(objId,
                            Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.ProfileViewPressurePart;

                        if (pPart != null)
                        {
                            Autodesk.Civil.DatabaseServices.PressurePart part =
                                tr.GetObject(pPart.ModelPartId,
                                Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.PressurePart;

                            if (part != null && HasCommonPressureNetwork(objs, part.NetworkId))
                            {
                                idNetwork = part.NetworkId;
                            }
                        }
                    }
                }
            }

            return idNetwork;
        }

        private static ObjectId FindCommonPressureNetwork(Autodesk.AutoCAD.Windows.Data.Selection selection)
        {
            // Copies the selection ids in order, so the first item supplies the candidate pressure
            // network.
            var idObjCol = new ObjectIdCollection(new ObjectId[selection.Count]);

            for (int i = 0; i < selection.Count; i++)
                idObjCol[i] = ((IDataItem)selection[i]).ObjectId;

            return FindCommonPressureNetwork(idObjCol);
        }

        /// <summary>
        /// True only when a shared pressure network is found; an empty selection gives false.
        /// </summary>
        public static bool IsInSamePressureNetwork(Autodesk.AutoCAD.Windows.Data.Selection selection)
        {
            bool bResult = true;

            ObjectId idNetwork = FindCommonPressureNetwork(selection);

            if (idNetwork.IsNull)
                bResult = false;

            return bResult;
        }

    }
} // end of namespace Autodesk.Civil.Windows
