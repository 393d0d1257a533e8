using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Utilities;

namespace DrawToolsLib
{
#if STALE_COPY // stale repeat of TObjectTypeEnum; the one built is in Enums.cs
 public enum TObjectTypeEnum
 {
    nilObject,
    basicObject,
    line,  arrowLine, dimensionLine, doubleArrowLine,
    multiLineSegment, pathRadiiLineSegment, polygonLineSegment, polylineLineSegment,
    multiBezierSegment, polybezierBezierSegment,
    rectangle, roundedRectangle, diamond, parallelogram, circle, ellipse,
    textRectangle, radioButtonRectangle,checkBoxRectangle,
    simpleText,
    genericObject,
    //the following test objects cannot be placed on the plane, they are for testing only
    testTBasicObject, testTRectangleObject, testTNodeObject, lastBasicObjectEnum
 }
#endif
 
 // levels of complexity: basic, complex, generic
 public abstract class TBasicObject : DrawingVisual
 {
    // ----------------------------------------------------
    // Ultimate basic data items
    // ----------------------------------------------------
    private TObjectTypeEnum
       objType;     // see above
    private TBasicObjectId
       objId;       //id of object

    // ----------------------------------------------------
    // simple graphical data items
    // ----------------------------------------------------
    protected double
       graphicsActualScale;    // scale factor when last drawn
    protected Point
       graphicsAnchor;         // graphics "x" value on parent canvas
    protected Rect
       graphicsBounds;         // graphics bounds of object
    protected Color
       graphicsForegroundColor;
    protected Color
        graphicsBackgroundColor;
    protected Color
        graphicsHighlightColor;

    protected double
        graphicsLineWidth;
    protected double
        graphicsRotationAngle;
    protected RotateTransform
        lazyRotationTransform = null;

    //-----------------
    //local miscellanea
    //-----------------
    protected TSelected
        selected;
    protected bool
        highlighted;

    protected bool
        editPoints;


    // ----------------------------------------------------
    // MANDATORY VIRTUAL FUNCTIONS
    // ----------------------------------------------------
    public abstract TBasicObject CopyOf();
    public abstract TBasicObject DeepDeepCopyOf();

    //---------------------------
    //HANDLE AND SNAPPOINT ACCESS
    //---------------------------
    public abstract int   HandleCount { get; }
    public abstract Cursor GetHandleCursor(TBasicObject.HitResultsStruct hrs);

    public abstract string ObjectTypeStr();  //if you change a kind of object, you MUST change this too
    public abstract char   ObjectTypeChar(); //and this too, or there will be trouble

    public abstract bool Contains(Point point);
    public abstract Point GetHandle(int handleNumber);
    public abstract bool IntersectsWith(Rect rectangle);
    public abstract TBasicObject.HitResultsStruct MakeHitTest(Point point);
    public abstract bool IsValidHandle(int handle);
    public abstract void MoveHandleTo(Point point, int handleNumber);


    // ----------------------------------------------------
    // CONSTRUCTION / COPY / ASSIGN
    // ----------------------------------------------------

    private void Construct(
            TObjectTypeEnum _objType,
            TBasicObjectId _id,
            Point _anchor,
            double _lineWidth,
            Color _foregroundColor, Color _backgroundColor,
            double _rotationAngle,
            double _actualScale,
            TSelected _selected, bool _editPointsMode,
            Rect _bounds,
            bool _isHighlighted, Color _highlightColor
         )
    {
       this.objType = _objType;
       // The id is copied, so later id changes on the source do not reach this object.
       this.objId = new TBasicObjectId(_id);

       graphicsAnchor = _anchor;
       graphicsLineWidth = _lineWidth;
       graphicsForegroundColor = _foregroundColor;
       graphicsBackgroundColor = _backgroundColor;

       graphicsRotationAngle = _rotationAngle;
       lazyRotationTransform = null;

       graphicsActualScale = _actualScale;

       selected = _selected;
       editPoints = _editPointsMode;
       graphicsBounds = _bounds;

       highlighted = _isHighlighted;
       graphicsHighlightColor = _highlightColor;

       // Each constructor ends by rendering, so a new object is drawn at once. RenderOpen replaces
       // earlier content.
       RefreshDrawing();

    }  //construct

    protected TBasicObject()
    {
       Construct(TObjectTypeEnum.nilObject, TBasicObjectId.nilBasicObjectId,
             geom.nilPoint, 1.0,
             Definitions.defaultForegroundColor, Definitions.defaultBackgroundColor,
             Definitions.defaultRotationAngle, 1.0,
             TSelected.notSelected, false, geom.nilRect,
             false, Definitions.defaultHighlightColor);
    }
    
    
    public TBasicObject(
          TObjectTypeEnum _objType,
          TBasicObjectId _id
          )
    {
       Construct(_objType, _id,
             geom.nilPoint, 1.0,
             Definitions.defaultForegroundColor, Definitions.defaultBackgroundColor,
             Definitions.defaultRotationAngle, 1.0,
             TSelected.notSelected, false, geom.nilRect,
             false, Definitions.defaultHighlightColor);
    }


