/*
 * Builds the static outline data for four source devices. Two are round forms carrying a "0" or
 * "1" label at scale 1.25; the third has two labelled input circles and switchable output lines,
 * and the fourth is a boxed form with a stepped line, both at scale 1.0. The OUTLINE_* helpers
 * produce point arrays, which become segment lists whose colour and visibility switches act on the
 * shapes that follow them. Each list is paired by index with a one-point port array to make a
 * public TDeviceOutline, and all four are listed again in staticOutlineInfo. Static readonly
 * fields initialise in textual order, so every array must be declared above the fields that read
 * it.
 */
namespace DrawToolsLib
{
    public partial class OutlineStore
    {
        // -------------------------------------------------------------------------------- Digital source

        public class DigitalSource
        {
            /// <summary>
            /// Scale passed to every shape of the input and output forms; the clock and pulse
            /// forms pass 1.0 directly instead.
            /// </summary>
            const double outlineScale = 1.25;
            /// <summary>
            /// Font id for the "1" and "0" labels.
            /// </summary>
            const double labelFontId = 1.0;

            // outline point sets for digital source
            static readonly TStaticOutlinePoint[] digitalSourceOutline0 = OUTLINE_CIRCLE_SEG(0.0, 0.0, +8.0, outlineScale);
            /// <summary>
            /// The lead leaves the circle's right edge (radius 8) at x = 8 and ends at x = 15. At
            /// scale 1.25 that gives the port x of 18.75 used by both round forms.
            /// </summary>
            static readonly TStaticOutlinePoint[] digitalSourceOutline1 = OUTLINE_LINE_SEG(+8.0, 0.0, +15.0, 0.0, outlineScale);
            /// <summary>
            /// The "0" label is centred on the circle centre; the output form below reuses the same
            /// circle but carries its own "1" label.
            /// </summary>
            static readonly TStaticOutlinePoint[] digitalSourceOutline2 = OUTLINE_STRING(0.0, 0.0, outlineScale, "0", labelFontId, 12.0);
            /// <summary>
            /// Sits at x = -15, mirroring the lead's end on the left; the output form reuses it.
            /// </summary>
            static readonly TStaticOutlinePoint[] digitalSourceOutline3 = OUTLINE_INVISIBLE_POINT(-15.0, 0.0, outlineScale); 

            /// <summary>
            /// Input form: a plain circle, lead and "0" label, with no colour or visibility
            /// switches.
            /// </summary>
            static readonly TStaticOutlineSegment[] digitalSourceOutlineSeg0 = {
                                                                    ARC_SEGMENT(digitalSourceOutline0),         
                                                                    LINE_SEGMENT(digitalSourceOutline1),        
                                                                    STRING_SEGMENT(digitalSourceOutline2),     
                                                                    INVISIBLE_POINT_SEGMENT(digitalSourceOutline3)
                                                                 };

            /// <summary>
            /// Same position, scale, font and size as the "0" label; only the text differs.
            /// </summary>
            static readonly TStaticOutlinePoint[] digitalSourceOutline4 = OUTLINE_STRING(0.0, 0.0, outlineScale, "1", labelFontId, 12.0);

            // colour switches
            static readonly TStaticOutlinePoint[] digitalSourceHighlightColour = OUTLINE_TEMP_COLOUR(true, 0, 255, 0);
            /// <summary>
            /// Switch pair used by the output form and the third form: true with RGB (0, 255, 0)
            /// before a filled circle, false with (0, 0, 0) after it, so only the fill takes the
            /// green.
            /// </summary>
            static readonly TStaticOutlinePoint[] digitalSourceDefaultColour   = OUTLINE_TEMP_COLOUR(false, 0, 0, 0);

            /// <summary>
            /// Differs from the input form by a green filled circle under the arc and by the "1"
            /// label. The fill must come before ARC_SEGMENT, or it would be drawn over the outline.
            /// </summary>
            static readonly TStaticOutlineSegment[] digitalSourceOutlineSeg1 = {
                                                                    TEMP_COLOUR_SEGMENT(digitalSourceHighlightColour),
                                                                    FILLED_CIRCLE_SEGMENT(digitalSourceOutline0),
                                                                    TEMP_COLOUR_SEGMENT(digitalSourceDefaultColour),
                                                                    ARC_SEGMENT(digitalSourceOutline0),         
                                                                    LINE_SEGMENT(digitalSourceOutline1),        
                                                                    STRING_SEGMENT(digitalSourceOutline4),     
                                                                    INVISIBLE_POINT_SEGMENT(digitalSourceOutline3)
                                                                 };

