/*
 * Defines fixed drawing outlines for audio devices, diodes and transistors, as nested classes
 * inside OutlineStore. Each class builds coordinate arrays and wraps them in segments with helpers
 * such as LINE_SEGMENT and ARC_SEGMENT. It groups the segments into per-shape arrays and pairs
 * each array with a node array in a TDeviceOutline. Each outline and its create offset then go
 * into a staticOutlineInfo table. Audio fills its arrays in a static constructor, Diode uses field
 * initializers, and Transistor only declares readonly fields. The diode outlines also hold state
 * blocks whose visibility markers carry TDiode.TDiodeState ids.
 */
using Utilities;

namespace DrawToolsLib
{
    public partial class OutlineStore
    {
        public partial class Audio
        {
            /// <summary>
            /// All audio arrays are built in this static constructor, so the point arrays must be
            /// assigned before the segment arrays that read them, and those before audioSegSets,
            /// audioNodeSets and the outlines.
            /// </summary>
            static Audio()
            {
                // The first four points form the trapezium, whose back edge is at x = -14. The
                // last four form the flare, which widens from y = ±14 at x = 0 to y = ±28 at x =
                // 14. All eight go to one LINE_SEGMENT, so both shapes live in a single segment
                // and the point order must be kept.
                speakerCone = new TStaticOutlinePoint[] // the speaker cone shape
                {
                    new TStaticOutlinePoint(0d, 14d), new TStaticOutlinePoint(-14d, 14d), new TStaticOutlinePoint(-14d, -14d), new TStaticOutlinePoint(0d, -14d), // trapezium
                    new TStaticOutlinePoint(0d, 14d), new TStaticOutlinePoint(14d, 28d), new TStaticOutlinePoint(14d, -28d), new TStaticOutlinePoint(0d, -14d)  // flare 
                };
                // The last four points are the first four with y negated and in reverse order, so
                // the drawing is symmetric about y = 0. For example, (0,-16) is matched by (0,16)
                // and (-12,-16) by (-12,16).
                microphoneLines = new TStaticOutlinePoint[]
                {
                    new TStaticOutlinePoint(0d, -16d), new TStaticOutlinePoint(0d, -8d),
                    new TStaticOutlinePoint(-12d, -16d), new TStaticOutlinePoint(0d, -8d),
                    new TStaticOutlinePoint(0d, 8d), new TStaticOutlinePoint(-12d, 16d),
                    new TStaticOutlinePoint(0d, 8d), new TStaticOutlinePoint(0d, 16d)
                };
                // Its first two points, (0,16) and (0,-16), sit on the vertical axis at the same
                // ±16 height as the outer ends of microphoneLines.
                microphoneArc = new TStaticOutlinePoint[]
                {
                    new TStaticOutlinePoint(0d, 16d), new TStaticOutlinePoint(0d,-16d),
                    new TStaticOutlinePoint(0d, 0d), new TStaticOutlinePoint(16d, 0d)
                };
                // leftEarpiece and rightEarpiece are mirror images across the vertical axis, -20
                // against 20, and are passed to ARC_SEGMENT in the same four-point layout as
                // microphoneArc and headband.
                leftEarpiece = new TStaticOutlinePoint[]
                {                
                    new TStaticOutlinePoint(-20d, 0d), new TStaticOutlinePoint(-20d, 0d),
                    new TStaticOutlinePoint(-20d, 5d), new TStaticOutlinePoint(5d, 0d)
                };
                // Only the sign of x differs from leftEarpiece; the last point, (5,0), is the same
                // in both arrays.
                rightEarpiece = new TStaticOutlinePoint[]
                {
                    new TStaticOutlinePoint(20d, 0d), new TStaticOutlinePoint(20d, 0d),
                    new TStaticOutlinePoint(20d, 5d), new TStaticOutlinePoint(5d, 0d)
                };
                // The first two points reach x = 20 and x = -20, the same x values the two
                // earpieces use, while the last two follow the layout of microphoneArc.
                headband = new TStaticOutlinePoint[]
                {
                    new TStaticOutlinePoint(20d, -0.05), new TStaticOutlinePoint(-20d, -0.05),
                    new TStaticOutlinePoint(0d, 0d), new TStaticOutlinePoint(20d, 0d)
                };
                headbandTop = new TStaticOutlinePoint[]
                {
                    new TStaticOutlinePoint(0d, -20d), new TStaticOutlinePoint(0d, -20d)  // the vertical line
                };
                // A one-element array, because the whole cone is already a single line segment.
                speakerSeg = new TStaticOutlineSegment[] // the speaker cone shape
                {
                    LINE_SEGMENT(speakerCone)
                };
                microphoneSeg = new TStaticOutlineSegment[]
                {
                    LINE_SEGMENT(microphoneLines),
                    ARC_SEGMENT(microphoneArc)
                };
                // The segments are listed in drawing order: the two earpieces, then the headband
                // arc, then the line from headbandTop. Each helper call receives the point array
                // assigned above, so none of these arrays may be null at this point.
                earphonesSeg = new TStaticOutlineSegment[]
                {
                    ARC_SEGMENT(leftEarpiece),
                    ARC_SEGMENT(rightEarpiece),
                    ARC_SEGMENT(headband),
                    LINE_SEGMENT(headbandTop)
                };

                // audioSegSets is indexed in step with audioNodeSets below, so each segment set must
                // keep the same position as its node set.
                audioSegSets = new TStaticOutlineSegment[][] { speakerSeg, microphoneSeg, earphonesSeg };

                // Both nodes lie on the trapezium's back edge, which runs from (-14,14) to
                // (-14,-14), at y = -7 and y = 7.
                speakerNodes = new TStaticOutlinePoint[]
                {
                    new TStaticOutlinePoint(-14d, -7d), new TStaticOutlinePoint(-14d, 7d)
                };
                // The two nodes mirror each other across y = 0, at the same x = 12.
                microphoneNodes = new TStaticOutlinePoint[]
                {
                    new TStaticOutlinePoint(12d, -10d), new TStaticOutlinePoint(12d, 10d)
                };
                // The nodes sit at y = -20, the same height as the point in headbandTop, and
                // straddle the vertical axis at x = -5 and x = 5.
                earphonesNodes = new TStaticOutlinePoint[]
                {
                    new TStaticOutlinePoint(-5d, -20d), new TStaticOutlinePoint(5d, -20d)
                };
                // Each node array has two points, which are the two connection points of the
                // matching outline in audioSegSets; the index must match audioSegSets.
                audioNodeSets = new TStaticOutlinePoint[][] { speakerNodes, microphoneNodes, earphonesNodes };

                // Entry i of staticOutlineInfo pairs audioSegSets[i] with audioNodeSets[i], so the
                // segment set and node set for one outline must stay at the same index in both;
                // reordering one without the other gives a shape the wrong connection points.
                normalizedAudioOutline0 = new TDeviceOutline(audioSegSets[0], audioNodeSets[0], Utilities.geom.nilPoint);
                normalizedAudioOutline1 = new TDeviceOutline(audioSegSets[1], audioNodeSets[1], Utilities.geom.nilPoint);
                normalizedAudioOutline2 = new TDeviceOutline(audioSegSets[2], audioNodeSets[2], Utilities.geom.nilPoint);

                // All three offsets are (0,0). Each is still a separate instance, paired with
                // exactly one outline in staticOutlineInfo.
                speakerCreateOffset = new TStaticOutlinePoint(0, 0);
                microphoneCreateOffset = new TStaticOutlinePoint(0, 0);
                earphonesCreateOffset = new TStaticOutlinePoint(0, 0);
                // The order of this array is the lookup order for the three audio outlines, so
                // index 0 is the cone, 1 is the microphone set and 2 is the earphones set; adding an
                // outline means appending here and to audioSegSets and audioNodeSets together.
                staticOutlineInfo = new TNormalizedOutlineStruct[]
                {
                    new TNormalizedOutlineStruct(normalizedAudioOutline0, speakerCreateOffset),
                    new TNormalizedOutlineStruct(normalizedAudioOutline1, microphoneCreateOffset),
                    new TNormalizedOutlineStruct(normalizedAudioOutline2, earphonesCreateOffset)
                };
            }

