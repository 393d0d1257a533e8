using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Serialization;
using System.Diagnostics;
using Utilities;

namespace DrawToolsLib
{
	public class TSource:TBasicAnalogObject
        {
        public static readonly string[] phaseUnitsText = { "degrees", "radians" };

        // The Type String protocol was adopted from the TX protocol for locating
        // property files for Sources displayed in the Property Dialog.
        // Note that the IDs must be kept in sync with Input() and Output() specificed for this
        // class.
        public static readonly string[] typeStr = { "battery", "vsource", "isource", "VCVS", "CCVS", "VCCS", "CCCS" };
        /// <summary>
        /// Indexed by (int)SourceType, so this array and typeStr must stay parallel to TSourceType;
        /// a new source type needs an entry in both or ObjectTypeStr and ObjectTypeChar will index
        /// past the end.
        /// </summary>
        public static readonly char[] typeChar = { 'B', 'V', 'I', 'V', 'V', 'I', 'I' };
        public enum TSourceType
            {
            battery = 0,
            voltage,
            current,
            VCVS,
            CCVS,
            VCCS,
            CCCS,
            numberOfSourceTypes,
            }

        public enum TSourceAdornmentEnum
            {
            /// <summary>
            /// Starts at 3 because indices 0 to 2 of the Adornments array belong to the base class;
            /// the frequency label is read from Adornments[3].
            /// </summary>
            frequencyAdornment = 3,
            // The following constants are used to properly size the Adornments array.
            firstSourceAdornmentIndex = frequencyAdornment,
            lastSourceAdornmentIndex = frequencyAdornment,
            numberOfUniqueSourceAdornments = lastSourceAdornmentIndex - firstSourceAdornmentIndex + 1,
            /// <summary>
            /// With one source adornment this evaluates to 3 + 1 = 4 entries in the Adornments
            /// array.
            /// </summary>
            totalNumberOfSourceAdornments = firstSourceAdornmentIndex + numberOfUniqueSourceAdornments,
            }

        public enum TPhaseUnits
			{
			phaseInDegrees = 0,
			phaseInRadians = 1,
			}

		public enum TFrequencyUnits
			{
			frequencyInHertz = 0,
			frequencyInRadiansPerSecond,
			}

		// Ourput, Input and CopyOf don't copy this object's Adornments array. 
		private TSourceType sourceType;	// type of source
		private double phase;			// (radians): adornment info
		private double frequency;		// (hz): adornment info
		private TPhaseUnits phaseUnits;	//  units for phase facilitates input
		private TFrequencyUnits frequencyUnits;		//  units for frequency

		private static readonly bool copyAdornments = true;
		private static readonly bool copyOfFlag = false;

		private void initializeSource( TSourceType _sourceType, double _sourcePhase, double _sourceFrequency, TPhaseUnits _sourcePhaseUnits, TFrequencyUnits _sourceFrequencyUnits, bool createAdornments )
			{
			SourceType = _sourceType;
			SetDeviceIdAdornment();

			// Initialize the adornments.  The adornments must be instantiated
			// in the same order as they are listed in TSourceAdornmentEnum.
			if ( createAdornments )
				{
				// Each new GraphicsText is appended, so it lands at index 3 only when the base
				// class has already filled indices 0 to 2.
				for ( TSourceAdornmentEnum i1 = TSourceAdornmentEnum.firstSourceAdornmentIndex; i1 <= TSourceAdornmentEnum.lastSourceAdornmentIndex; ++i1 )
					{
					// This is not a copy, so we need to instantiate the objects that
					// are stored in the adornments array.
					// Create a new drawing object for this adornment
   					GraphicsText dO = new GraphicsText( TBasicObjectId.nilBasicObjectId, "", Anchor, FontStoreRef, ForegroundColor, BackgroundColor, RotationAngle, ActualScale );

					// Add the new drawing object to the array of adornments
					Adornments.Add( dO );
					}
				// Offsets are added after the adornments exist so that the offset range covers the
				// newly appended entries.
				AddAdornmentOffsets( (int)TSourceAdornmentEnum.firstSourceAdornmentIndex, (int)TSourceAdornmentEnum.lastSourceAdornmentIndex );

                // The Value adornment needs to be offset for dependent sources. 
                if ( IsDependentSource )
					this.Adornments.AddDelta( 55, -45 );
				}

			// Initialize non-adornment data members
			Phase = _sourcePhase;
			// Frequency is assigned after the adornments are created because its setter writes to
			// Adornments[3]; with copyOfFlag the array must already hold that entry from the
			// copied object.
			Frequency = _sourceFrequency;
			PhaseUnits = _sourcePhaseUnits;
			FrequencyUnits = _sourceFrequencyUnits;

			// Self-consistently set the scale of the BasicAnalogObject.
			ResetBounds();

			// Runs last so the drawing reflects the type, labels and bounds set above.
			RefreshDrawing();
			}