    public TBasicObject(
          TObjectTypeEnum _objType,
          TBasicObjectId _id,
          Point _anchor,
          double _lineWidth,
          Color _foregroundColor, Color _backgroundColor,
          double _rotationAngle,
          double _actualScale,
          TSelected _selected, bool _editPointsMode,
          Rect _bounds,
          bool _isHighlighted, Color _highlightColor
          )
    {
       // Sets the same fields as Construct. Both must be kept in step when a field is added.
       this.objType = _objType;
       this.objId = new TBasicObjectId(_id);

       this.graphicsAnchor = _anchor;
       this.graphicsLineWidth = _lineWidth;
       this.graphicsForegroundColor = _foregroundColor;
       this.graphicsRotationAngle = _rotationAngle;
       this.lazyRotationTransform = null;
       this.graphicsActualScale = _actualScale;
       this.selected = _selected;
       this.editPoints = _editPointsMode;
       this.graphicsBounds = _bounds;
       this.highlighted = _isHighlighted; this.graphicsHighlightColor = _highlightColor;
       this.graphicsBackgroundColor = _backgroundColor;

       RefreshDrawing();

    }


    /// <summary>
    /// Copies state field by field, with its own copy of the id. The rotation transform is rebuilt
    /// lazily.
    /// </summary>
    public TBasicObject(TBasicObject _object)
    {
       this.objType = _object.ObjectType;
       this.objId = new TBasicObjectId(_object.ObjectId);
       this.graphicsAnchor = _object.Anchor;
       this.graphicsLineWidth = _object.LineWidth;
       this.graphicsForegroundColor = _object.ForegroundColor;
       this.graphicsBackgroundColor = _object.BackgroundColor;
       this.graphicsRotationAngle = _object.RotationAngle;
       this.lazyRotationTransform = null;
       this.graphicsActualScale = _object.ActualScale;
       this.selected = _object.SelectedState;
       this.editPoints = _object.EditPointsMode;
       this.graphicsBounds = _object.Bounds;
       this.highlighted = _object.IsHighlighted;
       this.graphicsHighlightColor = _object.HighlightColor;

       RefreshDrawing();
    }


    /// <summary>
    /// EditPointsMode is not compared, so objects that differ only in that mode count as equal.
    /// </summary>
    public bool IsEqual(TBasicObject bo)
    {
       if (this.ObjectType == bo.ObjectType &&
           this.ObjectId == bo.ObjectId &&
           this.Anchor == bo.Anchor &&
           this.LineWidth == bo.LineWidth &&
           this.ForegroundColor == bo.ForegroundColor &&
           this.BackgroundColor == bo.BackgroundColor &&
           this.RotationAngle == bo.RotationAngle &&

           this.ActualScale == bo.ActualScale &&
           this.SelectedState == bo.SelectedState &&

           this.Bounds == bo.Bounds &&

           this.IsHighlighted == bo.IsHighlighted &&
           this.HighlightColor == bo.HighlightColor
           )
         return true;
       else
         return false;

    }



 // ----------------------------------------------------
 // properties and support functions of them
 // ----------------------------------------------------

    protected double ActualLineWidth
    {
       get
       {
           // A scale of zero or less is treated as no scaling. For example width 2 at scale 1.5
           // gives 3.0.
           double result = graphicsActualScale <= 0.0 ? graphicsLineWidth : graphicsLineWidth * graphicsActualScale;
           return result;
       }
    }

    public double ActualScale
    {
       get 
       { 
           return graphicsActualScale;
       }
       set 
       {
           graphicsActualScale = value;
           this.RefreshDrawing();
       }
    }


    public Point Anchor
    {
       get
       { return graphicsAnchor; }

       set
       {
          graphicsAnchor = value;
          // Moving the anchor makes the cached bounds stale, so they are reset to be rebuilt on
          // the next read.
          Bounds = geom.nilRect;
          this.RefreshDrawing();
       }
    }

    public Rect Bounds
    {
        get
        {
                // Bounds are computed lazily. A nil value marks them stale, and the next read
                // rebuilds them through ValueOfBounds.
                if (this.BoundsIsNil)
                    graphicsBounds = ValueOfBounds();
                return graphicsBounds;
        }

        set
        {
            graphicsBounds = value;
            // Setting nil only marks the bounds stale and skips the redraw. A real value triggers
            // a redraw.
            if(value != geom.nilRect) 
                this.RefreshDrawing();
        }
    }

    public double Area
    {
       get
       {
          Rect bb = this.Bounds;
          double result = geom.Area(bb);
          return result;
       }
    }

    public Boolean BoundsIsNil
    {
       get
       {
           Boolean result = geom.IsNil(graphicsBounds);
           return result;
       }
    }

    public Color HighlightColor
    {
        get { return graphicsHighlightColor; }

        set
        {
            graphicsHighlightColor = value;
            this.RefreshDrawing();
        }
    }

    public TBasicObjectId ObjectId
    {
        get { return this.objId; }
        set { this.objId = value; }
    }


    public bool IsHighlighted
    {
        get
        { return highlighted; }
        set
        {
            highlighted = value;
            this.RefreshDrawing();
        }
    }
    

    public double LineWidth  // can be set to 0.0
    {
        get 
        { 
            return graphicsLineWidth;
        }

        set 
        {
            graphicsLineWidth = value;
            this.RefreshDrawing();
        }
    }


    public Color ForegroundColor
    {
        get
        { 
           return graphicsForegroundColor; 
        }

        set
        {
            graphicsForegroundColor = value;
            this.RefreshDrawing();
        }
    }


    public Color BackgroundColor
    {
        get
        {
           return graphicsBackgroundColor; 
        }

        set
        {
           graphicsBackgroundColor = value;
           this.RefreshDrawing();
        }
    }


    public double RotationAngle   // angle in degrees
    {
       get 
       { return graphicsRotationAngle; }

       set
       {
          graphicsRotationAngle = value;
          // The cached rotation transform is dropped so RotationAngleTransform builds a new one at
          // the new angle.
          lazyRotationTransform = null;
          this.RefreshDrawing();
       }
    }