            // The names the static constructor assigns, in speaker, microphone, earphones order (TAudioType).
            static readonly TStaticOutlinePoint[] speakerCone, microphoneLines, microphoneArc, leftEarpiece, rightEarpiece, headband, headbandTop, speakerNodes, microphoneNodes, earphonesNodes;
            /// <summary>
            /// Each segment set is one shape: one segment for the speaker, two for the microphone
            /// and four for the earphones.
            /// </summary>
            static readonly TStaticOutlineSegment[] speakerSeg, microphoneSeg, earphonesSeg;
            static readonly TStaticOutlineSegment[][] audioSegSets;
            static readonly TStaticOutlinePoint[][] audioNodeSets;
            /// <summary>
            /// Only outline 0 is public. Outlines 1 and 2 can be reached from outside only through
            /// staticOutlineInfo.
            /// </summary>
            public static readonly TDeviceOutline normalizedAudioOutline0;
            static readonly TDeviceOutline normalizedAudioOutline1, normalizedAudioOutline2;
            static readonly TStaticOutlinePoint speakerCreateOffset, microphoneCreateOffset, earphonesCreateOffset;
            /// <summary>
            /// The field is readonly, but that fixes only the array reference; callers can still
            /// replace its elements.
            /// </summary>
            public static readonly TNormalizedOutlineStruct[] staticOutlineInfo;
        }

