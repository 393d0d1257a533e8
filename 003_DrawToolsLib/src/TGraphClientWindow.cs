/*
 * Rebuilds a drawing canvas's graphics list as a graph from the canvas's graph info. Paint clears
 * the list and registers the shared static fonts in the base object's font store. It then adds the
 * frame, the title and both axis titles. When there is line data it also adds major and minor tick
 * marks with value labels on both axes and one polyline per data line. The two private helpers
 * turn a point array into a straight GraphicsLine, or place a value string beside a tick end, and
 * append the result to the canvas list.
 */
using System;

using System.Windows;
using System.Windows.Media;
using Utilities;

namespace DrawToolsLib
{
    //  This is the basic object that will be used to generate the WPF Canvas
    //  that will be used as the background to the actual image that the user will
    //  be painting ...

    public class TGraphClientWindow {

        //  ----------------------
        //  --  Constructors  ----
        //  ----------------------
        #region                 ----- constructors -----

        public TGraphClientWindow() { }

        #endregion              //  constructors
    
        //  ---------------------------
        //  --  Internal Properties  --
        //  ---------------------------
        #region                 ----- internal properties -----

        //  Get the properties for the text with intensities

        private static  LOGFONT     titleFont           = null;
        /// <summary>
        /// These LOGFONTs are static, so every canvas shares them. Each stays null until
        /// SetFontsAsNeeded first runs, and after that the same instances are reused on every
        /// Paint.
        /// </summary>
        private static  LOGFONT     XAxisLabelFont      = null;
        private static  LOGFONT     YAxisLabelFont      = null;
        private static  LOGFONT     XAxisIntensityFont  = null;
        private static  LOGFONT     YAxisIntensityFont  = null;

        /// <summary>
        /// Builds each missing font once and leaves existing ones untouched. titleFont is built
        /// first because every other font is constructed from it and only overrides a few fields.
        /// Each font has its own null check, so any one of them that is null is rebuilt on its own.
        /// </summary>
        private static void SetFontsAsNeeded () {

            if ( titleFont == null ) {

                titleFont               = new LOGFONT ( -11, 0, 0, 0, 400, 0x0, 0x0, 0x0, 0x0, 0x0, 0x0, 0x2, 0x22, "Book Astiqud", FontStretches.Normal );
            }

            if ( XAxisLabelFont == null ) {
                // The x-axis title font takes everything else from titleFont and changes only the
                // height and the weight.
                XAxisLabelFont          = new LOGFONT ( titleFont );
                XAxisLabelFont.lfHeight = -12;
                XAxisLabelFont.lfWeight = 700;
            }

            if ( YAxisLabelFont == null ) {
                YAxisLabelFont          = new LOGFONT ( titleFont );
                YAxisLabelFont.lfHeight = -10;
            }

            if ( XAxisIntensityFont == null ) {
                XAxisIntensityFont              = new LOGFONT ( titleFont );
                // The x-axis value font differs from titleFont only in lfOrientation. The y-axis
                // value font below also changes lfEscapement and lfHeight.
                XAxisIntensityFont.lfOrientation    = 900;
            }

            if ( YAxisIntensityFont == null ) {
                YAxisIntensityFont                  = new LOGFONT ( titleFont );
                YAxisIntensityFont.lfHeight         = -10;
                YAxisIntensityFont.lfEscapement     = 900;
                YAxisIntensityFont.lfOrientation    = 900;
            }
        }

        /// <summary>
        /// Turns a point array into one straight GraphicsLine, with line size 1 in colour cl, and
        /// appends it to the canvas. The line's anchor is points[0], so the array must hold at
        /// least one point. Paint uses this for the frame-style pieces: tick marks and data lines.
        /// </summary>
        private static void ConvertPointArrayAndPlaceInCanvas ( Point[] points, Color cl, DrawingCanvas dc ) {

            TStaticOutlinePoint[]  outline;

            // The whole array is converted, so the outline has exactly points.Length entries.
            TStaticOutlinePoint.Convert ( points, out outline, points.Length );

            GraphicsLine l  = new GraphicsLine  ( TBasicObjectId.nilBasicObjectId, points[0],1,
                                cl, 0, 1,
                                GraphicsLine.TLineType.straightLine, false,
                                outline, TArrowInfo.defaultTArrowInfo );

            l.RefreshDrawing ();

            int index = dc.GraphicsList.Add ( l );
        }