            // clock input outline point sets
            static readonly TStaticOutlinePoint[] digitalSourceInputOutline0 = OUTLINE_CIRCLE_SEG(-20.0, -10.0, +7.0, 1.0);
            /// <summary>
            /// Two input circles of radius 7 sit at y = -10 and +10, the first labelled "1" and the
            /// second "0". Their leads start at the circle edge, x = -13 (that is, -20 + 7), and
            /// run to x = -2.
            /// </summary>
            static readonly TStaticOutlinePoint[] digitalSourceInputOutline1 = OUTLINE_CIRCLE_SEG(-20.0, +10.0, +7.0, 1.0); 
            static readonly TStaticOutlinePoint[] digitalSourceInputOutline2 = OUTLINE_STRING(-20.0, -10.0, 1.0, "1", 1.0, 10.0);
            static readonly TStaticOutlinePoint[] digitalSourceInputOutline3 = OUTLINE_STRING(-20.0, +10.0, 1.0, "0", 1.0, 10.0);
            static readonly TStaticOutlinePoint[] digitalSourceInputOutline4 = OUTLINE_LINE_SEG(-13.0, -10.0, -2.0, -10.0, 1.0);
            static readonly TStaticOutlinePoint[] digitalSourceInputOutline5 = OUTLINE_LINE_SEG(-13.0, +10.0, -2.0, +10.0, 1.0);
            /// <summary>
            /// Each triangle has its base on its lead between x = -8 and -2, and its third point at
            /// x = -5, 3 units toward y = 0. The converging output lines start from these third
            /// points.
            /// </summary>
            static readonly TStaticOutlinePoint[] digitalSourceInputOutline6 = OUTLINE_POLY3_SEG(-8.0, -10.0, -2.0, -10.0, -5.0, -7.0, 1.0);
            static readonly TStaticOutlinePoint[] digitalSourceInputOutline7 = OUTLINE_POLY3_SEG(-8.0, +10.0, -2.0, +10.0, -5.0, +7.0, 1.0);

            // clock output outline point sets
            static readonly TStaticOutlinePoint[] digitalSourceOutputOutline0 = OUTLINE_CIRCLE_SEG(20.0, 0.0, 5.0, 1.0);
            /// <summary>
            /// The output circle, radius 5 and centred at x = 20, spans x 15 to 25. Its lead
            /// continues from the right edge at 25 to 30, the port x for this form.
            /// </summary>
            static readonly TStaticOutlinePoint[] digitalSourceOutputOutline1 = OUTLINE_LINE_SEG(25.0, 0.0, 30.0, 0.0, 1.0);
            /// <summary>
            /// Two lines converge from the triangle points (-5, -7) and (-5, +7) to (16, -2) and
            /// (16, +2). Both end points lie inside the output circle, about 4.5 from its centre.
            /// </summary>
            static readonly TStaticOutlinePoint[] digitalSourceOutputOutline2 = OUTLINE_LINE_SEG(-5.0, -7.0, 16.0, -2.0, 1.0);
            static readonly TStaticOutlinePoint[] digitalSourceOutputOutline3 = OUTLINE_LINE_SEG(-5.0, +7.0, 16.0, +2.0, 1.0);
            /// <summary>
            /// Sits at x = -30, mirroring the port at x = +30.
            /// </summary>
            static readonly TStaticOutlinePoint[] digitalSourceOutputOutline4 = OUTLINE_INVISIBLE_POINT(-30.0, 0.0, 1.0);

