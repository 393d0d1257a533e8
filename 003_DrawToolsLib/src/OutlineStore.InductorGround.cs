using System.Security;
using System.Runtime.ConstrainedExecution;
using Microsoft.Win32.SafeHandles;
using System.Security.Permissions;
using DrawToolsLib;
using Utilities;
using System.Windows;
using System.Windows.Controls;

namespace DrawToolsLib
{
    public partial class OutlineStore
    {
        #region Inductor...
        public class Inductor
        {
            #region Visibility IDs...
            /// <summary>
            /// These values are the first numbers of the visibility markers inductorSegT15Pts (1),
            /// inductorSegT20Pts (2) and inductorSegT21Pts (3) in inductor_2_Seg. Renumbering a
            /// member here without changing the matching marker breaks that link.
            /// </summary>
            public enum TInductorVisibilityId
            {
                coreTypeVisibilityId = 1,
                positivePolarityVisibilityId = 2,
                negativePolarityVisibilityId = 3,
            }
            #endregion

            #region Segment Coordinates...

            #region inductor_0...
            /// <summary>
            /// All inductor coordinates are passed with a last argument of 3. The node tables below
            /// are written in units three times these coordinates, so a lead end at (-12, 0) here
            /// matches the node at (-36, 0).
            /// </summary>
            static readonly TStaticOutlinePoint[] inductorSeg1Pts = OutlineStore.OUTLINE_LINE_SEG (-12, 0, -9, 0, 3);
            static readonly TStaticOutlinePoint[] inductorSeg2Pts = OutlineStore.OUTLINE_ARC_SEG_LONG (-4, 2, -9, 0, -6, 0, 3, 3);
            static readonly TStaticOutlinePoint[] inductorSeg3Pts = OutlineStore.OUTLINE_ARC_SEG_LONG (0, 2, -4, 2, -2, 0, 3, 3);
            static readonly TStaticOutlinePoint[] inductorSeg4Pts = OutlineStore.OUTLINE_ARC_SEG_LONG (4, 2, 0, 2, 2, 0, 3, 3);
            static readonly TStaticOutlinePoint[] inductorSeg5Pts = OutlineStore.OUTLINE_ARC_SEG_LONG (9, 0, 4, 2, 6, 0, 3, 3);
            static readonly TStaticOutlinePoint[] inductorSeg6Pts = OutlineStore.OUTLINE_LINE_SEG (9, 0, 12, 0, 3);
            /// <summary>
            /// These two invisible points at (0, 3) and (0, -3) belong only to inductor_0.
            /// inductor_1 reuses segments 1 to 6 but not these.
            /// </summary>
            static readonly TStaticOutlinePoint[] inductorSeg7Pts = OutlineStore.OUTLINE_INVISIBLE_POINT (0, 3, 3);
            static readonly TStaticOutlinePoint[] inductorSeg8Pts = OutlineStore.OUTLINE_INVISIBLE_POINT (0, -3, 3);
            #endregion

            #region inductor_1...
            /// <summary>
            /// This diagonal runs from (-7, -7) to (5, 5). Its start is the same point as the first
            /// corner of the filled triangle in inductorSeg12Pts, so the triangle sits on the end
            /// of the line.
            /// </summary>
            static readonly TStaticOutlinePoint[] inductorSeg11Pts = OutlineStore.OUTLINE_LINE_SEG (-7, -7, 5, 5, 3);
            static readonly TStaticOutlinePoint[] inductorSeg12Pts = OutlineStore.OUTLINE_POLY3_SEG (-7, -7, -4, -5, -5, -4, 3);
            #endregion