		public TSource( TSourceType _sourceType )
			: base( TObjectTypeEnum.sourceObject, OutlineStore.Source.staticOutlineInfo[(int)_sourceType].outline )
			{
			initializeSource( _sourceType, 0, 0, TPhaseUnits.phaseInDegrees, TFrequencyUnits.frequencyInHertz, copyAdornments );
			}

		public TSource()
			: base( TObjectTypeEnum.sourceObject, OutlineStore.Source.normalizedSourceOutline0 )
			{
			initializeSource( TSourceType.battery, 0, 0, TPhaseUnits.phaseInDegrees, TFrequencyUnits.frequencyInHertz, copyAdornments );
			}

		public TSource(
						TBasicObjectId				_objId,
						Point						_anchorPt,
						double						_lineSize,
						Color						_fg,
						Color						_bg,
						double						_scale,
						double						_angle,
						TDeviceOutline				_outline,
						string						_name,
						int							_id,
						double						_value,
						Utilities.TFontStoreReference	_fntStoreRef,
						TSourceType					_sourceType,
						double						_sourcePhase,
						double						_sourceFrequency,
						TPhaseUnits					_sourcePhaseUnits,
						TFrequencyUnits				_sourceFrequencyUnits,
                        TBasicObjects _oldAdornments )
			: base( TObjectTypeEnum.sourceObject, _objId, _anchorPt, _lineSize, _fg, _bg, _scale, _outline, _angle, TUpdateOutline.enableUpdateOutline, _name, _id, _value, _fntStoreRef, _oldAdornments )
			{
			initializeSource( _sourceType, _sourcePhase, _sourceFrequency, _sourcePhaseUnits, _sourceFrequencyUnits, copyAdornments );
			}

		public TSource(
					TSource s )
			: base( s as TBasicAnalogObject )
			{
			// Passing copyOfFlag stops new adornments from being appended, since the base copy
			// constructor supplies the array.
			initializeSource(
					s.SourceType,
					s.Phase,
					s.Frequency,
					s.PhaseUnits,
					s.FrequencyUnits,
					copyOfFlag );
			}

		public override TBasicObject CopyOf()
			{
			return new TSource( this );
			}

		public TSourceType SourceType { get { return sourceType; } set { sourceType = value; RefreshDrawing(); } }

        // Magnitude, Phase and FrequencyAdornment properties

        public double Magnitude { get { return DeviceValue; } set { DeviceValue = value; SetMagnitudeAndPhaseAdornment(); } }
        public GraphicsText MagnitudeAndPhaseAdornment { get { GraphicsText source = DeviceValueAdornment;  return source; } }

		// Phase And Frequency properties

		public double Phase { get { return phase; } set { phase = value; SetMagnitudeAndPhaseAdornment(); } }
		/// <summary>
		/// A frequency of zero or below clears the label rather than showing a value.
		/// </summary>
		public double Frequency { get { return frequency; } set { frequency = value; 
			GraphicsText adorn = FrequencyAdornment;
			if( frequency <= 0 )
				adorn.Text = "";
			else
				{
				string s = "";
				ValueFormatter.MakeNumberAndUnitsString( ref s, frequency, TObjectValueType.frequencyValueType, 6 );
				adorn.Text = s;
				}
			RefreshDrawing();
			} }
        public GraphicsText FrequencyAdornment { get {GraphicsText src = (GraphicsText)Adornments[(int)TSourceAdornmentEnum.frequencyAdornment]; return src;  } }
        public TPhaseUnits PhaseUnits { get { return phaseUnits; } set { phaseUnits = value; } }
		public TFrequencyUnits FrequencyUnits { get { return frequencyUnits; } set { frequencyUnits = value; } }