            // clock polarity outline point sets
            static readonly TStaticOutlinePoint[] digitalClockVisibilityMask    = OUTLINE_VISIBILITY(1, true);
            /// <summary>
            /// Index 1 gates the output fill and the upper converging line, index 2 gates the lower
            /// one, and index 0 is the state switched back in after each.
            /// </summary>
            static readonly TStaticOutlinePoint[] digitalInverterVisibilityMask = OUTLINE_VISIBILITY(2, true);
            static readonly TStaticOutlinePoint[] digitalSourceVisibilityMask   = OUTLINE_VISIBILITY(0, true);

            /// <summary>
            /// Only the upper input circle, at y = -10, gets a green fill, and it comes before the
            /// first visibility switch in this list. After that, the output fill sits under index
            /// 1, the output arc and lead under index 0, the upper converging line under 1 and the
            /// lower under 2, with each switched back to 0 once drawn.
            /// </summary>
            static readonly TStaticOutlineSegment[] digitalSourceOutlineSeg2 = {
                                                                    TEMP_COLOUR_SEGMENT(digitalSourceHighlightColour),
                                                                    FILLED_CIRCLE_SEGMENT(digitalSourceInputOutline0),         
                                                                    TEMP_COLOUR_SEGMENT(digitalSourceDefaultColour),
                                                                    ARC_SEGMENT(digitalSourceInputOutline0),
                                                                    ARC_SEGMENT(digitalSourceInputOutline1),        
                                                                    STRING_SEGMENT(digitalSourceInputOutline2),   
                                                                    STRING_SEGMENT(digitalSourceInputOutline3), 
                                                                    LINE_SEGMENT(digitalSourceInputOutline4),  
                                                                    LINE_SEGMENT(digitalSourceInputOutline5),      
                                                                    FILLED_POLYGON_SEGMENT(digitalSourceInputOutline6),     
                                                                    FILLED_POLYGON_SEGMENT(digitalSourceInputOutline7),
                                                                    VISIBITITY_SEGMENT(digitalClockVisibilityMask),
                                                                
                                                                    TEMP_COLOUR_SEGMENT(digitalSourceHighlightColour),
                                                                    FILLED_CIRCLE_SEGMENT(digitalSourceOutputOutline0),        
                                                                    TEMP_COLOUR_SEGMENT(digitalSourceDefaultColour),
                                                                    VISIBITITY_SEGMENT(digitalSourceVisibilityMask),
                                                                    ARC_SEGMENT(digitalSourceOutputOutline0),
                                                                    LINE_SEGMENT(digitalSourceOutputOutline1),       
                                                                    VISIBITITY_SEGMENT(digitalClockVisibilityMask),
                                                                    LINE_SEGMENT(digitalSourceOutputOutline2),     
                                                                    VISIBITITY_SEGMENT(digitalSourceVisibilityMask),
                                                                    VISIBITITY_SEGMENT(digitalInverterVisibilityMask),
                                                                    LINE_SEGMENT(digitalSourceOutputOutline3),     
                                                                    VISIBITITY_SEGMENT(digitalSourceVisibilityMask),
                                                                    INVISIBLE_POINT_SEGMENT(digitalSourceOutputOutline4)
                                                                 };

            // pulse input outline line set
            static readonly TStaticOutlinePoint[] digitalSourcePulseInputOutline0 = OUTLINE_LINE7_SEG(15.0, 0.0, 15.0, 10.0, -20.0, 10.0, -20.0, -10.0, 15.0, -10.0, 15.0, 0.0, 20.0, 0.0, 1.0);

            // pulse output outline line set
            static readonly TStaticOutlinePoint[] digitalSourcePulseOutputOutline0 = OUTLINE_LINE6_SEG(-15.0, 5.0, -10.0, 5.0, -10.0, -5.0, 0.0, -5.0, 0.0, 5.0, 10.0, 5.0, 1.0);  

            // pulse outline segment
            static readonly TStaticOutlineSegment[] digitalSourceOutlineSeg3 = {
                                                                    LINE_SEGMENT( digitalSourcePulseInputOutline0 ),
                                                                    LINE_SEGMENT( digitalSourcePulseOutputOutline0 )
                                                                 };