    public RotateTransform RotationAngleTransform
    {
       get
       {
          if (lazyRotationTransform == null)
             lazyRotationTransform = new RotateTransform(RotationAngle);
          return lazyRotationTransform;
       }
    }


    public bool EditPointsMode
    {
        get
        {
           return editPoints;
        }
        set
        {
            editPoints = value;
            this.RefreshDrawing();
        }
    }


    public TSelected SelectedState
    {
       get
       {
          return selected;
       }
       set
       {
          selected = value;
          RefreshDrawing();
       }
    }

    public Boolean IsSelected
    {
        get
        {
           return SelectedState!=TSelected.notSelected;
        }
    }

    protected double LineHitTestWidth // for things like poly line
    {
        get
        {
            // Thin lines still get a hit band at least 8 units wide, so they can be clicked.
            double r = Math.Max(8.0, this.ActualLineWidth);
            return r;
        }
    }



    public TObjectTypeEnum ObjectType
    {
        get { return this.objType; }
        set { this.objType = value; }
    }



    // ----------------------------------------------------
    // COMMON FUNCTIONS
    // ----------------------------------------------------

    public void SetAnchor(double x, double y)
    {
       Anchor = new Point(x, y);
       Bounds = geom.nilRect;
    }

    public void MoveAnchor(
          double deltaX,
          double deltaY
          )
    {
       double x = Anchor.X + deltaX;
       double y = Anchor.Y + deltaY;
       this.Anchor = new Point(x, y);
       Bounds = geom.nilRect;
    }

    public void SetBoundsAndAnchor(Rect _bounds)
    {
       graphicsBounds = _bounds;
       // The anchor is kept at the centre of the bounds, or nil when the bounds are nil. The field
       // is written directly so Bounds is not reset on the way.
       graphicsAnchor = BoundsIsNil ? geom.nilPoint : geom.CentreOf(_bounds);
       RefreshDrawing();
    }

    public static void ResetBounds(TBasicObject _obj)
    {
       _obj.Bounds = geom.nilRect;
    }

    public virtual void ResetBounds() // some objects like text with size measured need specialisation
    {
       ResetBounds(this);
    }


    public void SetBoundsWithConstOverride(BitmapImage bmp)
    {
       double w = bmp.Width;
       double h = bmp.Height;
       double x = this.Anchor.X - w / 2.0;
       double y = this.Anchor.Y - h / 2.0;
       Rect r = new Rect(x, y, w, h);
       this.Bounds = r;
    }

    public void SetHighlightColour(
          byte r,
          byte g,
          byte b
          )
    {
       HighlightColor = Color.FromRgb(r,g,b);
    }


    public virtual void SetScale(double _scale)  //only really needed for things like text strings
    {
      ActualScale = _scale; 
      ResetBounds();
    }

    public virtual void UpdateConnectionLocations(TBasicObjects objects)
    {
    
    }

    public virtual bool UsesFontStore() { return false; }

    public virtual void SetFont(int index)
    {
       ResetBounds();
       RefreshDrawing();
    }

    public virtual void UpdateFontStore(TFontStore fs)
    {
       ResetBounds();
    }

    public virtual TFontStoreReference GetFontStoreRef() { return null; }

    public virtual void SetFontStoreRef(TFontStoreReference fsr) { ResetBounds();  }

    public virtual void ReplaceFontStore(TFontStore newFontStore) { ; }

    // ----------------------------------------------------
    // HANDLE OPERATIONS, includes hit tests
    // ----------------------------------------------------
    public int FirstHandleNumber { get { return 1; } }
    public int LastHandleNumber { get { return HandleCount; } }


    public double HandleRectangleSize()
    {
       double size;
 
       // Handles are at least 6 units wide and grow to 1.1 times the scaled line width. For
       // example a line width of 10 gives 11.
       size = Math.Max(6.0, this.ActualLineWidth * 1.1);
       return size;
    }

    public Rect MakeHandleRectangle(Point point)
    {
       double size;

       size = HandleRectangleSize();
       return new Rect(point.X - size / 2.0, point.Y - size / 2.0, size, size);
    }

    public Rect GetHandleRectangle(int handleNumber)
    {
       return MakeHandleRectangle(GetHandle(handleNumber));
    }


    //--------
    // SCALING
    // -------
    public virtual bool IsScalable()
    {
       return false;
    }

    // -------------------
    // EDIT POINTS SUPPORT
    // -------------------
    public virtual bool CanEditPoints
    {
       get { return false; }  //overridden when can edit points
    }

    // -----------
    // BOUNDS SUPP
    // -----------
    public virtual Rect ValueOfBounds()
    {
       return geom.nilRect;  //overridden to be something
    }


    public virtual void BoundingBoxOf(ref Rect bb)
    {
       bb = this.Bounds;
    }

    public virtual double BoundingBoxArea()
    {
       Rect bb = Bounds;
       double a = bb.Width * bb.Height;
       // Dividing by the scale gives the area back in unscaled units. A scale of zero or less
       // leaves the area as it is.
       double result = ActualScale <= 0.0 ? a : a / ActualScale; 
       return result;
    }


    public virtual void AnchorFromBoundingBox(Rect bb, out Point anchor)
    {
       double x = (bb.Left + bb.Right) / 2.0;
       double y = (bb.Top + bb.Bottom) / 2.0;
       Point result = new Point(x, y);
       anchor = result;
    }


    // -------------------
    // SUPPORT for id issues
    // ------------------

    public static void AddObjectIdDelta(TBasicObject bo, int delta, int minId)
    {
       // Ids equal to minId are shifted too, not only larger ones.
       if (bo.ObjectId.Id >= minId) //not less, greater of equal
       {
          bo.ObjectId.Id += delta;
       }
    }