        //  This will format the double based on the placement of the numbers to the
        //  right of the decimal place and place the number in the position based 
        //  on the orientation of the axis

        private static void AddValueTextBasedOnOrientation ( DrawingCanvas dc, TAxisInfo.TAxisOrientation orientation, TFontStoreReference fontRef,
                                    double val, int numberAfterDecimalPoint, Point loc, double Angle ) {

            // Fixed-point formatting gives exactly numberAfterDecimalPoint decimals. For example,
            // 3.14159 with 2 becomes "3.14" and 5 with 0 becomes "5".
            String      str         = val.ToString ( "F" + numberAfterDecimalPoint );
            AddValueTextBasedOnOrientation ( dc, orientation, fontRef, str, loc, Angle );
        }

        private static void AddValueTextBasedOnOrientation ( DrawingCanvas dc, TAxisInfo.TAxisOrientation orientation, TFontStoreReference fontRef,
                                    string str, Point loc, double Angle ) {

            GraphicsText    t;
            Rect            tr;

            // The text is first created at a placeholder point only so its bounds can be measured.
            // MoveTo below puts it at the computed position.
            t               = new GraphicsText ( TBasicObjectId.nilBasicObjectId, str, new Point ( 100, 100 ), fontRef, Definitions.defaultForegroundColor, Definitions.defaultBackgroundColor, Angle, 1.0);
            tr              = t.ValueOfBounds ();

            Point   p;

            // Horizontal axis values are centred on loc.X and pushed down by half the measured
            // width less 4. For loc (200,400) and width 30, the text goes to (185,411).
            if ( orientation == TAxisInfo.TAxisOrientation.horizontal ) {
                p                   = new Point ( loc.X - tr.Width / 2, loc.Y + tr.Width / 2 - 4 );
            }
            else {
                // Vertical axis values sit 4 units left of loc and are centred on loc.Y. For loc
                // (80,300), width 40 and height 12, the text goes to (36,294).
                p                   = new Point ( loc.X - tr.Width - 4, loc.Y - tr.Height / 2 );
            }

            t.MoveTo ( p );
            int index = dc.GraphicsList.Add ( t );
        }

        //  Draw Frame inside of the TGraphClientWindow's Canvas

