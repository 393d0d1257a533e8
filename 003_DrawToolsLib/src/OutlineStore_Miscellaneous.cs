/*
 * Holds fixed outline data for simulation symbols. Each shape's points are either literal
 * TStaticOutlinePoint arrays or come from the OUTLINE_* helpers with a per-shape normalization,
 * and LINE_SEGMENT, ARC_SEGMENT and the other segment helpers wrap them into segments.
 * Miscellaneous keeps seven shapes in parallel tables of segments, node points, TDeviceOutline
 * objects and create offsets, all in the same 0 to 6 order, and joins them in its public
 * staticOutlineInfo. Analyzer, ValueSlider and GoalSeeker each expose a one-entry
 * staticOutlineInfo holding a null outline and a (0, 0) offset. DigitalGate only declares its gate
 * pieces, node sets and outlines here. All of it is static field initialization, so within each
 * class the fields are set in the order they appear in the text.
 */
using Utilities;

namespace DrawToolsLib
{
    //***************************************
    // Simulation Components
    // ***************************************
    public partial class OutlineStore
    {
        // ************************
        // Miscellaneous Components
        // ************************
        public class Miscellaneous
        {
            const double xnormalization = 3;
            const double ynormalization = 3;
            // ***********
            // shared parameters
            const double sensorNormalization = 3;
            /// <summary>
            /// Each shape passes one of these as the last argument to every OUTLINE_* call for that
            /// shape, so changing one value affects all of that shape's helper-built segments
            /// together. The node point lists further down are literal numbers that equal the lead
            /// ends times these values, so they would not follow such a change.
            /// </summary>
            const double lampNormalization = 1.5;
            const double crystalNormalization = 2.4;
            const int genAmpNormalization = 5;
            const double idealOpAmpNormalization = 1;

            // *************************************************
            // static simulation input output component symbols
            // *************************************************

            // *******
            // transducer
            // *******
            static readonly TStaticOutlinePoint[] transducerSeg1Pts = new TStaticOutlinePoint[] { new TStaticOutlinePoint(-30.0, 0.0), new TStaticOutlinePoint(-15.0, 0.0), };
            /// <summary>
            /// Right-hand lead from x 15 to 30, mirroring transducerSeg1Pts; the two outer ends at
            /// -30 and 30 are the two points of miscOutlinePoints0.
            /// </summary>
            static TStaticOutlinePoint[] transducerSeg2Pts = new TStaticOutlinePoint[] { new TStaticOutlinePoint(15.0, 0.0), new TStaticOutlinePoint(30.0, 0.0), };
            /// <summary>
            /// Holds exactly the same four points as polylineSeg3Pts, but the two are separate
            /// arrays, so editing one leaves the other unchanged.
            /// </summary>
            static TStaticOutlinePoint[] transducerSeg3Pts = new TStaticOutlinePoint[] { new TStaticOutlinePoint(-15.0, 0.0), new TStaticOutlinePoint(-15.0, 0.0), new TStaticOutlinePoint(0.0, 0.0), new TStaticOutlinePoint(15.0, 0.0), };

            // *******
            // polyline
            // *******
            static readonly TStaticOutlinePoint[] polylineSeg1Pts = new TStaticOutlinePoint[] { new TStaticOutlinePoint(-30.0, 0.0), new TStaticOutlinePoint(-15.0, 0.0), };
            /// <summary>
            /// The first three polyline arrays repeat the transducer's points. The two shapes
            /// therefore differ only by the two filled rectangles below.
            /// </summary>
            static readonly TStaticOutlinePoint[] polylineSeg2Pts = new TStaticOutlinePoint[] { new TStaticOutlinePoint(15.0, 0.0), new TStaticOutlinePoint(30.0, 0.0), };
            static readonly TStaticOutlinePoint[] polylineSeg3Pts = new TStaticOutlinePoint[] { new TStaticOutlinePoint(-15.0, 0.0), new TStaticOutlinePoint(-15.0, 0.0), new TStaticOutlinePoint(0.0, 0.0), new TStaticOutlinePoint(15.0, 0.0), };
            /// <summary>
            /// Rectangle from x -18 to -15 and y -9 to 9, handed to FILLED_POLYGON_SEGMENT. The
            /// fifth point repeats the first so that all four sides close, and the inner edge at x
            /// -15 meets the end of the left lead.
            /// </summary>
            static readonly TStaticOutlinePoint[] polylineSeg4Pts = new TStaticOutlinePoint[] { new TStaticOutlinePoint(-18.0, -9.0), new TStaticOutlinePoint(-18.0, 9.0), new TStaticOutlinePoint(-15.0, 9.0), new TStaticOutlinePoint(-15.0, -9.0), new TStaticOutlinePoint(-18.0, -9.0) };
            /// <summary>
            /// Mirror of polylineSeg4Pts across x = 0, covering x 15 to 18 at the end of the right
            /// lead.
            /// </summary>
            static readonly TStaticOutlinePoint[] polylineSeg5Pts = new TStaticOutlinePoint[] { new TStaticOutlinePoint(18.0, -9.0), new TStaticOutlinePoint(18.0, 9.0), new TStaticOutlinePoint(15.0, 9.0), new TStaticOutlinePoint(15.0, -9.0), new TStaticOutlinePoint(18.0, -9.0) };

