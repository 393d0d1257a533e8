/*
 * Builds, once when the type is initialised, the static outline data for two display devices: a
 * round terminal drawn at scale 1.25, and a seven-segment body drawn at scale 1.5 whose segment
 * polygons use scale 1.0. The OUTLINE_* helpers produce coordinate arrays, and the *_SEGMENT calls
 * wrap those arrays into ordered segment lists. In each list, a colour or visibility switch comes
 * before the shapes it applies to. Each list is paired by index with a port point array to make a
 * TDeviceOutline, and the pair is exposed again through staticOutlineInfo. Every field reads only
 * fields declared above it, so the textual order of the declarations is also the order in which
 * they are initialised.
 */
namespace DrawToolsLib
{
    public partial class OutlineStore
    {
        /// <summary>
        /// Holds only static readonly data. Index 0 of each set array describes the terminal form
        /// and index 1 the seven-segment form, and the set, port and info arrays must keep that
        /// same order.
        /// </summary>
        public class DigitalDisplay
        {
            #region ---------------------------------------------------------------------------- old edition

            /// <summary>
            /// Scale for the round terminal form.
            /// </summary>
            const double terminalScale = 1.25;
            /// <summary>
            /// Scale for the pins and body of the seven-segment form; the four pin ports
            /// below equal 1.5 times the pin ends.
            /// </summary>
            const double bodyScale = 1.5;

            // outline point sets
            static readonly TStaticOutlinePoint[] digitalDisplayOutline0 = OUTLINE_CIRCLE_SEG(0.0, 0.0, +8.0, terminalScale);
            /// <summary>
            /// The lead runs from x = -15 to the circle's left edge at x = -8 (radius 8). At scale
            /// 1.25 its free end lands at x = -18.75, the value used for this form's port.
            /// </summary>
            static readonly TStaticOutlinePoint[] digitalDisplayOutline1 = OUTLINE_LINE_SEG(-15.0, 0.0, -8.0, 0.0, terminalScale);
            /// <summary>
            /// Sits at x = +15, opposite the lead's free end at x = -15. It enters the segment list
            /// only through INVISIBLE_POINT_SEGMENT.
            /// </summary>
            static readonly TStaticOutlinePoint[] digitalDisplayOutline4 = OUTLINE_INVISIBLE_POINT(15.0, 0.0, terminalScale); 

            /// <summary>
            /// Colour switches shared by both forms: the first passes true with RGB (0, 255, 0),
            /// the second false with (0, 0, 0). A segment list applies the first before the shapes
            /// it should colour and the second afterwards.
            /// </summary>
            static readonly TStaticOutlinePoint[] digitalDisplayTempColourMask    = OUTLINE_TEMP_COLOUR(true, 0, 255, 0);
            static readonly TStaticOutlinePoint[] digitalDisplayDefaultColourMask = OUTLINE_TEMP_COLOUR(false, 0, 0, 0);

            /// <summary>
            /// Visibility index 3 gates the terminal's filled circle. Index 0 is switched back in
            /// before the arc, lead and point, so those shapes sit under index 0 rather than 3.
            /// </summary>
            static readonly TStaticOutlinePoint[] digitalDisplayVisibilityMask     = OUTLINE_VISIBILITY(3, true);
            static readonly TStaticOutlinePoint[] digitalDisplayStencilMask        = OUTLINE_VISIBILITY(0, true);

            /// <summary>
            /// Order matters here. The fill comes before the arc, so the outline is drawn after it.
            /// The colour and visibility are reset to default and index 0 before the outline
            /// shapes; moving a reset below ARC_SEGMENT would leave the arc under green and index
            /// 3.
            /// </summary>
            static readonly TStaticOutlineSegment[] digitalDisplayOutlineSeg0 = {
                                                                        VISIBITITY_SEGMENT(digitalDisplayVisibilityMask),
                                                                        TEMP_COLOUR_SEGMENT(digitalDisplayTempColourMask),
                                                                        FILLED_CIRCLE_SEGMENT(digitalDisplayOutline0),
                                                                        TEMP_COLOUR_SEGMENT(digitalDisplayDefaultColourMask),
                                                                        VISIBITITY_SEGMENT(digitalDisplayStencilMask),
                                                                        ARC_SEGMENT(digitalDisplayOutline0),       
                                                                        LINE_SEGMENT(digitalDisplayOutline1),
                                                                        INVISIBLE_POINT_SEGMENT(digitalDisplayOutline4)
                                                                 };