        public static void Paint ( DrawingCanvas dc ) {
        
            Rect    r               = new Rect ( 0,0,dc.Width, dc.Height );
            Size    s               = new Size ( dc.Width, dc.Height );

            TBaseObject graphWindowPtr    = dc.BaseObject;

            // Without a base object there are no colours or font store to work from, so the canvas
            // is left exactly as it was.
            if ( graphWindowPtr == null ) return;

 
            // Clearing first lets Paint be called again and again without stacking copies of the
            // graph in the list.
            dc.GraphicsList.Clear ();

            dc.BaseObject                 = graphWindowPtr;

             //  Build the outline of the actual graph

            SetFontsAsNeeded ();

            TFontStore     currentFontStore     = graphWindowPtr.CurrentFontStore;
            // Each font is added to the base object's current store. Each returned index is paired
            // with that store in a TFontStoreReference below, which the text objects then use.
            int            graphTitleFontIndex  = currentFontStore.AddLOGFONT ( titleFont );
            int            XAxisLabelIndex      = currentFontStore.AddLOGFONT ( XAxisLabelFont );
            int            YAxisLabelIndex      = currentFontStore.AddLOGFONT ( YAxisLabelFont );
            int            XAxisIntensityIndex  = currentFontStore.AddLOGFONT ( YAxisIntensityFont );
            int            YAxisIntensityIndex  = currentFontStore.AddLOGFONT ( XAxisIntensityFont );
            int            YAxisValueIndex      = currentFontStore.AddLOGFONT ( YAxisLabelFont );


            TFontStoreReference     graphTitleFontRef     = new TFontStoreReference ( graphTitleFontIndex, currentFontStore );
            TFontStoreReference     XAxisLabelFontRef     = new TFontStoreReference ( XAxisLabelIndex,     currentFontStore );
            TFontStoreReference     YAxisLabelFontRef     = new TFontStoreReference ( YAxisLabelIndex,     currentFontStore );
            TFontStoreReference     XAxisIntensityFontRef = new TFontStoreReference ( XAxisIntensityIndex,  currentFontStore );
            TFontStoreReference     YAxisIntensityFontRef = new TFontStoreReference ( YAxisIntensityIndex,  currentFontStore );
            TFontStoreReference     YAxisValueFontRef     = new TFontStoreReference ( YAxisValueIndex,      currentFontStore );


            //  First, draw the outline of the total window

            Point           upperLeftPt = new Point ( dc.Width / 10,    dc.Height / 7 );

            // The plot box is inset from the canvas by a tenth of the width and a seventh of the
            // height, and it gets double margins on the left and bottom for the labels. For a
            // 1000×700 canvas, upperLeftPt is (100,100) and the box runs from x 200 to 900 and
            // from y 100 to 500.
            Point           UpperGraphLeft      = new Point ( upperLeftPt.X * 2,         upperLeftPt.Y);
            Point           UpperGraphRight     = new Point ( dc.Width - upperLeftPt.X, upperLeftPt.Y);
            Point           LowerGraphLeft      = new Point ( upperLeftPt.X * 2,         dc.Height - upperLeftPt.Y * 2 );
            Point           LowerGraphRight     = new Point ( dc.Width - upperLeftPt.X, dc.Height - upperLeftPt.Y * 2 );

            // The first point is repeated at the end so that the outline closes the rectangle.
            Point[]         WindowOutline = { UpperGraphLeft,   UpperGraphRight,    LowerGraphRight,    LowerGraphLeft,     UpperGraphLeft  };

            TStaticOutlinePoint[]     outline;

            TStaticOutlinePoint.Convert ( WindowOutline, out outline, WindowOutline.Length );

            GraphicsLine    g   = new GraphicsLine ( TBasicObjectId.nilBasicObjectId, UpperGraphRight, 1,
                                                graphWindowPtr.ForegroundColor, 0, 1,
                                                GraphicsLine.TLineType.straightLine, false,
                                                outline, TArrowInfo.defaultTArrowInfo );

            g.RefreshDrawing ();

            int     graphAreaIndex = dc.GraphicsList.Add ( g );

            //  Create the title text ...

            GraphicsText titleText      = new GraphicsText  ( TBasicObjectId.nilBasicObjectId, dc.GraphInfo.Title, new Point ( dc.Width * 0.25, 20 ),
                                            graphTitleFontRef, graphWindowPtr.ForegroundColor, graphWindowPtr.BackgroundColor, 0, 1.0 );

            // The title is measured at its temporary position and then centred horizontally at
            // y=20. A title 200 wide on a 1000-wide canvas lands at x=400.
            Rect            titleTextBounds     = titleText.ValueOfBounds ();
            Point           newTextPoint        = new Point ( dc.Width / 2 - titleTextBounds.Width / 2, 20 );

            titleText.MoveTo ( newTextPoint );
            int             titlePlacementIndex = dc.GraphicsList.Add ( titleText );


            //  Now do the x-axis labels ...

            GraphicsText    xAxisLabelText      = new GraphicsText  ( TBasicObjectId.nilBasicObjectId, dc.GraphInfo.XAxisInfo.title, new Point ( 100,100 ),
                                                        XAxisLabelFontRef, graphWindowPtr.ForegroundColor, graphWindowPtr.BackgroundColor, 0, 1.0 );

            Rect            xAxisLabelBounds    = xAxisLabelText.ValueOfBounds ();

            // Centres the x-axis title under the plot box and sets its bottom 20 above the canvas
            // bottom. With the box from 200 to 900, a label 100×15 and a height of 700, it goes to
            // (500,665).
            Point           probePoint          = new Point ( (LowerGraphRight.X + LowerGraphLeft.X) / 2 - xAxisLabelBounds.Width / 2,  dc.Height - xAxisLabelBounds.Height - 20 );

            xAxisLabelText.MoveTo ( probePoint );
            int             xAxisTextLabelIndex = dc.GraphicsList.Add ( xAxisLabelText );

            //  Now do the y-axis title ...

            GraphicsText    yAxisLabelText      = new GraphicsText  ( TBasicObjectId.nilBasicObjectId, dc.GraphInfo.YAxisInfo.title, new Point ( 100,100 ),
                                                        YAxisLabelFontRef, graphWindowPtr.ForegroundColor, graphWindowPtr.BackgroundColor, 90, 1.0 );

            Rect            yAxisLabelBounds    = yAxisLabelText.ValueOfBounds ();

            // The y-axis title is created with angle 90. It is placed near x=20 and centred on the
            // vertical middle of the plot box, using its measured bounds.
            probePoint                          = new Point (  20 - yAxisLabelBounds.Width / 2,  (UpperGraphLeft.Y + LowerGraphLeft.Y) / 2 + yAxisLabelBounds.Height / 2 );
            yAxisLabelText.MoveTo ( probePoint );

            int             yAxisTextLabelIndex = dc.GraphicsList.Add ( yAxisLabelText );


            //  This checks if we have anything to actually draw.If not, it simply returns

            if ( dc.GraphInfo.LineArray.NumberOfEntries <= 0 ) {

                // An empty line array still leaves the frame, the title and both axis titles on
                // the canvas. Only ticks and data are skipped.
                return;
            }
            
            //  If the axes have not been set up for the current data, set them up now ...

            if ( dc.GraphInfo.AxisAreValid == false ) dc.GraphInfo.SetupAxisInfo ();


            //  Draw the ticmarks and associated values on the horizontal axis ...

            Double percent, xValue, xLog10Value, xMinorValue;

            int     i;

            double axisWidth = LowerGraphRight.X - LowerGraphLeft.X;

            // Both values are set before the loop because the minor-tick code reads them. They
            // carry the current major tick's value into its minor ticks.
            xValue      = xLog10Value   = 0;

            // The loop runs majorTics+1 times, so both ends of the axis get a tick.
            for ( i = 0; i <= dc.GraphInfo.XAxisInfo.majorTics; i++ ) {

                if ( dc.GraphInfo.XAxisInfo.axisType == TAxisInfo.TAxisType.linear ) {

                    // Interior ticks step from the minimum, and the last tick uses axisMaximum
                    // exactly. For a minimum of 0, a step of 2.5 and 4 major ticks, the values are
                    // 0, 2.5, 5, 7.5 and then the maximum.
                    xValue  = ( (i < dc.GraphInfo.XAxisInfo.majorTics)  ? dc.GraphInfo.XAxisInfo.axisMinimum + i * dc.GraphInfo.XAxisInfo.axisValuePerMajorTic :
                                                                            dc.GraphInfo.XAxisInfo.axisMaximum );
                }
                else {

                    // On a log axis each major tick is one decade. With axisLog10Minimum at -1 and
                    // 3 major ticks, the values are 0.1, 1 and 10, and then 10 raised to
                    // axisLog10Maximum.
                    xLog10Value = ( ( i < dc.GraphInfo.XAxisInfo.majorTics )  ? dc.GraphInfo.XAxisInfo.axisLog10Minimum + i :
                                                                            dc.GraphInfo.XAxisInfo.axisLog10Maximum );

                    xValue = System.Math.Pow ( 10, xLog10Value );
                }

                // The tick position is passed as a fraction of the axis range and scaled by
                // axisWidth inside DrawMajorTic.
                percent = dc.GraphInfo.XAxisInfo.PercentOfAxisRange ( xValue );

                Point[]     outArray    = null;

                TGraphInfo.DrawMajorTic ( (int) i, (int) dc.GraphInfo.XAxisInfo.majorTics, TAxisInfo.TAxisOrientation.horizontal, 
                                                percent, axisWidth, LowerGraphLeft, LowerGraphRight, 10, ref outArray );

                // outArray is filled by DrawMajorTic. The value label below is anchored at
                // outArray[1], so the array must hold at least two points.
                ConvertPointArrayAndPlaceInCanvas ( outArray, graphWindowPtr.ForegroundColor, dc );


                //  Now calculate the minor ticmarks for the horizontal axis ...

                if ( i < dc.GraphInfo.XAxisInfo.majorTics ) {

                    // Minor ticks fill only the gaps between major ticks. The final major tick, at
                    // the maximum, gets none.
                    for ( int j = 1; j <= dc.GraphInfo.XAxisInfo.minorTics; j++) {

                        if ( dc.GraphInfo.XAxisInfo.axisType == TAxisInfo.TAxisType.linear ) {
                            // Linear minor ticks step up from the current major value. For a major
                            // value of 5 and a minor step of 0.5, they fall at 5.5, 6.0 and so on.
                            xMinorValue = xValue + j * dc.GraphInfo.XAxisInfo.axisValuePerMinorTic;
                        }
                        else {

                            // Log minor ticks add logMinor[j] to the current decade. j runs from 1
                            // to minorTics, so logMinor must have at least minorTics+1 entries.
                            Double      probe   = xLog10Value + TGraphInfo.logMinor[j];
                            xMinorValue         = System.Math.Pow ( 10, probe );
                        }

                        percent         = dc.GraphInfo.XAxisInfo.PercentOfAxisRange ( xMinorValue );

                        Point[]         outArray2   = null;

                        TGraphInfo.DrawMinorTic ( percent, axisWidth, LowerGraphLeft, TAxisInfo.TAxisOrientation.horizontal, ref outArray2 );

                        ConvertPointArrayAndPlaceInCanvas ( outArray2, graphWindowPtr.ForegroundColor, dc );
                    }
                }

                //  Finally, do the text in the horizontal axis ...

                AddValueTextBasedOnOrientation ( dc, TAxisInfo.TAxisOrientation.horizontal, YAxisIntensityFontRef, xValue, dc.GraphInfo.XAxisInfo.numberPrecision, outArray[1], 90  );
            }

            //  Now, draw the ticmarks and associated valued on the vertical axis ...

            Double  axisHeight  = LowerGraphLeft.Y - UpperGraphLeft.Y;
            Double  yValue, yLog10Value, yMinorValue;

            // Linear and logarithmic vertical axes share one loop. The userStrings case draws a
            // tick and a string for each entry. Any other axis type gets no vertical ticks or
            // values.
            switch ( dc.GraphInfo.YAxisInfo.axisType ) {
                
                case TAxisInfo.TAxisType.linear:
                case TAxisInfo.TAxisType.logarithmic:

                    // This mirrors the horizontal loop. The axis length is axisHeight, and it runs
                    // from LowerGraphLeft up to UpperGraphLeft.
                    for ( i = 0, yValue = yLog10Value = 0; i <= dc.GraphInfo.YAxisInfo.majorTics; i++ ) {
                        
                        if ( dc.GraphInfo.YAxisInfo.axisType == TAxisInfo.TAxisType.linear ) {
                            yValue  = ( (i < dc.GraphInfo.YAxisInfo.majorTics)  ? dc.GraphInfo.YAxisInfo.axisMinimum + i * dc.GraphInfo.YAxisInfo.axisValuePerMajorTic :
                                                                           dc.GraphInfo.YAxisInfo.axisMaximum );
                        }
                        else {

                             // This uses the same decade stepping as the x axis, ending at 10
                             // raised to axisLog10Maximum.
                             yLog10Value    = ( ( i < dc.GraphInfo.YAxisInfo.majorTics )  ? dc.GraphInfo.YAxisInfo.axisLog10Minimum + i :
                                                                           dc.GraphInfo.YAxisInfo.axisLog10Maximum );

                            yValue          = System.Math.Pow ( 10, yLog10Value );
                        }

                        percent = dc.GraphInfo.YAxisInfo.PercentOfAxisRange ( yValue );

                        Point[]         outArray    = null;

                        TGraphInfo.DrawMajorTic ( (int) i, (int) dc.GraphInfo.YAxisInfo.majorTics, TAxisInfo.TAxisOrientation.vertical, 
                                                percent, axisHeight, LowerGraphLeft, UpperGraphLeft, 10, ref outArray );

                        ConvertPointArrayAndPlaceInCanvas ( outArray, graphWindowPtr.ForegroundColor, dc );


                        //  Now calculate the minor ticmarks for the vertical axis ...

                        if ( i < dc.GraphInfo.YAxisInfo.majorTics ) {

                            // Minor ticks are placed between major ticks exactly as on the
                            // horizontal axis, measured on axisHeight.
                            for ( int j = 1; j <= dc.GraphInfo.YAxisInfo.minorTics; j++) {

                                if ( dc.GraphInfo.YAxisInfo.axisType == TAxisInfo.TAxisType.linear ) {
                                    yMinorValue = yValue + j * dc.GraphInfo.YAxisInfo.axisValuePerMinorTic;
                                }
                                else {

                                    Double      probe   = yLog10Value + TGraphInfo.logMinor[j];
                                    yMinorValue         = System.Math.Pow ( 10, probe );
                                }

                                percent         = dc.GraphInfo.YAxisInfo.PercentOfAxisRange ( yMinorValue );

                                Point[]         outArray2   = null;

                                TGraphInfo.DrawMinorTic ( percent, axisHeight, LowerGraphLeft, TAxisInfo.TAxisOrientation.vertical, ref outArray2 );

                                ConvertPointArrayAndPlaceInCanvas ( outArray2, graphWindowPtr.ForegroundColor, dc );
                            }
                        }

                        //  Finally, do the text in the vertical axis ...

                        AddValueTextBasedOnOrientation ( dc, TAxisInfo.TAxisOrientation.vertical, YAxisValueFontRef, yValue, dc.GraphInfo.YAxisInfo.numberPrecision, outArray[1], 0);
                    }

                    break;

                //  This is how a LABELED VERTICAL axis will be drawn ...
                
                case TAxisInfo.TAxisType.userStrings:

                    // Each entry in the user tic array gives a position on the axis (strLocation)
                    // and the text shown there (str).
                    TUserAxisInfo           probePtr     =  dc.GraphInfo.YAxisInfo.userAxisInfo;

                    TSimpleArray<TUserTicInfo>  ticArray    = probePtr.info;

                    for ( i = ticArray.FirstIndex; i <= ticArray.LastIndex; i++) {

                        TUserTicInfo    userTic     = ticArray[i];

                        yValue                  = userTic.strLocation;
                        percent                 = dc.GraphInfo.YAxisInfo.PercentOfAxisRange ( yValue );

                        Point[]         outArray    = null;

                        // User-string ticks have no minor ticks. The total passed to DrawMajorTic
                        // is NumberOfTics+1, and the index runs from the array's FirstIndex.
                        TGraphInfo.DrawMajorTic ( (int) i, (int) (probePtr.NumberOfTics+1), TAxisInfo.TAxisOrientation.vertical, 
                                                percent, axisHeight, LowerGraphLeft, UpperGraphLeft, 10, ref outArray );

                        ConvertPointArrayAndPlaceInCanvas ( outArray, graphWindowPtr.ForegroundColor, dc );
                        // The label is the entry's own string, not a formatted number, and it is
                        // anchored at the tick's second point.
                        AddValueTextBasedOnOrientation ( dc, TAxisInfo.TAxisOrientation.vertical, YAxisValueFontRef, userTic.str, outArray[1], 0);
                    }

                    break;
            }

            //  Now collect the points and build the lines

            for ( int lineCount = dc.GraphInfo.LineArray.FirstIndex; lineCount <= dc.GraphInfo.LineArray.LastIndex; lineCount++ ) {

                TLineInfo   line    = dc.GraphInfo.LineArray[lineCount];

                // Lines that report no points are skipped, so no empty polyline is added.
                if ( line.NumberOfPoints <= 0 ) continue;

                Double      X = 0, Y = 0;
                // The array is sized from the line's x values, and it is filled from index 0 by
                // subtracting FirstIndex from each i.
                Point[]     pt      = new Point[line.xValue.NumberOfEntries];

                for ( i = line.xValue.FirstIndex; i <= line.xValue.LastIndex; i++) {

                    line.GetPoint ( (int) i, ref X, ref Y );

                    Double  XPrime      = dc.GraphInfo.XAxisInfo.PercentOfAxisRange ( X );
                    Double  YPrime      = dc.GraphInfo.YAxisInfo.PercentOfAxisRange  ( Y );

                    // Maps each data value into the plot box. Y is subtracted because screen y
                    // grows downward. For x and y fractions of 0.5 and 0.25 in a box 700×400 whose
                    // lower left is (200,500), the point is (550,400).
                    Double  XPixel      = LowerGraphLeft.X + XPrime * axisWidth;
                    Double  YPixel      = LowerGraphLeft.Y - YPrime * axisHeight;

                    pt [i-line.xValue.FirstIndex]     = new Point ( XPixel, YPixel );
                }

                // Every data line is drawn as one polyline in the base object's foreground colour,
                // the same colour as the frame and the ticks.
                ConvertPointArrayAndPlaceInCanvas ( pt, graphWindowPtr.ForegroundColor, dc );
            }
        }

        #endregion              //  internal properties
    }
}