            // *******
            // sensor
            // *******
            public static readonly TStaticOutlinePoint[] ACGeneratorSeg1Pts = OUTLINE_LINE_SEG(-10.0, 0.0, -5.0, 0.0, sensorNormalization);
            /// <summary>
            /// The leads run from x ±10 to ±5. With sensorNormalization 3, the outer ends give the
            /// node points in miscOutlinePoints2, for example -10 × 3 = -30.
            /// </summary>
            public static readonly TStaticOutlinePoint[] ACGeneratorSeg2Pts = OUTLINE_LINE_SEG(5.0, 0.0, 10.0, 0.0, sensorNormalization);
            /// <summary>
            /// Uses the same argument pattern as lampSeg3Pts, which the lamp comments call a
            /// circle: the first two point pairs are equal, then (0, 0), then 5. The 5 equals the
            /// distance of the inner lead ends at x ±5 from (0, 0).
            /// </summary>
            public static readonly TStaticOutlinePoint[] ACGeneratorSeg3Pts = OUTLINE_ARC_SEG(-5.0, 0.0, -5.0, 0.0, 0.0, 0.0, 5.0, sensorNormalization);
            /// <summary>
            /// Seg4 and Seg5 mirror each other. Their x values change sign, and so does the small
            /// 0.01 second argument.
            /// </summary>
            public static readonly TStaticOutlinePoint[] ACGeneratorSeg4Pts = OUTLINE_ARC_SEG_LONG(0.0, 0.01, -4.0, 0.0, -2.0, 0.0, 2.0, sensorNormalization);
            public static readonly TStaticOutlinePoint[] ACGeneratorSeg5Pts = OUTLINE_ARC_SEG_LONG(0.0, -0.01, 4.0, 0.0, 2.0, 0.0, 2.0, sensorNormalization);

            // *******
            // lamp
            // *******
            #region normalized LAMP coordinates
            // lamp lead points
            public static readonly TStaticOutlinePoint[] lampSeg1Pts = OUTLINE_LINE_SEG(-20.0, 0.0, -7.0, 0.0, lampNormalization);
            /// <summary>
            /// Runs from the outer end inward, like lampSeg1Pts. With lampNormalization 1.5, 20 ×
            /// 1.5 = 30 gives the node point (30, 0) in miscOutlinePoints3.
            /// </summary>
            public static readonly TStaticOutlinePoint[] lampSeg2Pts = OUTLINE_LINE_SEG(20.0, 0.0, 7.0, 0.0, lampNormalization);
            // arc segment to create circle
            public static readonly TStaticOutlinePoint[] lampSeg3Pts = OUTLINE_ARC_SEG(10.0, 0.0, 10.0, 0.0, 0.0, 0.0, 10.0, lampNormalization);

            // arc segment to create filament
            public static readonly TStaticOutlinePoint[] lampSeg4Pts = OUTLINE_ARC_SEG_LONG(0.0, 4.0, -9.0, 0.0, -3.0, 0.0, 5.0, lampNormalization);
            /// <summary>
            /// Mirror of lampSeg4Pts across x = 0; both keep the same first pair (0, 4) and the
            /// same last value 5.
            /// </summary>
            public static readonly TStaticOutlinePoint[] lampSeg5Pts = OUTLINE_ARC_SEG_LONG(0.0, 4.0, 9.0, 0.0, 3.0, 0.0, 5.0, lampNormalization);

            // visibility
            public static readonly TStaticOutlinePoint[] lampSeg6Pts = OUTLINE_VISIBILITY(3, true);
            /// <summary>
            /// The 3 given to lampSeg6Pts equals the number of entries that lampOutlineSegments
            /// places between the two visibility entries: yellow colour, filled body and black
            /// colour. lampSeg7Pts passes 0.
            /// </summary>
            public static readonly TStaticOutlinePoint[] lampSeg7Pts = OUTLINE_VISIBILITY(0, true);

