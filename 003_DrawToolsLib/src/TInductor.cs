using System;

using System.Windows;
using System.Windows.Media;
using Utilities;

namespace DrawToolsLib
{
    /// <summary>
    /// An inductor or transformer symbol. Transformers also keep secondary and mutual inductance,
    /// polarity and core type, and show them on extra adornments.
    /// </summary>
    public class TInductor:TBasicAnalogObject {

        //  This will identify the specific values for transformer
        //  devices (the value is in the primary inductance) ...
		
		public enum TInductorAdornmentEnum {
			primaryInductanceAdornment			= 1,
			secondaryInductanceAdornment		= 3,
			mutualInductanceAdornment			= 4,
			/// <summary>
			/// firstTransformerAdornmentIndex has the same value as secondaryInductanceAdornment
			/// (3), and the last index has the same value as mutualInductanceAdornment (4).
			/// </summary>
			firstTransformerAdornmentIndex		= 3,
			lastTransformerAdornmentIndex		= 4,
			numberOfUniqueTransformerAdornments	= 2,
			totalNumberOfTransformerAdornments	= 5
		};

        //  This is the index into the OutlineInfo structure that simply identifies the type of
        //  inductor this is.  A few of these types are used simply to identify which additional
        //  adornments are supposed to be displayed.  All of the rest, are simply shorthand for the
        //  specific label for the inductor (i.e. I, T, or II)

        public enum TInductorType { 
            /// <summary>
            /// These values index typeStr, typeChar and OutlineStore.Inductor.staticOutlineInfo, so
            /// they must stay 0 to 3 and in this order.
            /// </summary>
            inductor                = 0,
            inductorVariable        = 1,
            inductorTransformer     = 2,
            inductorTransformerTapped   = 3
        };

        public enum TPolarity { 
            nonePolarity            = 0,
            positivePolarity        = 1,
            negativePolarity        = 2,
            /// <summary>
            /// These first and last aliases bound the polarity range, and the values also index
            /// polarityStr and indexToPolarity.
            /// </summary>
            firstPolarity           = nonePolarity,
            lastPolarity            = negativePolarity,
            
            defaultPolarity                 = positivePolarity,
            defaultTransformerPolarity      = positivePolarity
        };

        //  There are two possible values for the core type -- air (which is just
        //  a coil) or iron which has two lines on both ends for the core.

        public enum TCoreType { 
            airCore                 = 0,
            ironCore                = 1,
            firstCoreType           = airCore,
            lastCoreType            = ironCore,
            defaultCoreType         = airCore,
            defaultTransformerCoreType  = ironCore
        };

        //  This is the instance variable that identifies what kind of inductor this item is ..
    
        private     TInductorType   inductorType;   

        //  When changing a transformer to something else, I have to have a place to store the
        //  latest values that are also displayed on the adornments ...

        private     double      _secondaryInductance;
        private     double      _mutualInductance;
        private     TPolarity   _polarity;
        private     TCoreType   _coreType;


        //  **********************
        //  *****  Typing   ******
        //  **********************

        //  The file-save string ...

        public static readonly String []    typeStr     = { "L", "L", "T", "T" };

        //  The flattened typing character

        public static readonly  Char    []  typeChar    = { 'I', 'I', 'T', 'T' };

        //  The actual polarity strings ...

        public static readonly  String[]        polarityStr         = { "Polarity", "+", "-" };
        /// <summary>
        /// Indexed by (int)TPolarity; it must stay in the same order as the enum.
        /// </summary>
        public static readonly int[]            polarityToIndex     = { 0, 1, 2 };

        public static readonly  TPolarity[]     indexToPolarity     = { TPolarity.nonePolarity, TPolarity.positivePolarity, TPolarity.negativePolarity };



        //  The actual core type strings ...

        public static readonly  String[]        coreTypeStr         = { "Air Core", "Iron Core" };
        /// <summary>
        /// Indexed by (int)TCoreType; it must match coreTypeStr and indexToCoreType.
        /// </summary>
        public static readonly int[]            coreTypeToIndex     = { 0, 1 };

        public static readonly  TCoreType[]     indexToCoreType     = { TCoreType.airCore, TCoreType.ironCore };

        //  Constructors ...
        #region             ----- constructors -----

        public TInductor () : base ( TObjectTypeEnum.inductorObject, 
                    OutlineStore.Inductor.normalizedInductorOutline0 ) {

            SetInductorValues ( TInductorType.inductor, 0,0,TPolarity.positivePolarity,
                                    TCoreType.airCore );
            SetVisibleItems ();
        }

