/*
 * Builds the fixed, normalized drawing data for digital logic symbols: seven gate shapes and one
 * flip-flop shape. Each static constructor first creates pieces through the OutlineStore helpers
 * (lines, arcs, circles, strings, visibility markers). It then wraps those pieces into segment
 * arrays, pairs each array with a set of connection points, builds TDeviceOutline objects from the
 * pairs and exposes each one, with a creation offset, through a staticOutlineInfo array. For the
 * gates, a single index picks the segments, the nodes and the outline entry together, so the
 * parallel tables must keep one order. The flip-flop instead has one long segment list in which
 * markers carrying TFFVisibility ids bracket optional groups of pieces.
 */
namespace DrawToolsLib
{
    public partial class OutlineStore
    {
        public partial class DigitalGate
        {
            /// <summary>
            /// Ids run from 1 to 10 and none is 0; FlipFlop below builds its always-visible marker
            /// with id 0.
            /// </summary>
            public enum TDigitalVisibilityId
            {
                level1VisibilityId = 1,
                level0VisibilityId = 2,
                lampVisibilityId = 3,
                seg0VisibilityId = 4,
                seg1VisibilityId = 5,
                seg2VisibilityId = 6,
                seg3VisibilityId = 7,
                seg4VisibilityId = 8,
                seg5VisibilityId = 9,
                seg6VisibilityId = 10
            }