            // enable on colour change
            public static readonly TStaticOutlinePoint[] lampSeg8Pts = OUTLINE_TEMP_COLOUR(true, 255, 255, 0);  // yellow
            // enable on and last colour change
            public static readonly TStaticOutlinePoint[] lampSeg9Pts = OUTLINE_TEMP_COLOUR(false, 0, 0, 0);  // black
            #endregion : DEFAULT LAMP COORDINATES

            // ********
            // crystal
            // ********
            #region CRYSTAL COORDINATES
            public static readonly TStaticOutlinePoint[] crystalSeg1Pts = OUTLINE_LINE_SEG(-10.0, 0.0, -4.0, 0.0, crystalNormalization);
            /// <summary>
            /// With crystalNormalization 2.4, the outer lead end 10 gives 24, which is the node
            /// point (24, 0) in miscOutlinePoints4. The first four shapes have their node points at
            /// ±30 instead.
            /// </summary>
            public static readonly TStaticOutlinePoint[] crystalSeg2Pts = OUTLINE_LINE_SEG(10.0, 0.0, 4.0, 0.0, crystalNormalization);
            /// <summary>
            /// Four corners of a plate from x -4 to -3 and y -6 to 6, with the lead ending on its
            /// outer edge at x -4. Unlike the five-point polyline rectangles, these four corners
            /// have no repeated closing point.
            /// </summary>
            public static readonly TStaticOutlinePoint[] crystalSeg3Pts = OUTLINE_POLY4_SEG(-4.0, -6.0, -4.0, 6.0, -3.0, 6.0, -3.0, -6.0, crystalNormalization);
            /// <summary>
            /// Mirror of crystalSeg3Pts: the plate spans x 3 to 4, and the right lead ends on its
            /// outer edge at x 4.
            /// </summary>
            public static readonly TStaticOutlinePoint[] crystalSeg4Pts = OUTLINE_POLY4_SEG(4.0, -6.0, 4.0, 6.0, 3.0, 6.0, 3.0, -6.0, crystalNormalization);
            /// <summary>
            /// Closed rectangle from x -1 to 1 and y -4 to 4, given as five points with the first
            /// repeated last. crystalSegments wraps it in LINE_SEGMENT, not in a filled segment.
            /// </summary>
            public static readonly TStaticOutlinePoint[] crystalSeg5Pts = OUTLINE_LINE5_SEG(-1.0, -4.0, -1.0, 4.0, 1.0, 4.0, 1.0, -4.0, -1.0, -4.0, crystalNormalization);
            #endregion crystal coordinates

            // **********
            // genAmpl
            // **********
            #region genAmpl pixel coordinates
            public static readonly TStaticOutlinePoint[] genAmpSeg1Pts = OUTLINE_LINE_SEG(-10.0, -3.0, -6.0, -3.0, genAmpNormalization);
            /// <summary>
            /// The two input leads sit at y -3 and 3 and run from x -10 to -6. Times
            /// genAmpNormalization 5, their outer ends are (-50, -15) and (-50, 15), the first two
            /// node points in miscOutlinePoints5.
            /// </summary>
            public static readonly TStaticOutlinePoint[] genAmpSeg2Pts = OUTLINE_LINE_SEG(-10.0, 3.0, -6.0, 3.0, genAmpNormalization);
            /// <summary>
            /// Output lead; 10 × 5 = 50 gives the third node point (50, 0).
            /// </summary>
            public static readonly TStaticOutlinePoint[] genAmpSeg3Pts = OUTLINE_LINE_SEG(6.0, 0.0, 10.0, 0.0, genAmpNormalization);
            /// <summary>
            /// Triangle closed by repeating its first corner. Times 5, its corners are (-30, -30),
            /// (-30, 30) and (30, 0). The edge from (-30, -30) to (30, 0) has slope 0.5 and passes
            /// through (-20, -25), (0, -15) and (20, -5), which are node points 3 to 5. Points 6 to
            /// 8 are the same on the mirrored lower edge.
            /// </summary>
            public static readonly TStaticOutlinePoint[] genAmpSeg4Pts = OUTLINE_LINE4_SEG(-6.0, -6.0, -6.0, 6.0, 6.0, 0.0, -6.0, -6.0, genAmpNormalization);
            #endregion genAmplifier