    public virtual void AddObjectIdDelta(int delta, int minId)
    {
       AddObjectIdDelta(this, delta, minId);
    }

    public virtual void ViewObjectIds(ref TSimpleArray<int> ids)
    {
       ids.Add(this.ObjectId.Id);   //TBasicObject case
    }


    // ---------------------
    // SUPPORT FOR HITTESTS
    // ---------------------

    public static TBasicObject.HitResultsStruct MakeHitHandleResults(TBasicObject ho, int h1)
    {
       double side = ho.HandleRectangleSize(); double area = side * side;
       return new TBasicObject.HitResultsStruct(TBasicObject.HitTestEnum.HitOnHandle, ho, h1, 0, area);
    }

    public static TBasicObject.HitResultsStruct MakeHitAdornmentResults(TBasicObject ho, int h1, double area)
    {   
       return new TBasicObject.HitResultsStruct(TBasicObject.HitTestEnum.HitOnAdornment, ho, h1, 0, area);
    }

    public static TBasicObject.HitResultsStruct MakeHitObjectResults(TBasicObject ho, double area)
    {
       return new TBasicObject.HitResultsStruct(TBasicObject.HitTestEnum.HitOnObject, ho, 0, 0, area);
    }

    public static TBasicObject.HitResultsStruct MakeHitObjectResults(TBasicObject ho, int h1, int h2, double area)
    {
       return new TBasicObject.HitResultsStruct(TBasicObject.HitTestEnum.HitOnObject, ho, h1, h2, area);
    }

    public static TBasicObject.HitResultsStruct MakeNoHitResults()
    {
       return new TBasicObject.HitResultsStruct(TBasicObject.HitTestEnum.NoHit, null, 0, 0, 0.0);
    }

    public static TBasicObject.HitResultsStruct MakeHitResults(TBasicObject.HitTestEnum he, TBasicObject ho, int h1, int h2, double area)
    {
       return new TBasicObject.HitResultsStruct(he,ho, h1, h2, area);
    }



    public struct HitResultsStruct
    {
       public TBasicObject.HitTestEnum
           hitResult;
       public TBasicObject
           hitObject;   // default to be null obviously
       public int
           handle1;
       public int handle2;
       public double
           hitObjectArea;// canvas ranks behind multiselect by area

       public HitResultsStruct(TBasicObject.HitResultsStruct _hrs)
       {
          hitResult = _hrs.hitResult;
          hitObject = _hrs.hitObject;
          handle1 = _hrs.handle1;
          handle2 = _hrs.handle2;
          hitObjectArea = _hrs.hitObjectArea;
       }

       public HitResultsStruct(
             TBasicObject.HitTestEnum _hitResult, TBasicObject _hitObject, int _handle1, int _handle2, double _hitObjectArea)
       {
          hitResult = _hitResult;
          hitObject = _hitObject;
          handle1 = _handle1;
          handle2 = _handle2;
          hitObjectArea = _hitObjectArea;
       }

       private void Set(
             TBasicObject.HitTestEnum _hitResult,
             TBasicObject _hitObject,
             int _handle1, int _handle2, 
             double _hitObjectArea)
       {
          hitResult = _hitResult;
          hitObject = _hitObject;
          handle1 = _handle1;
          handle2 = _handle2;
          hitObjectArea = _hitObjectArea;
       }

       public Boolean IsHitOnObject()
       {
          return hitResult == TBasicObject.HitTestEnum.HitOnObject;
       }

       public Boolean IsHitOnHandle()
       {
          return hitResult == TBasicObject.HitTestEnum.HitOnHandle;
       }

       public Boolean IsHitOnAdornment()
       {
          return hitResult == TBasicObject.HitTestEnum.HitOnAdornment;
       }

       public Boolean IsHitOnObjectOrHandle()
       {
          return IsHitOnObject() || IsHitOnHandle();
       }

       public Boolean IsHit()
       {
          return IsHitOnObject() || IsHitOnHandle() || IsHitOnAdornment();
       }


    } // HitResultsStruct


    public enum HitTestEnum
    {
       NoHit,
       HitOnObject,
       HitOnHandle,
       HitOnAdornment
    }




    public virtual void IsNear(Point point, out TNearResults nearResults)
    {
       TNearType nt = TNearType.NotNear;

       Rect bb = this.Bounds;
       // Inside the bounds always counts as a hit on the object, even when unselected, so a drag
       // there moves the object.
       if (bb.Contains(point)) // mouse is inside object
       {
          // success, this means that a pointer drag will cause an object move
          nt = TNearType.NearObject;
       }
       // only process adornment tests if object is selected, with an easy test for rejection
       else if (this.IsSelected &&
                !(point.X < bb.Left - 4.0) &&
                !(point.Y < bb.Top - 4.0) &&
                !(point.X > bb.Right + 4.0) &&
                !(point.Y > bb.Bottom + 4.0))
       {
          double left = bb.Left;
          double right = bb.Right;
          double top = bb.Top;
          double bottom = bb.Bottom;


          // Boundary resizing
          if (point.X <= left)
          {
             if (point.Y <= top)
                nt = TNearType.NearUpperLeft;
             else if (point.Y >= bottom)
                nt = TNearType.NearLowerLeft;
             else
                nt = TNearType.NearLeftSide;
          }
          else if (point.X >= right)
          {
             if (point.Y <= top)
                nt = TNearType.NearUpperRight;
             else if (point.Y >= bottom)
                nt = TNearType.NearLowerRight;
             else
                nt = TNearType.NearRightSide;
          }
          else  // middle region
          {
             if (point.Y <= top)
                nt = TNearType.NearTop;
             else if (point.Y >= bottom)
                nt = TNearType.NearBottom;
          }
       }

       nearResults = new TNearResults();
       if (nt == TNearType.NotNear)
          nearResults.Set(TNearType.NotNear, null, null);
       else
          nearResults.Set(nt, this, null);
    }

