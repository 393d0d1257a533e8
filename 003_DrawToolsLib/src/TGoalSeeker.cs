/*
 * Holds a goal-seek object that is drawn on the canvas and searches for the input value X that
 * makes a measured circuit quantity Y reach a goal. It stores which device X is applied to, which
 * device and quantity Y is read from, the goal and the accuracy. Before a run the caller calls
 * Init(double) to set the starting X. UpdateState is then called once per solve with the solved
 * voltages and current, and it moves X by tenfold steps until it brackets the goal, then by linear
 * fit or bisection. The run stops when IsDone turns true; Draw shows the device labels and the
 * current X and Y.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Utilities;
using A;
using FD = A.FD;
using DrawToolsLib.Properties;

namespace DrawToolsLib
{
	public class TGoalSeeker : TBasicAnalogObject
	{
		/// <summary>
		/// One display string per TGoalSeekerValueType, in enum order: 22 entries for the voltage,
		/// current, impedance and power quantities. Adding or reordering enum members means
		/// updating this table to match, or the index lookup will fail or pick the wrong string.
		/// </summary>
		public static readonly string[] goalSeekerValueTypeStr =
		new string[(int)TGoalSeeker.TGoalSeekerValueType.numberOfGoalSeekerValueTypes]
			{	FD.B( 8410), FD.B( 8445), FD.B( 8468), FD.B( 8517), FD.B( 8566),
				FD.B( 8605), FD.B( 8654), FD.B( 8689), FD.B( 8712), FD.B( 8761),
				FD.B( 8810), FD.B( 8849), FD.B( 8898), FD.B( 8937), FD.B( 8990),
				FD.B( 9043), FD.B( 9086), FD.B( 9139), FD.B( 9170), FD.B( 9215),
				FD.B( 9260), FD.B( 9295) };

		/// <summary>
		/// Pixel offsets and sizes for the on-canvas button; ButtonBounds and caption1OffsetRect
		/// read sliderX, sliderY, buttonWidth and buttonHeight.
		/// </summary>
		enum TLayout : int { sliderX = 40, sliderY = 35, dialogMargin = 82,
			horizBufferDistance = 53, buttonWidth = 42, buttonHeight = 18 };

		static BitmapImage goalSeekerBitmapImage = null;
		static readonly Rect caption1OffsetRect = new Rect( (int)TLayout.sliderX,
			(int)TLayout.sliderY, (int)TLayout.buttonWidth, (int)TLayout.buttonHeight );

		static readonly double sqrt2 = Math.Sqrt( 2.0 );
		/// <summary>
		/// Font description for captions and values, built once; CmTypeface turns it into a
		/// Typeface on first use.
		/// </summary>
		static readonly LOGFONT cmLogFont = new LOGFONT( -10, 0, 0, 0,
			700, 0, 0, 0, 0, 0, 0, 2, 34, FD.B( 1917),
			FontStretches.Normal );
		static Typeface cmTypeface = null;

		/// <summary>
		/// Header row for the lines produced by CsvLog; the column order there has to match it.
		/// </summary>
		public static readonly string csvLogHeader = FD.B( 9340);

		/// <summary>
		/// Static, so one flag is shared by every goal seeker. UpdateState clears it whenever a
		/// seeker's ActualIterations reaches 1 and sets it after the single direction reversal near
		/// the iteration limit.
		/// </summary>
		static bool skipIncreaseDecreasePhase = false;

		// ---------- Class constructors ----------
		public TGoalSeeker() : base( TObjectTypeEnum.goalSeekerObject,
		   OutlineStore.GoalSeeker.normalizedGoalSeekerOutline ) {
			// Applies the configuration and run-state defaults from Definitions, so the object
			// starts in its default state.
			Init( Definitions.defaultGoalSeekerXObjectType,
			   Definitions.defaultGoalSeekerXDeviceId,
			   Definitions.defaultGoalSeekerXObjectValueType,
			   Definitions.defaultGoalSeekerYObjectType,
			   Definitions.defaultGoalSeekerYDeviceId1,
			   Definitions.defaultGoalSeekerYDeviceId2,
			   Definitions.defaultGoalSeekerYValueType,
			   Definitions.defaultGoalSeekerYDesiredValue,
			   Definitions.defaultGoalSeekerYAccuracy,
			   Definitions.defaultGoalSeekerMaxIterations,
			   Definitions.defaultGoalSeekerActualIterations,
			   Definitions.defaultGoalSeekerXLowerBracket,
			   Definitions.defaultGoalSeekerXUpperBracket,
			   Definitions.defaultGoalSeekerXValue,
			   Definitions.defaultGoalSeekerYLowerBracket,
			   Definitions.defaultGoalSeekerYUpperBracket,
			   Definitions.defaultGoalSeekerYValue,
			   Definitions.defaultGoalSeekerCurrentState,
			   Definitions.defaultGoalSeekerIncreasingX );
		}

		/// <summary>
		/// Takes the configured X and Y devices, the goal and the limits, while the run state
		/// (iterations, brackets, X, Y, state, direction) comes from Definitions defaults. Scale is
		/// 1.0 and outline updates are disabled.
		/// </summary>
		public TGoalSeeker( TBasicObjectId _objId,
		   Point _anchorPt, TFontStoreReference _fntStoreRef,
		   TObjectTypeEnum _xObjectType, int _xDeviceId,
		   TObjectValueType _xObjectValueType, TObjectTypeEnum _yObjectType,
		   int _yDeviceId1, int _yDeviceId2, TGoalSeekerValueType _yValueType,
		   double _yDesiredValue, double _yAccuracy, int _maxIterations,
		   TBasicObjects _oldAdornments ) : base(
		   TObjectTypeEnum.goalSeekerObject, _objId, _anchorPt, 1.0,
		   Definitions.defaultForegroundColor,
		   Definitions.defaultBackgroundColor, 1.0,
		   OutlineStore.GoalSeeker.normalizedGoalSeekerOutline, 0.0,
		   TUpdateOutline.disableUpdateOutline,
		   "", 0, 0.0, _fntStoreRef, _oldAdornments ) {
			Init( _xObjectType, _xDeviceId, _xObjectValueType, _yObjectType,
			   _yDeviceId1, _yDeviceId2, _yValueType, _yDesiredValue, _yAccuracy,
			   _maxIterations, Definitions.defaultGoalSeekerActualIterations,
			   Definitions.defaultGoalSeekerXLowerBracket,
			   Definitions.defaultGoalSeekerXUpperBracket,
			   Definitions.defaultGoalSeekerXValue,
			   Definitions.defaultGoalSeekerYLowerBracket,
			   Definitions.defaultGoalSeekerYUpperBracket,
			   Definitions.defaultGoalSeekerYValue,
			   Definitions.defaultGoalSeekerCurrentState,
			   Definitions.defaultGoalSeekerIncreasingX );
		}

		/// <summary>
		/// Copy constructor used by CopyOf; unlike Input it also carries over the run state
		/// (iterations, brackets, current X and Y, state and direction).
		/// </summary>
		TGoalSeeker( TGoalSeeker other ) : base( other ) {
			Init( other.XObjectType, other.XDeviceId, other.XObjectValueType,
			   other.YObjectType, other.YDeviceId1, other.YDeviceId2,
			   other.YGoalSeekerValueType, other.YGoalValue,
			   other.YAccuracy, other.MaxIterations, other.ActualIterations,
			   other.XLowerBracket, other.XUpperBracket, other.XValue,
			   other.YLowerBracket, other.YUpperBracket, other.YValue,
			   other.CurrentState, other.IncreasingX );
		}

		/// <summary>
		/// Assigns every field through its property. Because the XValue and YValue setters call
		/// RefreshDrawing, each construction redraws once per setter.
		/// </summary>
		void Init( TObjectTypeEnum _xObjectType, int _xDeviceId,
		   TObjectValueType _xObjectValueType, TObjectTypeEnum _yObjectType,
		   int _yDeviceId1, int _yDeviceId2, TGoalSeekerValueType _yValueType,
		   double _yDesiredValue, double _yAccuracy, int _maxIterations,
		   int _actualIterations, double _xLowerBracket, double _xUpperBracket,
		   double _xValue, double _yLowerBracket, double _yUpperBracket,
		   double _yValue, TGoalSeekerState _currentState, bool _increasingX ) {
			XObjectType = _xObjectType;
			XDeviceId = _xDeviceId;
			XObjectValueType = _xObjectValueType;
			YObjectType = _yObjectType;
			YDeviceId1 = _yDeviceId1;
			YDeviceId2 = _yDeviceId2;
			YGoalSeekerValueType = _yValueType;
			YGoalValue = _yDesiredValue;
			YAccuracy = _yAccuracy;
			MaxIterations = _maxIterations;
			ActualIterations = _actualIterations;
			XLowerBracket = _xLowerBracket;
			XUpperBracket = _xUpperBracket;
			XValue = _xValue;
			YLowerBracket = _yLowerBracket;
			YUpperBracket = _yUpperBracket;
			YValue = _yValue;
			CurrentState = _currentState;
			IncreasingX = _increasingX;
		}

		// ---------- Other member functions ----------
		public override TBasicObject CopyOf() {
			return new TGoalSeeker( this );
		}

		void AddAdornments() {
			// Registers one adornment offset of (-30, 45) through the Adornments collection.
			Adornments.AddDelta( -30.0, 45.0 );
		}

		// ---------- Properties ----------
		public TObjectTypeEnum XObjectType { get; set; }
		/// <summary>
		/// Reports a battery X device as a source object; every other type is returned unchanged.
		/// </summary>
		public TObjectTypeEnum XObjectTypeWithConversion {
			get {
				return XObjectType == TObjectTypeEnum.batteryObject ?
				   TObjectTypeEnum.sourceObject : XObjectType;
			}
		}

		public int XDeviceId { get; set; }
		public TObjectValueType XObjectValueType { get; set; }

		public TObjectTypeEnum YObjectType { get; set; }
		/// <summary>
		/// A terminal-to-terminal Y object is matched as a plain terminal, because each of its two
		/// ids names a single terminal.
		/// </summary>
		public TObjectTypeEnum YObjectTypeWithConversion {
			get {
				return IsTerminalToTerminalYObject ?
				   TObjectTypeEnum.terminalObject : YObjectType;
			}
		}

		public int YDeviceId1 { get; set; }
		public int YDeviceId2 { get; set; }

		/// <summary>
		/// Unit type used to format YValue, derived from the chosen quantity through
		/// YValueTypeToObjValueType.
		/// </summary>
		TObjectValueType YObjectValueType {
			get { return YValueTypeToObjValueType( YGoalSeekerValueType ); }
		}

		public TGoalSeekerValueType YGoalSeekerValueType { get; set; }
		public double YGoalValue { get; set; }
		public double YAccuracy { get; set; }
		public int MaxIterations { get; set; }

		public bool IsTerminalToTerminalYObject {
			get { return YObjectType == TObjectTypeEnum.terminalToTerminalObject; }
		}

		public bool IsBatteryXObject {
			get { return XObjectType == TObjectTypeEnum.batteryObject; }
		}

		/// <summary>
		/// True once the run has converged or has used up its iteration budget. For example, with
		/// MaxIterations 10 it turns true after the tenth UpdateState call even if it has not
		/// converged.
		/// </summary>
		public bool IsDone {
			get { return IsConverged || ActualIterations >= MaxIterations; }
		}

		/// <summary>
		/// Every assignment triggers RefreshDrawing, so the shown X follows each step of
		/// UpdateState.
		/// </summary>
		public double XValue {
			get { return xValue; }
			set {
				xValue = value;
				RefreshDrawing();
			}
		}

		TObjectTypeEnum XTypeEnumForSetValueAtDevice {
			get { return IsBatteryXObject ?
			   TObjectTypeEnum.sourceObject : XObjectType; }
		}

		/// <summary>
		/// Empty when XDeviceId is 0; otherwise the X object's type character followed by the id
		/// number.
		/// </summary>
		public String XDeviceIdStr {
			get {
				String result = "";
				if( XDeviceId != 0 ) {
					result = globals.ObjectTypeChar( XObjectType ) + "" +
					   XDeviceId;
				}
				return result;
			}
		}

		/// <summary>
		/// Like XValue, each assignment redraws; UpdateState may set it more than once in a single
		/// step.
		/// </summary>
		public double YValue {
			get { return yValue; }
			set {
				yValue = value;
				RefreshDrawing();
			}
		}

		public String YDeviceIdStr1 {
			get {
				String result = "";
				if( YDeviceId1 != 0 ) {
					result = globals.ObjectTypeChar( YObjectType ) + "" +
					   YDeviceId1;
				}
				return result;
			}
		}

		public String YDeviceIdStr2 {
			get {
				String result = "";
				if( YDeviceId2 != 0 ) {
					result = globals.ObjectTypeChar( YObjectType ) + "" +
					   YDeviceId2;
				}
				return result;
			}
		}

		/// <summary>
		/// Label for the Y measurement, empty when YDeviceId1 is 0. For a terminal-to-terminal
		/// object both ids are shown as terminal labels joined by a separator string; otherwise
		/// only the first id is used, with the Y object's type character.
		/// </summary>
		public String YDeviceIdStr {
			get {
				String result = "";
				if( YDeviceId1 != 0 ) {
					if( IsTerminalToTerminalYObject ) {
						String ch = globals.ObjectTypeChar(
						   TObjectTypeEnum.terminalObject) + "";
						result = ch + YDeviceId1 + FD.B( 857) + ch + YDeviceId2;
					}
					else {
						result = globals.ObjectTypeChar( YObjectType ) + "" +
						   YDeviceId1;
					}
				}
				return result;
			}
		}

		public int ActualIterations {
			get { return actualIterations; }
			set { actualIterations = value; }
		}

		public double XLowerBracket {
			get { return xLowerBracket; }
			set { xLowerBracket = value; }
		}

		public double XUpperBracket {
			get { return xUpperBracket; }
			set { xUpperBracket = value; }
		}

		public double YLowerBracket {
			get { return yLowerBracket; }
			set { yLowerBracket = value; }
		}

		public double YUpperBracket {
			get { return yUpperBracket; }
			set { yUpperBracket = value; }
		}

		public TGoalSeekerState CurrentState { get; set; }
		public bool IsConverged {
			get { return CurrentState == TGoalSeekerState.converged; }
		}

		public bool IncreasingX { get; set; }

		/// <summary>
		/// Loaded from the resources on first access and then cached in a static field shared by
		/// all instances.
		/// </summary>
		public static BitmapImage GoalSeekerBitmap {
			get {
				if( goalSeekerBitmapImage == null ) {
					goalSeekerBitmapImage = WindowsSupport.SetupBitmapImage(
					   Resources.GoalSeeker );
				}
				return goalSeekerBitmapImage;
			}
		}

		/// <summary>
		/// Bitmap rectangle placed relative to Anchor; Draw paints the image into it.
		/// </summary>
		public Rect GoalSeekerBitmapRect {
			get {
				Rect result = WindowsSupport.BitmapRect( GoalSeekerBitmap,
					 Anchor );
				return result;
			}
		}

		Rect Caption1OffsetRect {
			get { return caption1OffsetRect; }
		}

		/// <summary>
		/// Places the button at a fixed offset inside the object's bounds. Bounds at (100, 200)
		/// give the rectangle (140, 235) with size 42 by 18.
		/// </summary>
		public Rect ButtonBounds {
			get {
				Rect bounds = ValueOfBounds();
				double left = bounds.Left + (int)TLayout.sliderX;
				double top = bounds.Top + (int)TLayout.sliderY;
				double width = (int)TLayout.buttonWidth;
				double height = (int)TLayout.buttonHeight;
				Rect result = new Rect( left, top, width, height );
				return result;
			}
		}

		static Typeface CmTypeface {
			get {
				if( cmTypeface == null ) {
					cmTypeface = cmLogFont.MakeTypeface();
				}
				return cmTypeface;
			}
		}

		// ---------- Required virtual functions ----------
		public override string ObjectTypeStr() {
			return FD.B( 8373);
		}

		public override char ObjectTypeChar() {
			return 'G';
		}

		/// <summary>
		/// Always false, so the object keeps the bitmap's fixed size.
		/// </summary>
		public override bool IsScalable() {
			return false;
		}

		public override TNormalizedOutlineStruct NormalizedOutlineInfo() {
			return new TNormalizedOutlineStruct(
			   OutlineStore.GoalSeeker.staticOutlineInfo[0] );
		}

		/// <summary>
		/// Paints the bitmap and then four text items: the X and Y device labels, and the X and Y
		/// values formatted with units.
		/// </summary>
		public override void Draw( DrawingContext dc ) {
			BitmapImage bm = GoalSeekerBitmap;
			Rect sourceBMRect = GoalSeekerBitmapRect;
			dc.DrawImage( bm, sourceBMRect );

			// Text is placed relative to the bitmap's top-left corner, found by stepping half the
			// bitmap size back from Anchor. Labels use a column 9 pixels in and values a column 67
			// pixels in, on rows 5 and 23 pixels down.
			Point topLeft = new Point( Anchor.X - GoalSeekerBitmap.Width / 2,
			   Anchor.Y - GoalSeekerBitmap.Height / 2 );
			Point caption1Anchor = new Point( topLeft.X + 9.0, topLeft.Y + 5.0 );
			Point caption2Anchor = new Point( topLeft.X + 9.0, topLeft.Y + 23.0 );
			Point n1Anchor = new Point( topLeft.X + 67.0, topLeft.Y + 5.0 );
			Point n2Anchor = new Point( topLeft.X + 67.0, topLeft.Y + 23.0 );
			String caption1 = "";
			String caption2 = "";
			String value1 = "";
			String value2 = "";

			// A device with id 0 is left blank rather than labelled.
			if( XDeviceId != 0 ) caption1 = XDeviceIdStr;
			if( YDeviceId1 != 0 ) caption2 = YDeviceIdStr;
			XValueString( ref value1 );
			YValueString( ref value2 );

			FormattedText cm1 = new FormattedText( caption1,
			   System.Globalization.CultureInfo.InvariantCulture,
			   FlowDirection.LeftToRight, CmTypeface, 10,
			   Definitions.defaultGoalSeekerCaptionBrush );
			FormattedText cm2 = new FormattedText( caption2,
			   System.Globalization.CultureInfo.InvariantCulture,
			   FlowDirection.LeftToRight, CmTypeface, 10,
			   Definitions.defaultGoalSeekerCaptionBrush );
			FormattedText n1 = new FormattedText( value1,
			   System.Globalization.CultureInfo.InvariantCulture,
			   FlowDirection.LeftToRight, CmTypeface, 10,
			   Definitions.defaultGoalSeekerValueBrush );
			FormattedText n2 = new FormattedText( value2,
			   System.Globalization.CultureInfo.InvariantCulture,
			   FlowDirection.LeftToRight, CmTypeface, 10,
			   Definitions.defaultGoalSeekerValueBrush );

			dc.DrawText( cm1, caption1Anchor );
			dc.DrawText( cm2, n1Anchor );
			dc.DrawText( n1, caption2Anchor );
			dc.DrawText( n2, n2Anchor );

			// selector that surrounds object
			if( IsSelected ) {
				// Corner handles are drawn only while the object is selected; the returned flag is
				// not used.
				bool success = DrawBoundsSelector(
				   TDrawBoundsType.cornersOnly, dc );
			}
		}

		public override Rect ValueOfBounds() {
			// Bounds are computed from the bitmap size the first time they are needed and then
			// reused.
			if( BoundsIsNil ) SetBoundsWithConstOverride( GoalSeekerBitmap );
			return Bounds;
		}

		// ---------- Persistence functions
		public override void Output( ref ctostream oStream ) {
			OutputTBasicObject( ref oStream );
			Definitions.OutputTypeAndTypeString( XObjectType, ref oStream );
			oStream.Output( XDeviceId );
			oStream.Output( (int)XObjectValueType );
			Definitions.OutputTypeAndTypeString( YObjectType, ref oStream );
			oStream.Output( YDeviceId1 );
			oStream.Output( YDeviceId2 );
			oStream.Output( (int)YGoalSeekerValueType );
			oStream.Output( YGoalValue );
			oStream.Output( YAccuracy );
			oStream.Output( MaxIterations );
			oStream.OutputNewLine();
		}

		/// <summary>
		/// Reads back what Output writes, in the same order, and then redraws. The run-state fields
		/// are left at whatever value the object already holds.
		/// </summary>
		public override void Input( ref ctistream iStream ) {
			TObjectTypeEnum xObjType;
			TObjectTypeEnum yObjType;
			int xDevId = 0;
			int yDevId1 = 0;
			int yDevId2 = 0;
			int xValType = 0;
			int yValType = 0;
			int intrad = 0;
			double desVal = 0.0;
			double accuracy = 0.0;

			// The object-type tag has already been consumed by the caller, so the base data is
			// read without it.
			InputWithoutObjectType( ref iStream,
			   TObjectTypeEnum.goalSeekerObject );
			Definitions.InputTypeAndTypeString( out xObjType, ref iStream );
			iStream.Input( ref xDevId );
			iStream.Input( ref xValType );
			Definitions.InputTypeAndTypeString( out yObjType, ref iStream );
			iStream.Input( ref yDevId1 );
			iStream.Input( ref yDevId2 );
			iStream.Input( ref yValType );
			iStream.Input( ref desVal );
			iStream.Input( ref accuracy );
			iStream.Input( ref intrad );

			XObjectType = xObjType;
			XDeviceId = xDevId;
			XObjectValueType = (TObjectValueType)xValType;
			YObjectType = yObjType;
			YDeviceId1 = yDevId1;
			YDeviceId2 = yDevId2;
			YGoalSeekerValueType = (TGoalSeekerValueType)yValType;
			YGoalValue = desVal;
			YAccuracy = accuracy;
			// The stream's last integer is the iteration limit.
			MaxIterations = intrad;

			RefreshDrawing();
		}

		// ---------- Object-specific member functions ----------
		public override void InvokeUpdateDialog( DrawingCanvas dc,
		   ref TBasicObject newObj ) {
			TBasicObject oldObj = this;
			TBasicObject theNewObj = null;
			// Opens the edit dialog through the delegate table, passing this object as the old
			// one. newObj receives whatever the dialog stores in theNewObj.
			Dialogs.DialogDelegateArray[(int)Dialogs.TDialogEnum.EditGoalSeeker]( oldObj, ref theNewObj );
			newObj = theNewObj;
		}

		/// <summary>
		/// Starts a new run: sets the starting X, zeroes the iteration count and returns to the
		/// initialized state. The brackets keep their old values until UpdateState overwrites them.
		/// </summary>
		public void Init( double initialXValue ) {
			XValue = initialXValue;
			ActualIterations = 0;
			CurrentState = TGoalSeekerState.initialized;
		}

		/// <summary>
		/// Checks whether obj is the device that X is applied to, matched by the configured type
		/// and id.
		/// </summary>
		bool X1ObjIsTheTarget( TBasicAnalogObject obj ) {
			bool result = TValueSlider.IsTargetObject( XObjectType,
			   XDeviceId, obj );
			return result;
		}

		/// <summary>
		/// The Y checks use the converted type, so each end of a terminal-to-terminal measurement
		/// is matched as a terminal.
		/// </summary>
		bool Y1ObjIsTheTarget( TBasicAnalogObject obj ) {
			bool result = TValueSlider.IsTargetObject(
			   YObjectTypeWithConversion, YDeviceId1, obj );
			return result;
		}

		bool Y2ObjIsTheTarget( TBasicAnalogObject obj ) {
			bool result = TValueSlider.IsTargetObject(
			   YObjectTypeWithConversion, YDeviceId2, obj );
			return result;
		}

		/// <summary>
		/// Formats XValue with the units of the X value type, passing 6 to the formatter.
		/// </summary>
		void XValueString( ref String valueStr ) {
			TObjectValueType vt = XObjectValueType;
			ValueFormatter.MakeNumberAndUnitsString( ref valueStr, XValue, vt, 6 );
		}

		void YValueString( ref String valueStr ) {
			TObjectValueType vt = YObjectValueType;
			ValueFormatter.MakeNumberAndUnitsString( ref valueStr, YValue, vt, 6 );
		}

		/// <summary>
		/// Voltage quantities are allowed on resistors, capacitors, inductors, terminals and
		/// terminal-to-terminal objects. Current, impedance and power are allowed only on
		/// resistors, capacitors and inductors. Any value outside the listed cases returns false.
		/// </summary>
		public static bool IsValidForObjectType(
		   TGoalSeekerValueType goalSeekerValueType,
		   TObjectTypeEnum objectType ) {
			switch( goalSeekerValueType ) {
			case TGoalSeekerValueType.voltageMagnitude:
			case TGoalSeekerValueType.voltageRMS:
			case TGoalSeekerValueType.voltagePhaseInDegrees:
			case TGoalSeekerValueType.voltagePhaseInRadians:
			case TGoalSeekerValueType.voltageRealPhasor:
			case TGoalSeekerValueType.voltageImaginaryPhasor:
				switch( objectType ) {
				case TObjectTypeEnum.resistorObject:
				case TObjectTypeEnum.capacitorObject:
				case TObjectTypeEnum.inductorObject:
				case TObjectTypeEnum.terminalObject:
				case TObjectTypeEnum.terminalToTerminalObject:
					return true;
				default:
					return false;
				}
			case TGoalSeekerValueType.currentMagnitude:
			case TGoalSeekerValueType.currentRMS:
			case TGoalSeekerValueType.currentPhaseInDegrees:
			case TGoalSeekerValueType.currentPhaseInRadians:
			case TGoalSeekerValueType.currentRealPhasor:
			case TGoalSeekerValueType.currentImaginaryPhasor:
			case TGoalSeekerValueType.impedanceMagnitude:
			case TGoalSeekerValueType.impedancePhaseInDegrees:
			case TGoalSeekerValueType.impedancePhaseInRadians:
			case TGoalSeekerValueType.impedanceRealPhasor:
			case TGoalSeekerValueType.impedanceImaginaryPhasor:
			case TGoalSeekerValueType.powerMagnitude:
			case TGoalSeekerValueType.powerPhaseInDegrees:
			case TGoalSeekerValueType.powerPhaseInRadians:
			case TGoalSeekerValueType.powerRealPhasor:
			case TGoalSeekerValueType.powerImaginaryPhasor:
				switch( objectType ) {
				case TObjectTypeEnum.resistorObject:
				case TObjectTypeEnum.capacitorObject:
				case TObjectTypeEnum.inductorObject:
					return true;
				default:
					return false;
				}
			}
			return false;
		}

		/// <summary>
		/// Only voltage magnitude or RMS, current magnitude or RMS, and power magnitude get their
		/// own unit type. Phases, real and imaginary parts and all impedance quantities fall to the
		/// default resistance type.
		/// </summary>
		static TObjectValueType YValueTypeToObjValueType(
		   TGoalSeekerValueType valueType ) {
			switch( valueType ) {
			case TGoalSeekerValueType.voltageMagnitude:
			case TGoalSeekerValueType.voltageRMS:
				return TObjectValueType.voltageValueType;
			case TGoalSeekerValueType.currentMagnitude:
			case TGoalSeekerValueType.currentRMS:
				return TObjectValueType.currentValueType;
			case TGoalSeekerValueType.powerMagnitude:
				return TObjectValueType.powerValueType;
			default:
				return TObjectValueType.resistanceValueType;
			}
		}

		/// <summary>
		/// First picks a complex quantity c: the difference v1 minus v2 for a terminal-to-terminal
		/// object whatever the chosen quantity, otherwise v1, the current, v1 divided by the
		/// current, or v1 times the conjugate of the current for power. It then reduces c to the
		/// requested real number.
		/// </summary>
		double ComputeYValue( TComplex voltage1, TComplex voltage2,
		   TComplex current ) {
			double result = 0.0;
			TComplex c;

			if( IsTerminalToTerminalYObject ) {
				c = voltage1 - voltage2;
			}
			else {
				switch( YGoalSeekerValueType ) {
				case TGoalSeekerValueType.voltageMagnitude:
				case TGoalSeekerValueType.voltageRMS:
				case TGoalSeekerValueType.voltagePhaseInDegrees:
				case TGoalSeekerValueType.voltagePhaseInRadians:
				case TGoalSeekerValueType.voltageRealPhasor:
				case TGoalSeekerValueType.voltageImaginaryPhasor:
					c = voltage1;
					break;
				case TGoalSeekerValueType.currentMagnitude:
				case TGoalSeekerValueType.currentRMS:
				case TGoalSeekerValueType.currentPhaseInDegrees:
				case TGoalSeekerValueType.currentPhaseInRadians:
				case TGoalSeekerValueType.currentRealPhasor:
				case TGoalSeekerValueType.currentImaginaryPhasor:
					c = current;
					break;
				case TGoalSeekerValueType.impedanceMagnitude:
				case TGoalSeekerValueType.impedancePhaseInDegrees:
				case TGoalSeekerValueType.impedancePhaseInRadians:
				case TGoalSeekerValueType.impedanceRealPhasor:
				case TGoalSeekerValueType.impedanceImaginaryPhasor:
					c = TComplex.SafeDivision( voltage1, current );
					break;
				case TGoalSeekerValueType.powerMagnitude:
				case TGoalSeekerValueType.powerPhaseInDegrees:
				case TGoalSeekerValueType.powerPhaseInRadians:
				case TGoalSeekerValueType.powerRealPhasor:
				case TGoalSeekerValueType.powerImaginaryPhasor:
					// Complex power is taken as V times the conjugate of I. For example, V = 10
					// and I = 1 + 1i give 10 - 10i.
					c = new TComplex( current.re, -current.im );
					c = voltage1 * c;
					break;
				default:
					c = 0.0;
					break;
				}
			}

			switch( YGoalSeekerValueType ) {
			case TGoalSeekerValueType.voltageMagnitude:
			case TGoalSeekerValueType.currentMagnitude:
			case TGoalSeekerValueType.impedanceMagnitude:
			case TGoalSeekerValueType.powerMagnitude:
				result = c.Abs;
				break;
			case TGoalSeekerValueType.voltageRMS:
			case TGoalSeekerValueType.currentRMS:
				// RMS is the peak magnitude divided by the square root of 2; a magnitude of 10
				// gives about 7.071.
				result = c.Abs / sqrt2;
				break;
			case TGoalSeekerValueType.voltagePhaseInDegrees:
			case TGoalSeekerValueType.currentPhaseInDegrees:
			case TGoalSeekerValueType.impedancePhaseInDegrees:
			case TGoalSeekerValueType.powerPhaseInDegrees:
				double magnitude = 0.0;
				double angle = 0.0;
				c.MagnitudeAndAngleOf( ref magnitude, ref angle,
				   TComplex.TAngleType.angleInDegrees );
				result = angle;
				break;
			case TGoalSeekerValueType.voltagePhaseInRadians:
			case TGoalSeekerValueType.currentPhaseInRadians:
			case TGoalSeekerValueType.impedancePhaseInRadians:
			case TGoalSeekerValueType.powerPhaseInRadians:
				magnitude = 0.0;
				angle = 0.0;
				c.MagnitudeAndAngleOf( ref magnitude, ref angle,
				   TComplex.TAngleType.angleInRadians );
				result = angle;
				break;
			case TGoalSeekerValueType.voltageRealPhasor:
			case TGoalSeekerValueType.currentRealPhasor:
			case TGoalSeekerValueType.impedanceRealPhasor:
			case TGoalSeekerValueType.powerRealPhasor:
				result = c.re;
				break;
			case TGoalSeekerValueType.voltageImaginaryPhasor:
			case TGoalSeekerValueType.currentImaginaryPhasor:
			case TGoalSeekerValueType.impedanceImaginaryPhasor:
			case TGoalSeekerValueType.powerImaginaryPhasor:
				result = c.im;
				break;
			}

			return result;
		}

		/// <summary>
		/// One CSV row per call: iteration count, state, direction flag, X with its two brackets,
		/// and Y with its two brackets, joined by a separator string in the order of csvLogHeader.
		/// </summary>
		public String CsvLog {
			get {
				String result = FD.B( 8396) + ActualIterations + FD.B( 8405) +
				   CurrentState + FD.B( 8405) + IncreasingX + FD.B( 8405) +
				   XValue + FD.B( 8405) + XLowerBracket + FD.B( 8405) +
				   XUpperBracket + FD.B( 8405) + YValue + FD.B( 8405) +
				   YLowerBracket + FD.B( 8405) + YUpperBracket;
				return result;
			}
		}

		/// <summary>
		/// Performs one search step from the circuit solved at the current XValue. It counts the
		/// iteration, stores the new Y, and then, depending on CurrentState, records a bracket and
		/// sets the next XValue for the caller to apply before the next solve.
		/// </summary>
		public void UpdateState( TComplex voltage1, TComplex voltage2,
		   TComplex current ) {
			double tempX = 0.0;
			double tempY = ComputeYValue( voltage1, voltage2, current );

			ActualIterations = ActualIterations + 1;
			YValue = tempY;

			// A new run, at iteration 1, rearms the one-time reversal. With MaxIterations 10 the
			// step that brings ActualIterations to 9 flips IncreasingX once, before the state
			// logic runs.
			if( ActualIterations == 1 ) skipIncreaseDecreasePhase = false;
			if( !skipIncreaseDecreasePhase &&
			   ActualIterations == MaxIterations - 1 ) {
				IncreasingX = !IncreasingX;
				skipIncreaseDecreasePhase = true;
			}

			switch( CurrentState ) {
			case TGoalSeekerState.initialized:
				// The first reading decides the search direction. Below the goal, X becomes a
				// lower bracket and the next X is X times 10 plus 5, so 2 becomes 25. Above the
				// goal, X becomes an upper bracket and the next X is X divided by 10 minus 5,
				// clamped at 0, so 100 becomes 5 and 20 becomes 0. An exact hit converges at once.
				if( tempY < YGoalValue ) {
					CurrentState = TGoalSeekerState.lowerBracketFound;
					XLowerBracket = XValue;
					YLowerBracket = tempY;
					IncreasingX = true;
					tempX = Math.Max( XValue * 10.0 + 5.0, 0.0 );
					XValue = tempX;
				}
				else if( tempY > YGoalValue ) {
					CurrentState = TGoalSeekerState.upperBracketFound;
					XUpperBracket = XValue;
					YUpperBracket = tempY;
					IncreasingX = false;
					tempX = Math.Max( XValue / 10.0 - 5.0, 0.0 );
					XValue = tempX;
				}
				else CurrentState = TGoalSeekerState.converged;
				break;
			case TGoalSeekerState.lowerBracketFound:
				// Reaching or passing the goal closes the bracket, and the next X comes from the
				// line through both bracket points. Lower (1, 2), upper (3, 6) and goal 5 give m =
				// 2, b = 0 and next X = 2.5. If either difference is zero the midpoint is used
				// instead of dividing by zero.
				if( tempY >= YGoalValue ) {
					CurrentState = TGoalSeekerState.converging;
					XUpperBracket = XValue;
					YUpperBracket = tempY;
					/* Use linear fit to estimate X_Goal. */
					double deltaX = XUpperBracket - XLowerBracket;
					double deltaY = YUpperBracket - YLowerBracket;
					if( deltaX != 0 && deltaY != 0 ) {
						double m = deltaY / deltaX;
						double b = YUpperBracket - m * XUpperBracket;
						tempX = ( YGoalValue - b ) / m;
					}
					else {
						tempX = ( XUpperBracket + XLowerBracket ) / 2;
					}
					XValue = tempX;
				}
				else {
					// Still below the goal. A Y no lower than the bracket Y moves the lower
					// bracket forward; a Y below it sends X back to the bracket X and reverses
					// direction. The tenfold step is then taken from there.
					if( tempY >= YLowerBracket ) {
						XLowerBracket = XValue;
						YLowerBracket = tempY;
					}
					else {
						XValue = XLowerBracket;
						IncreasingX = !IncreasingX;
					}
					if( IncreasingX ) tempX = Math.Max( XValue * 10.0 + 5.0, 0.0 );
					else tempX = Math.Max( XValue / 10.0 - 5.0, 0.0 );
					XValue = tempX;
				}
				break;
			case TGoalSeekerState.upperBracketFound:
				// Mirror of the lower-bracket case: reaching or falling below the goal closes the
				// bracket with a linear estimate. Otherwise the upper bracket moves, or X returns
				// to it with the direction reversed, before the next tenfold step.
				if( tempY <= YGoalValue ) {
					CurrentState = TGoalSeekerState.converging;
					XLowerBracket = XValue;
					YLowerBracket = tempY;
					/* Use linear fit to estimate X_Goal. */
					double deltaX = XUpperBracket - XLowerBracket;
					double deltaY = YUpperBracket - YLowerBracket;
					if( deltaX != 0 && deltaY != 0 ) {
						double m = deltaY / deltaX;
						double b = YUpperBracket - m * XUpperBracket;
						tempX = ( YGoalValue - b ) / m;
					}
					else {
						tempX = ( XUpperBracket + XLowerBracket ) / 2;
					}
					XValue = tempX;
				}
				else {
					if( tempY <= YUpperBracket ) {
						XUpperBracket = XValue;
						YUpperBracket = tempY;
					}
					else {
						XValue = XUpperBracket;
						IncreasingX = !IncreasingX;
					}
					if( IncreasingX ) tempX = Math.Max( XValue * 10.0 + 5.0, 0.0 );
					else tempX = Math.Max( XValue / 10.0 - 5.0, 0.0 );
					XValue = tempX;
				}
				break;
			case TGoalSeekerState.converging:
				// The error is relative to the goal unless the goal is 0, where the absolute error
				// is used. A goal of 5 with Y = 5.1 gives 0.02, which is compared with YAccuracy.
				double tempDeltaY = Math.Abs( YGoalValue - YValue );
				if( YGoalValue != 0 ) {
					tempDeltaY = Math.Abs( tempDeltaY / YGoalValue );
				}
				if( tempDeltaY <= YAccuracy ) {
					CurrentState = TGoalSeekerState.converged;
				}
				else if( tempY <= YGoalValue ) {
					// If the new point lies inside the bracket it replaces the lower end and the
					// linear fit is redone. If it falls below the old lower Y, the bracket is
					// kept, the shown Y is reset to the bracket Y, and X is bisected.
					if( tempY >= YLowerBracket ) {
						XLowerBracket = XValue;
						YLowerBracket = tempY;
						/* Use linear fit to estimate X_Goal. */
						double deltaX = XUpperBracket - XLowerBracket;
						double deltaY = YUpperBracket - YLowerBracket;
						if( deltaX != 0 && deltaY != 0 ) {
							double m = deltaY / deltaX;
							double b = YUpperBracket - m * XUpperBracket;
							tempX = ( YGoalValue - b ) / m;
						}
						else {
							tempX = ( XUpperBracket + XLowerBracket ) / 2;
						}
						XValue = tempX;
					}
					else {
						YValue = YLowerBracket;
						/* Use bisection to estimate X value. */
						tempX = ( XUpperBracket + XLowerBracket ) / 2;
						XValue = tempX;
					}
				}
				else {
					// Same as the lower side for a Y above the goal: an improving point replaces
					// the upper end and is refit, otherwise the shown Y is reset and X is
					// bisected.
					if( tempY <= YUpperBracket ) {
						XUpperBracket = XValue;
						YUpperBracket = tempY;
						/* Use linear fit to estimate X_Goal. */
						double deltaX = XUpperBracket - XLowerBracket;
						double deltaY = YUpperBracket - YLowerBracket;
						if( deltaX != 0 && deltaY != 0 ) {
							double m = deltaY / deltaX;
							double b = YUpperBracket - m * XUpperBracket;
							tempX = ( YGoalValue - b ) / m;
						}
						else {
							tempX = ( XUpperBracket + XLowerBracket ) / 2;
						}
						XValue = tempX;
					}
					else {
						YValue = YUpperBracket;
						/* Use bisection to estimate X value. */
						tempX = ( XUpperBracket + XLowerBracket ) / 2;
						XValue = tempX;
					}
				}
				break;
			case TGoalSeekerState.converged:
				break;
			}
		}

		/// <summary>
		/// Writes the current XValue into the target device through TValueSlider, using the X type
		/// and value type.
		/// </summary>
		void Y1ToInputDevice( TBasicAnalogObject obj ) {
			TValueSlider.SetTargetDeviceValue( obj, XObjectType, XObjectValueType,
			   XValue );
		}

		// ---------- Private data storage for class members ----------
		double xValue;
		double yValue;
		int actualIterations;
		double xLowerBracket;
		double xUpperBracket;
		double yLowerBracket;
		double yUpperBracket;

		/// <summary>
		/// Search states in the order a run moves through them: initialized, then one bracket
		/// found, then converging between both brackets, then converged.
		/// </summary>
		public enum TGoalSeekerState : int { initialized = 0, lowerBracketFound,
		   upperBracketFound, converging, converged };

		/// <summary>
		/// The first and last aliases mark the range of real members; numberOfGoalSeekerValueTypes,
		/// equal to 22, sizes goalSeekerValueTypeStr.
		/// </summary>
		public enum TGoalSeekerValueType : int { firstGoalSeekerValueType = 0,
			voltageMagnitude = firstGoalSeekerValueType, voltageRMS,
			voltagePhaseInDegrees, voltagePhaseInRadians, voltageRealPhasor,
			voltageImaginaryPhasor, currentMagnitude, currentRMS,
			currentPhaseInDegrees, currentPhaseInRadians, currentRealPhasor,
			currentImaginaryPhasor, impedanceMagnitude, impedancePhaseInDegrees,
			impedancePhaseInRadians, impedanceRealPhasor,
			impedanceImaginaryPhasor, powerMagnitude, powerPhaseInDegrees,
			powerPhaseInRadians, powerRealPhasor, powerImaginaryPhasor,
			lastGoalSeekerValueType = powerImaginaryPhasor,
			numberOfGoalSeekerValueTypes };
	}
}