            // **********
            // idealOpAmp
            // **********
            #region idealOpAmp pixel coordinates
            public static readonly TStaticOutlinePoint[] idealOpAmpSeg1Pts = OUTLINE_LINE_SEG(-30.0, -10.0, -20.0, -10.0, idealOpAmpNormalization);
            /// <summary>
            /// idealOpAmpNormalization is 1, and the lead ends (-30, ±10) appear with the same
            /// numbers as the node points in miscOutlinePoints6.
            /// </summary>
            public static readonly TStaticOutlinePoint[] idealOpAmpSeg2Pts = OUTLINE_LINE_SEG(-30.0, 10.0, -20.0, 10.0, idealOpAmpNormalization);
            /// <summary>
            /// Triangle with corners (-20, -20), (-20, 20) and (20, 0), closed by repeating the
            /// first corner. The input leads end on its left side at x -20.
            /// </summary>
            public static readonly TStaticOutlinePoint[] idealOpAmpSeg4Pts = OUTLINE_LINE4_SEG(-20.0, -20.0, -20.0, 20.0, 20.0, 0.0, -20.0, -20.0, idealOpAmpNormalization);
            /// <summary>
            /// Starts at x 0, where the edge from (-20, -20) to (20, 0) is at y -20 + 20 × 0.5 =
            /// -10. The line therefore begins on that edge and runs to the node point (30, -10).
            /// </summary>
            public static readonly TStaticOutlinePoint[] idealOpAmpSeg5Pts = OUTLINE_LINE_SEG(0.0, -10.0, 30.0, -10.0, idealOpAmpNormalization);
            /// <summary>
            /// Mirror of idealOpAmpSeg5Pts in y. It starts on the lower edge at (0, 10) and ends at
            /// the node point (30, 10).
            /// </summary>
            public static readonly TStaticOutlinePoint[] idealOpAmpSeg6Pts = OUTLINE_LINE_SEG(0.0, 10.0, 30.0, 10.0, idealOpAmpNormalization);
            // minus sign
            public static readonly TStaticOutlinePoint[] idealOpAmpSeg7Pts = OUTLINE_LINE_SEG(-16.0, -10.0, -10.0, -10.0, idealOpAmpNormalization);
            // horizontal plus
            public static readonly TStaticOutlinePoint[] idealOpAmpSeg8Pts = OUTLINE_LINE_SEG(-16.0, 10.0, -10.0, 10.0, idealOpAmpNormalization);
            // vertical plus
            public static readonly TStaticOutlinePoint[] idealOpAmpSeg9Pts = OUTLINE_LINE_SEG(-13.0, 7.0, -13.0, 13.0, idealOpAmpNormalization);
            #endregion normalized idealOpAmp pixel coordinates

            #region piece coordinates

            // ***************************
            // normalized piece coordinates
            // ***************************