        //  This will create the actual instance of the inductor that we are currently
        //  dealing with for this object ...

        public TInductor ( TBasicObjectId _objId, Point _anchorPt, double _lineSize,
                    Color _fg, Color _bg, double _scale, double _angle,
                    TDeviceOutline _outline, String _name, int _id,
                    double _value, TFontStoreReference _fntStoreRef, TInductorType _inductorType,
                    double _secondaryInductance, double _mutualInductance, TPolarity _polarity,
                    TCoreType _coreType, TBasicObjects _oldAdornments )
            : base ( TObjectTypeEnum.inductorObject, _objId, _anchorPt, _lineSize, _fg, _bg,
                _scale, _outline, _angle, TUpdateOutline.enableUpdateOutline,
                _name, _id, _value, _fntStoreRef, _oldAdornments ) {


            //  If this is a TRANSFORMER, add 2 additional adornments ...

            if ( _inductorType == TInductorType.inductorTransformer ) {

                // Two extra text adornments are added, one for index 3 and one for index 4. The
                // code below reads Adornments[0] through [4], so the base class must already have
                // supplied indexes 0 to 2.
                for ( int i = (int) TInductorAdornmentEnum.firstTransformerAdornmentIndex; 
                        i <= (int) TInductorAdornmentEnum.lastTransformerAdornmentIndex; 
                        i++ ) {
                    GraphicsText g  = new GraphicsText (TBasicObjectId.nilBasicObjectId, "", _anchorPt, _fntStoreRef, _fg, _bg, _angle, _scale);
                    Adornments.Add ( g );
                }

                //  The positions of the anchors are adjusted to make them look right ...

                AddAdornmentOffsets ( (int) TInductorAdornmentEnum.firstTransformerAdornmentIndex, (int) TInductorAdornmentEnum.lastTransformerAdornmentIndex );

                //  primary value of the inductance is shifted DOWN 30 and to the LEFT 0 ...

                GraphicsText    primaryAdornment    = (GraphicsText) Adornments[0];
                // These offsets move each adornment away from the symbol by a fixed amount. They
                // are applied only once, when a transformer is built here.
                primaryAdornment.AddDelta ( 0,30 );

                //  secondary value of the inductance is shifted UP 40 and to the LEFT 55 ...
            
                GraphicsText    secondaryAdornment  = (GraphicsText) Adornments[1];
                secondaryAdornment.AddDelta ( -55,-40 );

                //  inductance label is shifted DOWN 10 ...
            
                GraphicsText    labelAdornment      = (GraphicsText) Adornments[2];
                labelAdornment.AddDelta ( 0, 10 );

                //  Polarity label is over to the RIGHT 45 and UP 80 ...
            
                GraphicsText    polarityAdornment   = (GraphicsText) Adornments[3];
                polarityAdornment.AddDelta ( 45, -80);

                //  The mutual inductance label is up 10 ...
            
                GraphicsText    mutualAdornment     = (GraphicsText) Adornments[4];
                mutualAdornment.AddDelta ( 0, -10 );

            }

            // Values are set after the adornments exist, because the secondary and mutual setters
            // write into adornments 3 and 4.
            SetInductorValues ( _inductorType, _secondaryInductance,
                    _mutualInductance, _polarity, _coreType );

            SetVisibleItems ();
        }

        //  This will create a new TInductor that looks like the "old" TInductor pointed to
        //  by "i" ...

        public TInductor ( TInductor i ) : base ( i ) {

            // The copy constructor does not call SetVisibleItems; visibility depends on what the
            // base copy carries over.
            SetInductorValues ( i.InductorType, i.SecondaryInductance,
                    i.MutualInductance, i.Polarity, i.CoreType );
        }

        #endregion          //  constructors

        //  *************************************
        //  *****  Private Instance Methods *****
        //  *************************************
        #region             ----- private instance methods -----

        private void SetInductorValues ( TInductorType _inductorType, double _secondaryInductance,
                    double _mutualInductance, TPolarity _polarity, TCoreType _coreType ) {

            InductorType            = _inductorType;
            SecondaryInductance     = _secondaryInductance;
            MutualInductance        = _mutualInductance;
            Polarity                = _polarity;
            CoreType                = _coreType;
        }
        
        #endregion          //  private instance methods

        //  *******************************
        //  *****  Overridden Methods *****
        //  *******************************
        #region             ----- overridden methods -----

        public override TBasicObject CopyOf() {
            return (TBasicObject) new TInductor ( this );
        }