        /// <summary>
        /// Diode builds everything with static field initializers, which C# runs in textual order.
        /// Every array must therefore be declared below the arrays it reads; moved above them, it
        /// would capture null instead of the points.
        /// </summary>
        public class Diode
        {
            /// <summary>
            /// Holds 3. Every OUTLINE_*_SEG call below also ends with the value 3, but they pass a
            /// literal, so changing this constant does not change those calls.
            /// </summary>
            const int diodeSegmentId = 3;

            /// <summary>
            /// The base line runs along y = 0 from x = -7 to x = 7, inside the nodes at x = ±21.
            /// </summary>
            public static readonly TStaticOutlinePoint[] diodeSeg1Pts = OUTLINE_LINE_SEG(-7, 0, 7, 0, 3); // the triangle base line and/or prop visibility
            /// <summary>
            /// A vertical line at x = 2, from y = -3 to y = 3, which passes through the triangle's
            /// tip at (2,0).
            /// </summary>
            public static readonly TStaticOutlinePoint[] diodeSeg2Pts = OUTLINE_LINE_SEG(2, -3, 2, 3, 3); // the triangle arrow line and/or prop visibility
            /// <summary>
            /// The three vertices (-2,3), (2,0) and (-2,-3) give a triangle with its base at x = -2
            /// and its tip at (2,0), on the base line.
            /// </summary>
            public static readonly TStaticOutlinePoint[] diodeSeg3Pts = OUTLINE_POLY3_SEG(-2, 3, 2, 0, -2, -3, 3); // triangle arrow 
            /// <summary>
            /// A vertical stroke at x = 2 with a one-unit tick at each end: right to x = 3 at the
            /// top and left to x = 1 at the bottom.
            /// </summary>
            public static readonly TStaticOutlinePoint[] diodeSeg4Pts = OUTLINE_LINE4_SEG(3, 3, 2, 3, 2, -3, 1, -3, 3); // Zener cathode line and/or prop visibility
            public static readonly TStaticOutlinePoint[] diodeSeg5Pts = OUTLINE_CIRCLE_SEG(0, 0, 5, 3); // Schottkey cathode circle and/or prop visibility
            /// <summary>
            /// Starts at the triangle tip (2,0) and goes on to (5,3) and then (5,5).
            /// </summary>
            public static readonly TStaticOutlinePoint[] diodeSeg6Pts = OUTLINE_LINE3_SEG(2, 0, 5, 3, 5, 5, 3); // Schottkey cathode line and/or prop visibility
            public static readonly TStaticOutlinePoint[] diodeSeg7Pts = OUTLINE_LINE_SEG(5, -3, 7, -5, 3); // Tunnel diode right hand curve
            public static readonly TStaticOutlinePoint[] diodeSeg8Pts = OUTLINE_LINE_SEG(4, -4, 6, -6, 3); // Tunnel diode left hand curve
            public static readonly TStaticOutlinePoint[] diodeSeg9Pts = OUTLINE_LINE_SEG(3, -5, 5, -7, 3); // Tunnel diode connecting curve
            /// <summary>
            /// The same vertical stroke as diodeSeg4Pts, but both end ticks point left, to x = 1.
            /// </summary>
            public static readonly TStaticOutlinePoint[] diodeSeg10Pts = OUTLINE_LINE4_SEG(1, 3, 2, 3, 2, -3, 1, -3, 3); // Warter rectifier side line and/or prop visibility      
            /// <summary>
            /// The three labels share position (-5,-4) and every other argument. They differ only
            /// in the character taken from TDiode.diodeStateChar by state index, so they overlap,
            /// which is why each sits in its own state block in diode_0_Seg.
            /// </summary>
            public static readonly TStaticOutlinePoint[] diodeSeg11Pts = OUTLINE_STRING(-5, -4, 3, TDiode.diodeStateChar[(int)TDiode.TDiodeState.breakdown], 0, 9);      // break down state
            public static readonly TStaticOutlinePoint[] diodeSeg12Pts = OUTLINE_STRING(-5, -4, 3, TDiode.diodeStateChar[(int)TDiode.TDiodeState.reverse], 0, 9);  // reverse state
            public static readonly TStaticOutlinePoint[] diodeSeg13Pts = OUTLINE_STRING(-5, -4, 3, TDiode.diodeStateChar[(int)TDiode.TDiodeState.forward], 0, 9);  // forward state
            /// <summary>
            /// These visibility markers use the TDiode.TDiodeState values as their ids, so adding or
            /// reordering diode states changes which blocks they enable.
            /// </summary>
            public static readonly TStaticOutlinePoint[] diodeSeg14Pts = OUTLINE_VISIBILITY((int)TDiode.TDiodeState.breakdown, true);
            public static readonly TStaticOutlinePoint[] diodeSeg15Pts = OUTLINE_VISIBILITY((int)TDiode.TDiodeState.reverse, true);
            public static readonly TStaticOutlinePoint[] diodeSeg16Pts = OUTLINE_VISIBILITY((int)TDiode.TDiodeState.forward, true);
            public static readonly TStaticOutlinePoint[] diodeSeg17Pts = OUTLINE_VISIBILITY((int)TDiode.TDiodeState.defaultState, true);
            /// <summary>
            /// Colours are given as byte values: 0xFF is 255. The green in diodeSeg20Pts uses 0x7F
            /// (127), half the 255 of the light green in diodeSeg22Pts.
            /// </summary>
            public static readonly TStaticOutlinePoint[] diodeSeg18Pts = OUTLINE_TEMP_COLOUR(true, 0xFF, 0, 0); // red
            public static readonly TStaticOutlinePoint[] diodeSeg19Pts = OUTLINE_TEMP_COLOUR(true, 0, 0, 0); // black
            public static readonly TStaticOutlinePoint[] diodeSeg20Pts = OUTLINE_TEMP_COLOUR(true, 0, 0x7F, 0); // green / forward biased
            /// <summary>
            /// The false flag marks this as the restore entry; every temporary-colour block below
            /// ends with it.
            /// </summary>
            public static readonly TStaticOutlinePoint[] diodeSeg21Pts = OUTLINE_TEMP_COLOUR(false, 0, 0, 0); // Restore default colour
            public static readonly TStaticOutlinePoint[] diodeSeg22Pts = OUTLINE_TEMP_COLOUR(true, 0, 255, 0); // light green

