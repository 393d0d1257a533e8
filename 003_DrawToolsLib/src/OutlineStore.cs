/*
 * Builds the vector outlines used to draw devices, each outline being a list of segments and each
 * segment being a type tag plus an array of points. The static OUTLINE_* helpers multiply every
 * coordinate by a caller-supplied scale and return a point array, and the *_SEGMENT helpers pair
 * such an array with its TOutlineType. The nested Resistor class assembles three fixed outline
 * variants in its static constructor, in dependency order from point arrays to segments to
 * outlines to a lookup table. Source declares the matching fields for battery, voltage, current
 * and dependent-source outlines.
 */
namespace DrawToolsLib
{
    using Utilities;

    public partial class OutlineStore
    {
        /// <summary>
        /// OutlineStore holds no instance state, so an instance adds nothing beyond access to the
        /// static members.
        /// </summary>
        public OutlineStore()
        {
        }
        /// <summary>
        /// Returns exactly two points, start then end, with both coordinates of each multiplied by
        /// scale; for example (1,2)-(3,4) at scale 10 gives (10,20)-(30,40), and a scale of 0
        /// collapses every point onto the origin.
        /// </summary>
        public static TStaticOutlinePoint[] OUTLINE_LINE_SEG(double xStart, double yStart, double xEnd, double yEnd, double scale)
        {
            return new TStaticOutlinePoint[] { new TStaticOutlinePoint(xStart * scale, yStart * scale), new TStaticOutlinePoint(xEnd * scale, yEnd * scale) };
        }

        /// <summary>
        /// The LINE3 to LINE8 variants follow the same rule for three to eight vertices: the points
        /// keep their argument order and form one open polyline, with no closing point added.
        /// </summary>
        public static TStaticOutlinePoint[] OUTLINE_LINE3_SEG(double x1, double y1, double x2, double y2, double x3, double y3, double scale)
        {
            return new TStaticOutlinePoint[] { new TStaticOutlinePoint(x1 * scale, y1 * scale), new TStaticOutlinePoint(x2 * scale, y2 * scale), new TStaticOutlinePoint(x3 * scale, y3 * scale) };
        }

        public static TStaticOutlinePoint[] OUTLINE_LINE4_SEG(double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4, double scale)
        {
            return new TStaticOutlinePoint[] { new TStaticOutlinePoint(x1 * scale, y1 * scale), new TStaticOutlinePoint(x2 * scale, y2 * scale), new TStaticOutlinePoint(x3 * scale, y3 * scale), new TStaticOutlinePoint(x4 * scale, y4 * scale) };
        }

        public static TStaticOutlinePoint[] OUTLINE_LINE5_SEG(double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4, double x5, double y5, double scale)
        {
            return new TStaticOutlinePoint[] { new TStaticOutlinePoint(x1 * scale, y1 * scale), new TStaticOutlinePoint(x2 * scale, y2 * scale), new TStaticOutlinePoint(x3 * scale, y3 * scale), new TStaticOutlinePoint(x4 * scale, y4 * scale), new TStaticOutlinePoint(x5 * scale, y5 * scale) };
        }

        public static TStaticOutlinePoint[] OUTLINE_LINE6_SEG(double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4, double x5, double y5, double x6, double y6, double scale)
        {
            return new TStaticOutlinePoint[] { new TStaticOutlinePoint(x1 * scale, y1 * scale), new TStaticOutlinePoint(x2 * scale, y2 * scale), new TStaticOutlinePoint(x3 * scale, y3 * scale), new TStaticOutlinePoint(x4 * scale, y4 * scale), new TStaticOutlinePoint(x5 * scale, y5 * scale), new TStaticOutlinePoint(x6 * scale, y6 * scale) };
        }

        public static TStaticOutlinePoint[] OUTLINE_LINE7_SEG(double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4, double x5, double y5, double x6, double y6, double x7, double y7, double scale)
        {
            return new TStaticOutlinePoint[] { new TStaticOutlinePoint(x1 * scale, y1 * scale), new TStaticOutlinePoint(x2 * scale, y2 * scale), new TStaticOutlinePoint(x3 * scale, y3 * scale), new TStaticOutlinePoint(x4 * scale, y4 * scale), new TStaticOutlinePoint(x5 * scale, y5 * scale), new TStaticOutlinePoint(x6 * scale, y6 * scale), new TStaticOutlinePoint(x7 * scale, y7 * scale) };
        }

