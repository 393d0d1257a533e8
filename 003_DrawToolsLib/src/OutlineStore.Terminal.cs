using System.Windows;



// define the shapes, such as lines, arcs, circles, filled polygons, and filled circles.

// these shapes are used to draw the outline of the terminal, and plugin, receptacal, and other types of terminals.



namespace DrawToolsLib

{
    public partial class OutlineStore

    {

        //----------------------------------------------------

        // static initialization

        //

        //----------------------------------------------------



        public partial class Terminal

        {

            /// <summary>
            /// Runs once, before the first use of Terminal. Each segment array below holds
            /// references to point arrays, so every point array must be assigned before any segment
            /// array that names it. Otherwise the segment captures null in place of the points.
            /// </summary>
            static Terminal()

            {

                // Straight lead from x = 5 to x = 25. Its right end at (25, 0) is the single
                // connection node in terminalNodes_1.
                terminalSeg1Pts =

                    new TStaticOutlinePoint[] {
                        new TStaticOutlinePoint(5.0, 0.0),
                        new TStaticOutlinePoint(25.0,  0.0) };

                // Point list for the arc segment in terminal_0_Seg. It holds four points, and all
                // but one sit at (5, 0), where the lead line starts.
                terminalSeg2Pts =

                    new TStaticOutlinePoint[] {

                        new TStaticOutlinePoint(5.0, 0.0),

                        new TStaticOutlinePoint(5.0, 0.0),

                        new TStaticOutlinePoint(0.0, 0.0),

                        new TStaticOutlinePoint(5.0, 0.0)

                    };

                // The plug-in lead starts at x = 0 rather than 5, so it runs to the tip of the
                // arrowhead in plugInSeg2Pts.
                plugInSeg1Pts =
                    new TStaticOutlinePoint[] { 
                        new TStaticOutlinePoint(0.0,  0.0),
                        new TStaticOutlinePoint(25.0,  0.0) };

                // Open arrowhead pointing left, with its tip at the origin. The arms reach back 6
                // units in x and spread ±6 in y.
                plugInSeg2Pts =

                    new TStaticOutlinePoint[] {

                        new TStaticOutlinePoint(6.0, -6.0),

                        new TStaticOutlinePoint(0.0,  0.0),

                        new TStaticOutlinePoint(6.0, 6.0) };

                // Same lead as the plain terminal, from 5 to 25, so the receptacle keeps the node
                // at (25, 0).
                receptacalSeg1Pts =
                    new TStaticOutlinePoint[] { 
                        new TStaticOutlinePoint(5.0, 0.0),
                        new TStaticOutlinePoint(25.0,  0.0) };



                // Chevron opening to the left, with its point at (5, 0) where the lead starts. The
                // arms end at x = 0, y = ±6.
                receptacalSeg2Pts =

                    new TStaticOutlinePoint[] {

                        new TStaticOutlinePoint(0.0, -6.0),

                        new TStaticOutlinePoint(5.0,  0.0),

                        new TStaticOutlinePoint(0.0,  6.0) };



                // Female two-pin plug body: a 20 by 40 rounded rectangle centred on the origin.
                // The straight edges stop 5 units short of each corner, and the four arcs that
                // follow fill those gaps.
                f2plugSeg1Pts =

                    OUTLINE_LINE_SEG( -5.0, -20.0,

                                     5.0, -20.0,

                                     1.0 );



                // Left edge at x = -10, running from y = -15 to 15. The 5-unit gaps at each end
                // are taken by the corner arcs of radius 5.
                f2plugSeg2Pts =

                    OUTLINE_LINE_SEG(   -10.0, -15.0,

                                       -10.0,  15.0,

                                       1.0 );



                f2plugSeg3Pts =

                    OUTLINE_LINE_SEG( -5.0, 20.0,

                                      5.0, 20.0,

                                      1.0 );



                f2plugSeg4Pts =

                    OUTLINE_LINE_SEG(  10.0, -15.0,

                                      10.0,  15.0,

                                      1.0 );



                // Corner arc from the top edge end (-5, -20) to the left edge end (-10, -15),
                // about centre (-5, -15). Both ends lie 5 from the centre, matching the radius.
                // Moving an edge end without moving the arc leaves a gap.
                f2plugSeg5Pts =

                     OUTLINE_ARC_SEG( -5.0, -20.0,

                                     -10.0, -15.0,

                                     -5.0, -15.0,

                                      5.0,

                                      1.0 );



                // Lower-left corner, from (-10, 15) to (-5, 20) about (-5, 15). Radius 5 again, so
                // both ends stay on the circle.
                f2plugSeg6Pts =

                     OUTLINE_ARC_SEG( -10.0, 15.0,

                                     -5.0,  20.0,

                                     -5.0, 15.0,

                                      5.0,

                                      1.0 );



                // Lower-right corner, from (5, 20) to (10, 15) about (5, 15).
                f2plugSeg7Pts =

                     OUTLINE_ARC_SEG( 5.0, 20.0,

                                     10.0, 15.0,

                                     5.0, 15.0,

                                      5.0,

                                      1.0 );



                // Upper-right corner, from (10, -15) to (5, -20) about (5, -15). Together with the
                // three arcs above, this closes the body outline.
                f2plugSeg8Pts =

                     OUTLINE_ARC_SEG( 10.0, -15.0,

                                      5.0,  -20.0,

                                      5.0,  -15.0,

                                      5.0,

                                      1.0 );



                // Filled pin slot, 10 wide (x from -5 to 5) and 4 high (y from -12 to -8).
                // f3plug_Seg also uses this array, so editing it changes both symbols.
                f2plugSeg9Pts =

                    OUTLINE_POLY4_SEG( 5.0, -12.0,

                                      -5.0, -12.0,

                                      -5.0,  -8.0,

                                       5.0,  -8.0,

                                       1.0 );



                // Mirror of the upper slot at y from 8 to 12. f3plug_Seg shares this array as
                // well.
                f2plugSeg10Pts =

                    OUTLINE_POLY4_SEG( 5.0,  8.0,

                                      -5.0,  8.0,

                                      -5.0, 12.0,

                                       5.0, 12.0,

                                       1.0 );



                // Upper lead from the body edge at x = 10 out to x = 20. Its end (20, -10) is the
                // first node in terminalNodes_2.
                f2plugSeg11Pts =

                    OUTLINE_LINE_SEG( 10.0, -10.0,

                                      20.0, -10.0,

                                      1.0 );



                // Lower lead, ending at (20, 10), which is the second node in terminalNodes_2.
                f2plugSeg12Pts =

                    OUTLINE_LINE_SEG( 10.0,  10.0,

                                      20.0,  10.0,

                                      1.0 );





                // Flat back of the male two-pin plug along x = 0, from y = -20 to 20. The arc that
                // follows closes it into a half-disc.
                m2plugSeg1Pts =

                    OUTLINE_LINE_SEG( 0.0, -20.0,

                                     0.0, 20.0,

                                     1.0 );



                // Half-disc of radius 20 about the origin, joining the ends of the flat edge at
                // (0, ±20). Both ends are exactly 20 from the centre.
                m2plugSeg2Pts =

                     OUTLINE_ARC_SEG( 0.0, 20.0,

                                     0.0, -20.0,

                                     0.0,  0.0,

                                     20.0,

                                     1.0 );



                // Pin outline: 20 long, extending left from the flat edge (x from -20 to 0), and 4
                // high at y from -12 to -8. It sits at the same heights as the female slots.
                // m3plug_Seg also uses this array.
                m2plugSeg3Pts =

                    OUTLINE_LINE4_SEG( 0.0, -12.0,

                                      -20.0, -12.0,

                                      -20.0,  -8.0,

                                       0.0,  -8.0,

                                       1.0 );



                // Lower pin at y from 8 to 12, again shared with m3plug_Seg.
                m2plugSeg4Pts =

                    OUTLINE_LINE4_SEG( 0.0,  8.0,

                                      -20.0,  8.0,

                                      -20.0, 12.0,

                                       0.0, 12.0,

                                       1.0 );



                // Lead from x = 16 to 30. Its end (30, -10) is a node in terminalNodes_3.
                m2plugSeg5Pts =
                    OUTLINE_LINE_SEG(
                       16.0, -10.0,
                       30.0, -10.0,
                       1.0);


                // Lower lead ending at the node (30, 10).
                m2plugSeg6Pts =
                    OUTLINE_LINE_SEG(
                       16.0, 10.0,
                       30.0, 10.0,
                       1.0);


                // Outer ring of the female three-pin plug, centred 5 left of the origin with
                // radius 20, so it spans x from -25 to 15. It is listed as an arc segment in
                // f3plug_Seg, while the small circle below is listed as a filled circle.
                f3plugSeg1Pts =

                    OUTLINE_CIRCLE_SEG(             -5.0,           0.0,          // center

                                                     20.0,                         // radius

                                                      1.0 );                       // line width



                // Ground socket: a dot of radius 3 at x = -15, on the centre line between the two
                // slots reused from the two-pin plug.
                f3plugSeg2Pts =

                    OUTLINE_CIRCLE_SEG(           -15.0,           0.0,          // center

                                                     3.0,                         // radius

                                                      1.0 );                      // line width



                // Three leads end at x = 25, matching terminalNodes_4. The middle lead starts at
                // 15, on the ring's right edge (-5 + 20).
                f3plugSeg3Pts =

                    OUTLINE_LINE_SEG(              12.0,         -10.0,

                                                  25.0,         -10.0,

                                                   1.0 );



                f3plugSeg4Pts =

                    OUTLINE_LINE_SEG(               12.0,          10.0,

                                                   25.0,          10.0,

                                                   1.0 );



                f3plugSeg5Pts =

                    OUTLINE_LINE_SEG(               15.0,           0.0,

                                                   25.0,           0.0,

                                                   1.0 );







                // Male three-pin plug: two stubs from x = 0 to 10 at y = ±20. They meet the
                // half-disc arc below at (10, ±20).
                m3plugSeg1Pts =

                     OUTLINE_LINE_SEG(             0.0,         -20.0,

                                                   10.0,         -20.0,

                                                   1.0 );



                m3plugSeg2Pts =

                     OUTLINE_LINE_SEG(             0.0,          20.0,

                                                   10.0,          20.0,

                                                   1.0 );





                // Half-disc of radius 20 about (10, 0). Its ends are the stub ends, so the outline
                // stays closed.
                m3plugSeg3Pts =

                    OUTLINE_ARC_SEG(             10.0,          20.0,         // start

                                                  10.0,         -20.0,         // end

                                                  10.0,           0.0,         // center

                                                  20.0,                        // radius

                                                   1.0 );                      // line width



                // Ground pin drawn as an open rectangle from x = -25 to 0, 6 high. The arc below
                // rounds off its left end.
                m3plugSeg4Pts =

                    OUTLINE_LINE4_SEG(          -25.0,          -3.0,

                                                  0.0,          -3.0,

                                                  0.0,           3.0,

                                                 -25.0,          3.0,

                                                  1.0 );



                // Semicircle of radius 3 about (-25, 0), joining the pin corners at (-25, ±3) into
                // a rounded tip.
                m3plugSeg5Pts =

                    OUTLINE_ARC_SEG(            -25.0,          -3.0,         // start

                                                -25.0,           3.0,         // end

                                                -25.0,           0.0,         // center

                                                  3.0,                        // radius

                                                  1.0 );                      // line width



                // Three leads end at x = 40, matching terminalNodes_5.
                m3plugSeg6Pts =

                    OUTLINE_LINE_SEG(             28.0,         -10.0,

                                                  40.0,         -10.0,

                                                   1.0 );



                m3plugSeg7Pts =

                    OUTLINE_LINE_SEG(             28.0,          10.0,

                                                  40.0,          10.0,

                                                   1.0 );



                m3plugSeg8Pts =

                    OUTLINE_LINE_SEG(             30.0,           0.0,

                                                  40.0,           0.0,

                                                   1.0 );









                // Segment lists refer to the point arrays above by reference, so any edit to a
                // shared point array shows up in every list that names it.
                terminal_0_Seg =

                    new TStaticOutlineSegment[] {

                       new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                                  terminalSeg1Pts ),



                       new TStaticOutlineSegment( TOutlineType.outlineArcSegment,

                                                  terminalSeg2Pts ),



                    };



