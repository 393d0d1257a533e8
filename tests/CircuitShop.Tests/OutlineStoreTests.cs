using DrawToolsLib;
using Xunit;

namespace CircuitShop.Tests
{
    // Device outlines are copied from shared static tables before a device changes them; these
    // tests fail when a copy shares points with its source or a point-array helper is wrong.
    // Only members that touch no WPF type are called.
    public class OutlineStoreTests
    {
        static TStaticOutlinePoint[] Points()
        {
            return new TStaticOutlinePoint[] { new TStaticOutlinePoint(1, 2), new TStaticOutlinePoint(3, 4), new TStaticOutlinePoint(5, 6) };
        }

        [Fact]
        public void PointArrayHelpersCopyMoveAndDelete()
        {
            Assert.Null(TStaticOutlinePoint.CopyOf(null));
            TStaticOutlinePoint[] source = Points();
            TStaticOutlinePoint[] copy = TStaticOutlinePoint.CopyOf(source);
            TStaticOutlinePoint.AddDelta(ref copy, 10, -1);
            Assert.Equal(new[] { 11.0, 13.0, 15.0 }, new[] { copy[0].x, copy[1].x, copy[2].x });
            Assert.Equal(new[] { 1.0, 3.0, 5.0 }, new[] { copy[0].y, copy[1].y, copy[2].y });
            Assert.Equal(1.0, source[0].x);

            TStaticOutlinePoint.DeleteAt(ref copy, 1);
            Assert.Equal(2, copy.Length);
            Assert.Equal(11.0, copy[0].x);
            Assert.Equal(15.0, copy[1].x);
        }

        [Fact]
        public void SegmentCopyIsDeep()
        {
            TStaticOutlineSegment table = OutlineStore.LINE_SEGMENT(Points());
            TStaticOutlineSegment copy = new TStaticOutlineSegment(table);
            copy.pointArray[0].y += 5;   // as TDigitalGate moves an extra input lead
            Assert.Equal(2.0, table.pointArray[0].y);
            Assert.Equal(7.0, copy.pointArray[0].y);
        }

        [Fact]
        public void OutlineCopiesLeaveTheTableAlone()
        {
            TStaticOutlineSegment segment = OutlineStore.LINE_SEGMENT(Points());
            TDeviceOutline table = new TDeviceOutline();
            table.AddSegment(segment);
            table.AddNode(new TStaticOutlinePoint(-30, 0));
            TNormalizedOutlineStruct info = new TNormalizedOutlineStruct(table, new TStaticOutlinePoint(0, 0));

            TNormalizedOutlineStruct copy = new TNormalizedOutlineStruct(info);
            copy.outline.AddDelta(100, 100);
            copy.outline.AddNode(new TStaticOutlinePoint(30, 0));

            Assert.Equal(1.0, segment.pointArray[0].x);
            Assert.Equal(1, table.NumberOfNodes);
            Assert.Equal(-30.0, table.nodeArray[0].x);
            Assert.Equal(2, copy.outline.NumberOfNodes);
            Assert.Equal(70.0, copy.outline.nodeArray[0].x);
            Assert.True(new TDeviceOutline((TDeviceOutline)null).IsEmpty);
        }
    }
}