        public static TStaticOutlinePoint[] OUTLINE_LINE8_SEG(double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4, double x5, double y5, double x6, double y6, double x7, double y7, double x8, double y8, double scale)
        {
            return new TStaticOutlinePoint[] { new TStaticOutlinePoint(x1 * scale, y1 * scale), new TStaticOutlinePoint(x2 * scale, y2 * scale), new TStaticOutlinePoint(x3 * scale, y3 * scale), new TStaticOutlinePoint(x4 * scale, y4 * scale), new TStaticOutlinePoint(x5 * scale, y5 * scale), new TStaticOutlinePoint(x6 * scale, y6 * scale), new TStaticOutlinePoint(x7 * scale, y7 * scale), new TStaticOutlinePoint(x8 * scale, y8 * scale) };
        }

        /// <summary>
        /// Packs an arc into four points: start, end and centre are scaled like the line helpers,
        /// while the fourth point carries radius times scale in its first slot and the arc-size
        /// enum cast to double in its second, which is never scaled.
        /// </summary>
        public static TStaticOutlinePoint[] OUTLINE_ARC_SEG(double xStart, double yStart, double xEnd, double yEnd, double xCentre, double yCentre, double radius, double scale, geom.TArcSize _arcSize)
        {
            // For example start (0,1), end (1,0), centre (0,0), radius 1 at scale 5 gives (0,5),
            // (5,0), (0,0), then (5, arc size value).
            return new TStaticOutlinePoint[] { new TStaticOutlinePoint(xStart * scale, yStart * scale), new TStaticOutlinePoint(xEnd * scale, yEnd * scale), new TStaticOutlinePoint(xCentre * scale, yCentre * scale), new TStaticOutlinePoint(radius * scale, (double)_arcSize) };
        }

        /// <summary>
        /// Shortcut for the common case that always passes TArcSize.shortArc as the arc size.
        /// </summary>
        public static TStaticOutlinePoint[] OUTLINE_ARC_SEG(double xStart, double yStart, double xEnd, double yEnd, double xCentre, double yCentre, double radius, double scale)
        {
            return OutlineStore.OUTLINE_ARC_SEG(xStart, yStart, xEnd, yEnd, xCentre, yCentre, radius, scale, geom.TArcSize.shortArc);
        }

        /// <summary>
        /// Same as the short form but passes TArcSize.longArc, selecting the longer of the two arcs
        /// between the same start and end points.
        /// </summary>
        public static TStaticOutlinePoint[] OUTLINE_ARC_SEG_LONG(double xStart, double yStart, double xEnd, double yEnd, double xCentre, double yCentre, double radius, double scale)
        {
            return OutlineStore.OUTLINE_ARC_SEG(xStart, yStart, xEnd, yEnd, xCentre, yCentre, radius, scale, geom.TArcSize.longArc);
        }

        /// <summary>
        /// Encodes a full circle in the arc layout: start and end are the same point, the leftmost
        /// point of the circle, so the arc closes on itself, and the fourth point holds radius
        /// times scale with 0 in the arc-size slot.
        /// </summary>
        public static TStaticOutlinePoint[] OUTLINE_CIRCLE_SEG(double xCentre, double yCentre, double radius, double scale)
        {
            // For example centre (10,5), radius 2, scale 3 gives (24,15), (24,15), (30,15) and
            // (6,0).
            return new TStaticOutlinePoint[] { new TStaticOutlinePoint((xCentre - radius) * scale, yCentre * scale), new TStaticOutlinePoint((xCentre - radius) * scale, yCentre * scale), new TStaticOutlinePoint(xCentre * scale, yCentre * scale), new TStaticOutlinePoint(radius * scale, 0) };
        }

        /// <summary>
        /// Only the anchor position is scaled; the text sits alone in the second point, and fontId
        /// and height go unscaled into the third, so text size does not follow scale.
        /// </summary>
        public static TStaticOutlinePoint[] OUTLINE_STRING(double x1, double y1, double scale, string str, double fontId, double height)
        {
            return new TStaticOutlinePoint[] { new TStaticOutlinePoint(x1 * scale, y1 * scale), new TStaticOutlinePoint(str), new TStaticOutlinePoint(fontId, height) };
        }

        /// <summary>
        /// The polygon helpers append a copy of the first vertex after the last so the outline
        /// closes, which means POLY3 returns four points, POLY4 five and POLY6 seven.
        /// </summary>
        public static TStaticOutlinePoint[] OUTLINE_POLY3_SEG(double x1, double y1, double x2, double y2, double x3, double y3, double scale)
        {
            return new TStaticOutlinePoint[] { new TStaticOutlinePoint(x1 * scale, y1 * scale), new TStaticOutlinePoint(x2 * scale, y2 * scale), new TStaticOutlinePoint(x3 * scale, y3 * scale), new TStaticOutlinePoint(x1 * scale, y1 * scale) };
        }