            #region inductor_2...
            /// <summary>
            /// inductor_2 has two winding columns. The left one spans x = -8 to -6 and y = -9 to 9,
            /// and the right one mirrors it at x = 6 to 8. Each arc starts where the one before it
            /// ends, for example (-8, -4) then (-8, 0).
            /// </summary>
            static readonly TStaticOutlinePoint[] inductorSegT1Pts = OutlineStore.OUTLINE_ARC_SEG_LONG (-8, -4, -6, -9, -6, -6, 3, 3);
            static readonly TStaticOutlinePoint[] inductorSegT2Pts = OutlineStore.OUTLINE_ARC_SEG_LONG (-8, 0, -8, -4, -6, -2, 3, 3);
            static readonly TStaticOutlinePoint[] inductorSegT3Pts = OutlineStore.OUTLINE_ARC_SEG_LONG (-8, 4, -8, 0, -6, 2, 3, 3);
            static readonly TStaticOutlinePoint[] inductorSegT4Pts = OutlineStore.OUTLINE_ARC_SEG_LONG (-6, 9, -8, 4, -6, 6, 3, 3);
            static readonly TStaticOutlinePoint[] inductorSegT5Pts = OutlineStore.OUTLINE_ARC_SEG_LONG (6, -9, 8, -4, 6, -6, 3, 3);
            static readonly TStaticOutlinePoint[] inductorSegT6Pts = OutlineStore.OUTLINE_ARC_SEG_LONG (8, -4, 8, 0, 6, -2, 3, 3);
            static readonly TStaticOutlinePoint[] inductorSegT7Pts = OutlineStore.OUTLINE_ARC_SEG_LONG (8, 0, 8, 4, 6, 2, 3, 3);
            static readonly TStaticOutlinePoint[] inductorSegT8Pts = OutlineStore.OUTLINE_ARC_SEG_LONG (8, 4, 6, 9, 6, 6, 3, 3);
            static readonly TStaticOutlinePoint[] inductorSegT9Pts = OutlineStore.OUTLINE_LINE_SEG (-6, -9, -6, -12, 3);
            static readonly TStaticOutlinePoint[] inductorSegT10Pts = OutlineStore.OUTLINE_LINE_SEG (-6, 9, -6, 12, 3);
            static readonly TStaticOutlinePoint[] inductorSegT11Pts = OutlineStore.OUTLINE_LINE_SEG (6, -9, 6, -12, 3);
            static readonly TStaticOutlinePoint[] inductorSegT12Pts = OutlineStore.OUTLINE_LINE_SEG (6, 9, 6, 12, 3);
            /// <summary>
            /// The two vertical lines at x = -1 and x = 1 are drawn only inside the group opened by
            /// inductorSegT15Pts (id 1) in inductor_2_Seg. inductor_3 uses its own longer pair, TT9
            /// and TT10.
            /// </summary>
            static readonly TStaticOutlinePoint[] inductorSegT13Pts = OutlineStore.OUTLINE_LINE_SEG (-1, -9, -1, 9, 3);
            static readonly TStaticOutlinePoint[] inductorSegT14Pts = OutlineStore.OUTLINE_LINE_SEG (1, -9, 1, 9, 3);
            /// <summary>
            /// This is a visibility marker, not drawn geometry. Its first value, 1, equals
            /// coreTypeVisibilityId.
            /// </summary>
            static readonly TStaticOutlinePoint[] inductorSegT15Pts = OutlineStore.OUTLINE_INVISIBLE_POINT (1, 1, 1);
            /// <summary>
            /// This marker has first value 0, which matches no TInductorVisibilityId member. It is
            /// placed after each marked group in inductor_2_Seg.
            /// </summary>
            static readonly TStaticOutlinePoint[] inductorSegT16Pts = OutlineStore.OUTLINE_INVISIBLE_POINT (0, 1, 3);
            /// <summary>
            /// The dot at (-10, -9) is shared by both polarity groups. It appears once after the id
            /// 2 marker and again after the id 3 marker, each time paired with a different
            /// right-hand dot.
            /// </summary>
            static readonly TStaticOutlinePoint[] inductorSegT17Pts = OutlineStore.OUTLINE_CIRCLE_SEG (-10, -9, 1, 3);
            static readonly TStaticOutlinePoint[] inductorSegT18Pts = OutlineStore.OUTLINE_CIRCLE_SEG (10, -9, 1, 3);
            static readonly TStaticOutlinePoint[] inductorSegT19Pts = OutlineStore.OUTLINE_CIRCLE_SEG (10, 9, 1, 3);
            /// <summary>
            /// The first value, 2, equals positivePolarityVisibilityId.
            /// </summary>
            static readonly TStaticOutlinePoint[] inductorSegT20Pts = OutlineStore.OUTLINE_INVISIBLE_POINT (2, 1, 1);
            /// <summary>
            /// The first value, 3, equals negativePolarityVisibilityId.
            /// </summary>
            static readonly TStaticOutlinePoint[] inductorSegT21Pts = OutlineStore.OUTLINE_INVISIBLE_POINT (3, 1, 1);
            #endregion

            #region inductor_3...
            /// <summary>
            /// In inductor_3, these arcs replace inductorSegT5Pts and inductorSegT8Pts. The right
            /// winding then reaches y = -13 and y = 13 instead of -9 and 9. This gives the lead
            /// ends at (6, -16) and (6, 16), which scale by 3 to the nodes (18, -48) and (18, 48).
            /// </summary>
            static readonly TStaticOutlinePoint[] inductorSegTT1Pts = OutlineStore.OUTLINE_ARC_SEG_LONG (8, -8, 8, -4, 6, -6, 3, 3);
            static readonly TStaticOutlinePoint[] inductorSegTT2Pts = OutlineStore.OUTLINE_ARC_SEG_LONG (6, -13, 8, -8, 6, -10, 3, 3);
            static readonly TStaticOutlinePoint[] inductorSegTT3Pts = OutlineStore.OUTLINE_ARC_SEG_LONG (8, 4, 8, 8, 6, 6, 3, 3);
            static readonly TStaticOutlinePoint[] inductorSegTT4Pts = OutlineStore.OUTLINE_ARC_SEG_LONG (8, 8, 6, 13, 6, 10, 3, 3);
            static readonly TStaticOutlinePoint[] inductorSegTT5Pts = OutlineStore.OUTLINE_LINE_SEG (6, -13, 6, -16, 3);
            static readonly TStaticOutlinePoint[] inductorSegTT6Pts = OutlineStore.OUTLINE_LINE_SEG (6, 13, 6, 16, 3);
            /// <summary>
            /// This dot and the line from (8, 0) to (12, 0) form the third lead on the right
            /// winding. Its end (12, 0) scales by 3 to the node (36, 0) in inductorNodes_3.
            /// </summary>
            static readonly TStaticOutlinePoint[] inductorSegTT7Pts = OutlineStore.OUTLINE_CIRCLE_SEG (8, 0, 1, 3);
            static readonly TStaticOutlinePoint[] inductorSegTT8Pts = OutlineStore.OUTLINE_LINE_SEG (8, 0, 12, 0, 3);
            static readonly TStaticOutlinePoint[] inductorSegTT9Pts = OutlineStore.OUTLINE_LINE_SEG (-1, -13, -1, 13, 3);
            static readonly TStaticOutlinePoint[] inductorSegTT10Pts = OutlineStore.OUTLINE_LINE_SEG (1, -13, 1, 13, 3);
            #endregion
            #endregion