            /// <summary>
            /// The first three segments sit outside any state block. Then three blocks follow, each
            /// in the order: state marker, colour, label, restore colour, defaultState marker. The
            /// breakdown block shows its label in red, the reverse block in black, and the forward
            /// block in 127-level green.
            /// </summary>
            public static readonly TStaticOutlineSegment[] diode_0_Seg =
            {
                LINE_SEGMENT(diodeSeg1Pts),
                LINE_SEGMENT(diodeSeg2Pts),
                FILLED_POLYGON_SEGMENT(diodeSeg3Pts),
                VISIBITITY_SEGMENT(diodeSeg14Pts),  // break down state, from low current high voltage stress in reverse direction
                TEMP_COLOUR_SEGMENT(diodeSeg18Pts),
                STRING_SEGMENT(diodeSeg11Pts),
                TEMP_COLOUR_SEGMENT(diodeSeg21Pts),
                VISIBITITY_SEGMENT(diodeSeg17Pts),   // standard looking diode
                VISIBITITY_SEGMENT(diodeSeg15Pts),  // transistion forword state, high current, high voltage stress
                TEMP_COLOUR_SEGMENT(diodeSeg19Pts),
                STRING_SEGMENT(diodeSeg12Pts),
                TEMP_COLOUR_SEGMENT(diodeSeg21Pts),
                VISIBITITY_SEGMENT(diodeSeg17Pts),     // standard looking diode
                VISIBITITY_SEGMENT(diodeSeg16Pts), // transisition reverse state, high current high voltage
                TEMP_COLOUR_SEGMENT(diodeSeg20Pts),
                STRING_SEGMENT(diodeSeg13Pts),
                TEMP_COLOUR_SEGMENT(diodeSeg21Pts),
                VISIBITITY_SEGMENT(diodeSeg17Pts)     // standard looking diode
            };