                // Plug-in terminal: lead line plus arrowhead, both drawn as line segments.
                terminal_1_Seg =

                    new TStaticOutlineSegment[] {



                       new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                                  plugInSeg1Pts),



                       new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                                  plugInSeg2Pts ),

                    };



                terminal_2_Seg =

                    new TStaticOutlineSegment[] {



                       new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                                  receptacalSeg1Pts ),



                       new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                                  receptacalSeg2Pts ),

                    };



                // Female two-pin plug: four edges, then four corner arcs, then two filled slots,
                // then two leads.
                f2plug_Seg =

                    new TStaticOutlineSegment[] {



                       new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                                  f2plugSeg1Pts ),



                       new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                                  f2plugSeg2Pts ),



                       new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                                  f2plugSeg3Pts ),



                       new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                                  f2plugSeg4Pts ),



                       new TStaticOutlineSegment( TOutlineType.outlineArcSegment,

                                                  f2plugSeg5Pts ),



                       new TStaticOutlineSegment( TOutlineType.outlineArcSegment,

                                                  f2plugSeg6Pts ),



                       new TStaticOutlineSegment( TOutlineType.outlineArcSegment,

                                                  f2plugSeg7Pts ),



                       new TStaticOutlineSegment( TOutlineType.outlineArcSegment,

                                                  f2plugSeg8Pts ),



                       new TStaticOutlineSegment( TOutlineType.outlineFilledPolygon,

                                                  f2plugSeg9Pts ),



                       new TStaticOutlineSegment( TOutlineType.outlineFilledPolygon,

                                                  f2plugSeg10Pts ),



                       new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                                  f2plugSeg11Pts ),



                       new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                                  f2plugSeg12Pts ),

                    };



                // Male two-pin plug: flat edge, half-disc, two pins, two leads.
                m2plug_Seg =

                    new TStaticOutlineSegment[] {



                       new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                                  m2plugSeg1Pts ),



                       new TStaticOutlineSegment( TOutlineType.outlineArcSegment,

                                                  m2plugSeg2Pts ),



                       new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                                  m2plugSeg3Pts ),



                       new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                                  m2plugSeg4Pts),



                       new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                                  m2plugSeg5Pts),



                       new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                                  m2plugSeg6Pts),
                    };



                // Female three-pin plug. It reuses the female two-pin slot polygons unchanged, so
                // its slots stay identical to the two-pin version.
                f3plug_Seg =

                    new TStaticOutlineSegment[] {



                       new TStaticOutlineSegment( TOutlineType.outlineArcSegment,

                                                  f3plugSeg1Pts ),



                       new TStaticOutlineSegment( TOutlineType.outlineFilledCircle,

                                                  f3plugSeg2Pts ),



                       new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                                  f3plugSeg3Pts ),



                       new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                                  f3plugSeg4Pts),



                       new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                                  f3plugSeg5Pts),



                      new TStaticOutlineSegment( TOutlineType.outlineFilledPolygon,

                                                 f2plugSeg9Pts ),



                       new TStaticOutlineSegment( TOutlineType.outlineFilledPolygon,

                                                  f2plugSeg10Pts )



                    };



                // Male three-pin plug. The last three entries reuse the two-pin flat edge and
                // pins, which is why their trailing tags repeat earlier letters.
                m3plug_Seg =

                    new TStaticOutlineSegment[] {



                       new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                                  m3plugSeg1Pts ), //AA



                       new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                                  m3plugSeg2Pts ), //BB



                       new TStaticOutlineSegment( TOutlineType.outlineArcSegment,

                                                  m3plugSeg3Pts ), //CC



                       new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                                  m3plugSeg4Pts ), //DD



                       new TStaticOutlineSegment( TOutlineType.outlineArcSegment,

                                                  m3plugSeg5Pts ), //EE



                       new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                                  m3plugSeg6Pts ), //FF



                      new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                                 m3plugSeg7Pts ), // GG



                      new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                                  m3plugSeg8Pts),  // HH



                       new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                                  m2plugSeg1Pts), //AA



                      new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                                 m2plugSeg3Pts), //CC



                      new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                                 m2plugSeg4Pts), //DD

                    };





                // Single node at the lead end (25, 0). Terminal outlines 0, 1 and 2 all share it.
                terminalNodes_1 = new TStaticOutlinePoint[] {



                        new TStaticOutlinePoint(25.0,   0.0 )



                    };



                // Nodes at the two lead ends of the female two-pin plug.
                terminalNodes_2 = new TStaticOutlinePoint[] {



                        new TStaticOutlinePoint(20.0,   -10.0 ),



                        new TStaticOutlinePoint(20.0,    10.0 )



                    };



                // Nodes at the two lead ends of the male two-pin plug, 10 further right because
                // its leads run to x = 30.
                terminalNodes_3 = new TStaticOutlinePoint[] {



                        new TStaticOutlinePoint(30.0,   -10.0 ),



                        new TStaticOutlinePoint(30.0,    10.0 )



                    };



                // Three nodes for the female three-pin plug, one per lead, all at x = 25.
                terminalNodes_4 = new TStaticOutlinePoint[] {



                        new TStaticOutlinePoint(25.0,   -10.0 ),



                        new TStaticOutlinePoint(25.0,     0.0 ),



                        new TStaticOutlinePoint(25.0,    10.0 )



                    };



                // Three nodes for the male three-pin plug, at x = 40.
                terminalNodes_5 = new TStaticOutlinePoint[] {



                        new TStaticOutlinePoint(40.0,   -10.0 ),



                        new TStaticOutlinePoint(40.0,     0.0 ),



                        new TStaticOutlinePoint(40.0,    10.0 )



                    };





                // create an outline for normalized mosaic symbol rendering



                normalizedTerminalOutline0 =

                    new TDeviceOutline( terminal_0_Seg,

                                        terminalNodes_1,

                                        Utilities.geom.nilPoint);



                // Each outline pairs a segment list with the node list whose points sit on that
                // symbol's lead ends. A mismatched pair puts nodes off the drawn leads.
                normalizedTerminalOutline1 =

                    new TDeviceOutline( terminal_1_Seg,

                                        terminalNodes_1,

                                        Utilities.geom.nilPoint );



                normalizedTerminalOutline2 =

                    new TDeviceOutline( terminal_2_Seg,

                                        terminalNodes_1,

                                        Utilities.geom.nilPoint );



                normalizedTerminalOutline3 =

                    new TDeviceOutline( f2plug_Seg,

                                        terminalNodes_2,

                                        Utilities.geom.nilPoint );



                // This outline is listed with f2plugCreateOffset in staticOutlineInfo, so both
                // two-pin plugs share the same creation offset of (-5, 0).
                normalizedTerminalOutline4 =

                    new TDeviceOutline( m2plug_Seg,

                                        terminalNodes_3,

                                        Utilities.geom.nilPoint );



                normalizedTerminalOutline5 =

                   new TDeviceOutline( f3plug_Seg,

                                       terminalNodes_4,

                                       Utilities.geom.nilPoint );



                // The male three-pin outline is paired with m3plugCreateOffset (-6, 0) in
                // staticOutlineInfo, not with an offset of its own name.
                normalizedTerminalOutline6 =

                  new TDeviceOutline( m3plug_Seg,

                                      terminalNodes_5,

                                      Utilities.geom.nilPoint );



                // creation point offset,  in user space,  0,0  is the left end of the terminal

                terminalCreateOffset =

                    new TStaticOutlinePoint( 0.0, 0.0 );





                // creation point offset,  in user space,  0,0  is the left end of the plugin / receptacal shape

                f2plugCreateOffset =

                   new TStaticOutlinePoint(  -5.0, 0.0 );



                // creation point offset,  in user space,  0,0  is the left end of the plugin / receptacal shape

                f3plugCreateOffset =

                       new TStaticOutlinePoint( 0.0, 0.0 );



                // creation point offset,  in user space,  0,0  is the left end of the plugin / receptacal shape

                m3plugCreateOffset =

                        new TStaticOutlinePoint( -6.0, 0.0 );



                // each struct in staticOutlineInfo specifies a normalized outline definition, and its associated creation offset.

                staticOutlineInfo =

                    new TNormalizedOutlineStruct[] {



                    new TNormalizedOutlineStruct(normalizedTerminalOutline0, terminalCreateOffset),



                    new TNormalizedOutlineStruct(normalizedTerminalOutline1, terminalCreateOffset),



                    new TNormalizedOutlineStruct(normalizedTerminalOutline2, terminalCreateOffset),



                    new TNormalizedOutlineStruct(normalizedTerminalOutline3, f2plugCreateOffset),



                    new TNormalizedOutlineStruct(normalizedTerminalOutline4, f2plugCreateOffset),



                    new TNormalizedOutlineStruct(normalizedTerminalOutline5, f3plugCreateOffset),



                    new TNormalizedOutlineStruct(normalizedTerminalOutline6, m3plugCreateOffset)



                };

            }

        }