        public static TStaticOutlinePoint[] OUTLINE_POLY4_SEG(double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4, double scale)
        {
            return new TStaticOutlinePoint[] { new TStaticOutlinePoint(x1 * scale, y1 * scale), new TStaticOutlinePoint(x2 * scale, y2 * scale), new TStaticOutlinePoint(x3 * scale, y3 * scale), new TStaticOutlinePoint(x4 * scale, y4 * scale), new TStaticOutlinePoint(x1 * scale, y1 * scale) };
        }

        public static TStaticOutlinePoint[] OUTLINE_POLY6_SEG(double x1, double y1, double x2, double y2, double x3, double y3, double x4, double y4, double x5, double y5, double x6, double y6, double scale)
        {
            return new TStaticOutlinePoint[] { new TStaticOutlinePoint(x1 * scale, y1 * scale), new TStaticOutlinePoint(x2 * scale, y2 * scale), new TStaticOutlinePoint(x3 * scale, y3 * scale), new TStaticOutlinePoint(x4 * scale, y4 * scale), new TStaticOutlinePoint(x5 * scale, y5 * scale), new TStaticOutlinePoint(x6 * scale, y6 * scale), new TStaticOutlinePoint(x1 * scale, y1 * scale) };
        }

        /// <summary>
        /// Returns a single scaled point and draws no line of its own.
        /// </summary>
        public static TStaticOutlinePoint[] OUTLINE_INVISIBLE_POINT(double x1, double y1, double scale)
        {
            return new TStaticOutlinePoint[] { new TStaticOutlinePoint(x1 * scale, y1 * scale) };
        }

        /// <summary>
        /// Carries no geometry and takes no scale: the id and the flag, stored as 1 for true and 0
        /// for false, share one point.
        /// </summary>
        public static TStaticOutlinePoint[] OUTLINE_VISIBILITY(int id, bool boolVal)
        {
            return new TStaticOutlinePoint[] { new TStaticOutlinePoint(id, (boolVal ? 1 : 0)) };
        }

        /// <summary>
        /// Splits four values over two unscaled points: the flag as 1 or 0 with red in the first,
        /// green and blue in the second.
        /// </summary>
        public static TStaticOutlinePoint[] OUTLINE_TEMP_COLOUR(bool boolVal, int red, int green, int blue)
        {
            return new TStaticOutlinePoint[] { new TStaticOutlinePoint((boolVal ? 1 : 0), red), new TStaticOutlinePoint(green, blue) };
        }

        /// <summary>
        /// The *_SEGMENT helpers differ only in the TOutlineType they attach; they do not check
        /// that the point array has the layout the type expects, so the caller must pair, for
        /// example, ARC_SEGMENT with an OUTLINE_ARC_SEG or OUTLINE_CIRCLE_SEG result.
        /// </summary>
        public static TStaticOutlineSegment LINE_SEGMENT(TStaticOutlinePoint[] pts)
        {
            return new TStaticOutlineSegment(TOutlineType.outlineLineSegment, pts);
        }

        public static TStaticOutlineSegment ARC_SEGMENT(TStaticOutlinePoint[] pts)
        {
            return new TStaticOutlineSegment(TOutlineType.outlineArcSegment, pts);
        }

        public static TStaticOutlineSegment INVISIBLE_POINT_SEGMENT(TStaticOutlinePoint[] pts)
        {
            return new TStaticOutlineSegment(TOutlineType.outlineInvisiblePoint, pts);
        }

        public static TStaticOutlineSegment FILLED_CIRCLE_SEGMENT(TStaticOutlinePoint[] pts)
        {
            return new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, pts);
        }

        public static TStaticOutlineSegment FILLED_POLYGON_SEGMENT(TStaticOutlinePoint[] pts)
        {
            return new TStaticOutlineSegment(TOutlineType.outlineFilledPolygon, pts);
        }

        /// <summary>
        /// Name kept as declared; it tags arrays built by OUTLINE_VISIBILITY.
        /// </summary>
        public static TStaticOutlineSegment VISIBITITY_SEGMENT(TStaticOutlinePoint[] pts)
        {
            return new TStaticOutlineSegment(TOutlineType.outlineVisibility, pts);
        }