            /// <summary>
            /// diodeSeg4Pts takes the place of the plain line from diodeSeg2Pts, and an arc over
            /// diodeSeg5Pts is added. There are no state blocks.
            /// </summary>
            public static readonly TStaticOutlineSegment[] diode_1_Seg =
            {
                LINE_SEGMENT(diodeSeg1Pts),
                LINE_SEGMENT(diodeSeg4Pts),
                FILLED_POLYGON_SEGMENT(diodeSeg3Pts),
                 ARC_SEGMENT(diodeSeg5Pts)

            };

            public static readonly TStaticOutlineSegment[] diode_2_Seg =
            {
                VISIBITITY_SEGMENT(diodeSeg16Pts), // transistion reverse state
                TEMP_COLOUR_SEGMENT(diodeSeg22Pts),
                FILLED_CIRCLE_SEGMENT(diodeSeg5Pts),
                TEMP_COLOUR_SEGMENT(diodeSeg21Pts),
                VISIBITITY_SEGMENT(diodeSeg17Pts),    // standard view

                VISIBITITY_SEGMENT(diodeSeg14Pts), // breakdown mode
                TEMP_COLOUR_SEGMENT(diodeSeg18Pts),
                FILLED_CIRCLE_SEGMENT(diodeSeg5Pts),
                TEMP_COLOUR_SEGMENT(diodeSeg21Pts),
                VISIBITITY_SEGMENT(diodeSeg17Pts),     // standard view

                LINE_SEGMENT(diodeSeg1Pts),
                LINE_SEGMENT(diodeSeg2Pts),
                FILLED_POLYGON_SEGMENT(diodeSeg3Pts),
                ARC_SEGMENT(diodeSeg5Pts), // standard view
                LINE_SEGMENT(diodeSeg7Pts),
                LINE_SEGMENT(diodeSeg8Pts),
                LINE_SEGMENT(diodeSeg9Pts)
            };

            /// <summary>
            /// The common diode parts plus the arc and the diodeSeg6Pts line. This is the only
            /// segment set paired with the three-node array.
            /// </summary>
            public static readonly TStaticOutlineSegment[] diode_3_Seg =
            {
                LINE_SEGMENT(diodeSeg1Pts),
                LINE_SEGMENT(diodeSeg2Pts),
                FILLED_POLYGON_SEGMENT(diodeSeg3Pts),
                ARC_SEGMENT(diodeSeg5Pts),
                LINE_SEGMENT(diodeSeg6Pts)
            };

            /// <summary>
            /// Like diode_1_Seg, but with the diodeSeg10Pts stroke in place of diodeSeg4Pts.
            /// </summary>
            public static readonly TStaticOutlineSegment[] diode_4_Seg =
            {
                LINE_SEGMENT(diodeSeg1Pts),
                LINE_SEGMENT(diodeSeg10Pts),
                FILLED_POLYGON_SEGMENT(diodeSeg3Pts),
                ARC_SEGMENT(diodeSeg5Pts)

            };