    public Boolean IsNear2(Point point)  //copy of 1 with boolean ret
    {
       TNearResults nearResults = new TNearResults();
       this.IsNear(point, out nearResults);
       if (nearResults.testResult == TNearType.NotNear)
          return false;
       else
          return true;
    }


    // -------------------
    // adding points during creation
    // ------------------
    public virtual void AddAt(Point newPoint, int beforeHandle)
    {
    }

    // ----------------------------------------------------
    // SUPPORT FUNCTIONS FOR POINTER-DRIVEN DRAGS ON OBJECTS/HANDLES
    // ----------------------------------------------------

    public static void DrawFirstSelectorRectangle(DrawingContext dc, Rect r)
    {
       dc.DrawRectangle(null, new Pen(Brushes.White, 1.0), r);
       // A white solid pass under a black dashed pass keeps the selector visible on both light and
       // dark backgrounds.
       DashStyle ds = new DashStyle(); ds.Dashes.Add(4.0);
       Pen p = new Pen(Brushes.Black, 1.0); p.DashStyle = ds;
       dc.DrawRectangle(null, p, r);
    }

    //-------------------- DRAG BEGIN
    public virtual void PointerDrawBegin(
          TPointerContextData inputContext,
          Point point
          )
    {
       // Drag state lives in shared global data, so only one drag can be in progress at a time and
       // it is cleared here first.
       globals.globalMoveData.SetToNil();

       //Some information have to be remembered, a little of it is redundant
       globals.globalMoveData.context = inputContext;
       globals.globalMoveData.newPoint = point;
       // The starting rectangle is the bounds of the object found by the near test, so
       // context.nearResults must already hold a non-null nearObject.
       globals.globalMoveData.newRect = globals.globalMoveData.context.nearResults.nearObject.Bounds;

       // This is the first draw
       DrawFirstSelectorRectangle(globals.globalMoveData.context.dragDC,
             globals.globalMoveData.newRect);

    }

    // -------------------- INTERMEDIATE DRAWS AS POINTER MOVES ON DRAG
    public virtual void PointerDrawTo(
          Point p
          )
    {
        if (globals.globalMoveData.context.nearResults.testResult == TNearType.NotNear) return; 

        TBaseObject bo = globals.globalMoveData.context.drawingCanvas.BaseObject;
        Pen p1 = new Pen(Definitions.defaultSelectorBrush, 1.0 * bo.ActualScale);
        // Move deltas are taken from the previous pointer position, not the drag start, because
        // newPoint is updated on every step.
        double deltaX = p.X - globals.globalMoveData.newPoint.X;
        double deltaY = p.Y - globals.globalMoveData.newPoint.Y;

       // Erase previous rectangle
       globals.globalMoveData.context.dragDC.DrawRectangle(null,
          p1, globals.globalMoveData.newRect);

       // Now determine new nonzero rectangle to draw
       // Compute new rectangle based on test results and distance from start point
       double left = globals.globalMoveData.newRect.Left;
       double top = globals.globalMoveData.newRect.Top;
       double right = globals.globalMoveData.newRect.Right;
       double bottom = globals.globalMoveData.newRect.Bottom;

       switch (globals.globalMoveData.context.nearResults.testResult)
       {
          default:
              Definitions.ReportInternalError(TInternalErrorCode.IE_TBasicObject_PointerDrawTo_MissingCase,
                    (int)globals.globalMoveData.context.nearResults.testResult);
              break;

          case TNearType.NearObject:    // Drag and drop operation
          case TNearType.NearNode:
             left += deltaX;
             top += deltaY;
             right += deltaX;
             bottom += deltaY;
             break;

          case TNearType.NearUpperLeft:
             left = p.X; top = p.Y;
             break;

          case TNearType.NearUpperRight:
             right = p.X; top = p.Y;
             break;

          case TNearType.NearLowerRight:
             right = p.X; bottom = p.Y;
             break;

          case TNearType.NearLowerLeft:
             left = p.X; bottom = p.Y;
             break;

          case TNearType.NearTop:
             top = p.Y;
             break;

          case TNearType.NearBottom:
             bottom = p.Y;
             break;

          case TNearType.NearLeftSide:
             left = p.X;
             break;

          case TNearType.NearRightSide:
             right = p.X;
             break;

       } // switch context.nearResults.testResult

       // Building from two corners lets the rectangle flip when a side is dragged past the
       // opposite one; PointerDrawEnd normalizes it.
       globals.globalMoveData.newRect = new Rect(new Point(left, top), new Point(right, bottom));
       globals.globalMoveData.newPoint = p;

       // Draw new rectangle
       globals.globalMoveData.context.dragDC.DrawRectangle(null,
          p1, globals.globalMoveData.newRect);

    }