            /// <summary>
            /// The index order here sets the form numbering used by the port set and the four
            /// outlines: 0 input, 1 output, 2 the form with switchable lines, 3 the boxed form. The
            /// boxed form's seven-point line closes a box from x -20 to 15 and y -10 to 10, then
            /// leaves it at (15, 0) for (20, 0), the port x of that form. Its six-point line steps
            /// from y 5 down to -5 at x = -10 and back up at x = 0, staying inside the box.
            /// </summary>
            static readonly TStaticOutlineSegment[][] digitalSourceOutlineSet = {   digitalSourceOutlineSeg0,   // digital input
                                                                                    digitalSourceOutlineSeg1,   // digital output                   
                                                                                    digitalSourceOutlineSeg2,   // digital clock
                                                                                    digitalSourceOutlineSeg3    // digital pulse
                                                                                };

            // port location outline point set for digital source
            static readonly TStaticOutlinePoint[] digitalSourceStaticInPortOutline0 = { new TStaticOutlinePoint(18.75, 0.0) };
            /// <summary>
            /// The two round forms share 18.75 (15 × 1.25); 30.0 and 20.0 are the lead ends of the
            /// two scale-1.0 forms.
            /// </summary>
            static readonly TStaticOutlinePoint[] digitalSourceStaticOutPortOutline1 = { new TStaticOutlinePoint(18.75, 0.0) };
            static readonly TStaticOutlinePoint[] digitalSourceStaticInPortOutline2 = { new TStaticOutlinePoint(30.0, 0.0) };
            static readonly TStaticOutlinePoint[] digitalSourceStaticInPortOutline3 = { new TStaticOutlinePoint(20.0, 0.0) };
            
            /// <summary>
            /// Entry i must stay aligned with digitalSourceOutlineSet[i], because the two arrays
            /// are indexed together when the outlines are built.
            /// </summary>
            static readonly TStaticOutlinePoint[][] digitalStaticSourcePortPointSet = {   digitalSourceStaticInPortOutline0,    // input port      
                                                                                          digitalSourceStaticOutPortOutline1,    // output port
                                                                                          digitalSourceStaticInPortOutline2,     // input port
                                                                                          digitalSourceStaticInPortOutline3      // input port
                                                                                      };

            // create an array of device outlines
            public static readonly TDeviceOutline normalizedDigitalSourceOutline0 = new TDeviceOutline(digitalSourceOutlineSet[0], digitalStaticSourcePortPointSet[0], Utilities.geom.nilPoint);
            /// <summary>
            /// All four outlines are public and pass Utilities.geom.nilPoint as the third argument.
            /// Each pairs set index i with port index i.
            /// </summary>
            public static readonly TDeviceOutline normalizedDigitalSourceOutline1 = new TDeviceOutline(digitalSourceOutlineSet[1], digitalStaticSourcePortPointSet[1], Utilities.geom.nilPoint);
            public static readonly TDeviceOutline normalizedDigitalSourceOutline2 = new TDeviceOutline(digitalSourceOutlineSet[2], digitalStaticSourcePortPointSet[2], Utilities.geom.nilPoint);
            public static readonly TDeviceOutline normalizedDigitalSourceOutline3 = new TDeviceOutline(digitalSourceOutlineSet[3], digitalStaticSourcePortPointSet[3], Utilities.geom.nilPoint);

            /// <summary>
            /// A single origin at (0, 0) shared by all four info entries. It is declared above
            /// staticOutlineInfo so it is already set when that array is built.
            /// </summary>
            static readonly TStaticOutlinePoint digitalSourceOrigin = new TStaticOutlinePoint(0.0, 0.0);
                                                                                                                                                        
            // old stuff kept for compatibility
            public static readonly TNormalizedOutlineStruct[] staticOutlineInfo = {
                                                                                     new TNormalizedOutlineStruct(normalizedDigitalSourceOutline0, digitalSourceOrigin), 
                                                                                     new TNormalizedOutlineStruct(normalizedDigitalSourceOutline1, digitalSourceOrigin),           
                                                                                     new TNormalizedOutlineStruct(normalizedDigitalSourceOutline2, digitalSourceOrigin),
                                                                                     new TNormalizedOutlineStruct(normalizedDigitalSourceOutline3, digitalSourceOrigin)            
                                                                                  };         
        }
    }
}