            /// <summary>
            /// Runs once, before the first use of any DigitalGate static member, and fills every
            /// table in dependency order: pieces, then the per-variant segment arrays, the node
            /// sets, the outlines and staticOutlineInfo. Moving an array above a piece it wraps
            /// would hand that field's default value to LINE_SEGMENT or ARC_SEGMENT instead of the
            /// built geometry.
            /// </summary>
            static DigitalGate()
            {
                // Shared pieces (the AND and OR bodies and leads, outputLead, invertedOutputLead,
                // outputBubble) are reused across variants. Changing one reshapes every array
                // that holds it.
                andBody = OutlineStore.OUTLINE_LINE4_SEG(0, -14, -18, -14, -18, 14, 0, 14, 1);
                // The -0.01 x offset leaves the end points 0.01 off the centre line, just short of
                // the join at x = 0 with the ends of andBody.
                andArc = OutlineStore.OUTLINE_ARC_SEG_LONG(-0.01, 14, -0.01, -14, 0, 0, 14, 1);
                // Output stub from 14 to 30; it ends on node (30, 0) in andOrNodes and exOrNodes.
                outputLead = OutlineStore.OUTLINE_LINE_SEG(14, 0, 30, 0, 1);
                // The two input leads run from x = -25, where the andOrNodes input nodes lie, to the
                // body edge at x = -18.
                andTopInputLead = OutlineStore.OUTLINE_LINE_SEG(-25, -10, -18, -10, 1);
                andBottomInputLead = OutlineStore.OUTLINE_LINE_SEG(-25, 10, -18, 10, 1);
                // The explicit length 5 has to equal the number of entries in the initializer, or
                // the compiler rejects the array; the same holds for every sized array below when
                // a piece is added or removed. Straight pieces go through LINE_SEGMENT, and curved
                // ones, circles included, go through ARC_SEGMENT.
                andGateSeg = new TStaticOutlineSegment[5]
                {
                LINE_SEGMENT(andBody),
                ARC_SEGMENT(andArc),
                LINE_SEGMENT(outputLead),
                LINE_SEGMENT(andTopInputLead),
                LINE_SEGMENT(andBottomInputLead)
                };
                // The middle extra lead runs along y = 0 from (-25, 0), the first point of
                // extraAndNodes, to the back edge at -18.
                extraAndMiddleInputLead = OutlineStore.OUTLINE_LINE_SEG(-25, 0, -18, 0, 1);
                // Three points: right from (-25, -20) to (-18, -20), then down to (-18, -14), the
                // top back corner of andBody, so the back edge is stretched up to meet the outer
                // input. The bottom lead mirrors it at y = 20 and 14.
                extraAndTopInputLead = OutlineStore.OUTLINE_LINE3_SEG(-25, -20, -18, -20, -18, -14, 1);
                extraAndBottomInputLead = OutlineStore.OUTLINE_LINE3_SEG(-25, 20, -18, 20, -18, 14, 1);
                // The extra leads form their own three-entry array, outside gateSegSets; its entry
                // order of middle, top, bottom matches the point order of extraAndNodes.
                extraAndGate_Seg = new TStaticOutlineSegment[3]
                {
                LINE_SEGMENT(extraAndMiddleInputLead),
                LINE_SEGMENT(extraAndTopInputLead),
                LINE_SEGMENT(extraAndBottomInputLead)
                };
                // The top and bottom edges run from the back at -18 to x = -10, where the two
                // front arcs start.
                orTopEdge = OutlineStore.OUTLINE_LINE_SEG(-18, -14, -10, -14, 1);
                orBottomEdge = OutlineStore.OUTLINE_LINE_SEG(-18, 14, -10, 14, 1);
                // orTopArc and orBottomArc share radius 28 and meet at the tip (14, 0). orBackArc is
                // the concave back arc centred at (-42, 0), 24 left of the back edge at -18.
                orTopArc = OutlineStore.OUTLINE_ARC_SEG(14, 0, -10, -14, -10, 14, 28, 1);
                // Each front arc is centred on the opposite front corner: orTopArc on (-10, 14),
                // orBottomArc on (-10, -14). Worked check: the distance from (-10, 14) to the tip
                // (14, 0) is sqrt(24² + 14²) = sqrt(772), about 27.8, a little under the passed
                // radius of 28.
                orBottomArc = OutlineStore.OUTLINE_ARC_SEG(-10, 14, 14, 0, -10, -14, 28, 1);
                // With centre (-42, 0) and radius 28, the back arc bulges right to -42 + 28 = -14
                // at y = 0, which is where extraOrMiddleInputLead stops. Its ends at (-18, ±14)
                // again lie about 27.8 from the centre.
                orBackArc = OutlineStore.OUTLINE_ARC_SEG(-18, 14, -18, -14, -42, 0, 28, 1);
                // The OR input leads stop at -16, not -18 like the AND ones, so the leads reach the
                // curved back arc orBackArc.
                orTopInputLead = OutlineStore.OUTLINE_LINE_SEG(-25, -10, -16, -10, 1);
                // Worked number for the stop at -16: at y = 10 the back arc lies at x = -42 +
                // sqrt(28² - 10²) = -42 + sqrt(684), about -15.85, so both OR leads end on the
                // curve. Moving a lead changes this point; at y = 14, for example, it is -42 +
                // sqrt(588), about -17.75.
                orBottomInputLead = OutlineStore.OUTLINE_LINE_SEG(-25, 10, -16, 10, 1);
                // The OR shape in a fixed order; its outputLead is the same object also held by
                // andGateSeg and exOrGateSeg.
                orGateSeg = new TStaticOutlineSegment[8]
                {
                LINE_SEGMENT(orTopEdge),
                LINE_SEGMENT(orBottomEdge),
                ARC_SEGMENT(orTopArc),
                ARC_SEGMENT(orBottomArc),
                ARC_SEGMENT(orBackArc),
                LINE_SEGMENT(orTopInputLead),
                LINE_SEGMENT(orBottomInputLead),
                LINE_SEGMENT(outputLead)
                };
                // extraOrMiddleInputLead stops at -14, and the extra OR leads share extraAndNodes,
                // since their start x is -25 as in extraAndNodes.
                extraOrMiddleInputLead = OutlineStore.OUTLINE_LINE_SEG(-25, 0, -14, 0, 1);
                // Same coordinates as the extra AND top and bottom leads; only the middle lead
                // differs, since it runs on to the bulge of the curved back.
                extraOrTopInputLead = OutlineStore.OUTLINE_LINE3_SEG(-25, -20, -18, -20, -18, -14, 1);
                extraOrBottomInputLead = OutlineStore.OUTLINE_LINE3_SEG(-25, 20, -18, 20, -18, 14, 1);
                // Three-entry extra-input array for the OR shape, in the same middle, top, bottom
                // order as extraAndNodes.
                extraOrGate_Seg = new TStaticOutlineSegment[3]
                {
                LINE_SEGMENT(extraOrMiddleInputLead),
                LINE_SEGMENT(extraOrTopInputLead),
                LINE_SEGMENT(extraOrBottomInputLead)
                };
                // inverterBody draws the triangle plus the input lead from -15; inverterBubble is the
                // bubble from 10 to 16; inverterOutputLead continues the output from 16 to 25, ending
                // on node (25, 0) in inverterNodes.
                inverterBody = OutlineStore.OUTLINE_LINE6_SEG(-15, 0, -8, 0, -8, -10, 10, 0, -8, 10, -8, 0, 1);
                // The triangle in inverterBody has its tip at (10, 0), exactly the circle's left
                // edge (13 - 3), so the tip, bubble and output lead join without a gap.
                inverterBubble = OutlineStore.OUTLINE_CIRCLE_SEG(13, 0, 3, 1);
                inverterOutputLead = OutlineStore.OUTLINE_LINE_SEG(16, 0, 25, 0, 1);
                // inverterBody is one six-point polyline: the input lead from (-15, 0) to (-8, 0),
                // then up to (-8, -10), across to the tip (10, 0), down to (-8, 10) and back to
                // (-8, 0), which closes the triangle.
                inverterSeg = new TStaticOutlineSegment[3]
                {
                LINE_SEGMENT(inverterBody),
                ARC_SEGMENT(inverterBubble),
                LINE_SEGMENT(inverterOutputLead)
                };
                // The XOR leads start at x = -30 to clear the second back arc exOrBackArc, which is
                // orBackArc shifted 5 to the left (-18 to -23, centre -42 to -47).
                exOrTopInputLead = OutlineStore.OUTLINE_LINE_SEG(-30, -10, -16, -10, 1);
                exOrBottomInputLead = OutlineStore.OUTLINE_LINE_SEG(-30, 10, -16, 10, 1);
                // The second back arc reaches -47 + 28 = -19 at y = 0. At y = ±10 it sits near -47
                // + 26.15 = -20.85, which the XOR input leads cross on their way from -30 to -16.
                exOrBackArc = OutlineStore.OUTLINE_ARC_SEG(-23, 14, -23, -14, -47, 0, 28, 1);
                // The OR list with the XOR input leads swapped in and exOrBackArc appended last,
                // for 9 entries.
                exOrGateSeg = new TStaticOutlineSegment[9]
                {
                LINE_SEGMENT(orTopEdge),
                LINE_SEGMENT(orBottomEdge),
                ARC_SEGMENT(orTopArc),
                ARC_SEGMENT(orBottomArc),
                ARC_SEGMENT(orBackArc),
                LINE_SEGMENT(exOrTopInputLead),
                LINE_SEGMENT(exOrBottomInputLead),
                LINE_SEGMENT(outputLead),
                ARC_SEGMENT(exOrBackArc)
                };
                // The extra XOR leads start at -30 to match extraExOrNodes. Their middle lead also
                // stops at -14, the bulge of orBackArc, and the outer ones end at the same corner
                // points (-18, ±14) as the AND and OR versions.
                extraExOrMiddleInputLead = OutlineStore.OUTLINE_LINE_SEG(-30, 0, -14, 0, 1);
                extraExOrTopInputLead = OutlineStore.OUTLINE_LINE3_SEG(-30, -20, -18, -20, -18, -14, 1);
                extraExOrBottomInputLead = OutlineStore.OUTLINE_LINE3_SEG(-30, 20, -18, 20, -18, 14, 1);
                // Extra-input array for XOR, ordered middle, top, bottom like extraExOrNodes.
                extraExOrGate_Seg = new TStaticOutlineSegment[3]
                {
                LINE_SEGMENT(extraExOrMiddleInputLead),
                LINE_SEGMENT(extraExOrTopInputLead),
                LINE_SEGMENT(extraExOrBottomInputLead)
                };
                // Inverted variants start the output at 20, past outputBubble (centre 17, radius 3,
                // right edge 20), and still end at 30, so they keep the andOrNodes/exOrNodes output node.
                invertedOutputLead = OutlineStore.OUTLINE_LINE_SEG(20, 0, 30, 0, 1);
                // The bubble spans x 14 to 20. Its left edge at 14 meets the AND arc's rightmost
                // point (0 + 14) and the OR tip (14, 0), and its right edge meets the start of
                // invertedOutputLead.
                outputBubble = OutlineStore.OUTLINE_CIRCLE_SEG(17, 0, 3, 1);
                // nandGateSeg, norGateSeg and exNorGateSeg are the AND, OR and XOR bodies with
                // outputLead replaced by the bubble and the shorter lead invertedOutputLead.
                nandGateSeg = new TStaticOutlineSegment[6]
                {
                LINE_SEGMENT(andBody),
                ARC_SEGMENT(andArc),
                LINE_SEGMENT(invertedOutputLead),
                LINE_SEGMENT(andTopInputLead),
                LINE_SEGMENT(andBottomInputLead),
                ARC_SEGMENT(outputBubble)
                };
                // The OR list with outputLead exchanged for invertedOutputLead and outputBubble
                // appended, 9 entries instead of 8.
                norGateSeg = new TStaticOutlineSegment[9]
                {
                LINE_SEGMENT(orTopEdge),
                LINE_SEGMENT(orBottomEdge),
                ARC_SEGMENT(orTopArc),
                ARC_SEGMENT(orBottomArc),
                ARC_SEGMENT(orBackArc),
                LINE_SEGMENT(orTopInputLead),
                LINE_SEGMENT(orBottomInputLead),
                LINE_SEGMENT(invertedOutputLead),
                ARC_SEGMENT(outputBubble)
                };
                // Ten entries: the XOR list with the same exchange. Here exOrBackArc comes before
                // the output pieces, while in exOrGateSeg it comes last.
                exNorGateSeg = new TStaticOutlineSegment[10]
                {
                LINE_SEGMENT(orTopEdge),
                LINE_SEGMENT(orBottomEdge),
                ARC_SEGMENT(orTopArc),
                ARC_SEGMENT(orBottomArc),
                ARC_SEGMENT(orBackArc),
                LINE_SEGMENT(exOrTopInputLead),
                LINE_SEGMENT(exOrBottomInputLead),
                ARC_SEGMENT(exOrBackArc),
                LINE_SEGMENT(invertedOutputLead),
                ARC_SEGMENT(outputBubble)
                };
                // Outline table indexed by variant. The index also picks the node set in gateNodeSets and
                // the entry in staticOutlineInfo, so all three must keep one order.
                gateSegSets = new TStaticOutlineSegment[7][]
                {
                andGateSeg,
                orGateSeg,
                inverterSeg,
                exOrGateSeg,
                nandGateSeg,
                norGateSeg,
                exNorGateSeg
                };
                // Point order matters: index 0 is the output at (30, 0), the end of outputLead and
                // invertedOutputLead; indexes 1 and 2 are the top and bottom inputs at the start
                // of the input leads.
                andOrNodes = new TStaticOutlinePoint[3]
                {
                new TStaticOutlinePoint(30, 0),
                new TStaticOutlinePoint(-25, -10),
                new TStaticOutlinePoint(-25, 10)
                };
                // The output comes first at (25, 0), the end of inverterOutputLead, then the
                // single input at (-15, 0), the start of inverterBody.
                inverterNodes = new TStaticOutlinePoint[2]
                {
                new TStaticOutlinePoint(25, 0),
                new TStaticOutlinePoint(-15, 0)
                };
                // Same order as andOrNodes, with the inputs moved to x = -30, where the XOR leads
                // begin.
                exOrNodes = new TStaticOutlinePoint[3]
                {
                new TStaticOutlinePoint(30, 0),
                new TStaticOutlinePoint(-30, -10),
                new TStaticOutlinePoint(-30, 10)
                };
                // Middle, top, bottom: the start points of the three extra AND leads, which the
                // extra OR leads also share.
                extraAndNodes = new TStaticOutlinePoint[3]
                {
                new TStaticOutlinePoint(-25, 0),
                new TStaticOutlinePoint(-25, -20),
                new TStaticOutlinePoint(-25, 20)
                };
                // The XOR counterpart of extraAndNodes, shifted to x = -30.
                extraExOrNodes = new TStaticOutlinePoint[3]
                {
                new TStaticOutlinePoint(-30, 0),
                new TStaticOutlinePoint(-30, -20),
                new TStaticOutlinePoint(-30, 20)
                };
                // 10 is the vertical gap between neighbouring input points, which run -20, -10, 0,
                // 10 and 20 across the normal and extra node sets.
                extraDeltaY = 10;
                // Connection points per gate variant, in the same order as gateSegSets, so
                // gateNodeSets[i] belongs to gateSegSets[i]. Variants 0, 1, 4 and 5 share andOrNodes;
                // 3 and 6 share exOrNodes, whose inputs sit at x = -30 for the added arc exOrBackArc.
                gateNodeSets = new TStaticOutlinePoint[7][]
                {
                andOrNodes,
                andOrNodes,
                inverterNodes,
                exOrNodes,
                andOrNodes,
                andOrNodes,
                exOrNodes
                };
                // Each outline is built from entries at the same index in gateSegSets and gateNodeSets.
                // Utilities.geom.nilPoint is passed as the third argument to every one.
                normalizedDigitalGateOutline0 = new TDeviceOutline(gateSegSets[0], gateNodeSets[0], Utilities.geom.nilPoint);
                normalizedDigitalGateOutline1 = new TDeviceOutline(gateSegSets[1], gateNodeSets[1], Utilities.geom.nilPoint);
                normalizedDigitalGateOutline2 = new TDeviceOutline(gateSegSets[2], gateNodeSets[2], Utilities.geom.nilPoint);
                normalizedDigitalGateOutline3 = new TDeviceOutline(gateSegSets[3], gateNodeSets[3], Utilities.geom.nilPoint);
                normalizedDigitalGateOutline4 = new TDeviceOutline(gateSegSets[4], gateNodeSets[4], Utilities.geom.nilPoint);
                normalizedDigitalGateOutline5 = new TDeviceOutline(gateSegSets[5], gateNodeSets[5], Utilities.geom.nilPoint);
                normalizedDigitalGateOutline6 = new TDeviceOutline(gateSegSets[6], gateNodeSets[6], Utilities.geom.nilPoint);
                // All seven variants are created about the same (0, 0) offset, since the
                // coordinates above are already laid out around the origin.
                digitalGateCreateOffset = new TStaticOutlinePoint(0, 0);
                // One entry per gate variant, all sharing the origin digitalGateCreateOffset. The
                // order must follow gateSegSets and gateNodeSets.
                staticOutlineInfo = new TNormalizedOutlineStruct[7]
                {
                new TNormalizedOutlineStruct(normalizedDigitalGateOutline0, digitalGateCreateOffset),
                new TNormalizedOutlineStruct(normalizedDigitalGateOutline1, digitalGateCreateOffset),
                new TNormalizedOutlineStruct(normalizedDigitalGateOutline2, digitalGateCreateOffset),
                new TNormalizedOutlineStruct(normalizedDigitalGateOutline3, digitalGateCreateOffset),
                new TNormalizedOutlineStruct(normalizedDigitalGateOutline4, digitalGateCreateOffset),
                new TNormalizedOutlineStruct(normalizedDigitalGateOutline5, digitalGateCreateOffset),
                new TNormalizedOutlineStruct(normalizedDigitalGateOutline6, digitalGateCreateOffset)
                };
            }
        }