            // miscellaneous transducer
            static readonly TStaticOutlineSegment[] staticTransducerOutlineSegments = new TStaticOutlineSegment[] {//0
			LINE_SEGMENT(transducerSeg1Pts),
                LINE_SEGMENT(transducerSeg2Pts),
                ARC_SEGMENT(transducerSeg3Pts)
        };
            // polyline
            static readonly TStaticOutlineSegment[] staticPolylineOutlineSegments = new TStaticOutlineSegment[] {
			LINE_SEGMENT(polylineSeg1Pts),
                LINE_SEGMENT(polylineSeg2Pts),
                ARC_SEGMENT(polylineSeg3Pts),
                FILLED_POLYGON_SEGMENT(polylineSeg4Pts),
                FILLED_POLYGON_SEGMENT(polylineSeg5Pts)
        };
            /// <summary>
            /// The segment arrays use point arrays declared above them. Static initializers run in
            /// text order, so moving a point array below the place it is used would pass null to
            /// the wrapper.
            /// </summary>
            static readonly TStaticOutlineSegment[] staticSensorOutlineSegments = new TStaticOutlineSegment[] {
			LINE_SEGMENT(ACGeneratorSeg1Pts),
                LINE_SEGMENT(ACGeneratorSeg2Pts),
                ARC_SEGMENT(ACGeneratorSeg3Pts),
                ARC_SEGMENT(ACGeneratorSeg4Pts),
                ARC_SEGMENT(ACGeneratorSeg5Pts)
        };
            /// <summary>
            /// lampSeg3Pts appears twice, once as the filled body and once as the arc outline, so
            /// changing it moves both. The two colour entries and the filled body sit between the
            /// two visibility entries; these are the three entries counted by the 3 in lampSeg6Pts.
            /// </summary>
            static readonly TStaticOutlineSegment[] lampOutlineSegments = new TStaticOutlineSegment[] {
			// visibility
			VISIBITITY_SEGMENT(lampSeg6Pts),
                // hot swap paint (show a disabled lamp)
                TEMP_COLOUR_SEGMENT(lampSeg8Pts),
                // body
                FILLED_CIRCLE_SEGMENT(lampSeg3Pts),
                // hot swap paint (show a disabled lamp)
                TEMP_COLOUR_SEGMENT(lampSeg9Pts),
                // visibility
                VISIBITITY_SEGMENT(lampSeg7Pts),
                // lamp leads
                LINE_SEGMENT(lampSeg1Pts),
                LINE_SEGMENT(lampSeg2Pts),
                // body outline
                ARC_SEGMENT(lampSeg3Pts),
                // filaments
                ARC_SEGMENT(lampSeg4Pts),
                ARC_SEGMENT(lampSeg5Pts)
        };
            /// <summary>
            /// The two outer plates are filled, while the middle rectangle is drawn only as lines.
            /// </summary>
            static readonly TStaticOutlineSegment[] crystalSegments = new TStaticOutlineSegment[] {
			// crystal leads
			LINE_SEGMENT(crystalSeg1Pts),
                LINE_SEGMENT(crystalSeg2Pts),
                // body
                FILLED_POLYGON_SEGMENT(crystalSeg3Pts),
                FILLED_POLYGON_SEGMENT(crystalSeg4Pts),
                LINE_SEGMENT(crystalSeg5Pts)
        };
            /// <summary>
            /// Every piece, including the closed triangle, is wrapped as a line segment; there are
            /// no arcs or fills.
            /// </summary>
            static readonly TStaticOutlineSegment[] genAmpSegments = new TStaticOutlineSegment[] {
			LINE_SEGMENT(genAmpSeg1Pts),
                LINE_SEGMENT(genAmpSeg2Pts),
                LINE_SEGMENT(genAmpSeg3Pts),
                LINE_SEGMENT(genAmpSeg4Pts)
        };
            /// <summary>
            /// All pieces are line segments. The minus mark sits at the y -10 input. The plus is
            /// centred at (-13, 10), because its horizontal stroke runs from x -16 to -10 and its
            /// vertical stroke from y 7 to 13.
            /// </summary>
            static readonly TStaticOutlineSegment[] idealOpAmpSegments = new TStaticOutlineSegment[] {
			LINE_SEGMENT(idealOpAmpSeg1Pts),
                LINE_SEGMENT(idealOpAmpSeg2Pts),
                LINE_SEGMENT(idealOpAmpSeg4Pts),
                LINE_SEGMENT(idealOpAmpSeg5Pts),
                LINE_SEGMENT(idealOpAmpSeg6Pts),
                LINE_SEGMENT(idealOpAmpSeg7Pts),
                LINE_SEGMENT(idealOpAmpSeg8Pts),
                LINE_SEGMENT(idealOpAmpSeg9Pts)
        };
            /// <summary>
            /// This order sets the index used by miscellaneousPoints, the
            /// normalizedMiscellaneousOutline fields, miscellaneousNormalizedCreateOffsetPoints and
            /// staticOutlineInfo. Each lists the same seven shapes, from 0 transducer to 6
            /// idealOpAmp, so a new shape has to go in at the same position in every one of them.
            /// </summary>
            static readonly TStaticOutlineSegment[][] miscellaneousSegments = new TStaticOutlineSegment[][] {
			staticTransducerOutlineSegments,
                staticPolylineOutlineSegments,
                staticSensorOutlineSegments,
                lampOutlineSegments,
                crystalSegments,
                genAmpSegments,
                idealOpAmpSegments
        };


            // **********************
            // create point sets
            // **********************

            // transducer
            static readonly TStaticOutlinePoint[] miscOutlinePoints0 = new TStaticOutlinePoint[]{
			new TStaticOutlinePoint(-30.0,0.0),
                new TStaticOutlinePoint(30.0,0.0)
        };
            // polyline
            static readonly TStaticOutlinePoint[] miscOutlinePoints1 = new TStaticOutlinePoint[]{
			new TStaticOutlinePoint(-30.0,0.0),
                new TStaticOutlinePoint(30.0,0.0)
        };
            // sensor
            static readonly TStaticOutlinePoint[] miscOutlinePoints2 = new TStaticOutlinePoint[]{
			new TStaticOutlinePoint(-30.0,0.0),
                new TStaticOutlinePoint(30.0,0.0)
        };

            // lamp
            static readonly TStaticOutlinePoint[] miscOutlinePoints3 = new TStaticOutlinePoint[] {
			new TStaticOutlinePoint(-30.0,0.0),
                new TStaticOutlinePoint(30.0,0.0)
        };

            // crystal
            static readonly TStaticOutlinePoint[] miscOutlinePoints4 = new TStaticOutlinePoint[] {
			new TStaticOutlinePoint(-24.0,0.0),
                new TStaticOutlinePoint(24.0,0.0)
        };