            // the display segments
            static readonly TStaticOutlinePoint[] digitalDisplayPortOutline0 = OUTLINE_POLY6_SEG(-2.0, -23.0, 11.0, -23.0, 14.0, -20.0, 10.0, -18.0, -3.0, -18.0, -5.0, -21.0, 1.0);
            /// <summary>
            /// Seven six-point polygons at scale 1.0. Outline0 runs along the top (y -23 to -18),
            /// Outline6 across the middle (y -3 to 2) and Outline3 along the bottom (y 16 to 21); 1
            /// and 2 sit on the right, 5 and 4 on the left. All lie within x -14..14 and y -23..21,
            /// inside the body rectangle, which at scale 1.5 spans x -16.5..16.5 and y -25.5..24.
            /// </summary>
            static readonly TStaticOutlinePoint[] digitalDisplayPortOutline1 = OUTLINE_POLY6_SEG(13.0, -17.0, 14.0, -16.0, 12.0, -5.0, 10.0, -3.0, 8.0, -5.0, 10.0, -16.0, 1.0);
            static readonly TStaticOutlinePoint[] digitalDisplayPortOutline2 = OUTLINE_POLY6_SEG(10.0, 2.0, 10.0, 3.0, 8.0, 15.0, 6.0, 17.0, 3.0, 14.0, 5.0, 4.0, 1.0);
            static readonly TStaticOutlinePoint[] digitalDisplayPortOutline3 = OUTLINE_POLY6_SEG(-7.0, 16.0, 2.0, 16.0, 5.0, 19.0, 2.0, 21.0, -12.0, 21.0, -14.0, 19.0, 1.0);
            static readonly TStaticOutlinePoint[] digitalDisplayPortOutline4 = OUTLINE_POLY6_SEG(-10.0, 1.0, -7.0, 3.0, -9.0, 14.0, -13.0, 16.0, -14.0, 15.0, -12.0, 3.0, 1.0);
            static readonly TStaticOutlinePoint[] digitalDisplayPortOutline5 = OUTLINE_POLY6_SEG(-5.0, -18.0, -3.0, -16.0, -5.0, -6.0, -9.0, -3.0, -10.0, -5.0, -8.0, -17.0, 1.0);
            static readonly TStaticOutlinePoint[] digitalDisplayPortOutline6 = OUTLINE_POLY6_SEG(-6.0, -3.0, 7.0, -3.0, 10.0, -1.0, 5.0, 2.0, -5.0, 2.0, -9.0, -1.0, 1.0);

            // visibility masks of the display segments
            static readonly TStaticOutlinePoint[] digitalDisplaySegmentVisibilityMask0 = OUTLINE_VISIBILITY(4, true);
            /// <summary>
            /// Each polygon has its own visibility index, 4 to 10, in the same order as the
            /// polygons (Outline0 with 4 through Outline6 with 10), so each can be switched on its
            /// own. Renumbering one side without the other pairs a polygon with the wrong index.
            /// </summary>
            static readonly TStaticOutlinePoint[] digitalDisplaySegmentVisibilityMask1 = OUTLINE_VISIBILITY(5, true);
            static readonly TStaticOutlinePoint[] digitalDisplaySegmentVisibilityMask2 = OUTLINE_VISIBILITY(6, true);
            static readonly TStaticOutlinePoint[] digitalDisplaySegmentVisibilityMask3 = OUTLINE_VISIBILITY(7, true);
            static readonly TStaticOutlinePoint[] digitalDisplaySegmentVisibilityMask4 = OUTLINE_VISIBILITY(8, true);
            static readonly TStaticOutlinePoint[] digitalDisplaySegmentVisibilityMask5 = OUTLINE_VISIBILITY(9, true);
            static readonly TStaticOutlinePoint[] digitalDisplaySegmentVisibilityMask6 = OUTLINE_VISIBILITY(10, true);
            /// <summary>
            /// Index 0 is switched in after every polygon, so the pin lines at the end of the list
            /// fall under index 0 rather than the last segment's index 10.
            /// </summary>
            static readonly TStaticOutlinePoint[] digitalDisplaySegmentStencilMask     = OUTLINE_VISIBILITY(0, true);