        //  ***********************************************
        //  *****  Passive Component Specific Methods *****
        //  ***********************************************
        #region             ----- passive component specific methods -----
        
        //  Accessor methods accessing the instance variables of the class TInductor directly.

        public TInductorType InductorType {
            get { return inductorType; }
            set { inductorType = value; }
        }

        //  This is where the first value of the inductor is kept ...

        public Double PrimaryInductance {
            get { return DeviceValue; }
            set { DeviceValue = value; }
        }

        public Double SecondaryInductance {
            get { return _secondaryInductance; }
            // Besides storing the value, SetDeviceValue is given adornment index 3, which is the
            // adornment that displays this value.
            set { SetDeviceValue ( ref _secondaryInductance, value, (int) TInductorAdornmentEnum.secondaryInductanceAdornment); }
        }

        public Double MutualInductance {
            get { return _mutualInductance; }
            set { SetDeviceValue ( ref _mutualInductance, value, (int) TInductorAdornmentEnum.mutualInductanceAdornment ); }
        }

        public TPolarity Polarity {
            get { return _polarity; }
            set { _polarity = value; }
        }

        public TCoreType CoreType {
            get { return _coreType; }
            set { _coreType = value; }
        }

        public bool IsPositivePolarity {
            // nonePolarity counts as positive, so IsNegativePolarity is true only for
            // negativePolarity.
            get {   return ( ( Polarity == TPolarity.positivePolarity  ) ||
                                                    ( Polarity == TPolarity.nonePolarity ) ) ? true:false;
            }
        }
        
        public bool IsNegativePolarity {
            get {   return !IsPositivePolarity;   }
    
        }
        
        //  Accessor methods for types and values of objects
        //  such as TInductor ...

        public override String  ObjectTypeStr() {
            return typeStr[(Int32) inductorType];
        }

        public override Char    ObjectTypeChar() {
            return typeChar[(Int32) inductorType];
        }

        //  The class TInductor is special and will change outlines when requested by the user
        //  The standard approach here is to return the outline that this instance of a TInductor
        //  is using.  This is not how TInductor works, but the assumption is that for whatever inductor
        //  that we have, this is the outline (which is NOT correct) ...

        public override TNormalizedOutlineStruct NormalizedOutlineInfo () {

            //  This outline can be slightly different from the outline that this instance is
            //  already using because of the visibility problem.  The TInductor will determine
            //  what this outline should look like based on circumstances, whereas most other
            //  objects derived from TDevice will always have the same outline ...

            TNormalizedOutlineStruct    probe;

            // The outline is chosen by inductor type rather than taken from the instance's current
            // outline, so a type change also changes the outline.
            probe  = new TNormalizedOutlineStruct ( OutlineStore.Inductor.staticOutlineInfo[(int) InductorType] );

            return probe;
        }

        public override void SetVisibleItems () {

            // Only plain transformers update visibility here; the tapped transformer and the other
            // types keep their outline visibility as it is.
            if ( InductorType == TInductorType.inductorTransformer ) {

                //  This will set up the core of the transformer based on the set value
                //  in the field ...

                DeviceOutline.SetVisibility ( (int) TInductorAdornmentEnum.primaryInductanceAdornment, (CoreType==TInductor.TCoreType.ironCore) );

                //  This will set up the polarity symbols ...

                Boolean     visibleOne  = false;
                Boolean     visibleTwo  = false;

                // Parts 2 and 3 are the two polarity marks. With nonePolarity both are hidden.
                switch ( Polarity ) {

                    case TInductor.TPolarity.positivePolarity:      visibleOne  = true; break;
                    case TInductor.TPolarity.negativePolarity:      visibleTwo  = true; break;
                }

                DeviceOutline.SetVisibility ( 2, visibleOne );
                DeviceOutline.SetVisibility ( 3, visibleTwo );
            }
        }
        
        public override void ScaledValueImage ( out String _str, double _value ) {
        
            String str = "";

            ValueFormatter.MakeNumberAndUnitsString ( ref str, _value, TObjectValueType.inductanceValueType, 6 );
            _str = String.Copy ( str );
        }