            // genAmp
            static readonly TStaticOutlinePoint[] miscOutlinePoints5 = new TStaticOutlinePoint[] {
			new TStaticOutlinePoint(-50.0,-15.0),
                new TStaticOutlinePoint(-50.0,15.0),
                new TStaticOutlinePoint(50.0,0.0),
                new TStaticOutlinePoint(-20.0,-25.0),
                new TStaticOutlinePoint(0.0,-15.0),
                new TStaticOutlinePoint(20.0,-5.0),
                new TStaticOutlinePoint(-20.0,25.0),
                new TStaticOutlinePoint(0.0,15.0),
                new TStaticOutlinePoint(20.0,5.0)
        };

            // idealOpAmp
            static readonly TStaticOutlinePoint[] miscOutlinePoints6 = new TStaticOutlinePoint[] {
			new TStaticOutlinePoint(-30.0,-10.0),
                new TStaticOutlinePoint(-30.0,10.0),
                new TStaticOutlinePoint(30.0,-10.0),
                new TStaticOutlinePoint(30.0,10.0)
        };

            // *************
            // create paths in screen coordinates
            // *************

            static readonly TStaticOutlinePoint[][] miscellaneousPoints = new TStaticOutlinePoint[][]{
			miscOutlinePoints0,
                miscOutlinePoints1,
                miscOutlinePoints2,
                miscOutlinePoints3,
                miscOutlinePoints4,
                miscOutlinePoints5,
                miscOutlinePoints6
        };
            #endregion piece coordinates

            // *************
            // normalized coordinates
            // ************

            // miscellaneousTransducer
            public static readonly TDeviceOutline normalizedMiscellaneousOutline0 = new TDeviceOutline(
                miscellaneousSegments[0],  // transducer
                miscellaneousPoints[0],
                geom.nilPoint);
            // polyline
            static readonly TDeviceOutline normalizedMiscellaneousOutline1 = new TDeviceOutline(
                miscellaneousSegments[1], // polyline
                miscellaneousPoints[1],
                geom.nilPoint);
            // ACSensor
            static readonly TDeviceOutline normalizedMiscellaneousOutline2 = new TDeviceOutline(
                miscellaneousSegments[2],	// sensor
                miscellaneousPoints[2],
                geom.nilPoint);
            // lamp
            static readonly TDeviceOutline normalizedMiscellaneousOutline3 = new TDeviceOutline(
                miscellaneousSegments[3],  // lamp
                miscellaneousPoints[3],
                geom.nilPoint);
            // crystal
            static readonly TDeviceOutline normalizedMiscellaneousOutline4 = new TDeviceOutline(
                miscellaneousSegments[4],  // crystal
                miscellaneousPoints[4],
                geom.nilPoint);
            // generalAmplifier
            static readonly TDeviceOutline normalizedMiscellaneousOutline5 = new TDeviceOutline(
                miscellaneousSegments[5],  // genAmp
                miscellaneousPoints[5],
                geom.nilPoint);
            // idealOpAmplifier
            static readonly TDeviceOutline normalizedMiscellaneousOutline6 = new TDeviceOutline(
                miscellaneousSegments[6],  // idealOpAmp
                miscellaneousPoints[6],
                geom.nilPoint);


            // miscellaneous output device create offset values
            static readonly TStaticOutlinePoint[] miscellaneousNormalizedCreateOffsetPoints = new TStaticOutlinePoint[]{
			new TStaticOutlinePoint(0,0),
                new TStaticOutlinePoint(0,0),
                new TStaticOutlinePoint(0,0),
                new TStaticOutlinePoint(0,0),
                new TStaticOutlinePoint(0,0),
                new TStaticOutlinePoint(0,0),
                new TStaticOutlinePoint(0,0)
        };