        public static TStaticOutlineSegment TEMP_COLOUR_SEGMENT(TStaticOutlinePoint[] pts)
        {
            return new TStaticOutlineSegment(TOutlineType.outlineTempColour, pts);
        }

        public static TStaticOutlineSegment STRING_SEGMENT(TStaticOutlinePoint[] pts)
        {
            return new TStaticOutlineSegment(TOutlineType.outlineStr, pts);
        }

        /// <summary>
        /// Resistor outlines are written directly in unscaled coordinates rather than through the
        /// OUTLINE_* helpers, with the body centred on the origin and leads ending at x = -30 and x
        /// = 30.
        /// </summary>
        public class Resistor
        {
            private const double A = 3;
            /// <summary>
            /// Five point arrays, shared among the three variants rather than copied, so changing
            /// an element of one array changes every outline that references it.
            /// </summary>
            public static readonly TStaticOutlinePoint[] resistorSeg1Pts;
            public static readonly TStaticOutlinePoint[] resistorSeg2Pts;
            public static readonly TStaticOutlinePoint[] resistorSeg3Pts;
            public static readonly TStaticOutlinePoint[] resistorSeg4Pts;
            public static readonly TStaticOutlinePoint[] resistorSeg5Pts;
            /// <summary>
            /// Segment lists for variants 0, 1 and 2; each starts with the zigzag body and variants
            /// 1 and 2 add a line and a filled arrow head.
            /// </summary>
            public static readonly TStaticOutlineSegment[] resistor_0_Seg;
            public static readonly TStaticOutlineSegment[] resistor_1_Seg;
            public static readonly TStaticOutlineSegment[] resistor_2_Seg;
            /// <summary>
            /// Connection points per variant; entry order matters because it matches the order the
            /// outline's nodes are exposed in.
            /// </summary>
            public static readonly TStaticOutlinePoint[] resistorNodes_0;
            public static readonly TStaticOutlinePoint[] resistorNodes_1;
            public static readonly TStaticOutlinePoint[] resistorNodes_2;
            public static readonly TDeviceOutline normalizedResistorOutline0;
            public static readonly TDeviceOutline normalizedResistorOutline1;
            public static readonly TDeviceOutline normalizedResistorOutline2;
            /// <summary>
            /// A single zero offset shared by all three entries of staticOutlineInfo.
            /// </summary>
            public static readonly TStaticOutlinePoint resistorCreateOffset;
            /// <summary>
            /// Indexed by variant number: entry 0 holds normalizedResistorOutline0, entry 1
            /// outline1 and entry 2 outline2.
            /// </summary>
            public static readonly TNormalizedOutlineStruct[] staticOutlineInfo;
            
            public Resistor()
            {
            }