    // -------------------- DRAG END
    public virtual void PointerDrawEnd(Point point, out bool objectHasChanged, out TBasicObject newObject)
    {
       objectHasChanged = false; newObject = null;

       //Erase most recent rectangle - but not if there was no hit on the object we clicked on
       if (globals.globalMoveData.context.nearResults.testResult == TNearType.NotNear) return; 

       Point newAnchor;
       TBasicObject bobj;
       TBaseObject bo = globals.globalMoveData.context.drawingCanvas.BaseObject;
       Pen p = new Pen(Definitions.defaultSelectorBrush, 1.0 * bo.ActualScale);

        
       globals.globalMoveData.context.dragDC.DrawRectangle(null,
             p, globals.globalMoveData.newRect);


       switch (globals.globalMoveData.context.nearResults.testResult)
       {
          default:
             Definitions.ReportInternalError(TInternalErrorCode.IE_TBasicObject_PointerDrawEnd_MissingCase,
                   (int)globals.globalMoveData.context.nearResults.testResult);
             return;

          case TNearType.NearObject: // Drag and drop operation
          case TNearType.NearNode:
             // create an exact copy of the object to be moved
             AnchorFromBoundingBox(globals.globalMoveData.newRect, out newAnchor);
             geom.SetToGrid(ref newAnchor, globals.globalDrawToolState.XGridSize, globals.globalDrawToolState.YGridSize);

             //if it hasn't gone anywhere, exit and signal no change
             Point a = globals.globalMoveData.context.nearResults.nearObject.Anchor;
             // Moves within one grid cell of the old anchor, per axis, count as no move, so no
             // copy is made and newObject stays null.
             objectHasChanged = !geom.TolerablyEqual(a, newAnchor, (double)globals.globalDrawToolState.XGridSize, (double)globals.globalDrawToolState.YGridSize);
             if (!objectHasChanged)
                return;

             // The move is applied to a copy and handed back through newObject, so the caller
             // decides whether to replace the original.
             bobj = globals.globalMoveData.context.nearResults.nearObject.CopyOf();

             // use move function
             bobj.MoveTo(newAnchor);
             break;

          case TNearType.NearUpperLeft:
          case TNearType.NearUpperRight:
          case TNearType.NearLowerRight:
          case TNearType.NearLowerLeft:
          case TNearType.NearTop:
          case TNearType.NearBottom:
          case TNearType.NearLeftSide:
          case TNearType.NearRightSide:
             Rect a2 = globals.globalMoveData.context.nearResults.nearObject.Bounds;
             // Normalizing first turns a rectangle dragged past its opposite edge back into
             // positive width and height, before it is snapped to the grid.
             Rect h = globals.globalMoveData.newRect; geom.Normalize(ref h);
             geom.SetToGrid(ref h, globals.globalDrawToolState.XGridSize, globals.globalDrawToolState.YGridSize);
             // A rectangle that snaps down to a single point cannot be resized to, so the drag is
             // dropped with no change reported.
             if (h.TopLeft == h.BottomRight) return; //adjust didn't work

             objectHasChanged = !geom.TolerablyEqual(a2, h, (double)globals.globalDrawToolState.XGridSize, (double)globals.globalDrawToolState.YGridSize);
             if (!objectHasChanged)
                return;
             bobj = globals.globalMoveData.context.nearResults.nearObject.CopyOf();

             // Bounds are set before Anchor is recomputed from them, and Resize gets the old and
             // new bounds so subclasses can rescale their own geometry.
             bobj.Bounds = h;
             AnchorFromBoundingBox(h, out newAnchor);
             bobj.Anchor = newAnchor;

             bobj.Resize(a2, h);

             break;


       }// switch

       // When a case returns early, bobj is never reached, so only cases that build a copy get
       // here.
       bobj.Draw(globals.globalMoveData.context.dragDC);

       // copy of original object
       newObject = bobj;
    }

    public virtual void InvokeUpdateDialog(DrawingCanvas dc, ref TBasicObject newObj)
    {
    }


    // ------ output functions
    public void OutputTBasicObject(ref ctostream oStream)
    {
       // The field order here must match InputWithoutObjectType for the current file version:
       // type, id, anchor, line width, scale, foreground, background, rotation, selection, bounds.
       // The trailing space marks the end of the base part.
       Definitions.OutputTypeAndTypeString(ObjectType, ref oStream);
       ObjectId.Output(ref oStream);
       oStream.Output(Anchor);
       oStream.Output(LineWidth);
       oStream.Output(ActualScale);
       COLORREF_T cr = new COLORREF_T(this.ForegroundColor);
       cr.Output(ref oStream);
       COLORREF_T cr1 = new COLORREF_T(this.BackgroundColor);
       cr1.Output(ref oStream);
       oStream.Output(RotationAngle);
       Definitions.Output(SelectedState, ref oStream);
       oStream.Output(Bounds);
       oStream.OutputWithNoSpace(' '); // marker
    }

    public virtual void Output(ref ctostream oStream)
    {
       // Every concrete shape must override Output. Reaching this base version throws.
       Exception e = new InvalidInheritanceLevelCall("TBasicObject");
       throw e;
    }