        public override void Output ( ref Utilities.ctostream oStream ) {
        
            //  Save out the basic object ...

            OutputTBasicObject ( ref oStream );

             //  Save out what the InductorType is ...

            oStream.Output ( (Int32) inductorType );

            // The transformer fields are written only for a plain transformer, and Input reads
            // them under the same condition, so both sides must change together.
            if ( inductorType == TInductorType.inductorTransformer ) {
                oStream.Output ( SecondaryInductance );
                oStream.Output ( MutualInductance );
                oStream.Output ( (Int32) Polarity );
                oStream.Output ( (Int32) CoreType );
            }

            //  I added additional Int32 variables to the structure.  Instead
            //  of converting all the data structures, I will simply output zero's for
            //  them ...

            oStream.Output ( 0 );   //  deviceFlipped
            oStream.Output ( 0 );   //  muted
            oStream.Output ( 0 );
            oStream.OutputWithNoSpace ( ' ' );

            //  Save out the TBasicAnalogObject ...

            OutputTBasicAnalogObject ( ref oStream );
            oStream.OutputNewLine ( );

            //  Save out the adornments in the list

            OutputAdornmentsAndNodes ( ref oStream );
            oStream.OutputNewLine ();
        }

        public override void Input ( ref Utilities.ctistream iStream ) {

            //  Get the type of the object - but we really don't care what it is because
            //  the constructor that was used figured this out ...

            InputWithoutObjectType ( ref iStream, TObjectTypeEnum.inductorObject );

            //  Set the inductor type that we kept for this inductor ...

            Int32   i = 0;
   
            // Files older than version 106 hold no transformer fields. Their three placeholders
            // follow the type directly, and the transformer settings keep their current values.
            if ( globals.currentInputFileVersion < 106 ) {

                //  set the actual inductor type itself

                iStream.Input ( ref i );
                InductorType = (TInductorType) i;

                //  This is the deviceFlipped, muted, and a dummy value
                //  I added to classes derived from TDevice ...

                Int32   probe = 0;

                iStream.Input ( ref probe );
                iStream.Input ( ref probe );
                iStream.Input ( ref probe );

            }
            else {

                //  set the actual inductor type itself

                iStream.Input ( ref i );
                InductorType = (TInductorType) i;

                if ( InductorType == TInductorType.inductorTransformer ) {

                    Double      p1 = 0, p2 = 0;
                    Int32       p3 = 0, p4 = 0;
    
                    iStream.Input ( ref p1 );
                    iStream.Input ( ref p2 );
                    iStream.Input ( ref p3 );
                    iStream.Input ( ref p4 );

                    SecondaryInductance = p1;
                    MutualInductance    = p2;
                    Polarity            = (TPolarity) p3;
                    CoreType            = (TCoreType) p4;
                }

                //  This is the deviceFlipped, muted, and a dummy value
                //  I added to classes derived from TDevice ...

                Int32   probe = 0;

                iStream.Input ( ref probe );
                iStream.Input ( ref probe );
                iStream.Input ( ref probe );
            }

            //  Reset our outline to match the inductor type ...

            DeviceOutline   = new TDeviceOutline ( OutlineStore.Inductor.staticOutlineInfo[(int) InductorType].outline );
            SetVisibleItems ();

            //  Set all the fields for the TBasicAnalogObject ...

            InputBasicAnalogObject ( ref iStream );
        }

        #endregion          //  passive component specific methods


        //  **************************
        //  *****  Update Methods *****
        //  **************************
        #region             ----- update methods -----

        public override void InvokeUpdateDialog ( DrawingCanvas dc, ref TBasicObject newObj ) {

            //  Use the indirectly-accessed routine instead of directly-accessed one ...

            TBasicObject    nowObj = this;
            TBasicObject    newTBasicObject     = null;

            if ( InductorType == TInductor.TInductorType.inductorTransformer ) {
                // Transformers use the EditTransformer dialog and all other inductor types use EditDevice.
                // newObj stays null if the dialog does not set it.
                Dialogs.DialogDelegateArray[(int)Dialogs.TDialogEnum.EditTransformer].Invoke ( nowObj, ref newTBasicObject );
            }
            else {
                Dialogs.DialogDelegateArray[(int)Dialogs.TDialogEnum.EditDevice].Invoke ( nowObj, ref newTBasicObject );
            }

            newObj = newTBasicObject;
        }


        #endregion          //  update methods

        #endregion              //  overridden methods

  
        //  *******************************
        //  *****  Public Class Methods *****
        //  *******************************
        #region             ----- public class methods -----

        //  This will convert the "tt" object into a reasonable representation of
        //  a inductorType object in this class.

        public  static  TInductorType       Convert ( ToolType tt ) {

            // Relies on the inductor tools being listed consecutively in ToolType from value 24,
            // in the same order as TInductorType. tt = 26 gives inductorTransformer.
            TInductorType   inductorType = (TInductor.TInductorType) ( (Int32) tt - (Int32) ToolType.firstInductorTool );

            return inductorType;
        }

        #endregion          //  public class methods
    };
}