#if OUTLINE_REPEAT // a second Switch design; the one built is OutlineStore.Switch.cs, which fits TSwitch
        public partial class Switch

        {

            /// <summary>
            /// Evaluated at compile time. Multiplied by 15 it gives 5, the half-height of the
            /// shortest bar below.
            /// </summary>
            private const double oneThird = 1.0 / ((double)3.0);



            /// <summary>
            /// Tag stored on every segment of the open-state lists. It must differ from the
            /// closed-state tag, or both states are tagged alike.
            /// </summary>
            public const int switchOpenVisibilityId = 1;

            /// <summary>
            /// Tag stored on every segment of the closed-state lists.
            /// </summary>
            public const int switchClosedVisibilityId = 2;



            /// <summary>
            /// Multiplied by 15 it gives 10, the half-height of the middle bar.
            /// </summary>
            private const double twoThirds = 2.0 / ((double)3.0);





            /// <summary>
            /// Static field initializers run in the order they are written. Every array that refers
            /// to another field must come after that field, or it reads null. The point arrays
            /// therefore come first, then segments, node sets and outlines, and staticOutlineInfo
            /// last.
            /// </summary>
            private static readonly TStaticOutlinePoint[] switchSeg1Pts = {

                    new TStaticOutlinePoint( 5.0,  0.0 ),

                    new TStaticOutlinePoint(10.0,  0.0 )

                };



            /// <summary>
            /// Same coordinates as switchSeg1Pts but a separate array, so editing one leaves the
            /// other unchanged.
            /// </summary>
            private static readonly TStaticOutlinePoint[] switchSeg2Pts = {

                    new TStaticOutlinePoint( 5.0,  0.0 ),

                    new TStaticOutlinePoint(10.0,  0.0 )

                };



            /// <summary>
            /// Two full-height bars of half-height 15 at x = 15 and x = 25.
            /// </summary>
            private static readonly TStaticOutlinePoint[] switchSeg3Pts = {

                    new TStaticOutlinePoint(15.0, -15.0 ),

                    new TStaticOutlinePoint(15.0,  15.0 )

                };



            private static readonly TStaticOutlinePoint[] switchSeg4Pts = {

                    new TStaticOutlinePoint(25.0, -15.0 ),

                    new TStaticOutlinePoint(25.0,  15.0 )

                };



            /// <summary>
            /// Bars at x = 35, 45 and 55 grow in height. The half-heights are 15/3 = 5, 2·15/3 = 10
            /// and 15, so their ends are at y = ±5, ±10 and ±15.
            /// </summary>
            private static readonly TStaticOutlinePoint[] switchSeg5Pts = {

                    new TStaticOutlinePoint(35.0, (-oneThird) * (15.0) ),

                    new TStaticOutlinePoint(35.0, ( oneThird) * (15.0) )

     

                };



            private static readonly TStaticOutlinePoint[] switchSeg6Pts = {

                    new TStaticOutlinePoint(45.0, (-twoThirds) * (15.0) ),

                    new TStaticOutlinePoint(45.0, ( twoThirds) * (15.0) )



                };



            private static readonly TStaticOutlinePoint[] switchSeg7Pts = {

                    new TStaticOutlinePoint(55.0, (-1.0) * (15.0) ),

                    new TStaticOutlinePoint(55.0,  (1.0) * (15.0) )



                };



            /// <summary>
            /// Taller bar at x = 25, reaching y = ±18, 3 beyond the ±15 bars.
            /// </summary>
            private static readonly TStaticOutlinePoint[] switchSeg8Pts = {

                    new TStaticOutlinePoint(25.0, -18.0 ),

                    new TStaticOutlinePoint(25.0,  18.0 )

                };



            /// <summary>
            /// Six points forming a bracket. The point (61, -16) appears twice, so consecutive
            /// pairs share that corner. The top and bottom arms run from x = 53 to 61 at y = ±16.
            /// </summary>
            private static readonly TStaticOutlinePoint[] switchSeg9Pts = {

                    new TStaticOutlinePoint(53.0, -16.0 ),

                    new TStaticOutlinePoint(61.0, -16.0 ),



                    new TStaticOutlinePoint(61.0, -16.0 ),

                    new TStaticOutlinePoint(61.0,  16.0 ),



                    new TStaticOutlinePoint(53.0, 16.0 ),

                    new TStaticOutlinePoint(61.0, 16.0 )

                   

                };



            /// <summary>
            /// Bar at x = 71 with half-height 18. x = 71 is also where bladeSeg6Pts starts and the
            /// sixth node of switchNodes_2 sits.
            /// </summary>
            private static readonly TStaticOutlinePoint[] switchSeg10Pts = {

                    new TStaticOutlinePoint(71.0, -18.0 ),

                    new TStaticOutlinePoint(71.0,  18.0 )

                };





            /// <summary>
            /// Two horizontal lines from x = 60 to 85 at y = -21 and y = 21.
            /// </summary>
            private static readonly TStaticOutlinePoint[] switchSeg11Pts = {

                    new TStaticOutlinePoint(60.0, -21.0 ),

                    new TStaticOutlinePoint(85.0, -21.0 ),



                    new TStaticOutlinePoint(60.0,  21.0 ),

                    new TStaticOutlinePoint(85.0,  21.0 )

                };



            /// <summary>
            /// Each blade runs from right to left along y = 0, in 5- or 10-unit pieces.
            /// bladeSeg6Pts spans 71 to 61, matching the bar at 71.
            /// </summary>
            private static readonly TStaticOutlinePoint[] bladeSeg1Pts = {

                    new TStaticOutlinePoint(20.0, 0.0 ),

                    new TStaticOutlinePoint(10.0, 0.0 )

                };



            private static readonly TStaticOutlinePoint[] bladeSeg2Pts = {

                    new TStaticOutlinePoint(25.0, 0.0 ),

                    new TStaticOutlinePoint(20.0, 0.0 )

                };



            private static readonly TStaticOutlinePoint[] bladeSeg3Pts = {

                    new TStaticOutlinePoint(35.0, 0.0 ),

                    new TStaticOutlinePoint(30.0, 0.0 )

                };



            private static readonly TStaticOutlinePoint[] bladeSeg4Pts = {

                    new TStaticOutlinePoint(45.0, 0.0 ),

                    new TStaticOutlinePoint(40.0, 0.0 )

                };



            private static readonly TStaticOutlinePoint[] bladeSeg5Pts = {

                    new TStaticOutlinePoint(55.0, 0.0 ),

                    new TStaticOutlinePoint(50.0, 0.0 )

                };



            private static readonly TStaticOutlinePoint[] bladeSeg6Pts = {

                    new TStaticOutlinePoint(71.0, 0.0 ),

                    new TStaticOutlinePoint(61.0, 0.0 )

                };



             /// <summary>
             /// Contact pieces mirror the blades. The last one spans 70 to 62 instead of 71 to 61,
             /// and switchNodes_3 has 70 where switchNodes_2 has 71.
             /// </summary>
             private static readonly TStaticOutlinePoint[] contactSeg1Pts = {

                    new TStaticOutlinePoint(20.0,  0.0 ),

                    new TStaticOutlinePoint(10.0,  0.0 )

                };



            private static readonly TStaticOutlinePoint[] contactSeg2Pts = {

                    new TStaticOutlinePoint(25.0,  0.0 ),

                    new TStaticOutlinePoint(20.0,  0.0 )

                };



            private static readonly TStaticOutlinePoint[] contactSeg3Pts = {

                    new TStaticOutlinePoint(35.0,  0.0 ),

                    new TStaticOutlinePoint(30.0,  0.0 )

                };



            private static readonly TStaticOutlinePoint[] contactSeg4Pts = {

                    new TStaticOutlinePoint(45.0,  0.0 ),

                    new TStaticOutlinePoint(40.0,  0.0 )

                };



            private static readonly TStaticOutlinePoint[] contactSeg5Pts = {

                    new TStaticOutlinePoint(55.0,  0.0 ),

                    new TStaticOutlinePoint(50.0,  0.0 )

                };



            private static readonly TStaticOutlinePoint[] contactSeg6Pts = {

                    new TStaticOutlinePoint(70.0,  0.0 ),

                    new TStaticOutlinePoint(62.0,  0.0 )

                };



            /// <summary>
            /// Label line from (18, 6) down to just short of x = 10 on the axis.
            /// </summary>
            private static readonly TStaticOutlinePoint[] labelSeg1Pts = {

                    new TStaticOutlinePoint(18.0,  6.0 ),

                    new TStaticOutlinePoint( 9.9,  1.0 ),



                };



            private static readonly TStaticOutlinePoint[] labelSeg2Pts = {

                    new TStaticOutlinePoint(28.0,  6.0 ),

                    new TStaticOutlinePoint(19.9,  1.0  )

                };



            private static readonly TStaticOutlinePoint[] labelSeg3Pts = {

                    new TStaticOutlinePoint(38.0,  6.0 ),

                    new TStaticOutlinePoint(29.9,  1.0  )

                };



            /// <summary>
            /// Start height is 5 - 3 = 2, so the label sits 3 below the top of the 5-high bar at x
            /// = 35.
            /// </summary>
            private static readonly TStaticOutlinePoint[] labelSeg4Pts = {

                    new TStaticOutlinePoint(48.5,  (oneThird)*(15.0) - 3.0 ),

                    new TStaticOutlinePoint(54.9,  1.0 )

                };



            /// <summary>
            /// Start height is 10 - 3 = 7. The end point passes a third argument, true; only this
            /// entry and labelSeg9Pts do so.
            /// </summary>
            private static readonly TStaticOutlinePoint[] labelSeg5Pts = {

                    new TStaticOutlinePoint(58.5,  (twoThirds)*(15.0) - 3.0  ),

                    new TStaticOutlinePoint(64.9,  1.0 , true)

                };



            /// <summary>
            /// Start height is 5 + 7 = 12.
            /// </summary>
            private static readonly TStaticOutlinePoint[] labelSeg6Pts = {

                    new TStaticOutlinePoint(34.0,  (oneThird)*(15.0) + 7.0 ),

                    new TStaticOutlinePoint(24.9,  1.0 )

                };



            /// <summary>
            /// Start height is 10 + 7 = 17.
            /// </summary>
            private static readonly TStaticOutlinePoint[] labelSeg7Pts = {

                    new TStaticOutlinePoint(44.0,  (twoThirds)*(15.0) + 7.0 ),

                    new TStaticOutlinePoint(34.9,  1.0 )

                };



            /// <summary>
            /// Start height is 15 + 5 = 20.
            /// </summary>
            private static readonly TStaticOutlinePoint[] labelSeg8Pts = {

                    new TStaticOutlinePoint(55.0,  (1.0)*(15.0) + 5.0 ),

                    new TStaticOutlinePoint(44.9,  1.0 )

                };



            /// <summary>
            /// Ends at x = 71.1, just right of the bar at 71. The end point carries the third
            /// argument, true.
            /// </summary>
            private static readonly TStaticOutlinePoint[] labelSeg9Pts = {

                    new TStaticOutlinePoint(79.0,  0.0 ),

                    new TStaticOutlinePoint(71.1,  1.0 , true)

                };



             private static readonly TStaticOutlinePoint[] leaderSeg1Pts = {

                    new TStaticOutlinePoint( 15.0,  0.0 ),

                    new TStaticOutlinePoint(  5.0,  0.0 )

                };



            private static readonly TStaticOutlinePoint[] leaderSeg2Pts = {

                    new TStaticOutlinePoint(25.0, -18.0 ),

                    new TStaticOutlinePoint(10.0,  0.0 )

                };



             private static readonly TStaticOutlinePoint[] leaderSeg3Pts = {

                    new TStaticOutlinePoint(25.0, 0.0 ),

                    new TStaticOutlinePoint(25.0, 18.0 )

                };



            /// <summary>
            /// Leader starts at the lower end of the x = 35 bar (y = -5).
            /// </summary>
            private static readonly TStaticOutlinePoint[] leaderSeg4Pts = {

                    new TStaticOutlinePoint(35.0,  (-oneThird)*(15.0) ),

                    new TStaticOutlinePoint(20.0, 0.0   )

                };



            private static readonly TStaticOutlinePoint[] leaderSeg5Pts = {

                    new TStaticOutlinePoint(35.0,  ( oneThird)*(15.0) ),

                    new TStaticOutlinePoint(30.0, 0.0  )

                };



            /// <summary>
            /// Leader starts at the lower end of the x = 45 bar (y = -10).
            /// </summary>
            private static readonly TStaticOutlinePoint[] leaderSeg6Pts = {

                    new TStaticOutlinePoint(45.0,  (-twoThirds)*(15.0) ),

                    new TStaticOutlinePoint(40.0, 0.0  )

                };



            private static readonly TStaticOutlinePoint[] leaderSeg7Pts = {

                    new TStaticOutlinePoint(45.0,  ( twoThirds)*(15.0) ),

                    new TStaticOutlinePoint(50.0, 0.0  )

                };



            /// <summary>
            /// Leader starts at the lower end of the x = 55 bar (y = -15).
            /// </summary>
            private static readonly TStaticOutlinePoint[] leaderSeg8Pts = {

                    new TStaticOutlinePoint(55.0,  (-1.0)*(15.0) ),

                    new TStaticOutlinePoint(35.0, 0.0  )

                };



            private static readonly TStaticOutlinePoint[] leaderSeg9Pts = {

                    new TStaticOutlinePoint(55.0,  ( 1.0)*(15.0) ),

                    new TStaticOutlinePoint(33.0, 0.0  )

                };



            /// <summary>
            /// Leaders 10 to 13 start at the four corners of the bracket in switchSeg9Pts, at (53
            /// or 61, ±16).
            /// </summary>
            private static readonly TStaticOutlinePoint[] leaderSeg10Pts = {

                    new TStaticOutlinePoint(53.0, -16.0 ),

                    new TStaticOutlinePoint(36.0, -0.0 )

                };



            private static readonly TStaticOutlinePoint[] leaderSeg11Pts = {

                    new TStaticOutlinePoint(53.0, 16.0  ),

                    new TStaticOutlinePoint(53.1, 0.0 ),

                };



            private static readonly TStaticOutlinePoint[] leaderSeg12Pts = {

                    new TStaticOutlinePoint(61.0, -16.0 ),

                    new TStaticOutlinePoint(55.0, 0.0  )

                };



            private static readonly TStaticOutlinePoint[] leaderSeg13Pts = {

                    new TStaticOutlinePoint(61.0,  16.0 ),

                    new TStaticOutlinePoint(62.0,  0.0  )

                };



            private static readonly TStaticOutlinePoint[] leaderSeg14Pts = {

                    new TStaticOutlinePoint(71.0, 18.0 ),

                    new TStaticOutlinePoint(71.0, 0.0 )

                };



            /// <summary>
            /// Leaders 15 and 16 start at the outer ends of the horizontal lines in switchSeg11Pts,
            /// at (85, ±21).
            /// </summary>
            private static readonly TStaticOutlinePoint[] leaderSeg15Pts = {

                    new TStaticOutlinePoint(85.0, 21.0 ),

                    new TStaticOutlinePoint(71.0, 0.0 )

                };



            private static readonly TStaticOutlinePoint[] leaderSeg16Pts = {

                    new TStaticOutlinePoint(85.0,  -21.0 ),

                    new TStaticOutlinePoint(63.0, -0.0 )

                };



            /// <summary>
            /// Heights are 10 + 2 + 1 = 13 and 4.5 + 2 + 1 = 7.5.
            /// </summary>
            private static readonly TStaticOutlinePoint[] markSeg1Pts = {

                    new TStaticOutlinePoint(12.5,   10.0+2.0+1.0 ),

                    new TStaticOutlinePoint(21.4,   4.5+2.0+1.0 ),



                 };



            private static readonly TStaticOutlinePoint[] markSeg2Pts = {

                    new TStaticOutlinePoint(22.5,   10.0+2.0+1.0 ),

                    new TStaticOutlinePoint(31.4,   4.5+2.0+1.0 ),



                };



            /// <summary>
            /// One unit lower than the two marks above: 12 and 6.5.
            /// </summary>
            private static readonly TStaticOutlinePoint[] markSeg3Pts = {

                    new TStaticOutlinePoint(32.5,   10.0+2.0 ),

                    new TStaticOutlinePoint(41.4,   4.5+2.0 ),



                };



            /// <summary>
            /// Heights are 0 + 4 + 1 = 5 and -4.5 + 2 + 1 = -1.5.
            /// </summary>
            private static readonly TStaticOutlinePoint[] markSeg4Pts = {

                    new TStaticOutlinePoint(52.5,   0.0+4.0+1.0  ),

                    new TStaticOutlinePoint(61.4,  -4.5+2.0+1.0 ),



                };



            /// <summary>
            /// Heights are 5 and -4.5 + 2 + 1.5 = -1.0.
            /// </summary>
            private static readonly TStaticOutlinePoint[] markSeg5Pts = {

                    new TStaticOutlinePoint(62.5,   0.0+4.0+1.0 ),

                    new TStaticOutlinePoint(68.5,  -4.5+2.0+1.5 ),



                };



           



            private static readonly TStaticOutlinePoint[] markSeg6Pts = {

                    new TStaticOutlinePoint(88.1, -26.0  ),

                    new TStaticOutlinePoint(66.5, -4.5 ),



                };



            private static readonly TStaticOutlinePoint[] markSeg7Pts = {

                    new TStaticOutlinePoint(77.6,  6.0 ),

                    new TStaticOutlinePoint(79.4,  2.0 ),



                };



            /// <summary>
            /// End height is -5 - 4.5 = -9.5.
            /// </summary>
            private static readonly TStaticOutlinePoint[] markSeg8Pts = {

                    new TStaticOutlinePoint(82.5,   2.0 ),

                    new TStaticOutlinePoint(61.4,   (-oneThird)*(15.0)-4.5 ),



                };



            /// <summary>
            /// Heights are 10 + 2 + 2 + 4 = 18 and 12 + 2 + 2 = 16.
            /// </summary>
            private static readonly TStaticOutlinePoint[] markSeg9Pts = {

                    new TStaticOutlinePoint(82.5, 10.0 + 2.0+2.0 +4.0),

                    new TStaticOutlinePoint(61.4,   12.0+2.0+2.0 )

                };



            /// <summary>
            /// Start height is -5 - 1 = -6, one below the lower end of the x = 35 bar.
            /// </summary>
            private static TStaticOutlinePoint[] markSeg10Pts = {

                    new TStaticOutlinePoint(22.5,   (-oneThird)*(15.0)-1.0 ),

                    new TStaticOutlinePoint(81.6,    0.0  )



                };



            /// <summary>
            /// Start height is -10 - 1 = -11.
            /// </summary>
            private static readonly TStaticOutlinePoint[] markSeg11Pts = {

                    new TStaticOutlinePoint(42.5, (-twoThirds)*(15.0)-1.0 ),

                    new TStaticOutlinePoint(81.6,   0.0  )



                };



            /// <summary>
            /// Start height is -15 - 1 = -16.
            /// </summary>
            private static readonly TStaticOutlinePoint[] markSeg12Pts = {

                    new TStaticOutlinePoint(52.5, (-1.0)*(15.0)-1.0 ),

                    new TStaticOutlinePoint(72.6,   0.0  )

                };



            /// <summary>
            /// Start height is -30 - 1 = -31.
            /// </summary>
            private static readonly TStaticOutlinePoint[] markSeg13Pts = {

                    new TStaticOutlinePoint(72.5, (-2.0)*(15.0)-1.0 ),

                    new TStaticOutlinePoint(62.6,   0.0  )



                };



            /// <summary>
            /// Start height is 10 + 7 = 17.
            /// </summary>
            private static readonly TStaticOutlinePoint[] markSeg14Pts = {

                    new TStaticOutlinePoint(42.5, ( twoThirds)*(15.0)+7.0 ),

                    new TStaticOutlinePoint(31.5,   0.0 )



                };



            /// <summary>
            /// Start height is 15 + 7 = 22.
            /// </summary>
            private static readonly TStaticOutlinePoint[] markSeg15Pts = {

                    new TStaticOutlinePoint(52.5, ( 1.0)*(15.0)+7.0 ),

                    new TStaticOutlinePoint(61.5,   0.0 )



                };



            /// <summary>
            /// Start height is 30 + 7 = 37.
            /// </summary>
            private static readonly TStaticOutlinePoint[] markSeg16Pts = {

                    new TStaticOutlinePoint(82.5, ( 2.0)*(15.0)+7.0 ),

                    new TStaticOutlinePoint(61.4,   0.0 )



                };



            private static readonly TStaticOutlinePoint[] markSeg17Pts = {

                    new TStaticOutlinePoint(16.0,  6.0 ),

                    new TStaticOutlinePoint(8.0,  6.0 ),



                };



            private static readonly TStaticOutlinePoint[] markSeg18Pts = {

                    new TStaticOutlinePoint(16.0,  10.0 ),

                    new TStaticOutlinePoint(8.0,  10.0 ),



                };



            private static readonly TStaticOutlinePoint[] markSeg19Pts = {

                    new TStaticOutlinePoint(26.0,  10.0 ),

                    new TStaticOutlinePoint(18.0,  10.0 ),



                };



            private static readonly TStaticOutlinePoint[] markSeg20Pts = {

                    new TStaticOutlinePoint(36.0,  10.0 ),

                    new TStaticOutlinePoint(28.0,  10.0 ),



                };



            private static readonly TStaticOutlinePoint[] markSeg21Pts = {

                    new TStaticOutlinePoint(48.0,  4.0 ),

                    new TStaticOutlinePoint(38.5,  4.0 ),



                };



            /// <summary>
            /// Open-state switch. Every segment carries switchOpenVisibilityId. The trailing tags
            /// are labels only.
            /// </summary>
            private static readonly TStaticOutlineSegment[] switch_0_Seg = {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//AA

                                              switchSeg1Pts,

                                              Switch.switchOpenVisibilityId ),



                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              switchSeg3Pts,

                                              Switch.switchOpenVisibilityId ),



                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//CC

                                               switchSeg5Pts,

                                              Switch.switchOpenVisibilityId ),



                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//DD

                                              switchSeg6Pts,

                                              Switch.switchOpenVisibilityId ),



                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//EE

                                              switchSeg7Pts,

                                              Switch.switchOpenVisibilityId ),



                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//FF

                                              switchSeg8Pts,

                                              Switch.switchOpenVisibilityId ),



                  new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//GG

                                             switchSeg9Pts,

                                              Switch.switchOpenVisibilityId ),



                  new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//HH

                                              switchSeg10Pts,

                                              Switch.switchOpenVisibilityId ),



                  new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                              switchSeg11Pts,

                                              Switch.switchOpenVisibilityId ),



                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//BB

                                             switchSeg2Pts,

                                              Switch.switchOpenVisibilityId ),



                    new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//BB

                                             switchSeg4Pts,

                                             Switch.switchOpenVisibilityId ),



                };



            /// <summary>
            /// Closed-state counterpart of switch_0_Seg. It differs only in the first segment
            /// (bladeSeg1Pts in place of switchSeg1Pts) and in carrying switchClosedVisibilityId.
            /// </summary>
            private static readonly TStaticOutlineSegment[] switch_1_Seg = {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//AA

                                              bladeSeg1Pts,

                                              Switch.switchClosedVisibilityId ),



                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              switchSeg3Pts,

                                              Switch.switchClosedVisibilityId ),



                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//CC

                                               switchSeg5Pts,

                                              Switch.switchClosedVisibilityId ),



                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//DD

                                              switchSeg6Pts,

                                              Switch.switchClosedVisibilityId ),



                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//EE

                                              switchSeg7Pts,

                                              Switch.switchClosedVisibilityId ),



                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//FF

                                              switchSeg8Pts,

                                              Switch.switchClosedVisibilityId ),



                  new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//GG

                                             switchSeg9Pts,

                                              Switch.switchClosedVisibilityId ),



                  new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//HH

                                              switchSeg10Pts,

                                              Switch.switchClosedVisibilityId ),



                  new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                              switchSeg11Pts,

                                              Switch.switchClosedVisibilityId ),



                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//BB

                                             switchSeg2Pts,

                                              Switch.switchClosedVisibilityId ),



                    new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//BB

                                             switchSeg4Pts,

                                             Switch.switchClosedVisibilityId ),

                };



            /// <summary>
            /// Open-state blade and contact pieces. All entries carry switchOpenVisibilityId.
            /// </summary>
            private static readonly TStaticOutlineSegment[] switch_2_Seg = {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              bladeSeg4Pts,

                                              Switch.switchOpenVisibilityId ),



                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//B

                                              bladeSeg5Pts,

                                              Switch.switchOpenVisibilityId ),



                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//C

                                              bladeSeg6Pts,

                                              Switch.switchOpenVisibilityId ),



                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//D

                                              bladeSeg3Pts,

                                              Switch.switchOpenVisibilityId ),



                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//E

                                              bladeSeg4Pts,

                                              Switch.switchOpenVisibilityId ),



                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//F

                                              contactSeg1Pts,

                                              Switch.switchOpenVisibilityId ),



                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//G

                                             contactSeg2Pts,

                                              Switch.switchOpenVisibilityId ),



                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//I

                                             contactSeg3Pts,

                                              Switch.switchOpenVisibilityId ),



                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//J

                                             contactSeg4Pts,

                                              Switch.switchOpenVisibilityId ),



                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//K

                                             contactSeg5Pts,

                                              Switch.switchOpenVisibilityId ),



                    new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//L

                                             contactSeg6Pts,

                                              Switch.switchOpenVisibilityId ),



                };



            /// <summary>
            /// Same pieces as switch_2_Seg, tagged switchClosedVisibilityId.
            /// </summary>
            private static readonly TStaticOutlineSegment[] switch_3_Seg = {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              bladeSeg4Pts,

                                              Switch.switchClosedVisibilityId ),



                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//B

                                              bladeSeg5Pts,

                                              Switch.switchClosedVisibilityId ),



                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//C

                                              bladeSeg6Pts,

                                              Switch.switchClosedVisibilityId ),



                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//D

                                              bladeSeg3Pts,

                                              Switch.switchClosedVisibilityId ),



                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//E

                                              bladeSeg4Pts,

                                              Switch.switchClosedVisibilityId ),



                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//F

                                              contactSeg1Pts,

                                              Switch.switchClosedVisibilityId ),



                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//G

                                             contactSeg2Pts,

                                              Switch.switchClosedVisibilityId ),



                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//I

                                             contactSeg3Pts,

                                              Switch.switchClosedVisibilityId ),



                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//J

                                             contactSeg4Pts,

                                              Switch.switchClosedVisibilityId ),



                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//K

                                             contactSeg5Pts,

                                              Switch.switchClosedVisibilityId ),



                    new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//L

                                             contactSeg6Pts,

                                              Switch.switchClosedVisibilityId ),

                };



            // normalization

            private static TStaticOutlineSegment[] label_0_Seg = {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              labelSeg1Pts ),



                };



             /// <summary>
             /// Each label list wraps one label line. The normalized switch outlines 0 to 4 below
             /// each use one of them.
             /// </summary>
             private static TStaticOutlineSegment[] label_1_Seg = {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              labelSeg2Pts ),



                };



             private static TStaticOutlineSegment[] label_2_Seg = {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              labelSeg3Pts ),



                };



             private static TStaticOutlineSegment[] label_3_Seg = {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              labelSeg4Pts ),

                };



             private static TStaticOutlineSegment[] label_4_Seg = {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              labelSeg5Pts ),
                };



            /// <summary>
            /// Jagged array with one single-segment list per entry. An entry's position is its
            /// index, so inserting or removing an entry shifts every later index.
            /// </summary>
            private static readonly TStaticOutlineSegment[][] markSegs = {

                  new TStaticOutlineSegment[] {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              labelSeg6Pts ) },



                  new TStaticOutlineSegment[] {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              labelSeg7Pts ) },



                  new TStaticOutlineSegment[] {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              labelSeg8Pts ) },



                  new TStaticOutlineSegment[] {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              labelSeg9Pts ) },



                  new TStaticOutlineSegment[] {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              markSeg1Pts ) },



                  new TStaticOutlineSegment[] {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              markSeg2Pts ) },



                  new TStaticOutlineSegment[] {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              markSeg3Pts ) },


                  
                  new TStaticOutlineSegment[] {
                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,

                                              markSeg4Pts ) },



                  new TStaticOutlineSegment[] {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              markSeg5Pts ) },



                  
                  new TStaticOutlineSegment[] {
                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,
                                              markSeg6Pts ) },



                  new TStaticOutlineSegment[] {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              markSeg7Pts ) },



                  new TStaticOutlineSegment[] {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              markSeg8Pts ) },



                  new TStaticOutlineSegment[] {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              markSeg9Pts ) },



                  new TStaticOutlineSegment[] {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              markSeg10Pts ) },



                  new TStaticOutlineSegment[] {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              markSeg11Pts ) },



                  new TStaticOutlineSegment[] {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              markSeg12Pts ) },



                  new TStaticOutlineSegment[] {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              markSeg13Pts ) },



                  new TStaticOutlineSegment[] {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              markSeg14Pts ) },



                  new TStaticOutlineSegment[] {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              markSeg15Pts ) },



                  new TStaticOutlineSegment[] {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              markSeg16Pts ) },



                  new TStaticOutlineSegment[] {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              markSeg17Pts ) },



                  new TStaticOutlineSegment[] {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              markSeg18Pts ) },



                  new TStaticOutlineSegment[] {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              markSeg19Pts ) },



                  new TStaticOutlineSegment[] {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              markSeg20Pts ) },



                  new TStaticOutlineSegment[] {

                   new TStaticOutlineSegment( TOutlineType.outlineLineSegment,//A

                                              markSeg21Pts ) },

           };



            /// <summary>
            /// Single node at the left lead start (5, 0). Outlines 0 and 1 use it.
            /// </summary>
            private static readonly TStaticOutlinePoint[] switchNodes_1 = {

                    new TStaticOutlinePoint(  5.0,   0.0 )

                };



            /// <summary>
            /// Seven nodes along y = 0. The first (10) and sixth (71) match blade and bar
            /// positions; switchNodes_3 uses 20 and 70 in those slots.
            /// </summary>
            private static readonly TStaticOutlinePoint[] switchNodes_2 = {

                    new TStaticOutlinePoint( 10.0,  0.0 ),

                    new TStaticOutlinePoint( 25.0,  0.0 ),

                    new TStaticOutlinePoint( 35.0,  0.0 ),

                    new TStaticOutlinePoint( 45.0,  0.0 ),

                    new TStaticOutlinePoint( 55.0,  0.0 ),

                    new TStaticOutlinePoint( 71.0,  0.0 ),

                    new TStaticOutlinePoint( 85.0,  0.0 )

                };



            /// <summary>
            /// Matches the contact layout. 20 is where contactSeg1Pts starts and 70 is where
            /// contactSeg6Pts starts.
            /// </summary>
            private static readonly TStaticOutlinePoint[] switchNodes_3 = {

                    new TStaticOutlinePoint( 20.0,  0.0 ),

                    new TStaticOutlinePoint( 25.0,  0.0 ),

                    new TStaticOutlinePoint( 35.0,  0.0 ),

                    new TStaticOutlinePoint( 45.0,  0.0 ),

                    new TStaticOutlinePoint( 55.0,  0.0 ),

                    new TStaticOutlinePoint( 70.0,  0.0 ),

                    new TStaticOutlinePoint( 85.0,  0.0 )

                };



            private static readonly TStaticOutlinePoint[] switchNodes_4 = {

                    new TStaticOutlinePoint( 10.0,  0.0 )

                };



            private static readonly TStaticOutlinePoint[] switchNodes_5 = {

                    new TStaticOutlinePoint( 25.0,  0.0 )

                };



            private static readonly TStaticOutlinePoint[] switchNodes_6 = {

                    new TStaticOutlinePoint( 38.0,  0.0 )

                };



            /// <summary>
            /// Position in this array is the set index, as the trailing comments show. Every switch
            /// outline receives this same array.
            /// </summary>
            private static readonly TStaticOutlinePoint[][] switchNodeSets = {

                        switchNodes_1, // 0

                        switchNodes_2, // 1

                        switchNodes_3  // 2

                    };



            /// <summary>
            /// This is the only switch outline declared public; the rest are reachable through
            /// staticOutlineInfo.
            /// </summary>
            public static readonly TDeviceOutline normalizedSwitchOutline0 =

                new TDeviceOutline(label_1_Seg,

                                   switchNodes_1,

                                   switchNodeSets);



            private static readonly TDeviceOutline normalizedSwitchOutline1 =

                new TDeviceOutline( label_0_Seg,

                                    switchNodes_1,

                                    switchNodeSets);



             /// <summary>
             /// Uses the single node at 25, the x of the tall bar.
             /// </summary>
             private static readonly TDeviceOutline normalizedSwitchOutline2 =

                new TDeviceOutline( label_3_Seg,

                                    switchNodes_5,

                                    switchNodeSets );



            private static readonly TDeviceOutline normalizedSwitchOutline3 =

                new TDeviceOutline( label_4_Seg,

                                    switchNodes_4,

                                    switchNodeSets );



            private static readonly TDeviceOutline normalizedSwitchOutline4 =

                new TDeviceOutline( label_2_Seg,

                                    switchNodes_6,

                                    switchNodeSets );



             /// <summary>
             /// Outlines 5 to 8 pass null for the node list and receive switchNodeSets like the
             /// others.
             /// </summary>
             private static readonly TDeviceOutline normalizedSwitchOutline5 =

                new TDeviceOutline( switch_0_Seg,

                                    null,

                                    switchNodeSets );



            private static readonly TDeviceOutline normalizedSwitchOutline6 =

                new TDeviceOutline( switch_1_Seg,

                                    null,

                                    switchNodeSets );



            private static readonly TDeviceOutline normalizedSwitchOutline7 =

                new TDeviceOutline( switch_2_Seg,

                                    null,

                                    switchNodeSets );



            private static readonly TDeviceOutline normalizedSwitchOutline8 =

                new TDeviceOutline( switch_3_Seg,

                                    null,

                                    switchNodeSets );



            // creation point offset,  in user space,  0,0  is the left end of the switch

            private static readonly TStaticOutlinePoint switchCreateOffset =

                new TStaticOutlinePoint(23.5, -9.0 );



            // creation point offset,  in user space,  0,0  is the left end of the switch

            private static readonly TStaticOutlinePoint switchCreateOffset2 =

                new TStaticOutlinePoint(27.0, 15.0 );







            // each struct in staticOutlineInfo specifies a normalized outline definition, and its associated creation offset.

            public static readonly TNormalizedOutlineStruct[] staticOutlineInfo =

                new TNormalizedOutlineStruct[] {



                new TNormalizedOutlineStruct(normalizedSwitchOutline5, switchCreateOffset),



                new TNormalizedOutlineStruct(normalizedSwitchOutline6, switchCreateOffset),



                new TNormalizedOutlineStruct(normalizedSwitchOutline7, switchCreateOffset),



                new TNormalizedOutlineStruct(normalizedSwitchOutline8, switchCreateOffset),



            // 4

                new TNormalizedOutlineStruct(normalizedSwitchOutline0, switchCreateOffset),



                new TNormalizedOutlineStruct(normalizedSwitchOutline1, switchCreateOffset),



                new TNormalizedOutlineStruct(normalizedSwitchOutline2, switchCreateOffset),



                new TNormalizedOutlineStruct(normalizedSwitchOutline3, switchCreateOffset),



                new TNormalizedOutlineStruct(normalizedSwitchOutline4, switchCreateOffset),



                new TNormalizedOutlineStruct(normalizedSwitchOutline5, switchCreateOffset2),



                new TNormalizedOutlineStruct(normalizedSwitchOutline6, switchCreateOffset2),



                new TNormalizedOutlineStruct(normalizedSwitchOutline7, switchCreateOffset2),



                new TNormalizedOutlineStruct(normalizedSwitchOutline8, switchCreateOffset2)



        };



        }
#endif



        //-----------------------------------------

    }

}
