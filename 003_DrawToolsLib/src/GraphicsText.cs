using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Serialization;
using System.Linq;

using Utilities;

namespace DrawToolsLib
{
  public class GraphicsText : TBasicObject
  {
    private string text;
    private FormattedText lazyFormattedText;
    private TFontStoreReference fontStoreRef; // an index into the fontStoreArray

    public GraphicsText() : base(TObjectTypeEnum.adornmentObject, TBasicObjectId.AllocateObjectId(), geom.nilPoint, 1.0, Definitions.defaultForegroundColor, Definitions.defaultBackgroundColor, Definitions.defaultRotationAngle, 1.0, TSelected.notSelected, false, geom.nilRect, false, Definitions.defaultHighlightColor)
    {
      // An empty font reference (no store) makes buildFormattedText bail out, so a default label
      // has no size until it gets a font; Input reads its index into it.
      setFieldsToDefaults(null, new TFontStoreReference(null));  // set name and font
    } // default constructor

    // copy constructor
    public GraphicsText(GraphicsText t)
      : base(t)
    {
      // A null Text is copied as null.
      setFieldsToDefaults(t.Text == null ? null : string.Copy(t.Text), new TFontStoreReference(t.FontStoreRef));
    } // copy constructor

    public GraphicsText(TBasicObjectId _id, string _str, TFontStoreReference fsr)
      : base(TObjectTypeEnum.adornmentObject, _id, geom.nilPoint, 1.0, Definitions.defaultForegroundColor, Definitions.defaultBackgroundColor, Definitions.defaultRotationAngle, 1.0, TSelected.notSelected, false, geom.nilRect, false, Definitions.defaultHighlightColor)
    {
      setFieldsToDefaults(string.Copy(_str), new TFontStoreReference(fsr));
    } // text and font constructor

    public GraphicsText(TBasicObjectId _objId, string _text, Point _anchor, TFontStoreReference _fontStoreRef, Color _foregroundColor, Color _backgroundColor, double _rotationAngle, double _actualScale)
      : base(TObjectTypeEnum.adornmentObject, _objId, _anchor, 1.0, _foregroundColor, _backgroundColor, _rotationAngle, _actualScale, TSelected.notSelected, false, geom.nilRect, false, Definitions.defaultHighlightColor)
    {
      setFieldsToDefaults(string.Copy(_text), new TFontStoreReference(_fontStoreRef));
    } // initializing constructor

    private void setFieldsToDefaults(string _text, TFontStoreReference _fontStoreRef)
    {
      text = _text;
      FontStoreRef = _fontStoreRef;

      lazyFormattedText = null;
      ResetBounds();

      RefreshDrawing();
    }

    public override TBasicObject CopyOf()
    {
      return new GraphicsText(this);
    } // CopyOf

    public override TBasicObject DeepDeepCopyOf()
    {
      return new GraphicsText(this);
    } // DeepDeepCopyOf

    public string Text
    {
      set
      {
        text = value;
        this.lazyFormattedText = null;
        this.ResetBounds();
      }
      get { return text; }
    } // Text

    public FormattedText LazyFormattedText
    {
      get
      {
        // If buildFormattedText bails out, the field stays null and the build is retried on every
        // access.
        if(this.lazyFormattedText == null)
        {
          buildFormattedText();
          ResetBounds();
        }

        return this.lazyFormattedText;
      } // get
      set { this.lazyFormattedText = value; }
    } // LazyFormattedText

    public TFontStoreReference FontStoreRef
    {
      get { return fontStoreRef; }
      set { fontStoreRef = value; }
    } // FontStoreRef

    public override int HandleCount
    {
      get
      {
        return 1;
      } // get
    } // HandleCount

    public override bool IsValidHandle(int handle)
    {
      // Only handle 1 is valid, and it is the anchor.
      return handle >= 1 && handle <= this.HandleCount;
    } // IsValidHandle

    public override Point GetHandle(int handleNumber)
    {
      return Anchor;
    } // GetHandle

    public override Rect ValueOfBounds()
    {
      Rect r = geom.nilRect;

      // A label with no anchor gets nilRect as its bounds.
      if(this.Anchor != geom.nilPoint)
      {

        FormattedText ft = this.LazyFormattedText;

        if(ft != null)
        {
          r = new Rect(this.Anchor.X, this.Anchor.Y, ft.Width, ft.Height);
        }

      }

      // This stores the result in Bounds as well as returning it, so it changes the object's
      // state.
      Bounds = r;

      return r;
    } // ValueOfBounds

    public void SetAdornmentStringBounds(DrawingCanvas dc)
    {
      Bounds = ValueOfBounds();
    }
      

    public override bool UsesFontStore()
    {
      return true;
    } //  UsesFontStore

