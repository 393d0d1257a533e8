/*
 * Holds the drawing-wide settings (format version, protection, creation date, grid layout and
 * current font store) inside a drawing object that the canvas can store and copy like any other.
 * The object has no geometry of its own: hit tests, handles and moves do nothing, and drawing only
 * paints grid lines when the grid info asks for them. Output writes the base fields, these
 * settings with the date encoded as three chained offsets, four reserved zeros, then the font
 * store index and contents. Input reverses that, branching on the file version it reads first, and
 * records that version in shared global state.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using Utilities;
using A;

namespace DrawToolsLib
{
  /// <summary>
  /// A canvas-level settings holder: every geometric override below returns an empty or no-op
  /// result, so it cannot be hit, selected by rectangle, resized or moved.
  /// </summary>
  public class TBaseObject : TBasicObject
     {
      //
		// This class defines three (+2) general properties of the project :
      //
   		// - version number,
   		// - protection status (like the notion of read only file), and
   		// - date of creation of the file.
      //
   	   // It also contains the property just above drawing and the gridding information.
      //
      // Attributes
      //
   	protected TVersionNumber m_version;
   	/// <summary>
   	/// Compared with TProtection.readOnly by IsReadOnly; Input fills it from an int cast, or none
   	/// for old files.
   	/// </summary>
   	protected TProtection m_protection;
   	/// <summary>
   	/// Serialized as three offsets rather than a plain year, month and day; see Output and Input.
   	/// </summary>
   	protected TDate m_date;
   	/// <summary>
   	/// Supplies the snap sizes used by drawing tools and the grid points drawn by Draw.
   	/// </summary>
   	protected TGridInfo m_gridInfo;

      /// <summary>
      /// Points at a font store plus an index into it; CurrentFontStore, CurrentFontStoreIndex and
      /// CurrentLOGFONT all read through it.
      /// </summary>
      TFontStoreReference m_currentFontStoreRef;


   	// Constructors
   	//

		// Constructor
   		public TBaseObject() : base(TObjectTypeEnum.baseObject,
      	                     TBasicObjectId.AllocateObjectId(),
                             geom.nilPoint,1.0,
                             Definitions.defaultForegroundColor,
                             Definitions.defaultBackgroundColor,
                             Definitions.defaultRotationAngle,1.0,
                             TSelected.notSelected,false,geom.nilRect,
                             false,
                             Definitions.defaultHighlightColor)
      {
      	// A new drawing gets the running program's version, no protection, today's date and the
      	// default grid and font store.
      	xInitPrivate(Definitions.thisExeVersion,
                     	TProtection.none,
                     	TDate.Today,
                         Definitions.defaultGridInfo,
                     	Definitions.defaultFontStoreRef);
      }
		// Constructor
   	public TBaseObject(TVersionNumber _version,
   	                  TProtection _protection,
   	                  TDate _date,
                      TGridInfo _gridInfo,
   	                  double _lineWidth,
                       Color _foregroundColor,Color _backgroundColor,
                       double _rotationAngle, double _actualScale,
                       TFontStoreReference _fontStoreRef) 
                         : base(TObjectTypeEnum.baseObject,
      	                     TBasicObjectId.AllocateObjectId(),
                             geom.nilPoint,
                             _lineWidth,
                             _foregroundColor,
                             _backgroundColor,
                             _rotationAngle,
                             _actualScale,
                             TSelected.notSelected,
                             false,
                             geom.nilRect,
                             false,
                             Definitions.defaultHighlightColor)
   	{
   		xInitPrivate(_version,_protection,_date,_gridInfo,new TFontStoreReference(_fontStoreRef));
		}
		// Constructor
		public TBaseObject(TBaseObject bo) : base(bo)
		{
			// Protection is an enum and is passed by value; the other four are handed to
			// xInitPrivate, which builds new instances from them.
			xInitPrivate(bo.m_version,bo.m_protection,
                     bo.m_date,bo.m_gridInfo,
                     new TFontStoreReference(bo.CurrentFontStoreRef));
		}
   	//////////////////////////////////////////////
   	//                                          //
   	//         Attribute Accessors              //
   	//                                          //
   	public TVersionNumber Version
   	{
        get { return m_version; }
        set { m_version = value; }
   	}
   	public TProtection Protection
   	{
        get { return m_protection; }
        set { m_protection = value; }
   	}
   	public TDate Date
   	{
        get { return m_date; }
        set { m_date = value; }
   	}
      public TGridInfo GridInfo
      {
        get { return m_gridInfo; }
        set { m_gridInfo = value; }
      }
   	public Boolean IsReadOnly 
   	{
   		// Only the readOnly value counts; every other protection value reports false.
   		get { return m_protection == TProtection.readOnly; }
		}
      public TFontStoreReference CurrentFontStoreRef
      {
         get { return m_currentFontStoreRef; }
         set { m_currentFontStoreRef = value; }
      }
      public TFontStore CurrentFontStore
      {
         get { return CurrentFontStoreRef.FontStore; }
      }
      public int CurrentFontStoreIndex
      {
         get { return CurrentFontStoreRef.FontStoreIndex; }
      }
      public LOGFONT CurrentLOGFONT
      {
         // Resolves the LOGFONT at the current index in the current store, so it follows any
         // change to either part of the reference.
         get { return CurrentFontStoreRef.FontStore.ValueOfLOGFONT(CurrentFontStoreIndex); }
      }
   	//
   	//
   	// Methods
   	//
   	//
   	void xInitPrivate(TVersionNumber version,TProtection protection,TDate date , TGridInfo gridInfo, TFontStoreReference fontStoreRef)
      {
         // Every reference-typed setting is rebuilt through its constructor, so this object never
         // holds the instances passed in.
         Version = new TVersionNumber(version);
         Protection = protection;
         Date = new TDate(date);
         GridInfo = new TGridInfo(gridInfo);
         CurrentFontStoreRef = new TFontStoreReference(fontStoreRef);
      }
   	// Polymorphic copy
		public override TBasicObject CopyOf()
		{
			return new TBaseObject(this);
      }
		//
		public override TBasicObject DeepDeepCopyOf()
		{
			// Uses the same copy constructor as CopyOf, so both copy operations give the same
			// result for this class.
			return new TBaseObject(this);
		}
    	public override void Draw(DrawingContext drawingContext)
    	{
      	// Nothing is drawn without a context, without grid info, or with grid lines switched off.
      	if (drawingContext == null)
         	return;
      	TGridInfo gridInfo = m_gridInfo;
      	if (gridInfo == null || !gridInfo.DisplayGridLines)
         	return;
      	// The grid is built over a fixed 11000 by 5500 extent and drawn as one polygon through all
      	// returned points, with no fill brush.
      	Point[] gridPoints = gridInfo.GridPoints(11000.0, 5500.0);
      	WindowsSupport.DrawPolygon(drawingContext,Definitions.defaultGridPen,null,gridPoints,gridPoints.Length);
   	}
    	public override Boolean Contains(Point point)
       	{
			// The settings object has no area, handles or extent, so the canvas never picks or
			// edits it through these calls.
			return(false);
    	}
    	public override int HandleCount
    	{
      	get { return(0); }
    	}
    	public override Boolean IsValidHandle(int handle)
    	{
      	return(false);
    	}
    	public override Point GetHandle(int handleNumber)
    	{
      	return(new Point(0.0,0.0));
    	}
    	public override Cursor GetHandleCursor(TBasicObject.HitResultsStruct hrs)
    	{
      	return (Definitions.defaultCursor);
    	}
    	public override void MoveHandleTo(Point point, int handleNumber)
    	{
    	}
    	public override void AddDelta(double deltaX, double deltaY)
    	{
    	}
    	public override TBasicObject.HitResultsStruct MakeHitTest(Point point)
    	{
      	return(TBasicObject.MakeNoHitResults());
   	}
    	// Whether object is intersected by rectangle defined by points.
    	//
    	public override Boolean IntersectsWith(Rect rectangle)
    	{
      	return(false);
    	}
    	//
    	public override string ObjectTypeStr()
    	{
      	return("Base");
    	}
    	//
    	public override char ObjectTypeChar()
    	{
      	return('B');
    	}
    	//
    	// Save modification date and BaseInfo properties
    	//
    	public override void Output(ref ctostream oStream)
    	{
   		// Base object fields come first; Input reads them back with base.Input before the fields
   		// below.
   		OutputTBasicObject(ref oStream);
   		//
   		int di = m_date.Year - 1956;	  // write year-1956
   		// Worked example: year 1960, month 3, day 15 gives di = 4, dj = 3 + 4 - 1 = 6, dk = 15 + 6
   		// + 4 - 6 = 19.
   		int dj = m_date.Month + di - 1;	  // write +month - 1
   		int dk = m_date.DayOfMonth + dj + di - 6; // write +day - 6
   		//
   		oStream.Output(m_version.Number);
   		oStream.Output((int)m_protection);
   		// Input treats di = 0 as no date and substitutes the current date, so a stored year of
   		// exactly 1956 reads back as today.
   		oStream.Output(di); // Y = 0 means no date
   		oStream.Output(dj);
   		oStream.Output(dk);
         m_gridInfo.Output(ref oStream);
         // Four reserved slots; Input reads them into reserved0 to reserved3 and discards them.
         oStream.Output(0);
    		oStream.Output(0);
    		oStream.Output(0);
    		oStream.Output(0);
    		oStream.OutputNewLine();
         // The index is read back only from files of version 300 or later.
         oStream.Output(CurrentFontStoreIndex);
         CurrentFontStore.Output(ref oStream);
         oStream.OutputNewLine();
    	}
    
    	//
    	// Load the BaseInfo Properties
    	//
    	public override void Input(ref ctistream iStream)
    	{
      	base.Input(ref iStream);
      	//
      	int di = 0;
      	int dj = 0;
      	int dk = 0;
      	int fileVersion = 0;
      	int reserved0 = 0;
      	int reserved1 = 0;
      	int reserved2 = 0;
      	int reserved3 = 0;
         int protectionValue = 0;
         int currentFontStoreIndex = 0;
         //
         iStream.Input(ref fileVersion);
         // The stored version is replaced by the running version whatever the file says; the
         // file's number is kept in globals.currentInputFileVersion before the version-dependent
         // reads below.
         m_version = Definitions.thisExeVersion; // Force Override!
         globals.currentInputFileVersion = fileVersion;
         // Before version 103 the header holds only three reserved ints and the font store:
         // protection becomes none, the date becomes today, and the grid info is left as it was.
         if (globals.currentInputFileVersion < 103)
         {
            iStream.Input(ref reserved0);
            iStream.Input(ref reserved1);
            iStream.Input(ref reserved2);
            // currentFontStoreIndex is still 0 here, so old files always select the first entry.
            CurrentFontStoreRef.FontStoreIndex = currentFontStoreIndex;
            CurrentFontStoreRef.FontStore.Input(ref iStream);
            m_protection = TProtection.none;
            m_date.SetToCurrentDate();
         }
         else
         {
            iStream.Input(ref protectionValue);
            iStream.Input(ref di);
            iStream.Input(ref dj);
            iStream.Input(ref dk);
            m_protection = (TProtection)protectionValue;
            // Grid info is stored only from version 108; earlier files get the default grid.
            if (globals.currentInputFileVersion < 108)
            {
               m_gridInfo = Definitions.defaultGridInfo;
            }
            else
            {
               m_gridInfo.Input(ref iStream);
            }
            iStream.Input(ref reserved0);
            iStream.Input(ref reserved1);
            iStream.Input(ref reserved2);
            iStream.Input(ref reserved3);
            // Files from 108 to 299 carry no index, so the store is read with index 0.
            if (globals.currentInputFileVersion >= 300)
               iStream.Input(ref currentFontStoreIndex);
            CurrentFontStoreRef.FontStoreIndex = currentFontStoreIndex;
            CurrentFontStoreRef.FontStore.Input(ref iStream);
            if (di == 0)
            {
               m_date.SetToCurrentDate();    // no date specified
            }      // on the input file, year is represented by a negative code
            else
            {
               // convert possible negative year index
               dk = dk - dj - di + 6;
               dj = dj - di + 1;
               di = di + 1956 ;
               // Arguments go in day, month, year order.
               TDate dF = new TDate(dk,dj,di);
               m_date = dF;
            }
         }
         // The check comes after every field is read and assigned, so a too-new file leaves this
         // object already updated when the exception is thrown, and RefreshDrawing is skipped.
         if (fileVersion > Definitions.thisExeVersion.Number)
            {
               throw new InputFileVersionGreaterThanRunningExeException();
            }
      	RefreshDrawing();
   	}
   }
}