		public bool IsDependentSource
			{
			get
				{
				switch( SourceType)
					{
					case TSourceType.VCVS:
					case TSourceType.CCVS:
					case TSourceType.VCCS:
					case TSourceType.CCCS:
						return true;
					default:
						return false;
					}
				}
			}

		public static TSourceType Convert( ToolType tt )
			{
			// The enum value is the ToolType value minus 15, so the source tool entries must be
			// consecutive and in TSourceType order, with battery at 15; e.g. ToolType 17 maps to
			// current.
			return (TSourceType)((int)tt - (int)ToolType.firstSourceTool);
			}

		// This method updates the Magnitude and phase adornment values.
		public void SetMagnitudeAndPhase( double newMag, double newPhase )
			{
			Magnitude = newMag;
			Phase = newPhase;
			}

        public void SetMagnitudeAndPhaseAdornment()
        {
            string s = "";
            // Set magnitude
            GraphicsText adorn = MagnitudeAndPhaseAdornment;
            // A zero magnitude hides the whole label, including any phase.
            if( Magnitude == 0 )
                adorn.Text = "";
            else
                {
                ScaledValueImage( out s, Magnitude );
                //Then set phase
                if( Phase == 0 )
                    adorn.Text = s;
                else
                    {
                    string phase = Phase.ToString( "0.00" );
                    // PhaseUnits is used as an index into phaseUnitsText, so its values must stay
                    // 0 and 1.
                    string unitStr = phaseUnitsText[(int)PhaseUnits];
                    adorn.Text = s + "\u2009" + phase + "\u2009" + unitStr;
                    }
                }
            }

		public override string ObjectTypeStr()
		{
            return typeStr[(int)SourceType];
		}

        public override char ObjectTypeChar()
        {
            return typeChar[(int)SourceType];
        }

        public override TNormalizedOutlineStruct NormalizedOutlineInfo()
            {
            TNormalizedOutlineStruct normalizedOutlineStructCopy = OutlineStore.Source.staticOutlineInfo[(int)SourceType];
            return new TNormalizedOutlineStruct( normalizedOutlineStructCopy );
            }

		//-----------------------------------------------------
        //  SourceScaledValueImage
        //-----------------------------------------------------
        public override void ScaledValueImage( out string _str, double _value )
        {
            Debug.Assert( !Double.IsNaN( _value ) );

            TObjectValueType objValueType;
			switch( SourceType )
				{
				case TSourceType.battery:
				case TSourceType.voltage:
					objValueType = TObjectValueType.voltageValueType;
					break;
				case TSourceType.current:
					objValueType = TObjectValueType.currentValueType;
					break;
				default:	// For some dependent sources
	                // Call the TBasicAnalogObject object because no Greek symbols are required.
					TBasicAnalogObject.BAOScaledValueImage( out _str, _value );
					return;
				}
			string s = "";
			ValueFormatter.MakeNumberAndUnitsString( ref s, _value, objValueType, 6 );
			// _str is out, so every path, including the dependent-source return above, must assign
			// it.
			_str = String.Copy(s);
		}

		public override bool DrawBoundsSelector( TDrawBoundsType bt, DrawingContext dc )
			{
			// Dependent sources get only corner handles, whatever bounds type was requested.
			if( IsDependentSource )
				TBasicObject.DrawBoundsSelector( this, TDrawBoundsType.cornersOnly, dc );
			else
				BAODrawBoundsSelector( bt, dc );
		    return true;
			}

		///////////////////////////////////////////////////////////////////
		// File I/O