            #region StaticOutlines
            /// <summary>
            /// This is the plain inductor: a lead, four arcs, and a second lead. It spans x = -12
            /// to 12, and the arcs chain end to start through x = -4, 0 and 4.
            /// </summary>
            static readonly TStaticOutlineSegment[] inductor_0_Seg = new TStaticOutlineSegment[]
                {
                    new TStaticOutlineSegment(TOutlineType.outlineLineSegment, inductorSeg1Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineArcSegment, inductorSeg2Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineArcSegment, inductorSeg3Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineArcSegment, inductorSeg4Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineArcSegment, inductorSeg5Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineLineSegment, inductorSeg6Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineInvisiblePoint, inductorSeg7Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineInvisiblePoint, inductorSeg8Pts),
                };
            /// <summary>
            /// This is the same coil as inductor_0, with a diagonal arrow drawn over it. The two
            /// invisible points are left out.
            /// </summary>
            static readonly TStaticOutlineSegment[] inductor_1_Seg = new TStaticOutlineSegment[]
                {
                    new TStaticOutlineSegment(TOutlineType.outlineLineSegment, inductorSeg1Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineArcSegment, inductorSeg2Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineArcSegment, inductorSeg3Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineArcSegment, inductorSeg4Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineArcSegment, inductorSeg5Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineLineSegment, inductorSeg6Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineLineSegment, inductorSeg11Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineFilledPolygon, inductorSeg12Pts),
                };
            /// <summary>
            /// Order matters in this list. Each visibility marker precedes the segments it covers,
            /// and the id 0 marker follows them. Moving a segment across a marker changes which
            /// group it belongs to. The core lines are grouped under id 1, the dots at (-10, -9)
            /// and (10, -9) under id 2, and the dots at (-10, -9) and (10, 9) under id 3.
            /// </summary>
            static readonly TStaticOutlineSegment[] inductor_2_Seg = new TStaticOutlineSegment[]
                {
                    new TStaticOutlineSegment(TOutlineType.outlineArcSegment, inductorSegT1Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineArcSegment, inductorSegT2Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineArcSegment, inductorSegT3Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineArcSegment, inductorSegT4Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineArcSegment, inductorSegT5Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineArcSegment, inductorSegT6Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineArcSegment, inductorSegT7Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineArcSegment, inductorSegT8Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineLineSegment, inductorSegT9Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineLineSegment, inductorSegT10Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineLineSegment, inductorSegT11Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineLineSegment, inductorSegT12Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineVisibility, inductorSegT15Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineLineSegment, inductorSegT13Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineLineSegment, inductorSegT14Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineVisibility, inductorSegT16Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineVisibility, inductorSegT20Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, inductorSegT17Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, inductorSegT18Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineVisibility, inductorSegT16Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineVisibility, inductorSegT21Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, inductorSegT17Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, inductorSegT19Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineVisibility, inductorSegT16Pts),
                };
            /// <summary>
            /// This list has no visibility markers, so its dot and its lead are always part of the
            /// outline. The left column is the same as in inductor_2.
            /// </summary>
            static readonly TStaticOutlineSegment[] inductor_3_Seg = new TStaticOutlineSegment[]
                {
                    new TStaticOutlineSegment(TOutlineType.outlineArcSegment, inductorSegT1Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineArcSegment, inductorSegT2Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineArcSegment, inductorSegT3Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineArcSegment, inductorSegT4Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineArcSegment, inductorSegT6Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineArcSegment, inductorSegT7Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineArcSegment, inductorSegTT1Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineArcSegment, inductorSegTT2Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineArcSegment, inductorSegTT3Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineArcSegment, inductorSegTT4Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineLineSegment, inductorSegT9Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineLineSegment, inductorSegT10Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineLineSegment, inductorSegTT5Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineLineSegment, inductorSegTT6Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, inductorSegTT7Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineLineSegment, inductorSegTT8Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineLineSegment, inductorSegTT9Pts),
                    new TStaticOutlineSegment(TOutlineType.outlineLineSegment, inductorSegTT10Pts),
                };
            #endregion