    public override void SetFont(int index)
    {
      this.FontStoreRef.FontStoreIndex = index;
      this.LazyFormattedText = null;
      this.ResetBounds();
      this.RefreshDrawing();
    }

    public override void UpdateFontStore(TFontStore fs)
    {
      this.FontStoreRef.FontStore = fs;
      this.LazyFormattedText = null;
      this.ResetBounds();
      this.RefreshDrawing();
    } // UpdateFontStore

    public override TFontStoreReference GetFontStoreRef()
    {
      return FontStoreRef;
    }

    public override void SetFontStoreRef(TFontStoreReference fsr)
    {
      FontStoreRef = fsr;
      this.LazyFormattedText = null;
      this.ResetBounds();
      this.RefreshDrawing();
    }


    public override void ReplaceFontStore(TFontStore newFontStore)
    {
      FontStoreRef.ReplaceFontStore(newFontStore);
      this.LazyFormattedText = null;
      this.ResetBounds();
      this.RefreshDrawing();
    } // ReplaceFontStore


    /// <summary>
    /// Rotation and flip are ignored here. The anchor is just the top-left corner of the box.
    /// </summary>
    public override void AnchorFromBoundingBox(Rect bb, out Point anchor)
    {
      // this code suppose the bounding box is unrotated and unflipped

      double left = bb.Left;
      double top = bb.Top;

      Point a = new Point(left, top);

      anchor = a;

    } // AnchorFromBoundingBox

    public override void DrawTracker(DrawingContext drawingContext)
    {
      Rect r = Bounds;

      double sz = HandleRectangleSize();

      Rect htl = new Rect(r.X - sz, r.Y - sz, sz, sz);
      Rect htr = new Rect(r.X + r.Width, r.Y - sz, sz, sz);
      Rect hbl = new Rect(r.X - sz, r.Y + r.Height, sz, sz);
      Rect hbr = new Rect(r.X + r.Width, r.Y + r.Height, sz, sz);

      DrawTrackerSmallRectangle( drawingContext, htl);
      DrawTrackerSmallRectangle( drawingContext, htr);
      DrawTrackerSmallRectangle( drawingContext, hbl);
      DrawTrackerSmallRectangle( drawingContext, hbr);
    } // DrawTracker

    public override TBasicObject.HitResultsStruct MakeHitTest(Point point)
    {
       if(Contains(point))
       {
         double objectArea = Area;

         return MakeHitObjectResults(this, objectArea);
       }
       else return MakeNoHitResults();
    } //MakeHitTest

    public override Cursor GetHandleCursor(HitResultsStruct hrs)
    {
      if(hrs.hitResult == TBasicObject.HitTestEnum.HitOnObject)
        return Definitions.OverObjectCursor;

      return Definitions.defaultCursor;
    } // GetHandleCursor

    public override void MoveHandleTo(Point point, int handleNumber)
    {
      MoveTo(point);
    } // MoveHandleTo

    public override void RotateAndScale(Point origin, 
      double deltaAngleInDegrees, double newScale,
      TRotateAdornments rotateAdornments)
    {
      Point oldL = Anchor;

      Rect old = ValueOfBounds();

      Point oldC = geom.CentreOf(old);

      Point newC = new Point(oldC.X, oldC.Y);

      // rotate text position
      geom.Rotate(ref newC, origin, deltaAngleInDegrees);

      // move text to new point;
      AddDelta(newC.X - oldC.X, newC.Y - oldC.Y);

      // scale: part 1 - scale size 

      if(!(FontStoreRef.IsValid()))
        return; // FontStoreRef = FontStoreIndex of undefined;

      double oldScale = ActualScale;

      // The zero check avoids dividing by zero. An unchanged scale keeps the size and position as
      // they are.
      if(oldScale == 0 || oldScale == newScale)
        return; // dont scale if scale is zero or hasnt changed

      double factor = newScale / oldScale;

      int oldPointSize = FontStoreRef.PointSize;

      // The point size is rounded to the nearest whole number. For example, 12 pt at a factor of
      // 1.25 gives 15.5, which becomes 16.
      int newPointSize = (int)(oldPointSize * factor + 0.5);

      if(newPointSize != oldPointSize)
      {
        FontStoreRef.SetPointSize(newPointSize);
      }

      // scale: part 2 - scale position
      //
      Point newAnchor = new Point(Anchor.X, Anchor.Y);

      geom.Scale(ref newAnchor, origin, factor);

      Anchor = newAnchor;

      LazyFormattedText = null; // force rebuild of formatted text
      ResetBounds();
    } // RotateAndScale