            // the basic display body
            static readonly TStaticOutlinePoint[]   digitalDisplayPortOutline8    = OUTLINE_LINE_SEG(9.0, 16.0, 9.0, 19.0, bodyScale);
            /// <summary>
            /// Four vertical pins run from y 16 (the body's lower edge) to y 19, at x 9, 3, -3 and
            /// -9. At scale 1.5 their ends are (13.5, 28.5), (4.5, 28.5), (-4.5, 28.5) and (-13.5,
            /// 28.5), the port points in the same order.
            /// </summary>
            static readonly TStaticOutlinePoint[]   digitalDisplayPortOutline9    = OUTLINE_LINE_SEG(3.0, 16.0, 3.0, 19.0, bodyScale);
            static readonly TStaticOutlinePoint[]   digitalDisplayPortOutline10   = OUTLINE_LINE_SEG(-3.0, 16.0, -3.0, 19.0, bodyScale);
            static readonly TStaticOutlinePoint[]   digitalDisplayPortOutline11   = OUTLINE_LINE_SEG(-9.0, 16.0, -9.0, 19.0, bodyScale);
            static readonly TStaticOutlinePoint[]   digitalDisplayPortOutline12   = OUTLINE_POLY4_SEG(-11.0, -17.0, 11.0, -17.0, 11.0, 16.0, -11.0, 16.0, bodyScale);

            /// <summary>
            /// Passes true with RGB (0, 0, 0), unlike the default mask, which passes false with the
            /// same RGB. It colours only the filled body, and the default mask follows it at once.
            /// </summary>
            static readonly TStaticOutlinePoint[]   digitalDisplayStencilMask0    = OUTLINE_TEMP_COLOUR(true, 0, 0, 0);

            /// <summary>
            /// Draw order: the black-filled body first, then the default and green colour switches,
            /// then each segment polygon bracketed by its own index and index 0, and finally the
            /// default colour and the four pins. The body must come before the segments, or its
            /// fill would be laid over them.
            /// </summary>
            static readonly TStaticOutlineSegment[] digitalDisplayOutlineSeg2 = {
                                                                        TEMP_COLOUR_SEGMENT(digitalDisplayStencilMask0),
                                                                        FILLED_POLYGON_SEGMENT(digitalDisplayPortOutline12),
                                                                                       
                                                                        TEMP_COLOUR_SEGMENT(digitalDisplayDefaultColourMask),
                                                                        TEMP_COLOUR_SEGMENT(digitalDisplayTempColourMask),
                                                                        VISIBITITY_SEGMENT(digitalDisplaySegmentVisibilityMask0),
                                                                        FILLED_POLYGON_SEGMENT(digitalDisplayPortOutline0),
                                                                        VISIBITITY_SEGMENT(digitalDisplaySegmentStencilMask),

                                                                        VISIBITITY_SEGMENT(digitalDisplaySegmentVisibilityMask1),
                                                                        FILLED_POLYGON_SEGMENT(digitalDisplayPortOutline1),
                                                                        VISIBITITY_SEGMENT(digitalDisplaySegmentStencilMask),

                                                                        VISIBITITY_SEGMENT(digitalDisplaySegmentVisibilityMask2),
                                                                        FILLED_POLYGON_SEGMENT(digitalDisplayPortOutline2),
                                                                        VISIBITITY_SEGMENT(digitalDisplaySegmentStencilMask),

                                                                        VISIBITITY_SEGMENT(digitalDisplaySegmentVisibilityMask3),
                                                                        FILLED_POLYGON_SEGMENT(digitalDisplayPortOutline3),
                                                                        VISIBITITY_SEGMENT(digitalDisplaySegmentStencilMask),

                                                                        VISIBITITY_SEGMENT(digitalDisplaySegmentVisibilityMask4),
                                                                        FILLED_POLYGON_SEGMENT(digitalDisplayPortOutline4),
                                                                        VISIBITITY_SEGMENT(digitalDisplaySegmentStencilMask),

                                                                        VISIBITITY_SEGMENT(digitalDisplaySegmentVisibilityMask5),
                                                                        FILLED_POLYGON_SEGMENT(digitalDisplayPortOutline5),
                                                                        VISIBITITY_SEGMENT(digitalDisplaySegmentStencilMask),

                                                                        VISIBITITY_SEGMENT(digitalDisplaySegmentVisibilityMask6),
                                                                        FILLED_POLYGON_SEGMENT(digitalDisplayPortOutline6),
                                                                        VISIBITITY_SEGMENT(digitalDisplaySegmentStencilMask),

                                                                        TEMP_COLOUR_SEGMENT(digitalDisplayDefaultColourMask),
                                                                        LINE_SEGMENT(digitalDisplayPortOutline8),
                                                                        LINE_SEGMENT(digitalDisplayPortOutline9),
                                                                        LINE_SEGMENT(digitalDisplayPortOutline10),
                                                                        LINE_SEGMENT(digitalDisplayPortOutline11)

                                                                   };
            // outline segment sets
            static readonly TStaticOutlineSegment[][] digitalDisplayOutlineSet = {   digitalDisplayOutlineSeg0,    // digital
                                                                                     digitalDisplayOutlineSeg2     // digital  
                                                                                 };