    // ------ input functions
    public void InputWithoutObjectType(ref ctistream iStream, TObjectTypeEnum _objectType)  // does the work of loading base class when we know the type
    {
       TBasicObjectId id = new TBasicObjectId(); Point p = new Point(); COLORREF_T cr = new COLORREF_T(), cr1 = new COLORREF_T();
       id.Input(ref iStream);
       iStream.Input(ref p);

       /////////////
       //UNSCALING
       ////////////
       double lineWidth = 0.0; double actualScale = 0.0; Double rotationAngle = 0.0; TSelected selectedState; Rect bounds = new Rect(); int mappedLw = 0;
       // Files before version 300 pack line width and scale into one integer: the remainder by
       // 1000 is the width, the quotient is the scale in percent. For example 2150 gives width 150
       // and scale 2 / 100 = 0.02, and 3 gives width 3 with scale 100 / 100 = 1.0.
       Boolean isBeforeVersion300 = globals.currentInputFileVersion < 300;
       if (isBeforeVersion300)
       {
           iStream.Input(ref mappedLw);
           if (mappedLw < 1000)
           {
               lineWidth = mappedLw;
               actualScale = 100;
           }
           else
           {
               lineWidth = mappedLw % 1000;//modulo gives remainder of division
               // Integer division on int mappedLw truncates before the value is widened to double,
               // so the scale keeps only whole percent steps.
               actualScale = mappedLw / 1000;
           }
           actualScale = actualScale / 100;
       }
       else//new method->just saves both
       {
               iStream.Input(ref lineWidth);
               iStream.Input(ref actualScale);
       }

       UInt32 ucr = 0;
       // Files before version 300 hold only a packed foreground colour with no alpha and no
       // background, so alpha is forced opaque and the background takes the default.
       if (isBeforeVersion300)
       {
           iStream.Input(ref ucr);
           cr = new COLORREF_T(ucr);
           cr.Alpha =(byte) 255;
           cr1 = new COLORREF_T(Definitions.defaultBackgroundColor);
       }
       else
       {
           cr.Input(ref iStream);
           cr1.Input(ref iStream);
       }
       Color colourf = cr.ColorValue;
       Color colourb = cr1.ColorValue;

        //////////
       if (isBeforeVersion300) { rotationAngle = 0; }
       else iStream.Input(ref rotationAngle);
       //--------------------

       Definitions.Input(out selectedState, ref iStream);
       iStream.Input(ref bounds);

       // Construct runs last so that the type, id and every field read from the stream are set
       // together and the drawing is refreshed once. Edit-points mode and highlight are not stored
       // in the file and always load as off with the default highlight colour.
       Construct(_objectType, id, p, lineWidth, colourf, colourb, rotationAngle, actualScale,
             selectedState, false, bounds, false, Definitions.defaultHighlightColor);
    }

    public virtual void Input(ref ctistream iStream)   // include ObjectType for base objects
    {
       InputWithoutObjectType(ref iStream, this.ObjectType);
    }


    //--------------------------------
    //CREEP MODE SUPPORT
    //-------------------------------
    public static void AddDelta(TBasicObject obj, double dx, double dy)
    {
       obj.MoveAnchor(dx, dy);
    }

    public virtual void AddDelta(double dx, double dy)
    {
       AddDelta(this, dx, dy);
    }


    //--------------------
    // MOVING FUNCTION
    //--------------------
    public static void MoveTo(TBasicObject obj, Point newAnchor)
    {
       Double dx = newAnchor.X - obj.Anchor.X;
       Double dy = newAnchor.Y - obj.Anchor.Y;
       obj.Anchor = newAnchor;
       if (!geom.IsNil(obj.Bounds))
       {
          // Bounds returns a Rect struct by value, so Offset changes only a temporary copy. The
          // anchor change has already reset the bounds to nil, so this branch is not reached.
          obj.Bounds.Offset(dx, dy);
       }
    }

    public virtual void MoveTo(Point newAnchor)
    {
       MoveTo(this, newAnchor);
    }


    //--------------------
    // NORMALIZE RECTANGLE  WHEN ADJUST CAN INVOLVE FLIPPING
    //--------------------
    public virtual void NormalizeRect()
    {
    }



    //--------
    // RESIZING 
    //-------
    public double ScaleValue(double value)
    {
       // A scale of zero or less leaves the value unchanged. This call also marks the bounds
       // stale.
       double result = ActualScale <= 0.0 ? value : value / ActualScale;
       ResetBounds();
       return result;
    }


    public virtual void Resize(Rect oldBounds, Rect newBounds)
    {
       ResetBounds();
    }

    //--------
    // ROTATION
    //--------

    public void Rotate(
          Point origin,
          double sinAngle,
          double cosAngle
          )
    {
       Point n = this.Anchor;
       geom.Rotate(ref n, origin, sinAngle, cosAngle);
       this.Anchor = n;
       ResetBounds();
    }

    public virtual void RotateAndScale(
          Point origin, double deltaAngleInDegrees, double newScale,
          TRotateAdornments rotateAdornments)
    {
    
       // Rotating or scaling around a point other than the anchor moves the anchor. Around the
       // anchor itself, only the scale changes and the delta angle is not applied.
       Boolean result = !origin.Equals(this.Anchor);
       if (result)
       {   // overridden by multi point objects
           Point anchorNew = this.Anchor;
           Point newanchorNew = anchorNew;  //now rotate around
           geom.Rotate(ref newanchorNew, origin, deltaAngleInDegrees);
           //now scale about the centre of rotation to decrease effects of combination of rotation and scaling
           double actualScale = newScale / 1.0;
           geom.Scale(ref newanchorNew, origin, actualScale);
           this.Anchor = newanchorNew;
           
       }
       else
       {
           this.ActualScale = newScale;
       }
       // Bounds are rebuilt lazily from the new anchor and scale rather than being rotated
       // directly.
       ResetBounds(); // rotates bounds effectively
    }


    //----------
    // DRAWINMG
    //-------------

    public virtual void Draw(DrawingContext drawingContext)
    {
       // Handles are drawn only in the isSelected state. Other non-notSelected states still count
       // as selected for IsSelected but draw no handles.
       if (SelectedState == TSelected.isSelected)
       {
           DrawTracker(drawingContext);
       }
    }