            #region StaticOutlineNodes
            /// <summary>
            /// These are the two lead ends of inductor_0 and inductor_1. The segment ends (-12, 0)
            /// and (12, 0), multiplied by 3, give (-36, 0) and (36, 0).
            /// </summary>
            static readonly TStaticOutlinePoint[] inductorNodes_1 = new TStaticOutlinePoint[]
                {
                    new TStaticOutlinePoint(-36, 0),
                    new TStaticOutlinePoint(36, 0),
                };
            /// <summary>
            /// These are the four lead ends of inductor_2: (±6, ±12) multiplied by 3. They are
            /// listed left column first, top before bottom.
            /// </summary>
            static readonly TStaticOutlinePoint[] inductorNodes_2 = new TStaticOutlinePoint[]
                {
                    new TStaticOutlinePoint(-18, -36),
                    new TStaticOutlinePoint(-18, 36),
                    new TStaticOutlinePoint(18, -36),
                    new TStaticOutlinePoint(18, 36),
                };
            /// <summary>
            /// The first two nodes are the same as in inductorNodes_2. The right side has three
            /// nodes: the stretched top lead (6, -16) times 3, the tap (12, 0) times 3, and the
            /// stretched bottom lead (6, 16) times 3.
            /// </summary>
            static readonly TStaticOutlinePoint[] inductorNodes_3 = new TStaticOutlinePoint[]
                {
                    new TStaticOutlinePoint(-18, -36),
                    new TStaticOutlinePoint(-18, 36),
                    new TStaticOutlinePoint(18, -48),
                    new TStaticOutlinePoint(36, 0),
                    new TStaticOutlinePoint(18, 48),
                };
#endregion
            #region NormalizedDeviceOutline
            /// <summary>
            /// Every outline passes geom.nilPoint as its third argument. inductor_0 and inductor_1
            /// share one node table, because their leads end at the same places.
            /// </summary>
            public static readonly TDeviceOutline normalizedInductorOutline0 = new TDeviceOutline (inductor_0_Seg, inductorNodes_1, geom.nilPoint);
            public static readonly TDeviceOutline normalizedInductorOutline1 = new TDeviceOutline (inductor_1_Seg, inductorNodes_1, geom.nilPoint);
            public static readonly TDeviceOutline normalizedInductorOutline2 = new TDeviceOutline (inductor_2_Seg, inductorNodes_2, geom.nilPoint);
            public static readonly TDeviceOutline normalizedInductorOutline3 = new TDeviceOutline (inductor_3_Seg, inductorNodes_3, geom.nilPoint);
            #endregion
            #region Create Offset...
            /// <summary>
            /// A zero offset is shared by all four inductor variants.
            /// </summary>
            public static readonly TStaticOutlinePoint inductorCreateOffset = new TStaticOutlinePoint (0, 0);
            #endregion
            #region staticOutlineInfo
            /// <summary>
            /// Entry i here is inductor variant i, so the order must stay 0, 1, 2, 3, matching the
            /// _N_Seg names.
            /// </summary>
            public static readonly TNormalizedOutlineStruct[] staticOutlineInfo = new TNormalizedOutlineStruct[]
                {
                    new TNormalizedOutlineStruct(normalizedInductorOutline0, inductorCreateOffset),
                    new TNormalizedOutlineStruct(normalizedInductorOutline1, inductorCreateOffset),
                    new TNormalizedOutlineStruct(normalizedInductorOutline2, inductorCreateOffset),
                    new TNormalizedOutlineStruct(normalizedInductorOutline3, inductorCreateOffset),
                };
            #endregion
        }
        #endregion
        #region Ground...
        /// <summary>
        /// Ground points are listed directly, without a scaling argument. Nodes are therefore given
        /// in the same units as the segments.
        /// </summary>
        public class Ground
        {
            #region Segment Coordinates...
            const int A = 4;
            /// <summary>
            /// This is the stem from the node at (0, -12) down to the bar at y = 0.
            /// </summary>
            public static readonly TStaticOutlinePoint[] groundSeg1Pts = new TStaticOutlinePoint[] { new TStaticOutlinePoint(0, -12), new TStaticOutlinePoint(0, 0) };
            public static readonly TStaticOutlinePoint[] groundSeg2Pts = new TStaticOutlinePoint[] { new TStaticOutlinePoint(-12, 0), new TStaticOutlinePoint(12, 0) };
            /// <summary>
            /// This bar and groundSeg4Pts are the shorter bars, with half-widths 8 and 4. They sit
            /// at y = 4 and y = 8 under the 24-wide bar at y = 0.
            /// </summary>
            public static readonly TStaticOutlinePoint[] groundSeg3Pts = new TStaticOutlinePoint[] { new TStaticOutlinePoint(-8, 4), new TStaticOutlinePoint(8, 4) };
            public static readonly TStaticOutlinePoint[] groundSeg4Pts = new TStaticOutlinePoint[] { new TStaticOutlinePoint(-4, 8), new TStaticOutlinePoint(4, 8) };
            /// <summary>
            /// These three strokes drop 8 units from x = -12, 0 and 12 on the top bar. They are
            /// used only by ground_0.
            /// </summary>
            public static readonly TStaticOutlinePoint[] groundSeg5Pts = new TStaticOutlinePoint[] { new TStaticOutlinePoint(-12, 0), new TStaticOutlinePoint(-16, 8) };
            public static readonly TStaticOutlinePoint[] groundSeg6Pts = new TStaticOutlinePoint[] { new TStaticOutlinePoint(0, 0), new TStaticOutlinePoint(-4, 8) };
            public static readonly TStaticOutlinePoint[] groundSeg7Pts = new TStaticOutlinePoint[] { new TStaticOutlinePoint(12, 0), new TStaticOutlinePoint(8, 8) };
            /// <summary>
            /// This is one open polyline, drawn in order from the node at (0, 16) up to (0, -16).
            /// It then goes to (16, -16), down to the apex at (0, 0), over to (-16, -16), and back
            /// to (0, -16), which closes the triangle.
            /// </summary>
            public static readonly TStaticOutlinePoint[] groundSeg8Pts = new TStaticOutlinePoint[]
                {
                     new TStaticOutlinePoint(0, 16),
                     new TStaticOutlinePoint(0, -16),
                     new TStaticOutlinePoint(16, -16),
                     new TStaticOutlinePoint(0, 0),
                     new TStaticOutlinePoint(-16, -16),
                     new TStaticOutlinePoint(0, -16),
                 };
            #endregion
            #region StaticOutlines
            /// <summary>
            /// This variant is the stem and bar with three slanted strokes. Its node is the top of
            /// the stem, (0, -12).
            /// </summary>
            public static readonly TStaticOutlineSegment[] ground_0_Seg =
                {
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, groundSeg1Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, groundSeg2Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, groundSeg5Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, groundSeg6Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, groundSeg7Pts),
                 };
            /// <summary>
            /// This variant is the stem and three bars of falling width (24, 16, 8). It shares
            /// groundNodes_1 with ground_0.
            /// </summary>
            public static readonly TStaticOutlineSegment[] ground_1_Seg =
                {
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, groundSeg1Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, groundSeg2Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, groundSeg3Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, groundSeg4Pts),
                 };
            /// <summary>
            /// This variant is a single polyline segment. Its node is at (0, 16), the far end of
            /// its stem, not at (0, -12).
            /// </summary>
            public static readonly TStaticOutlineSegment[] ground_2_Seg =
                {
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, groundSeg8Pts),
                 };
            #endregion
            #region StaticOutlineNodes
            public static readonly TStaticOutlinePoint[] groundNodes_1 = new TStaticOutlinePoint[] { new TStaticOutlinePoint(0, -12) };
            public static readonly TStaticOutlinePoint[] groundNodes_2 = new TStaticOutlinePoint[] { new TStaticOutlinePoint(0, 16) };
            #endregion
            #region NormalizedDeviceOutline
            public static readonly TDeviceOutline normalizedGroundOutline0 = new TDeviceOutline (ground_0_Seg, groundNodes_1, geom.nilPoint);
            public static readonly TDeviceOutline normalizedGroundOutline1 = new TDeviceOutline (ground_1_Seg, groundNodes_1, geom.nilPoint);
            public static readonly TDeviceOutline normalizedGroundOutline2 = new TDeviceOutline (ground_2_Seg, groundNodes_2, geom.nilPoint);
            #endregion
            #region Create Offset...
            /// <summary>
            /// A zero offset is shared by all three ground variants.
            /// </summary>
            public static readonly TStaticOutlinePoint groundCreateOffset = new TStaticOutlinePoint (0, 0);
            #endregion
            #region staticOutlineInfo
            /// <summary>
            /// Entry i here is ground variant i, so the order must stay 0, 1, 2.
            /// </summary>
            public static readonly TNormalizedOutlineStruct[] staticOutlineInfo = new TNormalizedOutlineStruct[]
                {
                    new TNormalizedOutlineStruct(normalizedGroundOutline0, groundCreateOffset),
                    new TNormalizedOutlineStruct(normalizedGroundOutline1, groundCreateOffset),
                    new TNormalizedOutlineStruct(normalizedGroundOutline2, groundCreateOffset),
                };
            #endregion
        }
        #endregion
        #region Terminal...