		public override void Output( ref ctostream oStream )
			{
			OutputTBasicObject( ref oStream );

			// The field order here must match the read order in Input: type, phase, phase units,
			// frequency, frequency units, then three placeholder integers.
			oStream.Output( (Int32)SourceType );
			oStream.Output( Phase );
			oStream.Output( (Int32)this.PhaseUnits );
			oStream.Output( Frequency );
			oStream.Output( (Int32)this.FrequencyUnits );
			// Fill up the old major and minor linepattern and topology fields.
			oStream.Output( 0 );
			oStream.Output( 0 );
			oStream.Output( 0 );
			oStream.OutputWithNoSpace( ' ' );

			this.OutputTBasicAnalogObject( ref oStream );

			oStream.OutputNewLine();

			this.OutputAdornmentsAndNodes( ref oStream );
			oStream.OutputNewLine();
			}

		public override void Input( ref ctistream iStream )
			{
			this.InputWithoutObjectType( ref iStream, TObjectTypeEnum.sourceObject );

			// Files before version 103 hold no source fields, so such sources load as batteries
			// with the phase and frequency already set.
			if ( globals.currentInputFileVersion < 103 )
				{
				this.SourceType = TSourceType.battery;
				}
			else 
				{
				int sourceTypeValue = 0;
				iStream.Input( ref sourceTypeValue );
				// The stored integer is cast without a range check; a value outside TSourceType
				// would make the outline lookup below index past the table.
				this.SourceType = (TSourceType)sourceTypeValue;
				double phaseValue = 0;
				iStream.Input( ref phaseValue );
				this.Phase = phaseValue;
				int phaseUnitsValue = 0;
				iStream.Input( ref phaseUnitsValue );
				this.PhaseUnits = (TPhaseUnits) phaseUnitsValue;
				double frequencyValue = 0;
				iStream.Input( ref frequencyValue );
				// Frequency is set through the property so the frequency label is rebuilt from the
				// loaded value.
				this.Frequency = frequencyValue;
				int frequencyUnitsValue = 0;
				iStream.Input( ref frequencyUnitsValue );
				this.FrequencyUnits = (TFrequencyUnits) frequencyUnitsValue;
				int oldMajorLinePattern = 0;
				iStream.Input( ref oldMajorLinePattern );
				int oldMinorLinePattern = 0;
				iStream.Input( ref oldMinorLinePattern );
				int oldTopology = 0;
				iStream.Input( ref oldTopology );
				}

            // Old sources didn't have normalized outlines in which to compare or 
            // save information, so all sources created prior to 10-Jun-2011 need
            // to have normalized outlines specified here.
            TDeviceOutline normalizedSourceOutline = OutlineStore.Source.staticOutlineInfo[(int)this.SourceType].outline;
            // The outline is rebuilt from the type read above, replacing whatever the base class
            // loaded, and wrapped in a new TDeviceOutline so the shared table entry is not
            // changed.
            this.DeviceOutline = new TDeviceOutline( normalizedSourceOutline );

            this.InputBasicAnalogObject( ref iStream );
			}

		//-----------------------------------------------------
		//  TSource::InvokeUpdateDialog
		//-----------------------------------------------------
		public override void InvokeUpdateDialog( DrawingCanvas dc, ref TBasicObject newObj )
			{
			TBasicObject me = this;
			TBasicObject DeviceSource = null;
			Dialogs.TDialogEnum dialogEnum = Dialogs.TDialogEnum.EditDevice;
			// Only voltage and current sources use the source dialog; battery and all dependent
			// kinds fall back to the general device dialog.
			switch( this.SourceType )
				{
				case TSourceType.voltage:
				case TSourceType.current:
			        dialogEnum = Dialogs.TDialogEnum.EditSource;
					break;
				default:
					break;
				}

			// Invoke the static dialog that can update this object.
			Dialogs.DialogDelegateArray[(int)dialogEnum]( me, ref DeviceSource );
			// newObj receives whatever the dialog returned, which stays null if it supplied no
			// object.
			newObj = DeviceSource;
     			}
		} // End of TSource class
} // End of namespace DrawTools Lib