        /// <summary>
        /// Holds one flip-flop outline whose optional parts (outputs, inputs, clock forms, preset,
        /// clear and label sets) are bracketed by visibility markers inside a single segment list,
        /// so all forms share one TDeviceOutline. All members are static and are built once by the
        /// static constructor.
        /// </summary>
        public class FlipFlop
        {
            /// <summary>
            /// Ids 1 to 14 name the bracketed groups in ffSegments; 0 is left free and is used with
            /// true by ffAlwaysVisible.
            /// </summary>
            public enum TFFVisibility
            {
                ffTopOutputVisibilityId = 1,
                ffBottomOutputVisibilityId = 2,
                ffTopInputVisibilityId = 3,
                ffBottomInputVisibilityId = 4,
                ffClockNonInvertedVisibilityId = 5,
                ffClockInvertedVisibilityId = 6,
                ffClockTransitionVisibilityId = 7,
                ffClockNoTransitionVisibilityId = 8,
                ffPresetVisibilityId = 9,
                ffClearVisibilityId = 10,
                ffSRVisibilityId = 11,
                ffJKVisibilityId = 12,
                ffDVisibilityId = 13,
                ffTVisibilityId = 14
            }

            /// <summary>
            /// Same value as ffTopOutputVisibilityId.
            /// </summary>
            private const int defaultVisibilityId = 1;