#if OUTLINE_REPEAT // placeholder geometry; the Terminal built is the static constructor of OutlineStore.Terminal.cs
        public class Terminal
        {
            #region Segment Coordinates...
            /// <summary>
            /// A is passed as the last argument to every terminal segment helper. B is the last
            /// value of each f2plug invisible point.
            /// </summary>
            const int A = 5;
            const int B = 1;

            #region terminal_0...
            /// <summary>
            /// The short stub from (0, -1) to (0, 0) ends at the node (0, -1), which every terminal
            /// variant uses.
            /// </summary>
            public static readonly TStaticOutlinePoint[] terminalSeg1Pts = OutlineStore.OUTLINE_LINE_SEG (0, -1, 0, 0, A);
            public static readonly TStaticOutlinePoint[] terminalSeg2Pts = OutlineStore.OUTLINE_LINE_SEG (-8, 0, 8, 0, A);
            #endregion

            #region terminal_1...
            public static readonly TStaticOutlinePoint[] plugInSeg1Pts = OutlineStore.OUTLINE_LINE_SEG (0, -1, 0, 0, A);
            /// <summary>
            /// This ends at 7.5 rather than 8. That makes it differ from terminalSeg2Pts, which
            /// runs the full -8 to 8.
            /// </summary>
            public static readonly TStaticOutlinePoint[] plugInSeg2Pts = OutlineStore.OUTLINE_LINE_SEG (-8, 0, 7.5, 0, A);
            #endregion

            #region terminal_2, terminal_3...
            public static readonly TStaticOutlinePoint[] receptacalSeg1Pts = OutlineStore.OUTLINE_LINE_SEG (0, -1, 0, 0, A);
            /// <summary>
            /// This is the plug-in bar mirrored: it is drawn from 8 toward -7.5.
            /// </summary>
            public static readonly TStaticOutlinePoint[] receptacalSeg2Pts = OutlineStore.OUTLINE_LINE_SEG (8, 0, -7.5, 0, A);
            #endregion

            #region f2plug...
            public static readonly TStaticOutlinePoint[] f2plugSeg1Pts = OutlineStore.OUTLINE_LINE_SEG (0, -1, 0, 0, A);
            /// <summary>
            /// The bar from 8 to -8 is split at 4, 2, 0, -2 and -4. Segment 2 starts at 3, which
            /// overlaps segment 3 (4 to 2) by one unit.
            /// </summary>
            public static readonly TStaticOutlinePoint[] f2plugSeg2Pts = OutlineStore.OUTLINE_LINE_SEG (8, 0, 3, 0, A);
            public static readonly TStaticOutlinePoint[] f2plugSeg3Pts = OutlineStore.OUTLINE_LINE_SEG (4, 0, 2, 0, A);
            public static readonly TStaticOutlinePoint[] f2plugSeg4Pts = OutlineStore.OUTLINE_LINE_SEG (2, 0, 0, 0, A);
            public static readonly TStaticOutlinePoint[] f2plugSeg5Pts = OutlineStore.OUTLINE_LINE_SEG (0, 0, -2, 0, A);
            public static readonly TStaticOutlinePoint[] f2plugSeg6Pts = OutlineStore.OUTLINE_LINE_SEG (-2, 0, -4, 0, A);
            public static readonly TStaticOutlinePoint[] f2plugSeg7Pts = OutlineStore.OUTLINE_LINE_SEG (-4, 0, -8, 0, A);

            public static readonly TStaticOutlinePoint[] f2plugSeg8Pts = OutlineStore.OUTLINE_FILLED_CIRCLE (-8, A);
            public static readonly TStaticOutlinePoint[] f2plugSeg9Pts = OutlineStore.OUTLINE_FILLED_CIRCLE (8, A);

            /// <summary>
            /// All three corner y values are 0, so every corner of these triangles lies on the bar.
            /// </summary>
            public static readonly TStaticOutlinePoint[] f2plugSeg10Pts = OutlineStore.OUTLINE_POLY3_SEG (0, 0, 8, 0, 8, 0, A);
            public static readonly TStaticOutlinePoint[] f2plugSeg11Pts = OutlineStore.OUTLINE_POLY3_SEG (8, 0, 8, 0, 4, 0, A);
            public static readonly TStaticOutlinePoint[] f2plugSeg12Pts = OutlineStore.OUTLINE_POLY3_SEG (0, 0, -8, 0, -8, 0, A);
            #endregion

            #region m2plug...
            public static readonly TStaticOutlinePoint[] m2plugSeg1Pts = OutlineStore.OUTLINE_LINE_SEG (0, -1, 0, 0, A);
            public static readonly TStaticOutlinePoint[] m2plugSeg2Pts = OutlineStore.OUTLINE_LINE_SEG (-8, 0, -3, 0, A);
            public static readonly TStaticOutlinePoint[] m2plugSeg3Pts = OutlineStore.OUTLINE_POLY3_SEG (-8, 0, -8, 0, 0, 0, A);
            public static readonly TStaticOutlinePoint[] m2plugSeg4Pts = OutlineStore.OUTLINE_POLY3_SEG (0, 0, 4, 0, 8, 0, A);
            public static readonly TStaticOutlinePoint[] m2plugSeg5Pts = OutlineStore.OUTLINE_FILLED_CIRCLE (8, A);
            public static readonly TStaticOutlinePoint[] m2plugSeg6Pts = OutlineStore.OUTLINE_FILLED_CIRCLE (-8, A);
            #endregion

            #region f3plug...
            public static readonly TStaticOutlinePoint[] f3plugSeg1Pts = OutlineStore.OUTLINE_LINE_SEG (0, -1, 0, 0, A);
            public static readonly TStaticOutlinePoint[] f3plugSeg2Pts = OutlineStore.OUTLINE_POLY3_SEG (8, 0, 8, 0, 0, 0, A);
            public static readonly TStaticOutlinePoint[] f3plugSeg3Pts = OutlineStore.OUTLINE_FILLED_CIRCLE (-8, A);
            public static readonly TStaticOutlinePoint[] f3plugSeg4Pts = OutlineStore.OUTLINE_POLY3_SEG (-8, 0, -8, 0, 0, 0, A);
            public static readonly TStaticOutlinePoint[] f3plugSeg5Pts = OutlineStore.OUTLINE_FILLED_CIRCLE (8, A);
            #endregion

            #region m3plug...
            public static readonly TStaticOutlinePoint[] m3plugSeg1Pts = OutlineStore.OUTLINE_LINE_SEG (0, -1, 0, 0, A);
            public static readonly TStaticOutlinePoint[] m3plugSeg2Pts = OutlineStore.OUTLINE_LINE_SEG (0, 0, -3, 0, A);
            public static readonly TStaticOutlinePoint[] m3plugSeg3Pts = OutlineStore.OUTLINE_POLY3_SEG (-8, 0, -8, 0, 0, 0, A);
            public static readonly TStaticOutlinePoint[] m3plugSeg4Pts = OutlineStore.OUTLINE_POLY3_SEG (0, 0, 8, 0, 8, 0, A);
            public static readonly TStaticOutlinePoint[] m3plugSeg5Pts = OutlineStore.OUTLINE_POLY3_SEG (-8, 0, -8, 0, -4, 0, A);
            public static readonly TStaticOutlinePoint[] m3plugSeg6Pts = OutlineStore.OUTLINE_FILLED_CIRCLE(8, A);
            public static readonly TStaticOutlinePoint[] m3plugSeg7Pts = OutlineStore.OUTLINE_FILLED_CIRCLE(-8, A);
            public static readonly TStaticOutlinePoint[] m3plugSeg8Pts = OutlineStore.OUTLINE_POLY3_SEG (-8, 0, -8, 0, 0, 0, A);
            #endregion
            #endregion

            #region StaticOutlines
            /// <summary>
            /// This is the plain terminal: a stub and a full bar from -8 to 8.
            /// </summary>
            public static readonly TStaticOutlineSegment[] terminal_0_Seg = new TStaticOutlineSegment[]
                {
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, terminalSeg1Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, terminalSeg2Pts),
                };
            public static readonly TStaticOutlineSegment[] terminal_1_Seg = new TStaticOutlineSegment[]
                {
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, plugInSeg1Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, plugInSeg2Pts),
                };
            public static readonly TStaticOutlineSegment[] terminal_2_Seg = new TStaticOutlineSegment[]
                {
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, receptacalSeg1Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, receptacalSeg2Pts),
                };
            /// <summary>
            /// The invisible points below sit at 0 and ±A around the centre and each bar end. With
            /// A = 5, that gives 5, 0, -5; 3, 8, 13; and -13, -8, -3.
            /// </summary>
            public static readonly TStaticOutlineSegment[] f2plug_Seg = new TStaticOutlineSegment[]
                {
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, f2plugSeg1Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, f2plugSeg2Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, f2plugSeg3Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, f2plugSeg4Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, f2plugSeg5Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, f2plugSeg6Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, f2plugSeg7Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, f2plugSeg8Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, f2plugSeg9Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, f2plugSeg10Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, f2plugSeg11Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, f2plugSeg12Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineInvisiblePoint, A, 0, B),
                     new TStaticOutlineSegment(TOutlineType.outlineInvisiblePoint, 0, 0, B),
                     new TStaticOutlineSegment(TOutlineType.outlineInvisiblePoint, -A, 0, B),
                     new TStaticOutlineSegment(TOutlineType.outlineInvisiblePoint, 8-A, 0, B),
                     new TStaticOutlineSegment(TOutlineType.outlineInvisiblePoint, 8, 0, B),
                     new TStaticOutlineSegment(TOutlineType.outlineInvisiblePoint, 8+A, 0, B),
                     new TStaticOutlineSegment(TOutlineType.outlineInvisiblePoint, -8-A, 0, B),
                     new TStaticOutlineSegment(TOutlineType.outlineInvisiblePoint, -8, 0, B),
                     new TStaticOutlineSegment(TOutlineType.outlineInvisiblePoint, -8+A, 0, B),
                };
            /// <summary>
            /// This is the bar from -8 to -3 with triangle segments and end dots at ±8.
            /// </summary>
            public static readonly TStaticOutlineSegment[] m2plug_Seg = new TStaticOutlineSegment[]
                {
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, m2plugSeg1Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, m2plugSeg2Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, m2plugSeg3Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, m2plugSeg4Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, m2plugSeg5Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, m2plugSeg6Pts),
                };
            /// <summary>
            /// This has the same end dots at ±8 as m2plug, with triangle segments from each end
            /// toward 0.
            /// </summary>
            public static readonly TStaticOutlineSegment[] f3plug_Seg = new TStaticOutlineSegment[]
                {
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, f3plugSeg1Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, f3plugSeg2Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, f3plugSeg3Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, f3plugSeg4Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, f3plugSeg5Pts),
                };
            public static readonly TStaticOutlineSegment[] m3plug_Seg = new TStaticOutlineSegment[]
                {
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, m3plugSeg1Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, m3plugSeg2Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, m3plugSeg3Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, m3plugSeg4Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, m3plugSeg5Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, m3plugSeg6Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineFilledCircle, m3plugSeg7Pts),
                     new TStaticOutlineSegment(TOutlineType.outlineLineSegment, m3plugSeg8Pts),
                };
            #endregion

            #region StaticOutlineNodes
            /// <summary>
            /// All five node tables hold the single point (0, -1), the end of the stub. The last
            /// three outlines all share terminalNodes_5.
            /// </summary>
            public static readonly TStaticOutlinePoint[] terminalNodes_1 = new TStaticOutlinePoint[] { new TStaticOutlinePoint(0, -1) };
            public static readonly TStaticOutlinePoint[] terminalNodes_2 = new TStaticOutlinePoint[] { new TStaticOutlinePoint(0, -1) };
            public static readonly TStaticOutlinePoint[] terminalNodes_3 = new TStaticOutlinePoint[] { new TStaticOutlinePoint(0, -1) };
            public static readonly TStaticOutlinePoint[] terminalNodes_4 = new TStaticOutlinePoint[] { new TStaticOutlinePoint(0, -1) };
            public static readonly TStaticOutlinePoint[] terminalNodes_5 = new TStaticOutlinePoint[] { new TStaticOutlinePoint(0, -1) };
            #endregion

            #region NormalizedDeviceOutline
            /// <summary>
            /// The index in the name matches the position in staticOutlineInfo. Outlines 3 to 6 are
            /// the f2, m2, f3 and m3 plug shapes, in that order.
            /// </summary>
            public static readonly TDeviceOutline normalizedTerminalOutline0 = new TDeviceOutline (terminal_0_Seg, terminalNodes_1, geom.nilPoint);
            public static readonly TDeviceOutline normalizedTerminalOutline1 = new TDeviceOutline (terminal_1_Seg, terminalNodes_2, geom.nilPoint);
            public static readonly TDeviceOutline normalizedTerminalOutline2 = new TDeviceOutline (terminal_2_Seg, terminalNodes_3, geom.nilPoint);
            public static readonly TDeviceOutline normalizedTerminalOutline3 = new TDeviceOutline (f2plug_Seg, terminalNodes_4, geom.nilPoint);
            public static readonly TDeviceOutline normalizedTerminalOutline4 = new TDeviceOutline (m2plug_Seg, terminalNodes_5, geom.nilPoint);
            public static readonly TDeviceOutline normalizedTerminalOutline5 = new TDeviceOutline (f3plug_Seg, terminalNodes_5, geom.nilPoint);
            public static readonly TDeviceOutline normalizedTerminalOutline6 = new TDeviceOutline (m3plug_Seg, terminalNodes_5, geom.nilPoint);
            #endregion

            #region Create Offset...
            /// <summary>
            /// All four offsets are (0, 0), so swapping which one an entry uses does not move a
            /// symbol as long as they stay zero.
            /// </summary>
            public static readonly TStaticOutlinePoint terminalCreateOffset = new TStaticOutlinePoint (0, 0.0);
            public static readonly TStaticOutlinePoint f2plugCreateOffset = new TStaticOutlinePoint (0, 0);
            public static readonly TStaticOutlinePoint f3plugCreateOffset = new TStaticOutlinePoint (0, 0);
            public static readonly TStaticOutlinePoint m3plugCreateOffset = new TStaticOutlinePoint (0, 0);
            #endregion

            #region staticOutlineInfo
            /// <summary>
            /// Entry i here is normalizedTerminalOutline i. Inserting an entry shifts every later
            /// variant number.
            /// </summary>
            public static readonly TNormalizedOutlineStruct[] staticOutlineInfo = new TNormalizedOutlineStruct[]
                {
                    new TNormalizedOutlineStruct(normalizedTerminalOutline0, terminalCreateOffset),
                    new TNormalizedOutlineStruct(normalizedTerminalOutline1, terminalCreateOffset),
                    new TNormalizedOutlineStruct(normalizedTerminalOutline2, terminalCreateOffset),
                    new TNormalizedOutlineStruct(normalizedTerminalOutline3, f2plugCreateOffset),
                    new TNormalizedOutlineStruct(normalizedTerminalOutline4, m3plugCreateOffset),
                    new TNormalizedOutlineStruct(normalizedTerminalOutline5, f3plugCreateOffset),
                    new TNormalizedOutlineStruct(normalizedTerminalOutline6, m3plugCreateOffset),
                };
            #endregion
        }
