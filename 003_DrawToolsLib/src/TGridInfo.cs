using System;
using System.Collections;


using System.Windows;
using Utilities;

namespace DrawToolsLib
{
    /// <summary>
    /// Grid spacing and visibility for the drawing surface, with a cached point list that traces
    /// the grid lines.
    /// </summary>
    public class TGridInfo {

        //  ********************
        //  *****  Fields  *****
        //  ********************
        #region    ----- fields -----

        private const Int32             GridInfoVersionValue            = 100;

        private const int               defaultXInterGridSize           = 10;    
        private const int               defaultYInterGridSize           = 10;    
        private const bool              defaultDrawWithInterGridLines   = false; 

        public  const int               minGridSize     = 1;
        /// <summary>
        /// These limits are not applied by the setters here; Input stores whatever it reads.
        /// </summary>
        public  const int               maxGridSize     = 5000;

        //  This is the instance variable that will represent how big the currentGrid is
        //  for subsequent additions, deletions, and movements of objects ...

        private     int                 _xGridSize                      = defaultXInterGridSize;   
        private     int                 _yGridSize                      = defaultYInterGridSize;   

        //  This is how we keep track of the inter-grid intersections that we have been given.
        //  We essentially keep around a copy of the last set of intersection points used and
        //  if we have the same size, we don't recompute the intersection lines on TGraphics
        //  representation.

        //  When a new size is set, this representation is "thrown out" and a new one must
        //  calculate it out.

        private     System.Windows.Point[]  _gridPoints             = null;
        private     double                  _screenWidth            = 0;
        private     double                  _screenHeight           = 0;
        private     bool                    _displayGridLines       = defaultDrawWithInterGridLines;

        private     Int32                   _gridInfoVersion        = GridInfoVersionValue;       
        #endregion  //  fields

        //  ****************************
        //  *****  Initializations *****
        //  ****************************
        #region    ----- initializations -----

        public TGridInfo () {

            Zero ();
        }

        //  This is the copy constructor:

        public TGridInfo ( TGridInfo gi ) {

            // The cached points and screen size are not copied, so the copy rebuilds its points
            // the first time they are asked for.
            GridInfoVersion     = gi.GridInfoVersion;

            XGridSize           = gi.XGridSize;
            YGridSize           = gi.YGridSize;

            DisplayGridLines    = gi.DisplayGridLines;
        }

        public TGridInfo ( Int32 _xGridSize, Int32 _yGridSize )
        {
            Zero ();

            XGridSize           = _xGridSize;
            YGridSize           = _yGridSize;
        }

        public TGridInfo ( Int32 _xGridSize, Int32 _yGridSize, bool _displayGridLines ) {

            Zero ();

            XGridSize           = _xGridSize;
            YGridSize           = _yGridSize;
            DisplayGridLines    = _displayGridLines;
        }

        public TGridInfo ( Int32 _gridInfoVersion, Int32 _xGridSize, Int32 _yGridSize, bool _displayGridLines ) {

            Zero ();

            GridInfoVersion     = _gridInfoVersion;
            
            XGridSize           = _xGridSize;
            YGridSize           = _yGridSize;
            DisplayGridLines    = _displayGridLines;
        }

        #endregion  //  initializations

        //  *******************************
        //  *****  Instance Accessors *****
        //  *******************************
        #region    ----- instance accessors -----

        public Int32    GridInfoVersion {
            get { return _gridInfoVersion; }
            set { _gridInfoVersion = value; }
        }

        //  Whether or not we are drawing the grid lines

        public bool    DisplayGridLines {
            get { return _displayGridLines; }
            set { _displayGridLines = value; }
        }

        //  This is simple enough.

        public Int32    XGridSize {
            get { return _xGridSize; }
            // Changing the size discards the cached points so that the next call to GridPoints
            // rebuilds them.
            set { _xGridSize = value;
                    _gridPoints = null;
                }
        }

        public Int32    YGridSize {
            get { return _yGridSize; }
            set { _yGridSize = value;
                    _gridPoints = null;
                }
        }

        #endregion  //  instance accessors

        //  ***********************
        //  *****  Operations *****
        //  ***********************
        #region    ----- operations -----

        public System.Windows.Point[]  GridPoints ( double _screenWidth, double _screenHeight ) {

            // The points are rebuilt only when there is no cache or the screen size has changed.
            // Callers receive the cached array itself, not a copy.
            if ( _gridPoints == null || this._screenWidth != _screenWidth || this._screenHeight != _screenHeight ) {

                UpdatePointArray ( out _gridPoints, _screenWidth, _screenHeight );

                this._screenWidth   = _screenWidth;
                this._screenHeight  = _screenHeight;
            }

            return _gridPoints;
        }

        //  Return a copy of the current grid info.
        //  This routine is NOT virtual in TGridInfo and therefore descendants of this
        //  class will be able to add additional attributes which will be copied
        //  properly in the appropriate descendant copyOf :-).

