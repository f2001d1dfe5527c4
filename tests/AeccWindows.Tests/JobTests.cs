using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Windows.Resources;
using Xunit;

namespace Autodesk.Civil.Windows.Tests
{
    /// <summary>
    /// One short test for each job of the library, through its own code on a drawing built the
    /// way the host builds it.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void TabTitlesResolveToTheirTexts()
        {
            Assert.Equal("Alignment", Strings.TAB_TITLE_ALIGNMENT);
            Assert.Equal("Point", Strings.TAB_TITLE_COGO_POINT);
            Assert.Equal("View Frame Group", Strings.TAB_TITLE_VIEW_FRAME_GROUP);
        }

        [Fact]
        public void AlignmentKindsFollowTheSelectedAlignments()
        {
            var drawing = new Drawing();
            ObjectId a = drawing.Add(new Alignment { AlignmentType = AlignmentType.Centerline });
            ObjectId b = drawing.Add(new Alignment { AlignmentType = AlignmentType.Centerline });
            ObjectId rail = drawing.Add(new Alignment { AlignmentType = AlignmentType.Rail });

            Assert.True(ContextRuleHelpers.IsCenterLineAlignment(Drawing.Select(a, b)));
            Assert.False(ContextRuleHelpers.IsCenterLineAlignment(Drawing.Select(a, rail)));
        }
    }
}