            /// <summary>
            /// A closed five-point rectangle; the other pieces are placed relative to its edges at
            /// x = ±20 and y = ±30.
            /// </summary>
            private static readonly TStaticOutlinePoint[] ffBody;

            private static readonly TStaticOutlinePoint[] ffTopOutputLine;

            /// <summary>
            /// The bottom output is drawn with a bubble and the top one without it; each output has
            /// its own group.
            /// </summary>
            private static readonly TStaticOutlinePoint[] ffBottomOutputBubble;

            private static readonly TStaticOutlinePoint[] ffBottomOutputLine;

            private static readonly TStaticOutlinePoint[] ffBottomOutputLabelBar;

            private static readonly TStaticOutlinePoint[] ffTopInputLine;

            /// <summary>
            /// Public: the seven connection points of the flip-flop, in the order top output,
            /// bottom output, top input, bottom input, clock, preset, clear. The outline itself is
            /// built with ffBaseNodes, not with these.
            /// </summary>
            public static readonly TStaticOutlinePoint[] flipFlopDefaultNodes;

            private static readonly TStaticOutlinePoint[] ffBottomInputLine;

            private static readonly TStaticOutlinePoint[] ffClockBubble;

            private static readonly TStaticOutlinePoint[] ffInvertedClockLine;