            /// <summary>
            /// Assignment order matters: each array or object captures the current value of the
            /// fields it references, and a static readonly reference field read before it is
            /// assigned is still null, so moving a segment, outline or table line above what it
            /// uses would store null.
            /// </summary>
            static Resistor()
            {
                // Open polyline: a lead from (-30,0) to (-18,0), a zigzag peaking alternately at y
                // = -12 and y = 12 from x = -15 to 15, then a lead from (18,0) to (30,0).
                OutlineStore.Resistor.resistorSeg1Pts = new TStaticOutlinePoint[] { new TStaticOutlinePoint(-30, 0), new TStaticOutlinePoint(-18, 0), new TStaticOutlinePoint(-15, -12), new TStaticOutlinePoint(-9, 12), new TStaticOutlinePoint(-3, -12), new TStaticOutlinePoint(3, 12), new TStaticOutlinePoint(9, -12), new TStaticOutlinePoint(15, 12), new TStaticOutlinePoint(18, 0), new TStaticOutlinePoint(30, 0) };
                // Vertical line from the zigzag vertex (3,12) up to (3,30), which is also the
                // third node of variant 1.
                OutlineStore.Resistor.resistorSeg2Pts = new TStaticOutlinePoint[] { new TStaticOutlinePoint(3, 12), new TStaticOutlinePoint(3, 30) };
                // Closed triangle whose tip is (3,12), the same point where the line from (3,30)
                // meets the zigzag; the first point is repeated at the end, matching the layout
                // the POLY helpers produce.
                OutlineStore.Resistor.resistorSeg3Pts = new TStaticOutlinePoint[] { new TStaticOutlinePoint(3, 12), new TStaticOutlinePoint(0, 21), new TStaticOutlinePoint(6, 21), new TStaticOutlinePoint(3, 12) };
                // Diagonal line from (-24,-24) to (21,21) crossing the zigzag body.
                OutlineStore.Resistor.resistorSeg4Pts = new TStaticOutlinePoint[] { new TStaticOutlinePoint(-24, -24), new TStaticOutlinePoint(21, 21) };
                // Closed triangle with its tip at (-24,-24), the start of the diagonal line.
                OutlineStore.Resistor.resistorSeg5Pts = new TStaticOutlinePoint[] { new TStaticOutlinePoint(-24, -24), new TStaticOutlinePoint(-15, -18), new TStaticOutlinePoint(-18, -15), new TStaticOutlinePoint(-24, -24) };
                OutlineStore.Resistor.resistor_0_Seg = new TStaticOutlineSegment[] { new TStaticOutlineSegment(TOutlineType.outlineLineSegment, OutlineStore.Resistor.resistorSeg1Pts) };
                // Variant 1 draws the body, the vertical line and its filled triangle, giving a
                // third connection at (3,30).
                OutlineStore.Resistor.resistor_1_Seg = new TStaticOutlineSegment[] { new TStaticOutlineSegment(TOutlineType.outlineLineSegment, OutlineStore.Resistor.resistorSeg1Pts), new TStaticOutlineSegment(TOutlineType.outlineLineSegment, OutlineStore.Resistor.resistorSeg2Pts), new TStaticOutlineSegment(TOutlineType.outlineFilledPolygon, OutlineStore.Resistor.resistorSeg3Pts) };
                // Variant 2 draws the body with the diagonal line and its filled triangle and
                // keeps only the two lead nodes.
                OutlineStore.Resistor.resistor_2_Seg = new TStaticOutlineSegment[] { new TStaticOutlineSegment(TOutlineType.outlineLineSegment, OutlineStore.Resistor.resistorSeg1Pts), new TStaticOutlineSegment(TOutlineType.outlineLineSegment, OutlineStore.Resistor.resistorSeg4Pts), new TStaticOutlineSegment(TOutlineType.outlineFilledPolygon, OutlineStore.Resistor.resistorSeg5Pts) };
                // The two nodes equal the first and last points of resistorSeg1Pts, so connections
                // land on the lead ends.
                OutlineStore.Resistor.resistorNodes_0 = new TStaticOutlinePoint[] { new TStaticOutlinePoint(-30, 0), new TStaticOutlinePoint(30, 0) };
                // Adds (3,30), the free end of resistorSeg2Pts, as a third node.
                OutlineStore.Resistor.resistorNodes_1 = new TStaticOutlinePoint[] { new TStaticOutlinePoint(-30, 0), new TStaticOutlinePoint(30, 0), new TStaticOutlinePoint(3, 30) };
                OutlineStore.Resistor.resistorNodes_2 = new TStaticOutlinePoint[] { new TStaticOutlinePoint(-30, 0), new TStaticOutlinePoint(30, 0) };
                // Each outline combines a segment list, its node list and geom.nilPoint as the
                // third argument.
                OutlineStore.Resistor.normalizedResistorOutline0 = new TDeviceOutline(OutlineStore.Resistor.resistor_0_Seg, OutlineStore.Resistor.resistorNodes_0, geom.nilPoint);
                OutlineStore.Resistor.normalizedResistorOutline1 = new TDeviceOutline(OutlineStore.Resistor.resistor_1_Seg, OutlineStore.Resistor.resistorNodes_1, geom.nilPoint);
                OutlineStore.Resistor.normalizedResistorOutline2 = new TDeviceOutline(OutlineStore.Resistor.resistor_2_Seg, OutlineStore.Resistor.resistorNodes_2, geom.nilPoint);
                OutlineStore.Resistor.resistorCreateOffset = new TStaticOutlinePoint(0, 0);
                // Built last because it reads all three outlines and the shared offset.
                OutlineStore.Resistor.staticOutlineInfo = new TNormalizedOutlineStruct[] { new TNormalizedOutlineStruct(OutlineStore.Resistor.normalizedResistorOutline0, OutlineStore.Resistor.resistorCreateOffset), new TNormalizedOutlineStruct(OutlineStore.Resistor.normalizedResistorOutline1, OutlineStore.Resistor.resistorCreateOffset), new TNormalizedOutlineStruct(OutlineStore.Resistor.normalizedResistorOutline2, OutlineStore.Resistor.resistorCreateOffset) };
            }
        }