            /// <summary>
            /// Two nodes on the axis at x = ±21, each 14 units beyond its end of the base line at x
            /// = ±7.
            /// </summary>
            public static readonly TStaticOutlinePoint[] diodeNodes_1 =
            {
                new TStaticOutlinePoint(-21, 0), new TStaticOutlinePoint(21, 0)
            };
            /// <summary>
            /// Adds a third node at (15,15). Only outline 3 uses this array; outlines 0, 1, 2 and 4
            /// are all given diodeNodes_1.
            /// </summary>
            public static readonly TStaticOutlinePoint[] diodeNodes_2 =
            {
                new TStaticOutlinePoint(-21, 0), new TStaticOutlinePoint(21, 0),
                new TStaticOutlinePoint(15, 15), // photo energy
            };

            /// <summary>
            /// Outline i takes diode_i_Seg, so the outline number, the segment set number and the
            /// position in staticOutlineInfo all agree.
            /// </summary>
            public static readonly TDeviceOutline normalizedDiodeOutline0 = new TDeviceOutline(diode_0_Seg, diodeNodes_1, Utilities.geom.nilPoint);
            public static readonly TDeviceOutline normalizedDiodeOutline1 = new TDeviceOutline(diode_1_Seg, diodeNodes_1, Utilities.geom.nilPoint);
            public static readonly TDeviceOutline normalizedDiodeOutline2 = new TDeviceOutline(diode_2_Seg, diodeNodes_1, Utilities.geom.nilPoint);
            public static readonly TDeviceOutline normalizedDiodeOutline3 = new TDeviceOutline(diode_3_Seg, diodeNodes_2, Utilities.geom.nilPoint);
            public static readonly TDeviceOutline normalizedDiodeOutline4 = new TDeviceOutline(diode_4_Seg, diodeNodes_1, Utilities.geom.nilPoint);

            /// <summary>
            /// A single (0,0) offset, passed to all five entries of staticOutlineInfo.
            /// </summary>
            public static readonly TStaticOutlinePoint diodeCreateOffset = new TStaticOutlinePoint(0, 0);

            /// <summary>
            /// Five entries: index i holds normalizedDiodeOutline i. Because of textual order, this
            /// must stay below all five outlines.
            /// </summary>
            public static readonly TNormalizedOutlineStruct[] staticOutlineInfo =
            {
                new TNormalizedOutlineStruct(normalizedDiodeOutline0, diodeCreateOffset),
                new TNormalizedOutlineStruct(normalizedDiodeOutline1, diodeCreateOffset),
                new TNormalizedOutlineStruct(normalizedDiodeOutline2, diodeCreateOffset),
                new TNormalizedOutlineStruct(normalizedDiodeOutline3, diodeCreateOffset),
                new TNormalizedOutlineStruct(normalizedDiodeOutline4, diodeCreateOffset)
            };
        }

        public partial class Transistor
        {
            const int transSegmentId = 2;
            public const int transCircleVisibilityId = 1;

            /// <summary>
            /// These are readonly statics with no initializers, so C# allows them to be set only in
            /// a static constructor of Transistor; assigning them anywhere else will not compile.
            /// </summary>
            public static readonly TStaticOutlinePoint[] transSeg1Pts;
            public static readonly TStaticOutlinePoint[] transSeg2Pts;
            public static readonly TStaticOutlinePoint[] transSeg3Pts;
            public static readonly TStaticOutlinePoint[] transSeg4Pts;
            public static readonly TStaticOutlinePoint[] transSeg5Pts;
            public static readonly TStaticOutlinePoint[] transArrow0Pts;
            public static readonly TStaticOutlinePoint[] transArrow2Pts;
            public static readonly TStaticOutlinePoint[] transArrow4Pts;
            public static readonly TStaticOutlinePoint[] transArrow6Pts;
            public static readonly TStaticOutlinePoint[] transSeg101Pts;
            public static readonly TStaticOutlinePoint[] transSeg201Pts;