            // create outline descriptions
            public static readonly TNormalizedOutlineStruct[] staticOutlineInfo = new TNormalizedOutlineStruct[] {
			// miscellaneous transducer
			new TNormalizedOutlineStruct(normalizedMiscellaneousOutline0,miscellaneousNormalizedCreateOffsetPoints[0]),
                // polyline
                new TNormalizedOutlineStruct(normalizedMiscellaneousOutline1,miscellaneousNormalizedCreateOffsetPoints[1]),
                // ACSensor
                new TNormalizedOutlineStruct(normalizedMiscellaneousOutline2,miscellaneousNormalizedCreateOffsetPoints[2]),
                // lamp
                new TNormalizedOutlineStruct(normalizedMiscellaneousOutline3,miscellaneousNormalizedCreateOffsetPoints[3]),
                // crystal
                new TNormalizedOutlineStruct(normalizedMiscellaneousOutline4,miscellaneousNormalizedCreateOffsetPoints[4]),
                // genAmp
                new TNormalizedOutlineStruct(normalizedMiscellaneousOutline5,miscellaneousNormalizedCreateOffsetPoints[5]),
                // idealOpAmp
                new TNormalizedOutlineStruct(normalizedMiscellaneousOutline6,miscellaneousNormalizedCreateOffsetPoints[6])
        };
        }
        // ************
        // Analyzer
        // ************
        public class Analyzer
        {
            /// <summary>
            /// No shape is built here: null is the outline passed into the single staticOutlineInfo
            /// entry.
            /// </summary>
            public static readonly TDeviceOutline normalizedAnalyzerOutline = null;
            public static readonly TStaticOutlinePoint normalizedAnalyzerCreateOffset = new TStaticOutlinePoint(0, 0);
            /// <summary>
            /// Declared after the two fields it reads, so both are already initialized when this
            /// one-entry array is built.
            /// </summary>
            public static readonly TNormalizedOutlineStruct[] staticOutlineInfo = new TNormalizedOutlineStruct[] {
			new TNormalizedOutlineStruct(normalizedAnalyzerOutline,normalizedAnalyzerCreateOffset)
        };
        } ;
        // ***********
        // value slider
        // ***********
        public class ValueSlider
        {
            /// <summary>
            /// Same layout as Analyzer: a null outline and a (0, 0) offset feed a single entry.
            /// </summary>
            public static readonly TDeviceOutline normalizedValueSliderOutline = null;
            public static readonly TStaticOutlinePoint normalizedValueSliderCreateOffset = new TStaticOutlinePoint(0, 0);
            /// <summary>
            /// The order matters as in Analyzer: this array has to stay below the two fields it
            /// reads.
            /// </summary>
            public static readonly TNormalizedOutlineStruct[] staticOutlineInfo = new TNormalizedOutlineStruct[] {
			new TNormalizedOutlineStruct(normalizedValueSliderOutline,normalizedValueSliderCreateOffset)
        };
        }

        // *******
        // analog GoalSeeker
        // *******
        public class GoalSeeker
        {
            /// <summary>
            /// Like Analyzer and ValueSlider, it has no outline shape, only a null outline and a
            /// zero offset.
            /// </summary>
            public static readonly TDeviceOutline normalizedGoalSeekerOutline = null;
            public static readonly TStaticOutlinePoint normalizedGoalSeekerCreateOffset = new TStaticOutlinePoint(0, 0);
            /// <summary>
            /// A single entry, so index 0 is the only valid index into this staticOutlineInfo.
            /// </summary>
            public static readonly TNormalizedOutlineStruct[] staticOutlineInfo = new TNormalizedOutlineStruct[] {
			new TNormalizedOutlineStruct(normalizedGoalSeekerOutline,normalizedGoalSeekerCreateOffset)
        };
        } ;
        // ***********
        // digital gate
        // ***********
        public partial class DigitalGate
        {
            // normalization
            const int xnormalization = 1;

            // and gate
            static readonly TStaticOutlinePoint[] andBody;
            /// <summary>
            /// Like every field in DigitalGate, this is static readonly with no initializer. It can
            /// therefore only be assigned in a static constructor of DigitalGate, and it stays null
            /// until that runs.
            /// </summary>
            static readonly TStaticOutlinePoint[] andArc;
            static readonly TStaticOutlinePoint[] outputLead;
            static readonly TStaticOutlinePoint[] andTopInputLead;
            static readonly TStaticOutlinePoint[] andBottomInputLead;
            /// <summary>
            /// The segment set for the plain and gate; it is private, while the extra-input set
            /// below is public.
            /// </summary>
            static readonly TStaticOutlineSegment[] andGateSeg;
            // extra input devices
            static readonly TStaticOutlinePoint[] extraAndMiddleInputLead;
            static readonly TStaticOutlinePoint[] extraAndTopInputLead;
            static readonly TStaticOutlinePoint[] extraAndBottomInputLead;
            /// <summary>
            /// Public together with extraAndNodes, extraExOrNodes and extraDeltaY, so code outside
            /// DigitalGate can reach the extra-input pieces directly.
            /// </summary>
            public static readonly TStaticOutlineSegment[] extraAndGate_Seg;

            // or gate
            static readonly TStaticOutlinePoint[] orTopEdge;
            static readonly TStaticOutlinePoint[] orBottomEdge;
            static readonly TStaticOutlinePoint[] orTopArc;
            static readonly TStaticOutlinePoint[] orBottomArc;
            /// <summary>
            /// A separate array from exOrBackArc declared further down.
            /// </summary>
            static readonly TStaticOutlinePoint[] orBackArc;
            static readonly TStaticOutlinePoint[] orTopInputLead;
            static readonly TStaticOutlinePoint[] orBottomInputLead;
            /// <summary>
            /// The segment set for the plain or gate; the public extra-input set follows.
            /// </summary>
            static readonly TStaticOutlineSegment[] orGateSeg;
            static readonly TStaticOutlinePoint[] extraOrMiddleInputLead;
            static readonly TStaticOutlinePoint[] extraOrTopInputLead;
            static readonly TStaticOutlinePoint[] extraOrBottomInputLead;
            /// <summary>
            /// Public like extraAndGate_Seg, so the extra-input or pieces are also reachable from
            /// outside the class.
            /// </summary>
            public static readonly TStaticOutlineSegment[] extraOrGate_Seg;