    public override void Draw(DrawingContext drawingContext)
    {
      if (drawingContext == null)
      {
        throw new ArgumentNullException("drawingContext");
      }

      // When there is no text or no formatted text nothing is drawn, and base.Draw is skipped too.
      if(Text == null || LazyFormattedText == null)
      {
        return;
      }

      // Unrotated text is clipped to its own bounds.
      if(graphicsRotationAngle == 0)
      {
        RectangleGeometry rg = new RectangleGeometry(Bounds);

        drawingContext.PushClip(rg);
        drawingContext.DrawText(LazyFormattedText, Anchor);
        drawingContext.Pop();
      }
      else
      {
        // to resolve, draw graphicstext on a square, rotate square and draw clipped text

        Point centre = geom.CentreOf(Bounds);

        // find longest side of text bound area and make enclosing sq

        double sideOfEnclosingSquare = Math.Max(Bounds.Width, Bounds.Height);

        // The square has side 2 × max(width, height) around the centre. Its half-side is at least
        // half the diagonal of the bounds, so the rotated text stays inside the clip.
        Rect r = new Rect(centre.X - sideOfEnclosingSquare, centre.Y - sideOfEnclosingSquare, sideOfEnclosingSquare * 2, sideOfEnclosingSquare * 2);

        RectangleGeometry rg = new RectangleGeometry(r);
        drawingContext.PushClip(rg);

        {
          // clockwise angle measured in the +ve Y direction for wpf
          RotateTransform rt = new RotateTransform(-graphicsRotationAngle, centre.X, centre.Y);
          drawingContext.PushTransform(rt);

          // Draw graphicstext in the rotated sq

          drawingContext.DrawText(LazyFormattedText, Anchor);

          drawingContext.Pop();  // rotated sq
        }

        drawingContext.Pop(); // clip rect
      }

      base.Draw(drawingContext);
    } // Draw

    public void UpdateRectangle()
    {
      this.RefreshDrawing();
    } // UpdateRectangle

    private void buildFormattedText()
    {
      // The formatted text is left null when there is no text, no valid font, or a point size of 0
      // or less.
      if(this.Text == null || this.FontStoreRef == null || !(this.FontStoreRef.IsValid()) || this.FontStoreRef.PointSize <= 0)
        return;  // nothing to do

      lazyFormattedText = new FormattedText(
          this.Text,  // The text to apply the formatting to.
          System.Globalization.CultureInfo.InvariantCulture, // The culture information for the text, which implies reading direction and so on.
          FlowDirection.LeftToRight,  // The flow direction of the text.
          FontStoreRef.FontTypeface,
          FontStoreRef.PointSize * 96.0 / 72, // logical pixel font size = f_pt * 96/72
          new SolidColorBrush(ForegroundColor)
      ); // The Brush to apply to the text.

    } // buildFormattedText

    // hitTest & related methods
    public override bool Contains(Point point)
    {
      return Bounds.Contains(point);
    } // Contains

    public override bool IntersectsWith(Rect rectangle)
    {
      RectangleGeometry rg1 = new RectangleGeometry(rectangle);
      RectangleGeometry rg2 = new RectangleGeometry(Bounds);

      PathGeometry rClip = Geometry.Combine(rg1, rg2, GeometryCombineMode.Intersect, null);

      return !(rClip.IsEmpty());
    } // IntersectsWith

    public override string ObjectTypeStr()
    {
      return "GraphicsText";
    } // ObjectTypeStr

    public override char ObjectTypeChar() { return 'T'; }

    public override void InvokeUpdateDialog(DrawingCanvas dc, ref TBasicObject newObj)
    {
      TBasicObject t_object = this, t_nuw = null;
      Dialogs.DialogDelegateArray[ (int)Dialogs.TDialogEnum.EditText ](t_object, ref t_nuw);
      newObj = t_nuw;
      return;
    } // InvokeUpdateDialog

    public override void Output(ref ctostream oStream)
    {
      OutputTBasicObject(ref oStream);
      // The zeros written here are placeholders that Input reads back and throws away. The order
      // must match: one int, the font, the string, then three ints.
      oStream.Output(0);
      FontStoreRef.Output(ref oStream);
      oStream.OutputLengthAndString(Text);
      oStream.Output(0);
      oStream.Output(0);      
      oStream.Output(0);
      oStream.OutputNewLine();
    } // Output

    public override void Input(ref ctistream iStream)
    {
      base.Input(ref iStream);

      string s;
      int unused1, unused2, unused3, unused4;

      iStream.Input(out unused4);
      FontStoreRef.Input(ref iStream);
      if(globals.currentInputFileVersion < 300)
      {
        // Files from before version 300 store font indexes one higher than now, so this lowers the
        // index by one.
        FontStoreRef.FontStoreIndex--; // un-done version 300 changes
      }

      iStream.InputLengthAndString(out s);
      // Setting the Text property clears the cached formatted text and bounds.
      this.Text = s; // reset bounds
      iStream.Input(out unused1);
      iStream.Input(out unused2);
      iStream.Input(out unused3);

      lazyFormattedText = null;
      RefreshDrawing();
    } // Input

  } // GraphicsText
}