            /// <summary>
            /// A single port for the terminal form, at the free end of its lead; the four points
            /// that follow belong to the seven-segment form.
            /// </summary>
            static readonly TStaticOutlinePoint[] digitalDisplayStaticInPortOutline0 = { new TStaticOutlinePoint(-18.75, 0.0) }; 
            static readonly TStaticOutlinePoint[] digitalDisplayStaticInPortOutline1 = new TStaticOutlinePoint[]
                                                                            {
                                                                                new TStaticOutlinePoint(13.5, 28.5),
                                                                                new TStaticOutlinePoint(4.5, 28.5),
                                                                                new TStaticOutlinePoint(-4.5, 28.5),
                                                                                new TStaticOutlinePoint(-13.5, 28.5)
                                                                            }; 
            /// <summary>
            /// Indices here must match digitalDisplayOutlineSet: entry 0 holds the terminal's one
            /// port and entry 1 the seven-segment form's four.
            /// </summary>
            static readonly TStaticOutlinePoint[][] digitalDisplayStaticPortSet = {   digitalDisplayStaticInPortOutline0,   // digital      
                                                                                      digitalDisplayStaticInPortOutline1    // digital            
                                                                                  };

            // create an array of device outlines
            public static readonly TDeviceOutline normalizedDigitalDisplayOutline0 = new TDeviceOutline(digitalDisplayOutlineSet[0], digitalDisplayStaticPortSet[0], Utilities.geom.nilPoint);
            /// <summary>
            /// This field is not public, so outside this class it is reached only through
            /// staticOutlineInfo[1]. Both outlines pass Utilities.geom.nilPoint as the third
            /// argument.
            /// </summary>
            static readonly TDeviceOutline normalizedDigitalDisplayOutline1 = new TDeviceOutline(digitalDisplayOutlineSet[1], digitalDisplayStaticPortSet[1], Utilities.geom.nilPoint);

            /// <summary>
            /// A single origin at (0, 0) shared by both info entries. It is declared above
            /// staticOutlineInfo because static initialisers run in textual order, and a later
            /// declaration would not yet be set when the array reads it.
            /// </summary>
            static readonly TStaticOutlinePoint digitalDisplayOrigin = new TStaticOutlinePoint(0.0, 0.0);
                                                                                                                                                        
            // old stuff kept for compatibility
            public static readonly TNormalizedOutlineStruct[] staticOutlineInfo = {
                                                                                     new TNormalizedOutlineStruct(normalizedDigitalDisplayOutline0, digitalDisplayOrigin), 
                                                                                     new TNormalizedOutlineStruct(normalizedDigitalDisplayOutline1, digitalDisplayOrigin)           
                                                                                  };                                                                                      
            #endregion
        }
    }
}