#else
        // The fields that OutlineStore.Terminal.cs assigns in its static constructor.
        public partial class Terminal
        {
            public static readonly TStaticOutlinePoint[] terminalSeg1Pts, terminalSeg2Pts, plugInSeg1Pts, plugInSeg2Pts, receptacalSeg1Pts, receptacalSeg2Pts,
                f2plugSeg1Pts, f2plugSeg2Pts, f2plugSeg3Pts, f2plugSeg4Pts, f2plugSeg5Pts, f2plugSeg6Pts, f2plugSeg7Pts, f2plugSeg8Pts, f2plugSeg9Pts, f2plugSeg10Pts, f2plugSeg11Pts, f2plugSeg12Pts,
                m2plugSeg1Pts, m2plugSeg2Pts, m2plugSeg3Pts, m2plugSeg4Pts, m2plugSeg5Pts, m2plugSeg6Pts,
                f3plugSeg1Pts, f3plugSeg2Pts, f3plugSeg3Pts, f3plugSeg4Pts, f3plugSeg5Pts,
                m3plugSeg1Pts, m3plugSeg2Pts, m3plugSeg3Pts, m3plugSeg4Pts, m3plugSeg5Pts, m3plugSeg6Pts, m3plugSeg7Pts, m3plugSeg8Pts;
            public static readonly TStaticOutlineSegment[] terminal_0_Seg, terminal_1_Seg, terminal_2_Seg, f2plug_Seg, m2plug_Seg, f3plug_Seg, m3plug_Seg;
            public static readonly TStaticOutlinePoint[] terminalNodes_1, terminalNodes_2, terminalNodes_3, terminalNodes_4, terminalNodes_5;
            public static readonly TDeviceOutline normalizedTerminalOutline0, normalizedTerminalOutline1, normalizedTerminalOutline2, normalizedTerminalOutline3,
                normalizedTerminalOutline4, normalizedTerminalOutline5, normalizedTerminalOutline6;
            public static readonly TStaticOutlinePoint terminalCreateOffset, f2plugCreateOffset, f3plugCreateOffset, m3plugCreateOffset;
            public static readonly TNormalizedOutlineStruct[] staticOutlineInfo;
        }
#endif
        #endregion
    }
}