        public TGridInfo    CopyOf () {

            //  This is safe servicing because we know exactly where to find this routine...

            return new TGridInfo ( this );
        }

        #endregion  //  operations

        //  *************************
        //  *****  IO Routines  *****
        //  *************************
        #region   ----- io -----

        //  ********************************************
        //  ***** private instance methods        ******
        //  ********************************************
        #region    ----- private instance methods -----

        //  Reset all the values to their defaults

        private void Zero () {

            _gridInfoVersion    = GridInfoVersionValue; 

            XGridSize           = defaultXInterGridSize;
            YGridSize           = defaultYInterGridSize;
            DisplayGridLines    = defaultDrawWithInterGridLines;

            _gridPoints         = null;
        }

        /// <summary>
        /// The write order is version, x size, y size, then a number for the display flag; Input
        /// reads the same four fields in the same order.
        /// </summary>
        public void Output ( ref Utilities.ctostream oStream ) {

            //  Save the current grid info.

            oStream.Output ( GridInfoVersion );

            oStream.Output ( XGridSize );
            oStream.Output ( YGridSize );

            oStream.Output ( ctstr.BoolToNumber ( DisplayGridLines) );
        }

        public void Input ( ref ctistream iStream ) {

            //  Get the InterGrid spacing parameters.

            Int32   probe = 0;
            iStream.Input ( ref probe );

            Int32   probe2 = 0;
            iStream.Input ( ref probe2 );

            Int32   probe3 = 0;
            iStream.Input ( ref probe3 );

            Int32   probe4 = 0;
            iStream.Input ( ref probe4 );


            // The stored version replaces the current one, even if it differs from
            // GridInfoVersionValue.
            GridInfoVersion     = probe;

            XGridSize           = probe2;
            YGridSize           = probe3;

            DisplayGridLines    = ctstr.BoolNumberToBool ( probe4 );
        }

        private void UpdatePointArray ( out System.Windows.Point[] pts, double screenWidth, double screenHeight ) {

            //  This will create an ArrayList containing all the points in the matrix
        
            ArrayList    gridPoints = new System.Collections.ArrayList ();

            Point   o       = new Point (0,0);
            Point   l       = new Point ( screenWidth, 0 );
            Point   ll      = new Point ( 0,screenHeight );
            Point   r       = new Point ( screenWidth,screenHeight );

            // The path first goes round the screen border and returns to the origin.
            int index0      = gridPoints.Add(o);
            int index1      = gridPoints.Add(l);
            int index2      = gridPoints.Add(r);
            int index3      = gridPoints.Add(ll);
            int index4      = gridPoints.Add(o);

            //  This is done 'cause it makes more sense ...

            double  xLength     = screenWidth;
            double  yLength     = screenHeight;

            //  This draws the vertical lines ...

            Point   probeLeftTop     = o;

            // Each pass draws a pair of vertical lines, down one and up the next, so the path
            // snakes across and i steps by twice the grid size. With a size of 10 the lines fall
            // at 10, 20, 30 and so on. The last pair can extend past screenWidth. A size of zero
            // or less draws no vertical lines.
            for ( double i = 0; this.XGridSize > 0 && i <= screenWidth; i += (this.XGridSize * 2) ) {

                Point  p0       = new Point ( probeLeftTop.X + XGridSize, 0 );
                Point  p1       = new Point ( p0.X, yLength );
                Point  p2       = new Point ( p1.X + XGridSize, yLength );
                Point  p3       = new Point ( p2.X, 0 );

                int     lineIndex0  = gridPoints.Add ( p0 );
                int     lineIndex1  = gridPoints.Add ( p1);
                int     lineIndex2  = gridPoints.Add ( p2 );
                int     lineIndex3  = gridPoints.Add ( p3 );

                probeLeftTop            = new Point ( p3.X, 0 );
            }

            // Returns to the origin before the horizontal lines are drawn.
            int     upperRight  = gridPoints.Add ( o );

            probeLeftTop            = o;
                
            // Horizontal lines snake in the same way, stepping by twice YGridSize. A YGridSize of
            // zero or less draws no horizontal lines.
            for ( double i = 0; this.YGridSize > 0 && i <= screenHeight; i += (this.YGridSize * 2) ) {
            
                Point  p0       = new Point ( 0, probeLeftTop.Y + YGridSize );
                Point  p1       = new Point ( xLength, p0.Y );
                Point  p2       = new Point ( xLength, p1.Y + YGridSize );
                Point  p3       = new Point ( 0, p2.Y );

                int     lineIndex0  = gridPoints.Add ( p0 );
                int     lineIndex1  = gridPoints.Add ( p1);
                int     lineIndex2  = gridPoints.Add ( p2 );
                int     lineIndex3  = gridPoints.Add ( p3 );

                probeLeftTop            = new Point ( 0, p3.Y );
            }
        
            //   This is the point array ...

            pts = (Point[]) gridPoints.ToArray(typeof(System.Windows.Point));
        }

        #endregion  //  private instance methods

        #endregion    //  io
    }
}