            private static readonly TStaticOutlinePoint[] ffClockLine;

            private static readonly TStaticOutlinePoint[] ffClockTriangle;

            private static readonly TStaticOutlinePoint[] ffPresetBubble;

            private static readonly TStaticOutlinePoint[] ffPresetLine;

            private static readonly TStaticOutlinePoint[] ffClearBubble;

            private static readonly TStaticOutlinePoint[] ffClearLine;

            private static readonly TStaticOutlinePoint[] ffTopOutputLabel;

            private static readonly TStaticOutlinePoint[] ffBottomOutputLabel;

            private static readonly TStaticOutlinePoint[] ffSetLabel;

            private static readonly TStaticOutlinePoint[] ffResetLabel;

            private static readonly TStaticOutlinePoint[] ffJLabel;

            private static readonly TStaticOutlinePoint[] ffKLabel;

            private static readonly TStaticOutlinePoint[] ffDLabel;

            private static readonly TStaticOutlinePoint[] ffTLabel;

            private static readonly TStaticOutlinePoint[] ffClockNoTransitionLabel;

            private static readonly TStaticOutlinePoint[] ffClockTransitionLabel;

            private static readonly TStaticOutlinePoint[] ffPresetLabel;

            private static readonly TStaticOutlinePoint[] ffClearLabel;

            private static readonly TStaticOutlinePoint[] ffTopOutputVisibility;

            private static readonly TStaticOutlinePoint[] ffBottomOutputVisibility;

            private static readonly TStaticOutlinePoint[] ffTopInputVisibility;

            private static readonly TStaticOutlinePoint[] ffBottomInputVisibility;

            private static readonly TStaticOutlinePoint[] ffClockNonInvertedVisibility;

            private static readonly TStaticOutlinePoint[] ffClockInvertedVisibility;

            private static readonly TStaticOutlinePoint[] ffClockTransitionVisibility;

            private static readonly TStaticOutlinePoint[] ffClockNoTransitionVisibility;

            private static readonly TStaticOutlinePoint[] ffPresetVisibility;

            private static readonly TStaticOutlinePoint[] ffClearVisibility;

            private static readonly TStaticOutlinePoint[] ffSRVisibility;