        public partial class Source
        {
            private const double A = 3;
            private const int dependentSourceScale = 4;
            /// <summary>
            /// Six battery, five voltage, two current and nineteen dependent-source point arrays
            /// are declared, followed by seven segment arrays.
            /// </summary>
            public static readonly TStaticOutlinePoint[] batterySeg1Pts;
            public static readonly TStaticOutlinePoint[] batterySeg2Pts;
            public static readonly TStaticOutlinePoint[] batterySeg3Pts;
            public static readonly TStaticOutlinePoint[] batterySeg4Pts;
            public static readonly TStaticOutlinePoint[] batterySeg5Pts;
            public static readonly TStaticOutlinePoint[] batterySeg6Pts;
            public static readonly TStaticOutlinePoint[] voltageSeg1Pts;
            public static readonly TStaticOutlinePoint[] voltageSeg2Pts;
            public static readonly TStaticOutlinePoint[] voltageSeg3Pts;
            public static readonly TStaticOutlinePoint[] voltageSeg4Pts;
            public static readonly TStaticOutlinePoint[] voltageSeg5Pts;
            public static readonly TStaticOutlinePoint[] currentSeg1Pts;
            public static readonly TStaticOutlinePoint[] currentSeg2Pts;
            public static readonly TStaticOutlinePoint[] dsSeg1Pts;
            public static readonly TStaticOutlinePoint[] dsSeg2Pts;
            public static readonly TStaticOutlinePoint[] dsSeg3Pts;
            public static readonly TStaticOutlinePoint[] dsSeg4Pts;
            public static readonly TStaticOutlinePoint[] dsSeg5Pts;
            public static readonly TStaticOutlinePoint[] dsSeg6Pts;
            public static readonly TStaticOutlinePoint[] dsSeg7Pts;
            public static readonly TStaticOutlinePoint[] dsSeg8Pts;
            public static readonly TStaticOutlinePoint[] dsSeg9Pts;
            public static readonly TStaticOutlinePoint[] dsSeg10Pts;
            public static readonly TStaticOutlinePoint[] dsSeg11Pts;
            public static readonly TStaticOutlinePoint[] dsSeg12Pts;
            public static readonly TStaticOutlinePoint[] dsSeg13Pts;
            public static readonly TStaticOutlinePoint[] dsSeg14Pts;
            public static readonly TStaticOutlinePoint[] dsSeg15Pts;
            public static readonly TStaticOutlinePoint[] dsSeg16Pts;
            public static readonly TStaticOutlinePoint[] dsSeg17Pts;
            public static readonly TStaticOutlinePoint[] dsSeg18Pts;
            public static readonly TStaticOutlinePoint[] dsSeg19Pts;
            public static readonly TStaticOutlineSegment[] batterySeg;
            public static readonly TStaticOutlineSegment[] voltageSeg;
            public static readonly TStaticOutlineSegment[] currentSeg;
            public static readonly TStaticOutlineSegment[] VCVSSeg;
            public static readonly TStaticOutlineSegment[] CCVSSeg;
            public static readonly TStaticOutlineSegment[] VCCSSeg;
            public static readonly TStaticOutlineSegment[] CCCSSeg;
            /// <summary>
            /// Two node arrays: one for the battery and one for the dependent sources.
            /// </summary>
            public static readonly TStaticOutlinePoint[] batteryNodes;
            public static readonly TStaticOutlinePoint[] dependentSourceNodes;
            /// <summary>
            /// Seven outlines numbered 0 to 6, one per segment array declared above.
            /// </summary>
            public static readonly TDeviceOutline normalizedSourceOutline0;
            public static readonly TDeviceOutline normalizedSourceOutline1;
            public static readonly TDeviceOutline normalizedSourceOutline2;
            public static readonly TDeviceOutline normalizedSourceOutline3;
            public static readonly TDeviceOutline normalizedSourceOutline4;
            public static readonly TDeviceOutline normalizedSourceOutline5;
            public static readonly TDeviceOutline normalizedSourceOutline6;
            /// <summary>
            /// Offset field paired with the outlines in staticOutlineInfo, as in Resistor.
            /// </summary>
            public static readonly TStaticOutlinePoint sourceCreateOffset;
            /// <summary>
            /// Lookup table of normalized outlines with their creation offset, declared with the
            /// same type as Resistor.staticOutlineInfo.
            /// </summary>
            public static readonly TNormalizedOutlineStruct[] staticOutlineInfo;

            /// <summary>
            /// Source carries only static data, so an instance holds no state.
            /// </summary>
            public Source()
            {
            }
        }
    }
}