            /// <summary>
            /// The FET and MOSFET point sets have nine arrays each, numbered 1 to 9.
            /// </summary>
            public static readonly TStaticOutlinePoint[] fetSeg1Pts;
            public static readonly TStaticOutlinePoint[] fetSeg2Pts;
            public static readonly TStaticOutlinePoint[] fetSeg3Pts;
            public static readonly TStaticOutlinePoint[] fetSeg4Pts;
            public static readonly TStaticOutlinePoint[] fetSeg5Pts;
            public static readonly TStaticOutlinePoint[] fetSeg6Pts;
            public static readonly TStaticOutlinePoint[] fetSeg7Pts;
            public static readonly TStaticOutlinePoint[] fetSeg8Pts;
            public static readonly TStaticOutlinePoint[] fetSeg9Pts;
            public static readonly TStaticOutlinePoint[] mosfetSeg1Pts;
            public static readonly TStaticOutlinePoint[] mosfetSeg2Pts;
            public static readonly TStaticOutlinePoint[] mosfetSeg3Pts;
            public static readonly TStaticOutlinePoint[] mosfetSeg4Pts;
            public static readonly TStaticOutlinePoint[] mosfetSeg5Pts;
            public static readonly TStaticOutlinePoint[] mosfetSeg6Pts;
            public static readonly TStaticOutlinePoint[] mosfetSeg7Pts;
            public static readonly TStaticOutlinePoint[] mosfetSeg8Pts;
            public static readonly TStaticOutlinePoint[] mosfetSeg9Pts;

            /// <summary>
            /// There are 32 segment sets: eight transistor sets numbered 0 to 7, and eight each for
            /// fet, dm_mosfet and em_mosfet, as N and P variants numbered 1 to 4.
            /// </summary>
            public static readonly TStaticOutlineSegment[] transistor_0_Seg;
            public static readonly TStaticOutlineSegment[] transistor_1_Seg;
            public static readonly TStaticOutlineSegment[] transistor_2_Seg;
            public static readonly TStaticOutlineSegment[] transistor_3_Seg;
            public static readonly TStaticOutlineSegment[] transistor_4_Seg;
            public static readonly TStaticOutlineSegment[] transistor_5_Seg;
            public static readonly TStaticOutlineSegment[] transistor_6_Seg;
            public static readonly TStaticOutlineSegment[] transistor_7_Seg;

            public static readonly TStaticOutlineSegment[] fet_N_1_Seg;
            public static readonly TStaticOutlineSegment[] fet_N_2_Seg;
            public static readonly TStaticOutlineSegment[] fet_N_3_Seg;
            public static readonly TStaticOutlineSegment[] fet_N_4_Seg;
            public static readonly TStaticOutlineSegment[] fet_P_1_Seg;
            public static readonly TStaticOutlineSegment[] fet_P_2_Seg;
            public static readonly TStaticOutlineSegment[] fet_P_3_Seg;
            public static readonly TStaticOutlineSegment[] fet_P_4_Seg;

            public static readonly TStaticOutlineSegment[] dm_mosfet_N_1_Seg;
            public static readonly TStaticOutlineSegment[] dm_mosfet_N_2_Seg;
            public static readonly TStaticOutlineSegment[] dm_mosfet_N_3_Seg;
            public static readonly TStaticOutlineSegment[] dm_mosfet_N_4_Seg;
            public static readonly TStaticOutlineSegment[] dm_mosfet_P_1_Seg;
            public static readonly TStaticOutlineSegment[] dm_mosfet_P_2_Seg;
            public static readonly TStaticOutlineSegment[] dm_mosfet_P_3_Seg;
            public static readonly TStaticOutlineSegment[] dm_mosfet_P_4_Seg;

            public static readonly TStaticOutlineSegment[] em_mosfet_N_1_Seg;
            public static readonly TStaticOutlineSegment[] em_mosfet_N_2_Seg;
            public static readonly TStaticOutlineSegment[] em_mosfet_N_3_Seg;
            public static readonly TStaticOutlineSegment[] em_mosfet_N_4_Seg;
            public static readonly TStaticOutlineSegment[] em_mosfet_P_1_Seg;
            public static readonly TStaticOutlineSegment[] em_mosfet_P_2_Seg;
            public static readonly TStaticOutlineSegment[] em_mosfet_P_3_Seg;
            public static readonly TStaticOutlineSegment[] em_mosfet_P_4_Seg;

