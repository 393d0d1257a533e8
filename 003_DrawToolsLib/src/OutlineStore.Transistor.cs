/*
 * Builds, once, every fixed outline for the transistor family of symbols: 32 segment lists, three
 * excluded-point sets, and the outline records that pair them. Coordinate pieces are made first
 * with the OUTLINE_ helpers. They are then wrapped into segments with LINE_SEGMENT, ARC_SEGMENT,
 * VISIBITITY_SEGMENT and FILLED_POLYGON_SEGMENT and grouped into one array per variant. Those
 * arrays go into OutlineSegArray, whose index k is paired with an excluded-point set to make a
 * TDeviceOutline, and each outline is wrapped with nilSP into staticOutlineInfo at the same index
 * k. Everything happens in assignment order inside the static constructor, so each table must be
 * filled before the next one reads it.
 */
using Utilities;
using System.Runtime.CompilerServices;
using System.Windows;

namespace DrawToolsLib
{   public partial class OutlineStore
    {
        public partial class Transistor
        {
            /// <summary>
            /// The C# runtime runs this constructor once, before the first access to any static
            /// member of Transistor, so every table below is complete by the time a caller indexes
            /// it. A field read before its assignment here would not yet hold the value built here.
            /// That is why the order is fixed: point pieces first, then segment arrays, then
            /// OutlineSegArray and excludedPointArray, then the outlines, and finally nilSP and
            /// staticOutlineInfo.
            /// </summary>
            static Transistor()
            {
                // Every OUTLINE_ call in this block passes 2 as its last argument. This piece runs
                // along y = 0 from x = -16 to x = -6, ending on the vertical bar built next. It is
                // shared by all eight bipolar arrays, so changing its numbers here moves the piece
                // in every one of them.
                transSeg1Pts = OutlineStore.OUTLINE_LINE_SEG(-16d, 0d, -6d, 0d, 2d);
                // The vertical bar at x = -6 spans y = -11 to 11. Both slanted pieces that follow
                // start on it, at y = -7 and y = 7.
                transSeg2Pts = OutlineStore.OUTLINE_LINE_SEG(-6d, -11d, -6d, 11d, 2d);
                // The two slanted pieces are mirror images across y = 0: this one goes from (-6,
                // -7) to (8, -14) and the next from (-6, 7) to (8, 14), each with a slope of
                // magnitude 0.5 (7 units of y over 14 of x).
                transSeg3Pts = OutlineStore.OUTLINE_LINE_SEG(-6d, -7d, 8d, -14d, 2d);
                transSeg4Pts = OutlineStore.OUTLINE_LINE_SEG(-6d, 7d, 8d, 14d, 2d);
                // The circle call takes 0, 0 and 16; the lead piece above starts at x = -16, the
                // same distance from the origin along the x axis.
                transSeg5Pts = OutlineStore.OUTLINE_CIRCLE_SEG(0d, 0d, 16d, 2d);
                // The triangle arrows sit on the slanted pieces. Take this one and the line from
                // (-6, 7) to (8, 14), where y rises 0.5 per unit of x. The corner (-4, 8) lies on
                // that line, and the other two corners (2, 13) and (4, 10) have their midpoint at
                // (3, 11.5), also on it. So the apex is at (-4, 8), next to the bar, and the base
                // lies further out toward (8, 14).
                transArrow0Pts = OutlineStore.OUTLINE_POLY3_SEG(-4d, 8d, 2d, 13d, 4d, 10d, 2d);
                // Same triangle as transArrow0Pts with every y negated, so it sits on the upper
                // slanted piece from (-6, -7) to (8, -14).
                transArrow2Pts = OutlineStore.OUTLINE_POLY3_SEG(-4d, -8d, 2d, -13d, 4d, -10d, 2d);
                // Sits on the same lower slanted piece as transArrow0Pts but points the other way.
                // The apex (6, 13) is on the line, and the base corners (0, 8) and (-2, 11) have
                // their midpoint at (-1, 9.5), also on the line, so here the base is nearer the
                // bar.
                transArrow4Pts = OutlineStore.OUTLINE_POLY3_SEG(6d, 13d, 0d, 8d, -2d, 11d, 2d);
                // Same triangle as transArrow4Pts with every y negated, placed on the upper
                // slanted piece.
                transArrow6Pts = OutlineStore.OUTLINE_POLY3_SEG(6d, -13d, 0d, -8d, -2d, -11d, 2d);
                // These two pieces bracket the circle: in every segment array built below, the
                // VISIBITITY_SEGMENT made from transSeg101Pts comes directly before the
                // ARC_SEGMENT, and the one from transSeg201Pts comes directly after it. The first
                // takes transCircleVisibilityId with false, the second takes 0 with true. Keep
                // that three-entry order when adding a variant that includes the circle.
                transSeg101Pts = OutlineStore.OUTLINE_VISIBILITY(transCircleVisibilityId, false);
                transSeg201Pts = OutlineStore.OUTLINE_VISIBILITY(0, true);
                // The FET pieces use a vertical bar at x = 0 (fetSeg3Pts, from y = 14 down to
                // -14). fetSeg1Pts and fetSeg2Pts leave that bar at y = -11 and y = 11 and run
                // right to x = 12.
                fetSeg1Pts = OutlineStore.OUTLINE_LINE_SEG(0d, -11d, 12d, -11d, 2d);
                fetSeg2Pts = OutlineStore.OUTLINE_LINE_SEG(0d, 11d, 12d, 11d, 2d);
                fetSeg3Pts = OutlineStore.OUTLINE_LINE_SEG(0d, 14d, 0d, -14d, 2d);
                // The two left-side leads run from x = -12 to the bar at x = 0, one at y = 11
                // (fetSeg4Pts) and one at y = -11 (fetSeg5Pts). Each FET array uses exactly one of
                // them.
                fetSeg4Pts = OutlineStore.OUTLINE_LINE_SEG(-12d, 11d, 0d, 11d, 2d);
                fetSeg5Pts = OutlineStore.OUTLINE_LINE_SEG(-12d, -11d, 0d, -11d, 2d);
                // fetSeg6Pts has its apex at (-2, 11) and its base on x = -8, so it lies on the
                // lower lead and points toward the bar. fetSeg7Pts is the same triangle with y
                // negated, for the upper lead.
                fetSeg6Pts = OutlineStore.OUTLINE_POLY3_SEG(-8d, 9d, -2d, 11d, -8d, 13d, 2d);
                fetSeg7Pts = OutlineStore.OUTLINE_POLY3_SEG(-8d, -9d, -2d, -11d, -8d, -13d, 2d);
                // fetSeg8Pts reverses fetSeg6Pts: its apex is at (-8, 11) and its base on x = -2,
                // so it points away from the bar. fetSeg9Pts is its y-negated copy. The N and P
                // FET arrays differ only in using this pair instead of fetSeg6Pts and fetSeg7Pts.
                fetSeg8Pts = OutlineStore.OUTLINE_POLY3_SEG(-8d, 11d, -2d, 9d, -2d, 13d, 2d);
                fetSeg9Pts = OutlineStore.OUTLINE_POLY3_SEG(-8d, -11d, -2d, -9d, -2d, -13d, 2d);
                // For the MOSFET shapes the left leads stop at x = -4 instead of 0. mosfetSeg3Pts
                // is a second vertical bar at x = -4, from y = 11 to -11, joining the ends of both
                // leads and leaving a gap of 4 units to the bar at x = 0.
                mosfetSeg1Pts = OutlineStore.OUTLINE_LINE_SEG(-12d, 11d, -4d, 11d, 2d);
                mosfetSeg2Pts = OutlineStore.OUTLINE_LINE_SEG(-12d, -11d, -4d, -11d, 2d);
                mosfetSeg3Pts = OutlineStore.OUTLINE_LINE_SEG(-4d, 11d, -4d, -11d, 2d);
                // A horizontal piece on y = 0, running from the bar at x = 0 out to x = 16.
                mosfetSeg4Pts = OutlineStore.OUTLINE_LINE_SEG(0d, 0d, 16d, 0d, 2d);
                // Both triangles sit on that y = 0 piece between x = 5 and x = 11. mosfetSeg5Pts
                // has its apex at (5, 0), nearer the bar, and mosfetSeg6Pts has its apex at (11,
                // 0), so they point in opposite directions. The N and P MOSFET arrays differ only
                // in which one they use.
                mosfetSeg5Pts = OutlineStore.OUTLINE_POLY3_SEG(5d, 0d, 11d, -2d, 11d, 2d, 2d);
                mosfetSeg6Pts = OutlineStore.OUTLINE_POLY3_SEG(11d, 0d, 5d, 2d, 5d, -2d, 2d);
                // These three pieces split the x = 0 bar into y = -14..-8, -3..3 and 8..14,
                // leaving two gaps of 5 units. The outer pieces still cover y = -11 and y = 11,
                // where fetSeg1Pts and fetSeg2Pts attach, and the middle piece covers y = 0, where
                // mosfetSeg4Pts starts.
                mosfetSeg7Pts = OutlineStore.OUTLINE_LINE_SEG(0d, -14d, 0d, -8d, 2d);
                mosfetSeg8Pts = OutlineStore.OUTLINE_LINE_SEG(0d, -3d, 0d, 3d, 2d);
                mosfetSeg9Pts = OutlineStore.OUTLINE_LINE_SEG(0d, 8d, 0d, 14d, 2d);
                // The eight bipolar arrays share one layout. Slots 0–3 hold the lead, the bar and
                // the two slanted lines, slots 4–6 hold the bracketed circle, and only slot 7, the
                // filled arrow, changes from one variant to the next.
                TStaticOutlineSegment[] array = new TStaticOutlineSegment[8];
                array[0] = OutlineStore.LINE_SEGMENT(transSeg1Pts);
                array[1] = OutlineStore.LINE_SEGMENT(transSeg2Pts);
                array[2] = OutlineStore.LINE_SEGMENT(transSeg3Pts);
                array[3] = OutlineStore.LINE_SEGMENT(transSeg4Pts);
                array[4] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[5] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[6] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[7] = OutlineStore.FILLED_POLYGON_SEGMENT(transArrow0Pts);
                // Variant 0 uses transArrow0Pts, the triangle on the lower slanted line with its
                // apex near the bar.
                transistor_0_Seg = array;
                // The local variable is reused, so each group starts with a fresh array. Writing
                // into the previous array instead would overwrite the variant already stored in
                // its field.
                array = new TStaticOutlineSegment[8];
                array[0] = OutlineStore.LINE_SEGMENT(transSeg1Pts);
                array[1] = OutlineStore.LINE_SEGMENT(transSeg2Pts);
                array[2] = OutlineStore.LINE_SEGMENT(transSeg3Pts);
                array[3] = OutlineStore.LINE_SEGMENT(transSeg4Pts);
                array[4] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[5] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[6] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[7] = OutlineStore.FILLED_POLYGON_SEGMENT(transArrow2Pts);
                // Variant 1 uses transArrow2Pts, the upper-line mirror of variant 0's arrow.
                transistor_1_Seg = array;
                array = new TStaticOutlineSegment[8];
                array[0] = OutlineStore.LINE_SEGMENT(transSeg1Pts);
                array[1] = OutlineStore.LINE_SEGMENT(transSeg2Pts);
                array[2] = OutlineStore.LINE_SEGMENT(transSeg3Pts);
                array[3] = OutlineStore.LINE_SEGMENT(transSeg4Pts);
                array[4] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[5] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[6] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[7] = OutlineStore.FILLED_POLYGON_SEGMENT(transArrow0Pts);
                // Variant 2 holds the same segments as variant 0, in its own array object.
                transistor_2_Seg = array;
                array = new TStaticOutlineSegment[8];
                array[0] = OutlineStore.LINE_SEGMENT(transSeg1Pts);
                array[1] = OutlineStore.LINE_SEGMENT(transSeg2Pts);
                array[2] = OutlineStore.LINE_SEGMENT(transSeg3Pts);
                array[3] = OutlineStore.LINE_SEGMENT(transSeg4Pts);
                array[4] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[5] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[6] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[7] = OutlineStore.FILLED_POLYGON_SEGMENT(transArrow2Pts);
                // Variant 3 holds the same segments as variant 1.
                transistor_3_Seg = array;
                array = new TStaticOutlineSegment[8];
                array[0] = OutlineStore.LINE_SEGMENT(transSeg1Pts);
                array[1] = OutlineStore.LINE_SEGMENT(transSeg2Pts);
                array[2] = OutlineStore.LINE_SEGMENT(transSeg3Pts);
                array[3] = OutlineStore.LINE_SEGMENT(transSeg4Pts);
                array[4] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[5] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[6] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[7] = OutlineStore.FILLED_POLYGON_SEGMENT(transArrow4Pts);
                // Variant 4 uses transArrow4Pts, the lower-line arrow whose apex is at the outer
                // end.
                transistor_4_Seg = array;
                array = new TStaticOutlineSegment[8];
                array[0] = OutlineStore.LINE_SEGMENT(transSeg1Pts);
                array[1] = OutlineStore.LINE_SEGMENT(transSeg2Pts);
                array[2] = OutlineStore.LINE_SEGMENT(transSeg3Pts);
                array[3] = OutlineStore.LINE_SEGMENT(transSeg4Pts);
                array[4] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[5] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[6] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[7] = OutlineStore.FILLED_POLYGON_SEGMENT(transArrow6Pts);
                // Variant 5 uses transArrow6Pts, the upper-line mirror of variant 4's arrow.
                transistor_5_Seg = array;
                array = new TStaticOutlineSegment[8];
                array[0] = OutlineStore.LINE_SEGMENT(transSeg1Pts);
                array[1] = OutlineStore.LINE_SEGMENT(transSeg2Pts);
                array[2] = OutlineStore.LINE_SEGMENT(transSeg3Pts);
                array[3] = OutlineStore.LINE_SEGMENT(transSeg4Pts);
                array[4] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[5] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[6] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[7] = OutlineStore.FILLED_POLYGON_SEGMENT(transArrow4Pts);
                // Variant 6 repeats variant 4's segments.
                transistor_6_Seg = array;
                array = new TStaticOutlineSegment[8];
                array[0] = OutlineStore.LINE_SEGMENT(transSeg1Pts);
                array[1] = OutlineStore.LINE_SEGMENT(transSeg2Pts);
                array[2] = OutlineStore.LINE_SEGMENT(transSeg3Pts);
                array[3] = OutlineStore.LINE_SEGMENT(transSeg4Pts);
                array[4] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[5] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[6] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[7] = OutlineStore.FILLED_POLYGON_SEGMENT(transArrow6Pts);
                // Variant 7 repeats variant 5's segments.
                transistor_7_Seg = array;
                // The FET arrays also have eight entries but put the bracketed circle first, in
                // slots 0–2. Slots 3–5 hold the two right-hand pieces and the x = 0 bar, slot 6
                // holds one left lead, and slot 7 holds the arrow on that lead.
                array = new TStaticOutlineSegment[8];
                array[0] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[1] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[2] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[3] = OutlineStore.LINE_SEGMENT(fetSeg1Pts);
                array[4] = OutlineStore.LINE_SEGMENT(fetSeg2Pts);
                array[5] = OutlineStore.LINE_SEGMENT(fetSeg3Pts);
                array[6] = OutlineStore.LINE_SEGMENT(fetSeg4Pts);
                array[7] = OutlineStore.FILLED_POLYGON_SEGMENT(fetSeg6Pts);
                // Lower lead fetSeg4Pts with fetSeg6Pts, the arrow on that lead pointing toward
                // the bar.
                fet_N_1_Seg = array;
                array = new TStaticOutlineSegment[8];
                array[0] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[1] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[2] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[3] = OutlineStore.LINE_SEGMENT(fetSeg1Pts);
                array[4] = OutlineStore.LINE_SEGMENT(fetSeg2Pts);
                array[5] = OutlineStore.LINE_SEGMENT(fetSeg3Pts);
                array[6] = OutlineStore.LINE_SEGMENT(fetSeg5Pts);
                array[7] = OutlineStore.FILLED_POLYGON_SEGMENT(fetSeg7Pts);
                // Upper lead fetSeg5Pts with fetSeg7Pts. In every FET array the arrow in slot 7
                // sits at the same y as the lead chosen in slot 6.
                fet_N_2_Seg = array;
                array = new TStaticOutlineSegment[8];
                array[0] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[1] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[2] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[3] = OutlineStore.LINE_SEGMENT(fetSeg1Pts);
                array[4] = OutlineStore.LINE_SEGMENT(fetSeg2Pts);
                array[5] = OutlineStore.LINE_SEGMENT(fetSeg3Pts);
                array[6] = OutlineStore.LINE_SEGMENT(fetSeg4Pts);
                array[7] = OutlineStore.FILLED_POLYGON_SEGMENT(fetSeg6Pts);
                // Same segments as fet_N_1_Seg.
                fet_N_3_Seg = array;
                array = new TStaticOutlineSegment[8];
                array[0] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[1] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[2] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[3] = OutlineStore.LINE_SEGMENT(fetSeg1Pts);
                array[4] = OutlineStore.LINE_SEGMENT(fetSeg2Pts);
                array[5] = OutlineStore.LINE_SEGMENT(fetSeg3Pts);
                array[6] = OutlineStore.LINE_SEGMENT(fetSeg5Pts);
                array[7] = OutlineStore.FILLED_POLYGON_SEGMENT(fetSeg7Pts);
                // Same segments as fet_N_2_Seg.
                fet_N_4_Seg = array;
                // The P arrays repeat the N arrays slot for slot, except slot 7, which switches to
                // the outward-pointing fetSeg8Pts or fetSeg9Pts.
                array = new TStaticOutlineSegment[8];
                array[0] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[1] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[2] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[3] = OutlineStore.LINE_SEGMENT(fetSeg1Pts);
                array[4] = OutlineStore.LINE_SEGMENT(fetSeg2Pts);
                array[5] = OutlineStore.LINE_SEGMENT(fetSeg3Pts);
                array[6] = OutlineStore.LINE_SEGMENT(fetSeg4Pts);
                array[7] = OutlineStore.FILLED_POLYGON_SEGMENT(fetSeg8Pts);
                // Lower lead with the outward arrow fetSeg8Pts.
                fet_P_1_Seg = array;
                array = new TStaticOutlineSegment[8];
                array[0] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[1] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[2] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[3] = OutlineStore.LINE_SEGMENT(fetSeg1Pts);
                array[4] = OutlineStore.LINE_SEGMENT(fetSeg2Pts);
                array[5] = OutlineStore.LINE_SEGMENT(fetSeg3Pts);
                array[6] = OutlineStore.LINE_SEGMENT(fetSeg5Pts);
                array[7] = OutlineStore.FILLED_POLYGON_SEGMENT(fetSeg9Pts);
                // Upper lead with the outward arrow fetSeg9Pts.
                fet_P_2_Seg = array;
                array = new TStaticOutlineSegment[8];
                array[0] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[1] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[2] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[3] = OutlineStore.LINE_SEGMENT(fetSeg1Pts);
                array[4] = OutlineStore.LINE_SEGMENT(fetSeg2Pts);
                array[5] = OutlineStore.LINE_SEGMENT(fetSeg3Pts);
                array[6] = OutlineStore.LINE_SEGMENT(fetSeg4Pts);
                array[7] = OutlineStore.FILLED_POLYGON_SEGMENT(fetSeg8Pts);
                // Same segments as fet_P_1_Seg.
                fet_P_3_Seg = array;
                array = new TStaticOutlineSegment[8];
                array[0] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[1] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[2] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[3] = OutlineStore.LINE_SEGMENT(fetSeg1Pts);
                array[4] = OutlineStore.LINE_SEGMENT(fetSeg2Pts);
                array[5] = OutlineStore.LINE_SEGMENT(fetSeg3Pts);
                array[6] = OutlineStore.LINE_SEGMENT(fetSeg5Pts);
                array[7] = OutlineStore.FILLED_POLYGON_SEGMENT(fetSeg9Pts);
                // Same segments as fet_P_2_Seg.
                fet_P_4_Seg = array;
                // The ten-entry arrays keep the circle trio in slots 0–2 and fetSeg1Pts,
                // fetSeg2Pts and the solid bar fetSeg3Pts in slots 3–5. Slots 6–9 add a shortened
                // left lead (mosfetSeg1Pts or mosfetSeg2Pts), the second bar at x = -4, the y = 0
                // piece and its arrow.
                array = new TStaticOutlineSegment[10];
                array[0] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[1] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[2] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[3] = OutlineStore.LINE_SEGMENT(fetSeg1Pts);
                array[4] = OutlineStore.LINE_SEGMENT(fetSeg2Pts);
                array[5] = OutlineStore.LINE_SEGMENT(fetSeg3Pts);
                array[6] = OutlineStore.LINE_SEGMENT(mosfetSeg1Pts);
                array[7] = OutlineStore.LINE_SEGMENT(mosfetSeg3Pts);
                array[8] = OutlineStore.LINE_SEGMENT(mosfetSeg4Pts);
                array[9] = OutlineStore.FILLED_POLYGON_SEGMENT(mosfetSeg5Pts);
                // Lower shortened lead with the inward arrow mosfetSeg5Pts.
                dm_mosfet_N_1_Seg = array;
                array = new TStaticOutlineSegment[10];
                array[0] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[1] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[2] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[3] = OutlineStore.LINE_SEGMENT(fetSeg1Pts);
                array[4] = OutlineStore.LINE_SEGMENT(fetSeg2Pts);
                array[5] = OutlineStore.LINE_SEGMENT(fetSeg3Pts);
                array[6] = OutlineStore.LINE_SEGMENT(mosfetSeg2Pts);
                array[7] = OutlineStore.LINE_SEGMENT(mosfetSeg3Pts);
                array[8] = OutlineStore.LINE_SEGMENT(mosfetSeg4Pts);
                array[9] = OutlineStore.FILLED_POLYGON_SEGMENT(mosfetSeg5Pts);
                // Upper shortened lead mosfetSeg2Pts; otherwise the same as dm_mosfet_N_1_Seg.
                dm_mosfet_N_2_Seg = array;
                array = new TStaticOutlineSegment[10];
                array[0] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[1] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[2] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[3] = OutlineStore.LINE_SEGMENT(fetSeg1Pts);
                array[4] = OutlineStore.LINE_SEGMENT(fetSeg2Pts);
                array[5] = OutlineStore.LINE_SEGMENT(fetSeg3Pts);
                array[6] = OutlineStore.LINE_SEGMENT(mosfetSeg1Pts);
                array[7] = OutlineStore.LINE_SEGMENT(mosfetSeg3Pts);
                array[8] = OutlineStore.LINE_SEGMENT(mosfetSeg4Pts);
                array[9] = OutlineStore.FILLED_POLYGON_SEGMENT(mosfetSeg5Pts);
                // Same segments as dm_mosfet_N_1_Seg.
                dm_mosfet_N_3_Seg = array;
                array = new TStaticOutlineSegment[10];
                array[0] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[1] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[2] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[3] = OutlineStore.LINE_SEGMENT(fetSeg1Pts);
                array[4] = OutlineStore.LINE_SEGMENT(fetSeg2Pts);
                array[5] = OutlineStore.LINE_SEGMENT(fetSeg3Pts);
                array[6] = OutlineStore.LINE_SEGMENT(mosfetSeg2Pts);
                array[7] = OutlineStore.LINE_SEGMENT(mosfetSeg3Pts);
                array[8] = OutlineStore.LINE_SEGMENT(mosfetSeg4Pts);
                array[9] = OutlineStore.FILLED_POLYGON_SEGMENT(mosfetSeg5Pts);
                // Same segments as dm_mosfet_N_2_Seg.
                dm_mosfet_N_4_Seg = array;
                // The P arrays below differ from the N arrays only in slot 9, which uses
                // mosfetSeg6Pts, the arrow with its apex at x = 11.
                array = new TStaticOutlineSegment[10];
                array[0] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[1] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[2] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[3] = OutlineStore.LINE_SEGMENT(fetSeg1Pts);
                array[4] = OutlineStore.LINE_SEGMENT(fetSeg2Pts);
                array[5] = OutlineStore.LINE_SEGMENT(fetSeg3Pts);
                array[6] = OutlineStore.LINE_SEGMENT(mosfetSeg1Pts);
                array[7] = OutlineStore.LINE_SEGMENT(mosfetSeg3Pts);
                array[8] = OutlineStore.LINE_SEGMENT(mosfetSeg4Pts);
                array[9] = OutlineStore.FILLED_POLYGON_SEGMENT(mosfetSeg6Pts);
                // Lower shortened lead with the outward arrow.
                dm_mosfet_P_1_Seg = array;
                array = new TStaticOutlineSegment[10];
                array[0] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[1] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[2] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[3] = OutlineStore.LINE_SEGMENT(fetSeg1Pts);
                array[4] = OutlineStore.LINE_SEGMENT(fetSeg2Pts);
                array[5] = OutlineStore.LINE_SEGMENT(fetSeg3Pts);
                array[6] = OutlineStore.LINE_SEGMENT(mosfetSeg2Pts);
                array[7] = OutlineStore.LINE_SEGMENT(mosfetSeg3Pts);
                array[8] = OutlineStore.LINE_SEGMENT(mosfetSeg4Pts);
                array[9] = OutlineStore.FILLED_POLYGON_SEGMENT(mosfetSeg6Pts);
                // Upper shortened lead with the outward arrow.
                dm_mosfet_P_2_Seg = array;
                array = new TStaticOutlineSegment[10];
                array[0] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[1] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[2] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[3] = OutlineStore.LINE_SEGMENT(fetSeg1Pts);
                array[4] = OutlineStore.LINE_SEGMENT(fetSeg2Pts);
                array[5] = OutlineStore.LINE_SEGMENT(fetSeg3Pts);
                array[6] = OutlineStore.LINE_SEGMENT(mosfetSeg1Pts);
                array[7] = OutlineStore.LINE_SEGMENT(mosfetSeg3Pts);
                array[8] = OutlineStore.LINE_SEGMENT(mosfetSeg4Pts);
                array[9] = OutlineStore.FILLED_POLYGON_SEGMENT(mosfetSeg6Pts);
                // Same segments as dm_mosfet_P_1_Seg.
                dm_mosfet_P_3_Seg = array;
                array = new TStaticOutlineSegment[10];
                array[0] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[1] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[2] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[3] = OutlineStore.LINE_SEGMENT(fetSeg1Pts);
                array[4] = OutlineStore.LINE_SEGMENT(fetSeg2Pts);
                array[5] = OutlineStore.LINE_SEGMENT(fetSeg3Pts);
                array[6] = OutlineStore.LINE_SEGMENT(mosfetSeg2Pts);
                array[7] = OutlineStore.LINE_SEGMENT(mosfetSeg3Pts);
                array[8] = OutlineStore.LINE_SEGMENT(mosfetSeg4Pts);
                array[9] = OutlineStore.FILLED_POLYGON_SEGMENT(mosfetSeg6Pts);
                // Same segments as dm_mosfet_P_2_Seg.
                dm_mosfet_P_4_Seg = array;
                // The twelve-entry arrays replace the solid bar fetSeg3Pts with the three broken
                // pieces mosfetSeg7Pts, mosfetSeg8Pts and mosfetSeg9Pts in slots 5–7. That pushes
                // the lead, the x = -4 bar and the y = 0 piece to slots 8–10 and the arrow to slot
                // 11.
                array = new TStaticOutlineSegment[12];
                array[0] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[1] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[2] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[3] = OutlineStore.LINE_SEGMENT(fetSeg1Pts);
                array[4] = OutlineStore.LINE_SEGMENT(fetSeg2Pts);
                array[5] = OutlineStore.LINE_SEGMENT(mosfetSeg7Pts);
                array[6] = OutlineStore.LINE_SEGMENT(mosfetSeg8Pts);
                array[7] = OutlineStore.LINE_SEGMENT(mosfetSeg9Pts);
                array[8] = OutlineStore.LINE_SEGMENT(mosfetSeg1Pts);
                array[9] = OutlineStore.LINE_SEGMENT(mosfetSeg3Pts);
                array[10] = OutlineStore.LINE_SEGMENT(mosfetSeg4Pts);
                array[11] = OutlineStore.FILLED_POLYGON_SEGMENT(mosfetSeg5Pts);
                // Lower shortened lead with the inward arrow mosfetSeg5Pts.
                em_mosfet_N_1_Seg = array;
                array = new TStaticOutlineSegment[12];
                array[0] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[1] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[2] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[3] = OutlineStore.LINE_SEGMENT(fetSeg1Pts);
                array[4] = OutlineStore.LINE_SEGMENT(fetSeg2Pts);
                array[5] = OutlineStore.LINE_SEGMENT(mosfetSeg7Pts);
                array[6] = OutlineStore.LINE_SEGMENT(mosfetSeg8Pts);
                array[7] = OutlineStore.LINE_SEGMENT(mosfetSeg9Pts);
                array[8] = OutlineStore.LINE_SEGMENT(mosfetSeg2Pts);
                array[9] = OutlineStore.LINE_SEGMENT(mosfetSeg3Pts);
                array[10] = OutlineStore.LINE_SEGMENT(mosfetSeg4Pts);
                array[11] = OutlineStore.FILLED_POLYGON_SEGMENT(mosfetSeg5Pts);
                // Upper shortened lead with the inward arrow.
                em_mosfet_N_2_Seg = array;
                array = new TStaticOutlineSegment[12];
                array[0] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[1] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[2] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[3] = OutlineStore.LINE_SEGMENT(fetSeg1Pts);
                array[4] = OutlineStore.LINE_SEGMENT(fetSeg2Pts);
                array[5] = OutlineStore.LINE_SEGMENT(mosfetSeg7Pts);
                array[6] = OutlineStore.LINE_SEGMENT(mosfetSeg8Pts);
                array[7] = OutlineStore.LINE_SEGMENT(mosfetSeg9Pts);
                array[8] = OutlineStore.LINE_SEGMENT(mosfetSeg1Pts);
                array[9] = OutlineStore.LINE_SEGMENT(mosfetSeg3Pts);
                array[10] = OutlineStore.LINE_SEGMENT(mosfetSeg4Pts);
                array[11] = OutlineStore.FILLED_POLYGON_SEGMENT(mosfetSeg5Pts);
                // Same segments as em_mosfet_N_1_Seg.
                em_mosfet_N_3_Seg = array;
                array = new TStaticOutlineSegment[12];
                array[0] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[1] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[2] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[3] = OutlineStore.LINE_SEGMENT(fetSeg1Pts);
                array[4] = OutlineStore.LINE_SEGMENT(fetSeg2Pts);
                array[5] = OutlineStore.LINE_SEGMENT(mosfetSeg7Pts);
                array[6] = OutlineStore.LINE_SEGMENT(mosfetSeg8Pts);
                array[7] = OutlineStore.LINE_SEGMENT(mosfetSeg9Pts);
                array[8] = OutlineStore.LINE_SEGMENT(mosfetSeg2Pts);
                array[9] = OutlineStore.LINE_SEGMENT(mosfetSeg3Pts);
                array[10] = OutlineStore.LINE_SEGMENT(mosfetSeg4Pts);
                array[11] = OutlineStore.FILLED_POLYGON_SEGMENT(mosfetSeg5Pts);
                // Same segments as em_mosfet_N_2_Seg.
                em_mosfet_N_4_Seg = array;
                // The P arrays below differ from the N arrays only in slot 11, which uses
                // mosfetSeg6Pts.
                array = new TStaticOutlineSegment[12];
                array[0] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[1] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[2] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[3] = OutlineStore.LINE_SEGMENT(fetSeg1Pts);
                array[4] = OutlineStore.LINE_SEGMENT(fetSeg2Pts);
                array[5] = OutlineStore.LINE_SEGMENT(mosfetSeg7Pts);
                array[6] = OutlineStore.LINE_SEGMENT(mosfetSeg8Pts);
                array[7] = OutlineStore.LINE_SEGMENT(mosfetSeg9Pts);
                array[8] = OutlineStore.LINE_SEGMENT(mosfetSeg1Pts);
                array[9] = OutlineStore.LINE_SEGMENT(mosfetSeg3Pts);
                array[10] = OutlineStore.LINE_SEGMENT(mosfetSeg4Pts);
                array[11] = OutlineStore.FILLED_POLYGON_SEGMENT(mosfetSeg6Pts);
                // Lower shortened lead with the outward arrow.
                em_mosfet_P_1_Seg = array;
                array = new TStaticOutlineSegment[12];
                array[0] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[1] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[2] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[3] = OutlineStore.LINE_SEGMENT(fetSeg1Pts);
                array[4] = OutlineStore.LINE_SEGMENT(fetSeg2Pts);
                array[5] = OutlineStore.LINE_SEGMENT(mosfetSeg7Pts);
                array[6] = OutlineStore.LINE_SEGMENT(mosfetSeg8Pts);
                array[7] = OutlineStore.LINE_SEGMENT(mosfetSeg9Pts);
                array[8] = OutlineStore.LINE_SEGMENT(mosfetSeg2Pts);
                array[9] = OutlineStore.LINE_SEGMENT(mosfetSeg3Pts);
                array[10] = OutlineStore.LINE_SEGMENT(mosfetSeg4Pts);
                array[11] = OutlineStore.FILLED_POLYGON_SEGMENT(mosfetSeg6Pts);
                // Upper shortened lead with the outward arrow.
                em_mosfet_P_2_Seg = array;
                array = new TStaticOutlineSegment[12];
                array[0] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[1] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[2] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[3] = OutlineStore.LINE_SEGMENT(fetSeg1Pts);
                array[4] = OutlineStore.LINE_SEGMENT(fetSeg2Pts);
                array[5] = OutlineStore.LINE_SEGMENT(mosfetSeg7Pts);
                array[6] = OutlineStore.LINE_SEGMENT(mosfetSeg8Pts);
                array[7] = OutlineStore.LINE_SEGMENT(mosfetSeg9Pts);
                array[8] = OutlineStore.LINE_SEGMENT(mosfetSeg1Pts);
                array[9] = OutlineStore.LINE_SEGMENT(mosfetSeg3Pts);
                array[10] = OutlineStore.LINE_SEGMENT(mosfetSeg4Pts);
                array[11] = OutlineStore.FILLED_POLYGON_SEGMENT(mosfetSeg6Pts);
                // Same segments as em_mosfet_P_1_Seg.
                em_mosfet_P_3_Seg = array;
                array = new TStaticOutlineSegment[12];
                array[0] = OutlineStore.VISIBITITY_SEGMENT(transSeg101Pts);
                array[1] = OutlineStore.ARC_SEGMENT(transSeg5Pts);
                array[2] = OutlineStore.VISIBITITY_SEGMENT(transSeg201Pts);
                array[3] = OutlineStore.LINE_SEGMENT(fetSeg1Pts);
                array[4] = OutlineStore.LINE_SEGMENT(fetSeg2Pts);
                array[5] = OutlineStore.LINE_SEGMENT(mosfetSeg7Pts);
                array[6] = OutlineStore.LINE_SEGMENT(mosfetSeg8Pts);
                array[7] = OutlineStore.LINE_SEGMENT(mosfetSeg9Pts);
                array[8] = OutlineStore.LINE_SEGMENT(mosfetSeg2Pts);
                array[9] = OutlineStore.LINE_SEGMENT(mosfetSeg3Pts);
                array[10] = OutlineStore.LINE_SEGMENT(mosfetSeg4Pts);
                array[11] = OutlineStore.FILLED_POLYGON_SEGMENT(mosfetSeg6Pts);
                // Same segments as em_mosfet_P_2_Seg; this is the last variant array built.
                em_mosfet_P_4_Seg = array;
                // Gathers the 32 variant arrays into one table in a fixed order. Indices 0–7 are
                // bipolar, 8–11 fet_N_1..4, 12–15 fet_P_1..4, 16–19 dm_mosfet N, 20–23 dm_mosfet
                // P, 24–27 em_mosfet N and 28–31 em_mosfet P. The outlines below read this table
                // by number, so inserting or reordering an entry changes which segments every
                // later outline receives.
                OutlineSegArray = new TStaticOutlineSegment[][]
                {
              transistor_0_Seg,
              transistor_1_Seg,
              transistor_2_Seg,
              transistor_3_Seg,
              transistor_4_Seg,
              transistor_5_Seg,
              transistor_6_Seg,
              transistor_7_Seg,
              fet_N_1_Seg,
              fet_N_2_Seg,
              fet_N_3_Seg,
              fet_N_4_Seg,
              fet_P_1_Seg,
              fet_P_2_Seg,
              fet_P_3_Seg,
              fet_P_4_Seg,
              dm_mosfet_N_1_Seg,
              dm_mosfet_N_2_Seg,
              dm_mosfet_N_3_Seg,
              dm_mosfet_N_4_Seg,
              dm_mosfet_P_1_Seg,
              dm_mosfet_P_2_Seg,
              dm_mosfet_P_3_Seg,
              dm_mosfet_P_4_Seg,
              em_mosfet_N_1_Seg,
              em_mosfet_N_2_Seg,
              em_mosfet_N_3_Seg,
              em_mosfet_N_4_Seg,
              em_mosfet_P_1_Seg,
              em_mosfet_P_2_Seg,
              em_mosfet_P_3_Seg,
              em_mosfet_P_4_Seg
                };
                // Each excluded-point set holds three TStaticOutlinePoint values in the same
                // coordinate space as the segments. This one has (-32, 0) and two points at x =
                // 16, y = ±28.
                TStaticOutlinePoint[] array2 = new TStaticOutlinePoint[3];
                array2[0] = new TStaticOutlinePoint(-32.0, 0.0);
                array2[1] = new TStaticOutlinePoint(16.0, -28.0);
                array2[2] = new TStaticOutlinePoint(16.0, 28.0);
                JFET_ExcludedPoints_1 = array2;
                // The two MOSFET sets share (24, 22) and (24, -22) and differ only in their
                // remaining corner: (-24, 22) here, (-24, -22) in MOSFET_ExcludedPoints_On.
                array2 = new TStaticOutlinePoint[3];
                array2[0] = new TStaticOutlinePoint(-24.0, 22.0);
                array2[1] = new TStaticOutlinePoint(24.0, 22.0);
                array2[2] = new TStaticOutlinePoint(24.0, -22.0);
                MOSFET_ExcludedPoints_Off = array2;
                array2 = new TStaticOutlinePoint[3];
                array2[0] = new TStaticOutlinePoint(-24.0, -22.0);
                array2[1] = new TStaticOutlinePoint(24.0, -22.0);
                array2[2] = new TStaticOutlinePoint(24.0, 22.0);
                MOSFET_ExcludedPoints_On = array2;
                // Index 0 is JFET_ExcludedPoints_1, 1 is MOSFET_ExcludedPoints_Off and 2 is
                // MOSFET_ExcludedPoints_On. The outline constructors below refer to these
                // positions by number.
                excludedPointArray = new TStaticOutlinePoint[][]
                {
              JFET_ExcludedPoints_1,
              MOSFET_ExcludedPoints_Off,
              MOSFET_ExcludedPoints_On
                };
                // Each TDeviceOutline takes a segment array, an excluded-point set and
                // Utilities.geom.nilPoint, the last argument being the same for every outline
                // here. The eight bipolar outlines, indices 0–7, all take excludedPointArray[0].
                normalizedTransistorOutline0 = new TDeviceOutline(Transistor.OutlineSegArray[0], Transistor.excludedPointArray[0], Utilities.geom.nilPoint);
                NormalizedTransistorOutline1 = new TDeviceOutline(Transistor.OutlineSegArray[1], Transistor.excludedPointArray[0], Utilities.geom.nilPoint);
                NormalizedTransistorOutline2 = new TDeviceOutline(Transistor.OutlineSegArray[2], Transistor.excludedPointArray[0], Utilities.geom.nilPoint);
                NormalizedTransistorOutline3 = new TDeviceOutline(Transistor.OutlineSegArray[3], Transistor.excludedPointArray[0], Utilities.geom.nilPoint);
                NormalizedTransistorOutline4 = new TDeviceOutline(Transistor.OutlineSegArray[4], Transistor.excludedPointArray[0], Utilities.geom.nilPoint);
                NormalizedTransistorOutline5 = new TDeviceOutline(Transistor.OutlineSegArray[5], Transistor.excludedPointArray[0], Utilities.geom.nilPoint);
                NormalizedTransistorOutline6 = new TDeviceOutline(Transistor.OutlineSegArray[6], Transistor.excludedPointArray[0], Utilities.geom.nilPoint);
                NormalizedTransistorOutline7 = new TDeviceOutline(Transistor.OutlineSegArray[7], Transistor.excludedPointArray[0], Utilities.geom.nilPoint);
                // From index 8 to 31 the segment index rises by one per outline while the
                // excluded-point set alternates: even indices take excludedPointArray[1] and odd
                // indices take excludedPointArray[2]. For example, index 8 pairs fet_N_1_Seg's
                // array with MOSFET_ExcludedPoints_Off, and index 9 pairs fet_N_2_Seg's array with
                // MOSFET_ExcludedPoints_On.
                NormalizedFETOutline_N_1 = new TDeviceOutline(Transistor.OutlineSegArray[8], Transistor.excludedPointArray[1], Utilities.geom.nilPoint);
                NormalizedFETOutline_P_1 = new TDeviceOutline(Transistor.OutlineSegArray[9], Transistor.excludedPointArray[2], Utilities.geom.nilPoint);
                NormalizedFETOutline_N_2 = new TDeviceOutline(Transistor.OutlineSegArray[10], Transistor.excludedPointArray[1], Utilities.geom.nilPoint);
                NormalizedFETOutline_P_2 = new TDeviceOutline(Transistor.OutlineSegArray[11], Transistor.excludedPointArray[2], Utilities.geom.nilPoint);
                NormalizedFETOutline_N_3 = new TDeviceOutline(Transistor.OutlineSegArray[12], Transistor.excludedPointArray[1], Utilities.geom.nilPoint);
                NormalizedFETOutline_P_3 = new TDeviceOutline(Transistor.OutlineSegArray[13], Transistor.excludedPointArray[2], Utilities.geom.nilPoint);
                NormalizedFETOutline_N_4 = new TDeviceOutline(Transistor.OutlineSegArray[14], Transistor.excludedPointArray[1], Utilities.geom.nilPoint);
                NormalizedFETOutline_P_4 = new TDeviceOutline(Transistor.OutlineSegArray[15], Transistor.excludedPointArray[2], Utilities.geom.nilPoint);
                NormalizedDMOSFETOutline_N_1 = new TDeviceOutline(Transistor.OutlineSegArray[16], Transistor.excludedPointArray[1], Utilities.geom.nilPoint);
                NormalizedDMOSFETOutline_P_1 = new TDeviceOutline(Transistor.OutlineSegArray[17], Transistor.excludedPointArray[2], Utilities.geom.nilPoint);
                NormalizedDMOSFETOutline_N_2 = new TDeviceOutline(Transistor.OutlineSegArray[18], Transistor.excludedPointArray[1], Utilities.geom.nilPoint);
                NormalizedDMOSFETOutline_P_2 = new TDeviceOutline(Transistor.OutlineSegArray[19], Transistor.excludedPointArray[2], Utilities.geom.nilPoint);
                NormalizedDMOSFETOutline_N_3 = new TDeviceOutline(Transistor.OutlineSegArray[20], Transistor.excludedPointArray[1], Utilities.geom.nilPoint);
                NormalizedDMOSFETOutline_P_3 = new TDeviceOutline(Transistor.OutlineSegArray[21], Transistor.excludedPointArray[2], Utilities.geom.nilPoint);
                NormalizedDMOSFETOutline_N_4 = new TDeviceOutline(Transistor.OutlineSegArray[22], Transistor.excludedPointArray[1], Utilities.geom.nilPoint);
                NormalizedDMOSFETOutline_P_4 = new TDeviceOutline(Transistor.OutlineSegArray[23], Transistor.excludedPointArray[2], Utilities.geom.nilPoint);
                NormalizedEMOSFETOutline_N_1 = new TDeviceOutline(Transistor.OutlineSegArray[24], Transistor.excludedPointArray[1], Utilities.geom.nilPoint);
                NormalizedEMOSFETOutline_P_1 = new TDeviceOutline(Transistor.OutlineSegArray[25], Transistor.excludedPointArray[2], Utilities.geom.nilPoint);
                NormalizedEMOSFETOutline_N_2 = new TDeviceOutline(Transistor.OutlineSegArray[26], Transistor.excludedPointArray[1], Utilities.geom.nilPoint);
                NormalizedEMOSFETOutline_P_2 = new TDeviceOutline(Transistor.OutlineSegArray[27], Transistor.excludedPointArray[2], Utilities.geom.nilPoint);
                NormalizedEMOSFETOutline_N_3 = new TDeviceOutline(Transistor.OutlineSegArray[28], Transistor.excludedPointArray[1], Utilities.geom.nilPoint);
                NormalizedEMOSFETOutline_P_3 = new TDeviceOutline(Transistor.OutlineSegArray[29], Transistor.excludedPointArray[2], Utilities.geom.nilPoint);
                NormalizedEMOSFETOutline_N_4 = new TDeviceOutline(Transistor.OutlineSegArray[30], Transistor.excludedPointArray[1], Utilities.geom.nilPoint);
                NormalizedEMOSFETOutline_P_4 = new TDeviceOutline(Transistor.OutlineSegArray[31], Transistor.excludedPointArray[2], Utilities.geom.nilPoint);
                // nilSP is the origin point (0, 0). It has to be assigned before staticOutlineInfo
                // is built, because every entry reads it and an earlier read would not see this
                // value.
                nilSP = new TStaticOutlinePoint(0.0, 0.0);
                // Each of the 32 entries pairs one outline with nilSP, in the same order the
                // outlines were built, so staticOutlineInfo[k] wraps the outline made from
                // OutlineSegArray[k]. Adding a variant means extending OutlineSegArray, the
                // outline fields and this table at the same position.
                staticOutlineInfo = new TNormalizedOutlineStruct[]
                {
              new TNormalizedOutlineStruct(Transistor.normalizedTransistorOutline0, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedTransistorOutline1, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedTransistorOutline2, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedTransistorOutline3, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedTransistorOutline4, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedTransistorOutline5, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedTransistorOutline6, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedTransistorOutline7, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedFETOutline_N_1, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedFETOutline_P_1, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedFETOutline_N_2, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedFETOutline_P_2, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedFETOutline_N_3, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedFETOutline_P_3, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedFETOutline_N_4, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedFETOutline_P_4, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedDMOSFETOutline_N_1, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedDMOSFETOutline_P_1, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedDMOSFETOutline_N_2, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedDMOSFETOutline_P_2, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedDMOSFETOutline_N_3, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedDMOSFETOutline_P_3, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedDMOSFETOutline_N_4, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedDMOSFETOutline_P_4, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedEMOSFETOutline_N_1, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedEMOSFETOutline_P_1, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedEMOSFETOutline_N_2, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedEMOSFETOutline_P_2, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedEMOSFETOutline_N_3, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedEMOSFETOutline_P_3, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedEMOSFETOutline_N_4, Transistor.nilSP ),
              new TNormalizedOutlineStruct(Transistor.NormalizedEMOSFETOutline_P_4, Transistor.nilSP )
                };
            }
        }
    }
}
