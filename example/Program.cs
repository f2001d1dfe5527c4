/*
 * Builds one small drawing with the host's own classes and prints what the library's helpers
 * answer about it. A new document is made the active one, then a corridor, a curb return alignment
 * and profile, two offset alignments, an intersection tying them together, a centerline and two
 * sample lines of one group are added. Select wraps ids into the selection the ribbon passes to
 * its rules, and Print writes one line for each question asked.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Windows.Data;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Windows;

/// <summary>
/// Does the host's part: opens a drawing in the stand-in, adds an intersection and the objects
/// around it, and asks the library's helpers about a few selections.
/// </summary>
public static class Program
{
    public static void Main()
    {
        var document = new Document();
        // CivilApplication.ActiveDocument reads the drawing from MdiActiveDocument and returns
        // null while it is unset, so this assignment has to come before any helper is asked.
        Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument = document;
        Database db = document.Database;

        ObjectId corridorId = db.Add(new Corridor());
        var curbReturn = new Alignment { AlignmentType = AlignmentType.CurbReturn };
        // Added before the region below reads curbReturn.ObjectId, which stays Null until the
        // object is in a database.
        db.Add(curbReturn);
        ObjectId curbReturnProfileId = db.Add(new Profile { ProfileType = ProfileType.CurbReturnBC });
        ObjectId offsetLeftId = db.Add(new Alignment { AlignmentType = AlignmentType.Offset });
        ObjectId offsetRightId = db.Add(new Alignment { AlignmentType = AlignmentType.Offset });
        var intersection = new Intersection { CorridorId = corridorId };
        intersection.IntersectionRegions.Add(new IntersectionRegion
        {
            CurbReturnAlignmentId = curbReturn.ObjectId,
            CurbReturnProfileId = curbReturnProfileId
        });
        intersection.IntersectionRoads.Add(new IntersectionRoad
        {
            OffsetLeftAlignmentId = offsetLeftId,
            OffsetRightAlignmentId = offsetRightId
        });
        // Added after its parts, so the region and road already hold real ids; GetIntersectionIds
        // finds it by type among the database's objects.
        ObjectId intersectionId = db.Add(intersection);
        ObjectId centerlineId = db.Add(new Alignment { AlignmentType = AlignmentType.Centerline });
        // A plain object serves as the group; both sample lines get its id as GroupId.
        ObjectId groupId = db.Add(new DBObject());
        ObjectId sampleLine1Id = db.Add(new SampleLine { GroupId = groupId });
        ObjectId sampleLine2Id = db.Add(new SampleLine { GroupId = groupId });

        Selection selection = Select(curbReturn.ObjectId);
        Print("curb return alignment", "IsCurbReturnAlignment", ContextRuleHelpers.IsCurbReturnAlignment(selection));
        // selection[0] is the DataItem that Select made for the single id.
        Print("curb return alignment", "BelongsToOnlyOneIX", ContextRuleHelpers.BelongsToOnlyOneIX(selection[0]));
        Print("curb return alignment", "IntersectionUtil.AlignmentIXId is the intersection",
            IntersectionUtil.AlignmentIXId(curbReturn) == intersectionId);

        selection = Select(centerlineId);
        Print("centerline alignment", "IsCenterLineAlignment", ContextRuleHelpers.IsCenterLineAlignment(selection));
        Print("centerline alignment", "BelongsToOnlyOneIX", ContextRuleHelpers.BelongsToOnlyOneIX(selection[0]));

        Print("two sample lines of one group", "IsSLinSLG", ContextRuleHelpers.IsSLinSLG(Select(sampleLine1Id, sampleLine2Id)));
    }

    private static Selection Select(params ObjectId[] ids)
    {
        // Each id gets its own DataItem, so every item stands for exactly one object and its
        // ObjectId getter never throws.
        var selection = new Selection();
        foreach (ObjectId id in ids)
            selection.Add(new DataItem(id));
        return selection;
    }

    private static void Print(string selected, string question, bool answer)
    {
        System.Console.WriteLine($"{selected}: {question} -> {answer}");
    }
}