            /// <summary>
            /// The segment sets and node sets are held in jagged arrays; the outline at index i takes
            /// OutlineSegArray[i] and one of the three node sets in excludedPointArray.
            /// </summary>
            private static readonly TStaticOutlineSegment[][] OutlineSegArray;

            private static readonly TStaticOutlinePoint[] JFET_ExcludedPoints_1;
            private static readonly TStaticOutlinePoint[] MOSFET_ExcludedPoints_Off;
            private static readonly TStaticOutlinePoint[] MOSFET_ExcludedPoints_On;
            /// <summary>
            /// Holds the three excluded-point arrays above, so several outlines draw their node set
            /// from the same three entries.
            /// </summary>
            private static readonly TStaticOutlinePoint[][] excludedPointArray;

            /// <summary>
            /// Only outline 0 is public, as in Audio; the other 31 outline fields are private.
            /// </summary>
            public static readonly TDeviceOutline normalizedTransistorOutline0;
            private static readonly TDeviceOutline NormalizedTransistorOutline1;
            private static readonly TDeviceOutline NormalizedTransistorOutline2;
            private static readonly TDeviceOutline NormalizedTransistorOutline3;
            private static readonly TDeviceOutline NormalizedTransistorOutline4;
            private static readonly TDeviceOutline NormalizedTransistorOutline5;
            private static readonly TDeviceOutline NormalizedTransistorOutline6;
            private static readonly TDeviceOutline NormalizedTransistorOutline7;
            /// <summary>
            /// These fields are declared in N/P pairs per number, while the segment sets list all N
            /// variants before all P variants. Without initializers, declaration order does not
            /// affect when or how they are assigned.
            /// </summary>
            private static readonly TDeviceOutline NormalizedFETOutline_N_1;
            private static readonly TDeviceOutline NormalizedFETOutline_P_1;
            private static readonly TDeviceOutline NormalizedFETOutline_N_2;
            private static readonly TDeviceOutline NormalizedFETOutline_P_2;
            private static readonly TDeviceOutline NormalizedFETOutline_N_3;
            private static readonly TDeviceOutline NormalizedFETOutline_P_3;
            private static readonly TDeviceOutline NormalizedFETOutline_N_4;
            private static readonly TDeviceOutline NormalizedFETOutline_P_4;
            private static readonly TDeviceOutline NormalizedDMOSFETOutline_N_1;
            private static readonly TDeviceOutline NormalizedDMOSFETOutline_P_1;
            private static readonly TDeviceOutline NormalizedDMOSFETOutline_N_2;
            private static readonly TDeviceOutline NormalizedDMOSFETOutline_P_2;
            private static readonly TDeviceOutline NormalizedDMOSFETOutline_N_3;
            private static readonly TDeviceOutline NormalizedDMOSFETOutline_P_3;
            private static readonly TDeviceOutline NormalizedDMOSFETOutline_N_4;
            private static readonly TDeviceOutline NormalizedDMOSFETOutline_P_4;
            private static readonly TDeviceOutline NormalizedEMOSFETOutline_N_1;
            private static readonly TDeviceOutline NormalizedEMOSFETOutline_P_1;
            private static readonly TDeviceOutline NormalizedEMOSFETOutline_N_2;
            private static readonly TDeviceOutline NormalizedEMOSFETOutline_P_2;
            private static readonly TDeviceOutline NormalizedEMOSFETOutline_N_3;
            private static readonly TDeviceOutline NormalizedEMOSFETOutline_P_3;
            private static readonly TDeviceOutline NormalizedEMOSFETOutline_N_4;
            private static readonly TDeviceOutline NormalizedEMOSFETOutline_P_4;

            private static readonly TStaticOutlinePoint nilSP;

            /// <summary>
            /// Public and named like the tables in Audio and Diode. Being readonly, it can only be
            /// set in the static constructor.
            /// </summary>
            public static readonly TNormalizedOutlineStruct[] staticOutlineInfo;
        }
    }
}