            /// <summary>
            /// The inverter pieces come first, then the exclusive-or gate, which also reuses the
            /// or-gate pieces.
            /// </summary>
            static readonly TStaticOutlinePoint[] inverterBody;
            /// <summary>
            /// A separate array from outputBubble, which belongs to the inverted gate forms.
            /// </summary>
            static readonly TStaticOutlinePoint[] inverterBubble;
            static readonly TStaticOutlinePoint[] inverterOutputLead;
            /// <summary>
            /// The segment set for the inverter, alongside inverterNodes among the pin offsets.
            /// </summary>
            static readonly TStaticOutlineSegment[] inverterSeg;
            static readonly TStaticOutlinePoint[] exOrTopInputLead;
            static readonly TStaticOutlinePoint[] exOrBottomInputLead;
            static readonly TStaticOutlinePoint[] exOrBackArc;
            /// <summary>
            /// The exclusive-or segment set, alongside exOrNodes among the pin offsets.
            /// </summary>
            static readonly TStaticOutlineSegment[] exOrGateSeg;
            static readonly TStaticOutlinePoint[] extraExOrMiddleInputLead;
            static readonly TStaticOutlinePoint[] extraExOrTopInputLead;
            static readonly TStaticOutlinePoint[] extraExOrBottomInputLead;
            /// <summary>
            /// The third public extra-input segment set, after extraAndGate_Seg and
            /// extraOrGate_Seg.
            /// </summary>
            public static readonly TStaticOutlineSegment[] extraExOrGate_Seg;

            /// <summary>
            /// The shorter output lead, the bubble and the NAND, NOR and exclusive-NOR segment sets
            /// go with the inverted gate forms.
            /// </summary>
            static readonly TStaticOutlinePoint[] invertedOutputLead;
            /// <summary>
            /// A separate array from inverterBubble.
            /// </summary>
            static readonly TStaticOutlinePoint[] outputBubble;
            static readonly TStaticOutlineSegment[] nandGateSeg;
            static readonly TStaticOutlineSegment[] norGateSeg;
            static readonly TStaticOutlineSegment[] exNorGateSeg;
            /// <summary>
            /// As in Miscellaneous, the index into this array should line up with gateNodeSets and
            /// staticOutlineInfo.
            /// </summary>
            static readonly TStaticOutlineSegment[][] gateSegSets;

            // pin offsets
            static readonly TStaticOutlinePoint[] andOrNodes;
            /// <summary>
            /// One of three private pin-offset arrays, together with andOrNodes and exOrNodes.
            /// </summary>
            static readonly TStaticOutlinePoint[] inverterNodes;
            static readonly TStaticOutlinePoint[] exOrNodes;

            // offset extra input device
            public static readonly TStaticOutlinePoint[] extraAndNodes;
            public static readonly TStaticOutlinePoint[] extraExOrNodes;
            /// <summary>
            /// An int, unlike the point arrays around it.
            /// </summary>
            public static readonly int extraDeltaY;

            // *************
            // create paths in screen coordinates
            // *************
            static readonly TStaticOutlinePoint[][] gateNodeSets;

            // *************
            // create normalized outline descriptions
            // ************

            // and gate
            public static readonly TDeviceOutline normalizedDigitalGateOutline0;
            /// <summary>
            /// Only normalizedDigitalGateOutline0 is public; outlines 1 to 6 are private, as in
            /// Miscellaneous, where only outline 0 is public.
            /// </summary>
            static readonly TDeviceOutline normalizedDigitalGateOutline1;
            static readonly TDeviceOutline normalizedDigitalGateOutline2;
            static readonly TDeviceOutline normalizedDigitalGateOutline3;
            static readonly TDeviceOutline normalizedDigitalGateOutline4;
            static readonly TDeviceOutline normalizedDigitalGateOutline5;
            /// <summary>
            /// Seven gate outlines, numbered 0 to 6, like the seven Miscellaneous outlines.
            /// </summary>
            static readonly TDeviceOutline normalizedDigitalGateOutline6;

            // marker offset
            static readonly TStaticOutlinePoint digitalGateCreateOffset;

            // create outline descriptions
            public static readonly TNormalizedOutlineStruct[] staticOutlineInfo;
        } ;
    }
}