    public virtual void DrawTracker(DrawingContext drawingContext)
    {
       // Handles are numbered from 1 to HandleCount, which matches FirstHandleNumber and
       // LastHandleNumber.
       for (int i = 1; i <= HandleCount; i++)       //HandleCount function is pure virtual; thus here it is fine
          DrawTrackerHandle(drawingContext, GetHandleRectangle(i));
    }

    private static void DrawTrackerHandle(DrawingContext drawingContext, Rect rectangle)
    {
       drawingContext.DrawRectangle(Definitions.handleBrush1, null, rectangle);
       // Three nested fills: the full square, then 6/8 of it, then half of it, each centred. For
       // example a 8-unit handle gives layers of 8, 6 and 4.
       drawingContext.DrawRectangle(Definitions.handleBrush2, null,
             new Rect(rectangle.Left + rectangle.Width / 8.0, rectangle.Top + rectangle.Height / 8.0,
                      rectangle.Width * 6.0 / 8.0, rectangle.Height * 6.0 / 8.0));
       drawingContext.DrawRectangle(Definitions.handleBrush3, null,
             new Rect(rectangle.Left + rectangle.Width / 4.0, rectangle.Top + rectangle.Height / 4.0,
                      rectangle.Width / 2.0, rectangle.Height / 2.0));
    }

    public static void DrawTrackerSmallCircle(DrawingContext drawingContext, Rect rectangle)
    {
        Point centre = geom.CentreOf(rectangle);
        double outerRadius = rectangle.Width / 2.0;
        double innerRadius = outerRadius * 6.0 / 8.0;

        drawingContext.DrawEllipse(Definitions.defaultTrackerCircleBrush, null, centre, outerRadius, outerRadius);
        drawingContext.DrawEllipse(Definitions.defaultTrackerCircleCentreBrush, null, centre, innerRadius, innerRadius);
    }

    public static void DrawTrackerSmallRectangle(DrawingContext drawingContext, Rect rectangle)
    {
       Rect r = geom.Scale(rectangle, 0.75);

       drawingContext.DrawRectangle(Definitions.defaultSelectorBrush, null, r);
    }

    public virtual bool DrawAnchorSelector(DrawingContext dc)
    {
        Rect r = new Rect(this.Anchor.X - 2, this.Anchor.Y - 2, 4, 4);
        dc.DrawRectangle(Definitions.defaultSelectorBrush, null, r);
       return true;
    }

    public static bool DrawBoundsSelector(TBasicObject bo, TDrawBoundsType bt, DrawingContext dc)
    {
       if (bt == TDrawBoundsType.noDrawBounds)
          return true;


        Rect p = bo.Bounds;

       //now four main ones
       double side = bo.HandleRectangleSize();
       Rect pts1;
       Rect pts2;
       Rect pts3;
       Rect pts4;

       // Corner markers sit just outside the bounds, one side-length beyond each corner, so they
       // do not cover the shape.
       pts1 = new Rect(p.X - side, p.Y - side, side, side);
       pts2 = new Rect(p.X + p.Width, p.Y - side, side, side);
       pts3 = new Rect(p.X - side, p.Y + p.Height, side, side);
       pts4 = new Rect(p.X + p.Width, p.Y + p.Height, side, side);

       TBasicObject.DrawTrackerSmallRectangle(dc, pts1);
       TBasicObject.DrawTrackerSmallRectangle(dc, pts2);
       TBasicObject.DrawTrackerSmallRectangle(dc, pts3);
       TBasicObject.DrawTrackerSmallRectangle(dc, pts4);


       if (bt == TDrawBoundsType.cornersAndSides)
       {

          double midX = (p.Right + p.Left) / 2.0;
          double midY = (p.Top + p.Bottom) / 2.0;

          Rect pts5;
          pts5 = new Rect(p.Left - side, midY - side, side, side);
          Rect pts6;
          pts6 = new Rect(p.Right, midY - side, side, side);
          Rect pts7;
          pts7 = new Rect(midX - side, p.Top - side, side, side);
          Rect pts8;
          pts8 = new Rect(midX - side, p.Bottom, side, side);
          TBasicObject.DrawTrackerSmallRectangle(dc, pts5);
          TBasicObject.DrawTrackerSmallRectangle(dc, pts6);
          TBasicObject.DrawTrackerSmallRectangle(dc, pts7);
          TBasicObject.DrawTrackerSmallRectangle(dc, pts8);

       }

       return true;
    }

    public virtual Boolean DrawBoundsSelector(TDrawBoundsType bt, DrawingContext dc)
    {
       Boolean result = TBasicObject.DrawBoundsSelector(this, bt, dc);
       return result;
       
    }

    //-------------
    // FORMAT PROXIES FOR COMMON ELEMENTS
    //------------
    private static string FromDouble( double d )
    {
       float f = (float)d;
       // The value is narrowed to float and written with invariant culture, so the decimal
       // separator does not depend on the user's locale.
       return f.ToString(
              "F",
              System.Globalization.CultureInfo.InvariantCulture);
    }

    private static string FromColor(Color c)
    {   // for internationalisation
       return "Color [A=255, B=" + c.R.ToString(System.Globalization.CultureInfo.InvariantCulture)
           + ", G=" + c.G.ToString(System.Globalization.CultureInfo.InvariantCulture)
           + ", R=" + c.B.ToString(System.Globalization.CultureInfo.InvariantCulture);
    } 



    //-----------
    // REFRESH DRAW
    //------------
    public void RefreshDrawing()
    {
       // Every property setter ends up here. This redraws the whole visual through the virtual
       // Draw, so a subclass Draw runs even while the base constructor is running.
       DrawingContext dc = this.RenderOpen();
       this.Draw(dc);
       dc.Close();
    }




 }  //TBasicObject
}