            private static readonly TStaticOutlinePoint[] ffJKVisibility;

            private static readonly TStaticOutlinePoint[] ffDVisibility;

            private static readonly TStaticOutlinePoint[] ffTVisibility;

            /// <summary>
            /// Marker with id 0 and true that closes each optional group in ffSegments.
            /// </summary>
            private static readonly TStaticOutlinePoint[] ffAlwaysVisible;

            private static readonly TStaticOutlineSegment[] ffSegments;

            private static readonly TStaticOutlineSegment[][] ffSegmentSets;

            /// <summary>
            /// A single point at the body centre; this is the node set the outline is built with.
            /// </summary>
            private static readonly TStaticOutlinePoint[] ffBaseNodes;

            private static readonly TStaticOutlinePoint[][] ffNodeSets;

            /// <summary>
            /// Public outline built from the first and only entries of ffSegmentSets and
            /// ffNodeSets.
            /// </summary>
            public static readonly TDeviceOutline normalizedDigitalFlipFlopOutline0;

            private static readonly TStaticOutlinePoint ffCreateOffset;

            /// <summary>
            /// One entry pairing the outline with ffCreateOffset; it has the same name as the gate
            /// table but lives in FlipFlop.
            /// </summary>
            public static readonly TNormalizedOutlineStruct[] staticOutlineInfo;
            /// <summary>
            /// Runs once before the first use of a FlipFlop static member. It builds the geometry,
            /// labels and markers first, then ffSegments, which must come after them because it
            /// wraps them, and then the node sets, the outline and staticOutlineInfo.
            /// </summary>
            static FlipFlop()
            {
                // The closed rectangular body runs from (-20, -30) to (20, 30).
                ffBody = OutlineStore.OUTLINE_LINE5_SEG(-20, -30, 20, -30, 20, 30, -20, 30, -20, -30, 1);
                // The top output runs from the right edge at 20 to x = 30 and ends on
                // flipFlopDefaultNodes[0] at (30, -20).
                ffTopOutputLine = OutlineStore.OUTLINE_LINE_SEG(20, -20, 30, -20, 1);
                // Bubble centre (23, 20), radius 3, so it spans 20 to 26. It touches the right
                // edge, and ffBottomOutputLine starts at its right edge, 26, and ends on the node
                // (30, 20).
                ffBottomOutputBubble = OutlineStore.OUTLINE_CIRCLE_SEG(23, 20, 3, 1);
                ffBottomOutputLine = OutlineStore.OUTLINE_LINE_SEG(26, 20, 30, 20, 1);
                // Horizontal line from x 10 to 17 at y = 12, which is 8 above the bottom label's
                // position (14, 20); both are in the bottom output group.
                ffBottomOutputLabelBar = OutlineStore.OUTLINE_LINE_SEG(10, 12, 17, 12, 1);
                // The two data inputs run from x = -30, where input nodes 2 and 3 sit, to the left
                // edge at -20, at y = -20 and 20.
                ffTopInputLine = OutlineStore.OUTLINE_LINE_SEG(-30, -20, -20, -20, 1);
                ffBottomInputLine = OutlineStore.OUTLINE_LINE_SEG(-30, 20, -20, 20, 1);
                // Clock bubble centre (-23, 0), radius 3, spanning -26 to -20. The inverted clock
                // line therefore stops at -26, while the plain clock line runs all the way to the
                // edge at -20. Both start on the clock node (-30, 0).
                ffClockBubble = OutlineStore.OUTLINE_CIRCLE_SEG(-23, 0, 3, 1);
                ffInvertedClockLine = OutlineStore.OUTLINE_LINE_SEG(-30, 0, -26, 0, 1);
                ffClockLine = OutlineStore.OUTLINE_LINE_SEG(-30, 0, -20, 0, 1);
                // The clock triangle is drawn inside the body: from (-20, -4) on the left edge in
                // to the tip at (-13, 0), 7 units deep, and back to (-20, 4).
                ffClockTriangle = OutlineStore.OUTLINE_LINE3_SEG(-20, -4, -13, 0, -20, 4, 1);
                // Preset bubble centre (0, -33) spans y -36 to -30 and touches the top edge; the
                // preset line runs from node (0, -40) to the bubble at -36. The clear bubble and
                // line mirror this below, between 30 and 40.
                ffPresetBubble = OutlineStore.OUTLINE_CIRCLE_SEG(0, -33, 3, 1);
                ffPresetLine = OutlineStore.OUTLINE_LINE_SEG(0, -40, 0, -36, 1);
                ffClearBubble = OutlineStore.OUTLINE_CIRCLE_SEG(0, 33, 3, 1);
                ffClearLine = OutlineStore.OUTLINE_LINE_SEG(0, 40, 0, 36, 1);
                // Both output labels use "Q" at x = 14, 6 inside the right edge, at the output
                // heights y = -20 and 20.
                ffTopOutputLabel = OutlineStore.OUTLINE_STRING(14, -20, 1, "Q", 2, 12);
                ffBottomOutputLabel = OutlineStore.OUTLINE_STRING(14, 20, 1, "Q", 2, 12);
                // Input labels sit at x = -14, 6 inside the left edge, level with the inputs. S,
                // J, D and T all share (-14, -20), and R and K share (-14, 20); each letter set is
                // in its own group in ffSegments.
                ffSetLabel = OutlineStore.OUTLINE_STRING(-14, -20, 1, "S", 2, 12);
                ffResetLabel = OutlineStore.OUTLINE_STRING(-14, 20, 1, "R", 2, 12);
                ffJLabel = OutlineStore.OUTLINE_STRING(-14, -20, 1, "J", 2, 12);
                ffKLabel = OutlineStore.OUTLINE_STRING(-14, 20, 1, "K", 2, 12);
                ffDLabel = OutlineStore.OUTLINE_STRING(-14, -20, 1, "D", 2, 12);
                ffTLabel = OutlineStore.OUTLINE_STRING(-14, -20, 1, "T", 2, 12);
                // The no-transition group places the clock label at x = -10. The transition group
                // places it at x = -2, 11 to the right of the triangle tip at -13 drawn in the
                // same group.
                ffClockNoTransitionLabel = OutlineStore.OUTLINE_STRING(-10, 0, 1, ">", 2, 12);
                ffClockTransitionLabel = OutlineStore.OUTLINE_STRING(-2, 0, 1, ">", 2, 12);
                // Preset and clear labels sit on the vertical centre line, 10 inside the top and
                // bottom edges at y = -20 and 20, and reuse the letters S and R.
                ffPresetLabel = OutlineStore.OUTLINE_STRING(0, -20, 1, "S", 2, 12);
                ffClearLabel = OutlineStore.OUTLINE_STRING(0, 20, 1, "R", 2, 12);
                // Each group-opening marker takes its id from TFFVisibility, cast to int, with
                // false as the second argument; ffAlwaysVisible differs by using 0 and true.
                ffTopOutputVisibility = OutlineStore.OUTLINE_VISIBILITY((int)TFFVisibility.ffTopOutputVisibilityId, false);
                ffBottomOutputVisibility = OutlineStore.OUTLINE_VISIBILITY((int)TFFVisibility.ffBottomOutputVisibilityId, false);
                ffTopInputVisibility = OutlineStore.OUTLINE_VISIBILITY((int)TFFVisibility.ffTopInputVisibilityId, false);
                ffBottomInputVisibility = OutlineStore.OUTLINE_VISIBILITY((int)TFFVisibility.ffBottomInputVisibilityId, false);
                ffClockNonInvertedVisibility = OutlineStore.OUTLINE_VISIBILITY((int)TFFVisibility.ffClockNonInvertedVisibilityId, false);
                ffClockInvertedVisibility = OutlineStore.OUTLINE_VISIBILITY((int)TFFVisibility.ffClockInvertedVisibilityId, false);
                ffClockTransitionVisibility = OutlineStore.OUTLINE_VISIBILITY((int)TFFVisibility.ffClockTransitionVisibilityId, false);
                ffClockNoTransitionVisibility = OutlineStore.OUTLINE_VISIBILITY((int)TFFVisibility.ffClockNoTransitionVisibilityId, false);
                ffPresetVisibility = OutlineStore.OUTLINE_VISIBILITY((int)TFFVisibility.ffPresetVisibilityId, false);
                ffClearVisibility = OutlineStore.OUTLINE_VISIBILITY((int)TFFVisibility.ffClearVisibilityId, false);
                ffSRVisibility = OutlineStore.OUTLINE_VISIBILITY((int)TFFVisibility.ffSRVisibilityId, false);
                ffJKVisibility = OutlineStore.OUTLINE_VISIBILITY((int)TFFVisibility.ffJKVisibilityId, false);
                ffDVisibility = OutlineStore.OUTLINE_VISIBILITY((int)TFFVisibility.ffDVisibilityId, false);
                ffTVisibility = OutlineStore.OUTLINE_VISIBILITY((int)TFFVisibility.ffTVisibilityId, false);
                ffAlwaysVisible = OutlineStore.OUTLINE_VISIBILITY(0, true);
                // The body comes first with no marker. After it, every optional group has the same
                // shape: a marker built from a TFFVisibility id, the group's pieces, then
                // ffAlwaysVisible. There are fourteen groups, one per id, but not in id order: the
                // SR, JK, D and T groups come before the clock groups. Count: 1 body + 26 pieces +
                // 28 markers = 55. Adding or moving a piece means keeping the bracket pattern and
                // changing the length to match.
                ffSegments = new TStaticOutlineSegment[55]
                {
                LINE_SEGMENT(ffBody),
                VISIBITITY_SEGMENT(ffTopOutputVisibility),
                LINE_SEGMENT(ffTopOutputLine),
                STRING_SEGMENT(ffTopOutputLabel),
                VISIBITITY_SEGMENT(ffAlwaysVisible),
                VISIBITITY_SEGMENT(ffBottomOutputVisibility),
                ARC_SEGMENT(ffBottomOutputBubble),
                LINE_SEGMENT(ffBottomOutputLine),
                LINE_SEGMENT(ffBottomOutputLabelBar),
                STRING_SEGMENT(ffBottomOutputLabel),
                VISIBITITY_SEGMENT(ffAlwaysVisible),
                VISIBITITY_SEGMENT(ffTopInputVisibility),
                LINE_SEGMENT(ffTopInputLine),
                VISIBITITY_SEGMENT(ffAlwaysVisible),
                VISIBITITY_SEGMENT(ffBottomInputVisibility),
                LINE_SEGMENT(ffBottomInputLine),
                VISIBITITY_SEGMENT(ffAlwaysVisible),
                VISIBITITY_SEGMENT(ffSRVisibility),
                STRING_SEGMENT(ffSetLabel),
                STRING_SEGMENT(ffResetLabel),
                VISIBITITY_SEGMENT(ffAlwaysVisible),
                VISIBITITY_SEGMENT(ffJKVisibility),
                STRING_SEGMENT(ffJLabel),
                STRING_SEGMENT(ffKLabel),
                VISIBITITY_SEGMENT(ffAlwaysVisible),
                VISIBITITY_SEGMENT(ffDVisibility),
                STRING_SEGMENT(ffDLabel),
                VISIBITITY_SEGMENT(ffAlwaysVisible),
                VISIBITITY_SEGMENT(ffTVisibility),
                STRING_SEGMENT(ffTLabel),
                VISIBITITY_SEGMENT(ffAlwaysVisible),
                VISIBITITY_SEGMENT(ffClockNonInvertedVisibility),
                LINE_SEGMENT(ffClockLine),
                VISIBITITY_SEGMENT(ffAlwaysVisible),
                VISIBITITY_SEGMENT(ffClockInvertedVisibility),
                ARC_SEGMENT(ffClockBubble),
                LINE_SEGMENT(ffInvertedClockLine),
                VISIBITITY_SEGMENT(ffAlwaysVisible),
                VISIBITITY_SEGMENT(ffClockTransitionVisibility),
                LINE_SEGMENT(ffClockTriangle),
                STRING_SEGMENT(ffClockTransitionLabel),
                VISIBITITY_SEGMENT(ffAlwaysVisible),
                VISIBITITY_SEGMENT(ffClockNoTransitionVisibility),
                STRING_SEGMENT(ffClockNoTransitionLabel),
                VISIBITITY_SEGMENT(ffAlwaysVisible),
                VISIBITITY_SEGMENT(ffPresetVisibility),
                ARC_SEGMENT(ffPresetBubble),
                LINE_SEGMENT(ffPresetLine),
                STRING_SEGMENT(ffPresetLabel),
                VISIBITITY_SEGMENT(ffAlwaysVisible),
                VISIBITITY_SEGMENT(ffClearVisibility),
                ARC_SEGMENT(ffClearBubble),
                LINE_SEGMENT(ffClearLine),
                STRING_SEGMENT(ffClearLabel),
                VISIBITITY_SEGMENT(ffAlwaysVisible)
                };
                // Only one segment set exists, so the flip-flop has a single variant, index 0.
                ffSegmentSets = new TStaticOutlineSegment[1][]
                {
                ffSegments
                };
                // Each point is the outer end of one lead: (30, -20) and (30, 20) end the output
                // lines, (-30, -20) and (-30, 20) start the input lines, (-30, 0) starts both
                // clock lines, and (0, -40) and (0, 40) end the preset and clear lines.
                flipFlopDefaultNodes = new TStaticOutlinePoint[7]
                {
                new TStaticOutlinePoint(30, -20),
                new TStaticOutlinePoint(30, 20),
                new TStaticOutlinePoint(-30, -20),
                new TStaticOutlinePoint(-30, 20),
                new TStaticOutlinePoint(-30, 0),
                new TStaticOutlinePoint(0, -40),
                new TStaticOutlinePoint(0, 40)
                };
                ffBaseNodes = new TStaticOutlinePoint[1]
                {
                new TStaticOutlinePoint(0, 0)
                };
                ffNodeSets = new TStaticOutlinePoint[1][]
                {
                ffBaseNodes
                };
                // Built with ffBaseNodes, so the outline holds one node at (0, 0) rather than the
                // seven in flipFlopDefaultNodes.
                normalizedDigitalFlipFlopOutline0 = new TDeviceOutline(ffSegmentSets[0], ffNodeSets[0], Utilities.geom.nilPoint);
                ffCreateOffset = new TStaticOutlinePoint(0, 0);
                // One entry, matching the single variant.
                staticOutlineInfo = new TNormalizedOutlineStruct[1]
                {
                new TNormalizedOutlineStruct(normalizedDigitalFlipFlopOutline0, ffCreateOffset)
                };
            }
        }
    }
}
