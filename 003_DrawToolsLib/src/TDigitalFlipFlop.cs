/*
 * Models a digital flip-flop (SR, JK, D or T) as a drawable device whose pins, outline and logic
 * follow five configuration enums. The static NormalizedOutlineInfo turns on visibility elements
 * and adds pin nodes in the fixed order Q, notQ, top, bottom, clock, preset, clear, and caches the
 * result under two integer keys. BuildNodeMap gives present pins compact slots in that same order,
 * so one mapped slot indexes both Levels and the object's Nodes. A simulation step sets input
 * levels, calls DetermineOutputLevel, which applies active-low preset and clear and then latches
 * through IsLocked, and calls SetSavedState to record the clock and Q levels for the next edge
 * test. Output and Input stream the configuration and write zeros where saved state once went.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Media;
using Utilities;

namespace DrawToolsLib
{
	// Flip flop model as composition of others
	// Subordinate objects must be constructed and initialized first.
	
	public class TDigitalFlipFlop: TBasicAnalogObject
	{
		
		/// <summary>
		/// Values 0 to 3 index flipFlopTypeStr; the first, last and numOf members give loop bounds
		/// over the real types.
		/// </summary>
		public enum TFlipFlopType
		{
			SR_flipFlop = 0,
			JK_flipFlop = 1,
			D_flipFlop = 2,
			T_flipFlop = 3,
			defaultFlipFlopType = JK_flipFlop,
			// SR flip flop
			// JK flip flop
			// D flip flop
			// T flip flop
			firstFlipFlopType = SR_flipFlop,
			lastFlipFlopType = T_flipFlop,
			numOfFlipFlopTypes = lastFlipFlopType + 1,
		}
		
		/// <summary>
		/// Values 0 to 4 line up with clockTypeStr; ClockIsPositive, ClockIsNegative and
		/// ClockIsTransition sort each trigger for both drawing and ClockEnabled.
		/// </summary>
		public enum TClockType
		{
			noClock = 0,
			highLevelTriggered = 1,
			lowLevelTriggered = 2,
			lowToHighTransition = 3,
			highToLowTransition = 4,
			defaultClockType = lowToHighTransition,
			firstClockType = noClock,
			lastClockType = highToLowTransition,
			numOfClockTypes = lastClockType + 1,
		}
		
		public enum TPresetType
		{
			noPreset = 0,
			withPreset = 1,
			defaultPresetType = noPreset,
			firstPresetType = noPreset,
			lastPresetType = withPreset,
			numOfPresetTypes = lastPresetType + 1,
		}
		
		public enum TClearType
		{
			noClear = 0,
			withClear = 1,
			defaultClearType = noClear,
			firstClearType = noClear,
			lastClearType = withClear,
			numOfClearTypes = lastClearType + 1,
		}
		
		/// <summary>
		/// Picks which of the Q and notQ pins exist; every real value keeps at least one of them,
		/// which SetSavedState relies on.
		/// </summary>
		public enum TOutputType
		{
			outputBoth = 0,
			outputQ = 1,
			outputNotQ = 2,
			defaultOutputType = outputBoth,
			firstOutputType = outputBoth,
			lastOutputType = outputNotQ,
			numOfOutputTypes = lastOutputType + 1,
		}
		
		/// <summary>
		/// Logical pin positions 0 to 6. S, J, D and T share the top input and R and K share the
		/// bottom one, since a type uses at most two data inputs. Each position goes through
		/// NodeMap to a compact slot, so absent pins take no slot.
		/// </summary>
		public enum TNodeIndex
		{
			Q_outputNodeIndex = 0,
			notQ_outputNodeIndex = 1,
			topInputNodeIndex = 2,
			bottomInputNodeIndex = 3,
			clockInputNodeIndex = 4,
			presetInputNodeIndex = 5,
			clearInputNodeIndex = 6,
			S_inputNodeIndex = topInputNodeIndex,
			J_inputNodeIndex = topInputNodeIndex,
			D_inputNodeIndex = topInputNodeIndex,
			T_inputNodeIndex = topInputNodeIndex,
			R_inputNodeIndex = bottomInputNodeIndex,
			K_inputNodeIndex = bottomInputNodeIndex,
			firstNodeIndex = Q_outputNodeIndex,
			lastNodeIndex = clearInputNodeIndex,
			firstInputNodeIndex = topInputNodeIndex,
			lastInputNodeIndex = clearInputNodeIndex,
			firstOutputNodeIndex = Q_outputNodeIndex,
			lastOutputNodeIndex = notQ_outputNodeIndex,
			maxNumOfNodes = lastNodeIndex + 1,
		}
		
		// string tables are used for dialogs and object info
		
		public static readonly string[] flipFlopTypeStr = new string[] {"SR", "JK", "D", "T"};
		/// <summary>
		/// Each string table is indexed by the matching enum's integer value, so its order must
		/// follow the enum.
		/// </summary>
		public static readonly string[] clockTypeStr = new string[] {"NoClock", "High Lvl", "Low Lvl", "Low to High Trans", "High to Low Trans"};
		public static readonly string[] presetStr = new string[] {"No Preset", "Preset"};
		public static readonly string[] clearStr = new string[] {"No Clear", "Clear"};
		public static readonly string[] outputStr = new string[] {"Output Both", "Output Q", "Output NotQ"};
		
		/// <summary>
		/// Shared by all instances and keyed by BasicKey and TriggerKey, so each distinct
		/// configuration builds its outline only once.
		/// </summary>
		private static TGateOutlineCache outlineCache;
		
		// default node levels that are shared
		private static readonly NodeArray defaultNodeLevels;
		
		private static readonly NodeArray nodeOrderTemplate;
		
		// data members
		private TFlipFlopType flipFlopType;
		
		private TClockType clockType;
		
		private TPresetType presetType;
		
		private TClearType clearType;
		
		private TOutputType outputType;
		
		/// <summary>
		/// Logic levels indexed by the compact slot from NodeMap, not by TNodeIndex directly.
		/// </summary>
		private NodeArray nodeLevels;
		
		/// <summary>
		/// Maps each TNodeIndex 0 to 6 to its compact slot, or to -1 where the configuration has no
		/// such pin.
		/// </summary>
		private NodeArray nodeMap;
		/// <summary>
		/// Set by DetermineOutputLevel once it computes a new output; while set, later clocked
		/// evaluations return early until UnlockFlipFlop clears it. Preset and clear are checked
		/// before the lock, so they still act.
		/// </summary>
		private bool locked;
		
		/// <summary>
		/// Clock level recorded by SetSavedState; ClockEnabled compares it with the current clock
		/// level to detect an edge.
		/// </summary>
		private int oldClockLevel;
		
		/// <summary>
		/// Q level recorded by SetSavedState, read for the hold and toggle results in
		/// DetermineOutputLevel.
		/// </summary>
		private int prevQLevel;
		
		
		/// <summary>
		/// The outline passed to the base is built from the same default settings that Initialize
		/// receives, so the drawn pins match the node map.
		/// </summary>
		public TDigitalFlipFlop(): base(TObjectTypeEnum.flipFlopObject, NormalizedOutlineInfo(TFlipFlopType.JK_flipFlop, TClockType.lowToHighTransition, TPresetType.noPreset, TClearType.noClear, TOutputType.outputBoth).outline)
		{
			// Initiaize to default, for internal use only.
			Initialize(TFlipFlopType.JK_flipFlop, TClockType.lowToHighTransition, TPresetType.noPreset, TClearType.noClear, TOutputType.outputBoth, 0, 0, defaultNodeLevels, false);
		}
		
		/// <summary>
		/// The node map comes from the enum arguments and not from _outline, so the two agree only
		/// when the caller built _outline from the same settings. Afterwards the first adornment is
		/// moved by AddDelta(0, 25), so Adornments must have an entry at index 0.
		/// </summary>
		public TDigitalFlipFlop(TBasicObjectId _objId, System.Windows.Point _anchorPt, double _lineSize, System.Windows.Media.Color _fg, System.Windows.Media.Color _bg, double _scale, double _angle, TDeviceOutline _outline, string _name, int _id, TFontStoreReference _fntStoreRef, TFlipFlopType _flipFlopType, TClockType _clockType, TPresetType _presetType, TClearType _clearType, TOutputType _outputType, TBasicObjects _oldAdornments): base(TObjectTypeEnum.flipFlopObject, _objId, _anchorPt, _lineSize, _fg, _bg, _scale, _outline, _angle, TUpdateOutline.enableUpdateOutline, _name, _id, 0, _fntStoreRef, _oldAdornments)
		{
			// non default constructor
			Initialize(_flipFlopType, _clockType, _presetType, _clearType, _outputType, 0, 0, defaultNodeLevels, false);
			TBasicObject adorn = Adornments[0];
			adorn.AddDelta(0, 25);
			return ;
		}
		
		
		
		/// <summary>
		/// Used by CopyOf; carries over the configuration, lock flag and saved levels, but
		/// Initialize then resets the outputs to Q low.
		/// </summary>
		private TDigitalFlipFlop(TDigitalFlipFlop other): base(other)
		{
			// copy constructor
			Initialize(other.FlipFlopType, other.ClockType, other.PresetType, other.ClearType, other.OutputType, other.OldClockLevel, other.PrevQLevel, other.Levels, other.IsLocked);
		}
		
		//
		// constructors
		//
		static TDigitalFlipFlop()
		{
			outlineCache = new TGateOutlineCache();
			// Seven zero levels, one for every possible pin, so any configuration fits; new
			// objects start from these.
			defaultNodeLevels = new NodeArray { Values = new int[7] };
			nodeOrderTemplate = new NodeArray { Values = new int[] {0, 1, 2, 3, 4, 5, 0} };
		}
		
		/// <summary>
		/// Order matters: the enums are assigned before BuildNodeMap because the Has properties
		/// read them, and the map exists before SetOutputLevel looks up pins. SetOutputLevel(0)
		/// leaves Q at 0 and notQ at 1 for every object built this way, copies included.
		/// </summary>
		private void Initialize(TFlipFlopType ffType, TClockType clock, TPresetType preset, TClearType clear, TOutputType output, int oldClock, int prevQ, NodeArray levels, bool isLocked)
		{
			FlipFlopType = ffType;
			ClockType = clock;
			PresetType = preset;
			ClearType = clear;
			OutputType = output;
			OldClockLevel = oldClock;
			PrevQLevel = prevQ;
			Levels = new NodeArray(levels);
			IsLocked = isLocked;
			BuildNodeMap();
			SetOutputLevel(0);
		}
		
		public TFlipFlopType FlipFlopType
		{
			get
			{
				return flipFlopType;
			}
			set
			{
				flipFlopType = value;
			}
		}
		
		
		public TClockType ClockType
		{
			get
			{
				return clockType;
			}
			set
			{
				clockType = value;
			}
		}
		
		
		
		public TPresetType PresetType
		{
			get
			{
				return presetType;
			}
			set
			{
				presetType = value;
			}
		}
		
		
		
		public TClearType ClearType
		{
			get
			{
				return clearType;
			}
			set
			{
				clearType = value;
			}
		}
		
		
		
		public TOutputType OutputType
		{
			get
			{
				return outputType;
			}
			set
			{
				outputType = value;
			}
		}
		private NodeArray Levels
		{
			get
			{
				return nodeLevels;
			}
			set
			{
				nodeLevels = value;
			}
		}
		private NodeArray NodeMap
		{
			get
			{
				return nodeMap;
			}
			set
			{
				nodeMap = value;
			}
		}
		private bool IsLocked
		{
			get
			{
				return locked;
			}
			set
			{
				locked = value;
			}
		}
		private int OldClockLevel
		{
			get
			{
				return oldClockLevel;
			}
			set
			{
				oldClockLevel = value;
			}
		}
		private int PrevQLevel
		{
			get
			{
				return prevQLevel;
			}
			set
			{
				prevQLevel = value;
			}
		}
		private bool HasQOutput
		{
			// should Q output be present?
			get
			{
				return OutputHasQ(OutputType);
			}
		}
		
		private bool HasNotQOutput
		{
			// should notQ output be present?
			get
			{
				return OutputHasNotQ(OutputType);
			}
		}
		
		/// <summary>
		/// TypeHasTopInput is true for every type, so the top pin is always mapped.
		/// </summary>
		private bool HasTopInput
		{
			// should top input be present?
			get
			{
				return TypeHasTopInput(FlipFlopType);
			}
		}
		
		private bool HasBottomInput
		{
			// should bottom input be present?
			get
			{
				return TypeHasBottomInput(FlipFlopType);
			}
		}
		
		private bool HasClock
		{
			// should clock be present?
			get
			{
				return ClockIsPresent(ClockType);
			}
		}
		
		private bool HasPositiveClock
		{
			// should clock be positively triggered?
			get
			{
				return ClockIsPositive(ClockType);
			}
		}
		
		private bool HasNegativeClock
		{
			// should clock be negatively triggered?
			get
			{
				return ClockIsNegative(ClockType);
			}
		}
		
		private bool HasTransitionClock
		{
			// is clockType transition triggered?
			get
			{
				return ClockIsTransition(ClockType);
			}
		}
		
		
		private bool HasPreset
		{
			// should preset be present?
			get
			{
				return PresetIsPresent(PresetType);
			}
		}
		
		private bool HasClear
		{
			// should clear be present?
			get
			{
				return ClearIsPresent(ClearType);
			}
		}
		
		
		/// <summary>
		/// Preset is active-low: it is asserted when its pin reads 0. Without a preset pin it
		/// returns false before NodeLevel is called, so the -1 slot is never used.
		/// </summary>
		private bool PresetActive
		{
			// is preset level 0
			get
			{
				if (PresetType == TDigitalFlipFlop.TPresetType.noPreset)
					return false;
				else
				{
					int level = this.NodeLevel(TDigitalFlipFlop.TNodeIndex.presetInputNodeIndex);
					bool returnValue = (level == 0? true: false);
					return returnValue;
				}
			}
		}
		
		
		/// <summary>
		/// Clear is active-low in the same way, and returns false when the configuration has no
		/// clear pin.
		/// </summary>
		private bool ClearActive
		{
			// is clear level 0
			get
			{
				if (ClearType == TDigitalFlipFlop.TClearType.noClear)
					return false;
				else
				{
					int level = this.NodeLevel(TDigitalFlipFlop.TNodeIndex.clearInputNodeIndex);
					bool returnValue = (level == 0? true: false);
					return returnValue;
				}
			}
		}
		
		
		
		/// <summary>
		/// Tells whether the data inputs may set the output now. Any nonzero level counts as high.
		/// Example: lowToHighTransition with OldClockLevel 0 and clock 1 gives true; once
		/// SetSavedState stores 1, the same clock level gives false. Without a call to
		/// SetSavedState between evaluations, OldClockLevel stays stale.
		/// </summary>
		private bool ClockEnabled
		{
			// is clock enabled?
			get
			{
				if (ClockType == TDigitalFlipFlop.TClockType.noClock)
					return true;
				else
				{
					int level = NodeLevel(TDigitalFlipFlop.TNodeIndex.clockInputNodeIndex);
					bool returnValue = false;
					switch (ClockType)
					{
						case TDigitalFlipFlop.TClockType.noClock: 
							returnValue = true;
							break;
						case TDigitalFlipFlop.TClockType.highLevelTriggered: 
							returnValue = (level != 0? true: false);
							break;
						case TDigitalFlipFlop.TClockType.lowLevelTriggered: 
							returnValue = (level == 0? true: false);
							break;
						case TDigitalFlipFlop.TClockType.lowToHighTransition: 
							returnValue = (OldClockLevel == 0 && level != 0);
							break;
						case TDigitalFlipFlop.TClockType.highToLowTransition: 
							returnValue = (OldClockLevel != 0 && level == 0);
							break;
					}
					return returnValue;
				}
			}
		}
		// end of clockType switch
		
		
		private int TargetLevel
		{
			// target level
			get
			{
				// Slot 0 of NodeMap is the Q pin's entry; when Q is absent it is -1 and the result
				// is 0.
				int index = NodeMap.Values[0];
				if (index < 0)
					return 0;
				else
				{
					int returnValue = Levels.Values[index];
					return returnValue;
				}
			}
		}
		
		private int OppositeTargetLevel
		{
			// opposite level = NOT target level
			get
			{
				int targetLevel = TargetLevel;
				int returnValue = OppositeLevel(targetLevel);
				return returnValue;
			}
		}
		
		
		
		
		// collection of basic boolean routines
		
		public override string ObjectTypeStr()
		{
			const string cFLIP_FLOP = "FlipFlop";
			// object descriptor string
			return cFLIP_FLOP;
		}
		
		public override char ObjectTypeChar()
		{
			// object descriptor character
			return 'F';
		}
		
		/// <summary>
		/// A flip-flop carries no device value.
		/// </summary>
		public override bool HasDeviceValue()
		{
			return false;
		}
		
		
		// given flipFlop characteristics, return an outline object
		public override TNormalizedOutlineStruct NormalizedOutlineInfo()
		{
			TNormalizedOutlineStruct returnValue = NormalizedOutlineInfo(FlipFlopType, ClockType, PresetType, ClearType, OutputType);
			return returnValue;
		}
		
		
		/// <summary>
		/// Builds the outline from the five settings or fetches it from the cache. Example: JK with
		/// outputNotQ gives type 1 + 2*100 = 201, and lowToHighTransition with preset and no clear
		/// gives trigger 3 + 1*10 + 0 = 13.
		/// </summary>
		public static TNormalizedOutlineStruct NormalizedOutlineInfo(TFlipFlopType ffType, TClockType clock, TPresetType preset, TClearType clear, TOutputType output)
		{
			
			int type = TDigitalFlipFlop.BasicKey(ffType, output);
			int trigger = TDigitalFlipFlop.TriggerKey(clock, preset, clear);
			// On a cache hit a new struct is built from the cached one, so the caller gets a
			// separate instance from the one held in the cache.
			TNormalizedOutlineStruct existing = outlineCache.GetCachedOutline(type, trigger);
			if (existing != null)
			{
				TNormalizedOutlineStruct returnValue = new TNormalizedOutlineStruct(existing);
				return returnValue;
			}
			
			// something unique
			TNormalizedOutlineStruct result = new TNormalizedOutlineStruct(OutlineStore.FlipFlop.staticOutlineInfo[0]);
			TDeviceOutline outline = result.outline;
			outline.FlushNodeArray();
			
			// The order of AddNode calls here must match the slot order in BuildNodeMap, because
			// AlignNodeIdsToOldObj and the Levels slots assume a pin's node sits at its mapped
			// slot.
			if (OutputHasQ(output))
			{
				// QV;
				outline.SetVisibility((int)OutlineStore.FlipFlop.TFFVisibility.ffTopOutputVisibilityId, true);
				outline.AddNode(OutlineStore.FlipFlop.flipFlopDefaultNodes[0]);
			}
			if (OutputHasNotQ(output))
			{
				// notQV;
				outline.SetVisibility((int)OutlineStore.FlipFlop.TFFVisibility.ffBottomOutputVisibilityId, true);
				outline.AddNode(OutlineStore.FlipFlop.flipFlopDefaultNodes[1]);
			}
			if (TypeHasTopInput(ffType))
			{
				// topV;
				outline.SetVisibility((int)OutlineStore.FlipFlop.TFFVisibility.ffTopInputVisibilityId, true);
				outline.AddNode(OutlineStore.FlipFlop.flipFlopDefaultNodes[2]);
			}
			if (TypeHasBottomInput(ffType))
			{
				// bottomV;
				outline.SetVisibility((int)OutlineStore.FlipFlop.TFFVisibility.ffBottomInputVisibilityId, true);
				outline.AddNode(OutlineStore.FlipFlop.flipFlopDefaultNodes[3]);
			}
			int typeLabelVisibilityId = 0;
			switch (ffType)
			{
				// triangleV;
				case TFlipFlopType.SR_flipFlop: 
					typeLabelVisibilityId = (int)OutlineStore.FlipFlop.TFFVisibility.ffSRVisibilityId;
					break;
				case TFlipFlopType.JK_flipFlop: 
					typeLabelVisibilityId = (int)OutlineStore.FlipFlop.TFFVisibility.ffJKVisibilityId;
					break;
				case TFlipFlopType.D_flipFlop: 
					typeLabelVisibilityId = (int)OutlineStore.FlipFlop.TFFVisibility.ffDVisibilityId;
					break;
				case TFlipFlopType.T_flipFlop: 
					typeLabelVisibilityId = (int)OutlineStore.FlipFlop.TFFVisibility.ffTVisibilityId;
					break;
			}
			// Visibility element 11 plus the flip-flop type (11 to 14) selects the input
			// letters for that type (S and R, J and K, D or T).
			outline.SetVisibility(typeLabelVisibilityId, true);
			
			// Two visibility elements are set for a clock: polarity picks the non-inverted or
			// inverted form, and transition versus level picks the other. Example:
			// highToLowTransition shows the inverted and transition elements.
			if (ClockIsPresent(clock))
			{
				// positive triggered
				// clockV; normalV;
				outline.SetVisibility(ClockIsPositive(clock) ? (int)OutlineStore.FlipFlop.TFFVisibility.ffClockNonInvertedVisibilityId : (int)OutlineStore.FlipFlop.TFFVisibility.ffClockInvertedVisibilityId, true);
				// negative triggered
				// clockBubbleV; bubbledV;
				outline.SetVisibility(ClockIsTransition(clock) ? (int)OutlineStore.FlipFlop.TFFVisibility.ffClockTransitionVisibilityId : (int)OutlineStore.FlipFlop.TFFVisibility.ffClockNoTransitionVisibilityId, true);
				outline.AddNode(OutlineStore.FlipFlop.flipFlopDefaultNodes[4]);
			}
			
			if (PresetIsPresent(preset))
			{
				// presetV;
				outline.SetVisibility((int)OutlineStore.FlipFlop.TFFVisibility.ffPresetVisibilityId, true);
				outline.AddNode(OutlineStore.FlipFlop.flipFlopDefaultNodes[5]);
			}
			
			if (ClearIsPresent(clear))
			{
				// clearV;
				outline.SetVisibility((int)OutlineStore.FlipFlop.TFFVisibility.ffClearVisibilityId, true);
				outline.AddNode(OutlineStore.FlipFlop.flipFlopDefaultNodes[6]);
			}
			
			// The cache gets its own instance built from result, and result goes to the caller.
			TNormalizedOutlineStruct cached = new TNormalizedOutlineStruct(result);
			outlineCache.AddNewCachedOutline(type, trigger, cached);
			return result;
		}
		
		
		
		//
		// static or class-wide routines
		//
		private static bool OutputHasQ(TOutputType output)
		{
			// Q exists for outputBoth and outputQ; any other value gives false.
			switch (output)
			{
				case TOutputType.outputBoth: 
				case TOutputType.outputQ: 
					return true;
				default: 
					return false;
			}
		}
		
		private static bool OutputHasNotQ(TOutputType output)
		{
			switch (output)
			{
				case TOutputType.outputBoth: 
				case TOutputType.outputNotQ: 
					return true;
				default: 
					return false;
			}
		}
		
		/// <summary>
		/// Every type has a top data pin (S, J, D or T), so the parameter is ignored.
		/// </summary>
		private static bool TypeHasTopInput(TFlipFlopType ffType)
		{
			return true;
		}
		
		/// <summary>
		/// Only SR and JK have a second data input; D, T and any other value give false.
		/// </summary>
		private static bool TypeHasBottomInput(TFlipFlopType ffType)
		{
			switch (ffType)
			{
				case TFlipFlopType.SR_flipFlop: 
				case TFlipFlopType.JK_flipFlop: 
					return true;
				default: 
					return false;
			}
		}
		
		/// <summary>
		/// noClock, or any value outside 1 to 4, means no clock pin.
		/// </summary>
		private static bool ClockIsPresent(TClockType clock)
		{
			switch (clock)
			{
				case TClockType.highLevelTriggered: 
				case TClockType.lowLevelTriggered: 
				case TClockType.lowToHighTransition: 
				case TClockType.highToLowTransition: 
					return true;
				default: 
					return false;
			}
		}
		
		private static bool ClockIsPositive(TClockType clock)
		{
			switch (clock)
			{
				case TClockType.highLevelTriggered: 
				case TClockType.lowToHighTransition: 
					return true;
				default: 
					return false;
			}
		}
		
		private static bool ClockIsNegative(TClockType clock)
		{
			switch (clock)
			{
				case TClockType.lowLevelTriggered: 
				case TClockType.highToLowTransition: 
					return true;
				default: 
					return false;
			}
		}
		
		private static bool ClockIsTransition(TClockType clock)
		{
			switch (clock)
			{
				case TClockType.lowToHighTransition: 
				case TClockType.highToLowTransition: 
					return true;
				default: 
					return false;
			}
		}
		
		
		/// <summary>
		/// Only withPreset adds the pin; every other value falls through to false.
		/// </summary>
		private static bool PresetIsPresent(TPresetType preset)
		{
			switch (preset)
			{
				case TPresetType.withPreset: 
					return true;
			}
			return false;
		}
		
		private static bool ClearIsPresent(TClearType clear)
		{
			switch (clear)
			{
				case TClearType.withClear: 
					return true;
			}
			return false;
		}
		
		/// <summary>
		/// Any nonzero level becomes 0 and 0 becomes 1; for example 5 gives 0, so results are
		/// always 0 or 1.
		/// </summary>
		private static int OppositeLevel(int level)
		{
			int returnValue = ((level != 0)?0:1);
			return returnValue;
		}
		
		/// <summary>
		/// DetermineOutputLevel sets IsLocked itself rather than calling this.
		/// </summary>
		private void LockFlipFlop()
		{
			// set this when it's time to start changing output
			IsLocked = true;
		}
		
		
		/// <summary>
		/// Must be called before the next clocked evaluation can change the output again.
		/// </summary>
		public void UnlockFlipFlop()
		{
			// cancel
			IsLocked = false;
		}
		
		/// <summary>
		/// A pin is present exactly when its NodeMap entry is a slot, that is 0 or above.
		/// </summary>
		public bool NodeIsPresent(TNodeIndex index)
		{
			int tableIndex = MappedNodeIndex(index);
			bool returnValue = (tableIndex >= 0? true: false);
			return returnValue;
		}
		
		
		/// <summary>
		/// Writes the level to Q and its opposite to notQ, skipping an absent pin. Example: with
		/// outputNotQ and level 1, only notQ is written, with 0.
		/// </summary>
		private void SetOutputLevel(int level)
		{
			// Q output
			if (NodeIsPresent(TNodeIndex.Q_outputNodeIndex))
				SetNodeLevel(TNodeIndex.Q_outputNodeIndex, level);
			// notQ output
			if (NodeIsPresent(TNodeIndex.notQ_outputNodeIndex))
				SetNodeLevel(TNodeIndex.notQ_outputNodeIndex, OppositeLevel(level));
		}
		
		/// <summary>
		/// The pin must be present: an absent pin maps to -1, so callers check NodeIsPresent first,
		/// as SetOutputLevel does.
		/// </summary>
		public void SetNodeLevel(TNodeIndex index, int level)
		{
			int tableIndex = MappedNodeIndex(index);
			Levels.Values[tableIndex] = level;
		}
		
		/// <summary>
		/// Example: a D flip-flop with outputQ, a clock, no preset and clear gives Q 0, notQ -1,
		/// top 1, bottom -1, clock 2, preset -1, clear 3, so Levels uses slots 0 to 3.
		/// </summary>
		private void BuildNodeMap()
		{
			// Sorted by node index:
			//  0 = Q_output,
			//  1 = notQ_output
			//  2 = topInput
			//  3 = bottomInput
			//  4 = clockInput
			//  5 = presetInput
			//  6 = clearInput
			
			// absent nodes are mapped to -1
			
			int id = 0;
			NodeMap = new NodeArray();
			// All seven entries are reset to -1 first, so an absent pin never keeps a slot from an
			// earlier map.
			for (int i = 0; i <= 6; i++)
				NodeMap.Values[i] = -1;
			
			// Output node 0: Sort Q output
			if (HasQOutput)
			{
				NodeMap.Values[(int) TNodeIndex.Q_outputNodeIndex] = id;
				id++;
			}
			
			// output node 1: Sort NotQ output
			if (HasNotQOutput)
			{
				NodeMap.Values[(int) TNodeIndex.notQ_outputNodeIndex] = id;
				id++;
			}
			
			// Input node 2: Sort top input
			if (HasTopInput)
			{
				NodeMap.Values[(int) TNodeIndex.topInputNodeIndex] = id;
				id++;
			}
			
			// Input node 3: Sort bottom input
			if (HasBottomInput)
			{
				NodeMap.Values[(int) TNodeIndex.bottomInputNodeIndex] = id;
				id++;
			}
			
			// Input node 4: Sort clock input
			if (HasClock)
			{
				NodeMap.Values[(int) TNodeIndex.clockInputNodeIndex] = id;
				id++;
			}
			
			// Input node 5: Sort preset input
			if (HasPreset)
			{
				NodeMap.Values[(int) TNodeIndex.presetInputNodeIndex] = id;
				id++;
			}
			
			// Input node 6: Sort clear input
			if (HasClear)
				NodeMap.Values[(int) TNodeIndex.clearInputNodeIndex] = id;
		}
		
		
		/// <summary>
		/// Returns the compact slot, or -1 when the pin is absent; callers use this for both Levels
		/// and Nodes offsets.
		/// </summary>
		public int MappedNodeIndex(TNodeIndex index)
		{
			return NodeMap.Values[(int) index];
		}
		
		public int NodeLevel(TNodeIndex index)
		{
			int tableIndex = MappedNodeIndex(index);
			int returnValue = Levels.Values[tableIndex];
			return returnValue;
		}
		
		/// <summary>
		/// Priority is preset, then clear, then the lock, then the clock gate, and only then the
		/// type's logic. Preset drives Q high and clear drives it low even while locked. Preset and
		/// clear evaluations do not set the lock; only a clocked update does.
		/// </summary>
		public void DetermineOutputLevel()
		{
			if (PresetActive)
				SetOutputLevel(1);  // preset wins                
			else if (ClearActive)
				SetOutputLevel(0);  // then clear                
			else
			{
				if (IsLocked)
					return ;  // hold                
				if (!ClockEnabled)
					return ;  // no change                
				int output = 0;
				switch (FlipFlopType)
				{
					case TDigitalFlipFlop.TFlipFlopType.SR_flipFlop: 
						int S, R;
						S = this.NodeLevel(TDigitalFlipFlop.TNodeIndex.topInputNodeIndex);
						R = this.NodeLevel(TDigitalFlipFlop.TNodeIndex.bottomInputNodeIndex);
						if (S == 0)
						{
							if (R == 0)
							{
								// With no clock and S = R = 0 it returns without locking, so the
								// outputs keep whatever levels they have; with a clock it writes
								// PrevQLevel back and locks.
								if (ClockType == TDigitalFlipFlop.TClockType.noClock)
									return ;
								output = PrevQLevel;
							}
							else
								output = 0;
						}
						else
						{
							if (R == 0)
								output = 1;
							else
								return ; // S = R = 1 is an error                         
						}
						break;
					// J = K = 0 holds PrevQLevel, J = 0 and K = 1 resets, J = 1 and K = 0 sets,
					// and J = K = 1 toggles, e.g. PrevQLevel 1 gives 0.
					case TDigitalFlipFlop.TFlipFlopType.JK_flipFlop: 
						int J, K;
						J = this.NodeLevel(TDigitalFlipFlop.TNodeIndex.topInputNodeIndex);
						K = this.NodeLevel(TDigitalFlipFlop.TNodeIndex.bottomInputNodeIndex);
						if (J == 0)
						{
							if (K == 0)
								output = PrevQLevel;
							else
								output = 0;
						}
						else
						{
							if (K == 0)
								output = 1;
							else
								output = OppositeLevel(PrevQLevel);
						}
						break;
					// Any nonzero D level latches 1, and 0 latches 0.
					case TDigitalFlipFlop.TFlipFlopType.D_flipFlop: 
						int D;
						D = this.NodeLevel(TDigitalFlipFlop.TNodeIndex.topInputNodeIndex);
						if (D == 0)
							output = 0;
						else
							output = 1;
						break;
					// T = 0 holds PrevQLevel; any nonzero T inverts it.
					case TDigitalFlipFlop.TFlipFlopType.T_flipFlop: 
						int T;
						T = this.NodeLevel(TDigitalFlipFlop.TNodeIndex.topInputNodeIndex);
						if (T == 0)
							output = PrevQLevel;
						else
							output = OppositeLevel(PrevQLevel);
						break;
				}
				// end of switch (flipFlopType)
				IsLocked = true;
				SetOutputLevel(output);
			}
		}
		
		/// <summary>
		/// Records the state the next DetermineOutputLevel needs: the clock level for edge tests
		/// and Q for hold and toggle. When only notQ exists, Q is taken as its opposite, e.g. notQ
		/// 0 stores PrevQLevel 1.
		/// </summary>
		public void SetSavedState()
		{
			// record the history of the responsible nodes into memory for the next calculation
			//
			//  OldClockLevel: old clock input level
			//  record the clock input level for edge triggered flip-flops
			if (NodeIsPresent(TNodeIndex.clockInputNodeIndex))
				OldClockLevel = NodeLevel(TNodeIndex.clockInputNodeIndex);
			//  PrevQLevel: previous Q output
			if (NodeIsPresent(TNodeIndex.Q_outputNodeIndex))
				PrevQLevel = NodeLevel(TNodeIndex.Q_outputNodeIndex);
			else if (NodeIsPresent(TNodeIndex.notQ_outputNodeIndex))
				PrevQLevel = OppositeLevel(NodeLevel(TNodeIndex.notQ_outputNodeIndex));
		}
		
		/// <summary>
		/// The type fits in the units digit and the output choice in the hundreds, so the values
		/// don't collide; e.g. T with outputBoth gives 3 + 0 = 3.
		/// </summary>
		private static int BasicKey(TFlipFlopType ffType, TOutputType output)
		{
			// basic flip flop characteristics
			return ((int) ffType + ((int) output * 100));
		}
		
		
		/// <summary>
		/// Clock uses the units digit (0 to 4), preset the tens and clear the hundreds; e.g.
		/// highLevelTriggered with clear and no preset gives 1 + 0 + 100 = 101.
		/// </summary>
		private static int TriggerKey(TClockType clock, TPresetType preset, TClearType clear)
		{
			// trigger flip flop characteristics
			return ((int) clock) + (((int) preset) * 10) + (((int) clear) * 100);
		}
		private int BasicKey()
		{
			// basic flip flop characteristics
			return BasicKey(this.FlipFlopType, this.OutputType);
		}
		
		
		private int TriggerKey()
		{
			// trigger flip flop characteristics
			return TriggerKey(this.ClockType, this.PresetType, this.ClearType);
		}
		
		
		
		public override TBasicObject CopyOf()
		{
			return new TDigitalFlipFlop(this);
		}
		
		
		/// <summary>
		/// oldObj must be a TDigitalFlipFlop, or the cast throws. For each pin present in both
		/// objects, the ObjectId of the old node at FirstIndex plus its old slot goes to the new
		/// node at FirstIndex plus its new slot, so pins that survive a reconfiguration keep their
		/// ids even when their slots move.
		/// </summary>
		public override void AlignNodeIdsToOldObj(TBasicAnalogObject oldObj)
		{
			TDigitalFlipFlop oldFlipFlop = (TDigitalFlipFlop) oldObj;
			TBasicObjects oldNodes = oldObj.Nodes;
			TBasicObjects newNodes = this.Nodes;
			// simply align all
			for (int nodeIndexInt = 0;nodeIndexInt <= 6;nodeIndexInt++)
			{
				TNodeIndex nodeIndex = (TNodeIndex) nodeIndexInt;
				if (oldFlipFlop.NodeIsPresent(nodeIndex) && NodeIsPresent(nodeIndex))
				{
					// get object id
					int oldMapIndex = oldFlipFlop.MappedNodeIndex(nodeIndex);
					TBasicObject oldObjNodeBase = oldNodes[oldNodes.FirstIndex + oldMapIndex];
					TNode oldObjNode = (TNode) oldObjNodeBase;
					TBasicObjectId objId = oldObjNode.ObjectId;
					// apply to the new obj's corresponding node
					int newMapIndex = this.MappedNodeIndex(nodeIndex);
					TBasicObject newObjNodeBase = newNodes[newNodes.FirstIndex + newMapIndex];
					TNode newObjNode = (TNode) newObjNodeBase;
					newObjNode.ObjectId = objId;
					// id applied
				}
				// because at least one of them is not defined, skip
				// loop over nodeIndex
			}
		}
		
		
		/// <summary>
		/// The written order is base fields, five enum integers, three zeros, the analog-object
		/// fields, then adornments and nodes; Input reads it back in the same order.
		/// </summary>
		public override void Output(ref ctostream oStream)
		{
			OutputTBasicObject(ref oStream);
			oStream.Output((int) FlipFlopType);
			oStream.Output((int) ClockType);
			oStream.Output((int) PresetType);
			oStream.Output((int) ClearType);
			oStream.Output((int) OutputType);
			// save the current states
			oStream.Output(0);
			oStream.Output(0);
			oStream.Output(0);
			oStream.OutputWithNoSpace(' ');
			OutputTBasicAnalogObject(ref oStream);
			// Don't save the text info
			oStream.OutputNewLine();
			OutputAdornmentsAndNodes(ref oStream);
			oStream.OutputNewLine();
		}
		
		/// <summary>
		/// Reads the five settings by casting integers straight to the enums, then reads and
		/// discards the three state integers.
		/// </summary>
		public override void Input(ref ctistream iStream)
		{
			int q = 0, r = 0, s = 0, t = 0, u = 0, v = 0, w = 0, dummy = 0;
			// flip flop characteristics
			InputWithoutObjectType(ref iStream, TObjectTypeEnum.flipFlopObject);
			iStream.Input(ref q);
			iStream.Input(ref r);
			iStream.Input(ref s);
			iStream.Input(ref t);
			iStream.Input(ref u);
			FlipFlopType = (TFlipFlopType) q;
			ClockType = (TClockType) r;
			PresetType = (TPresetType) s;
			ClearType = (TClearType) t;
			OutputType = (TOutputType) u;
			// saved states that are obsolete
			// prev q input
			// old clock input
			// prev q output
			iStream.Input(ref v);
			iStream.Input(ref w);
			iStream.Input(ref dummy);
			// determine normalized outline
			TDeviceOutline newOutline = this.NormalizedOutlineInfo().outline;
			DeviceOutline = newOutline;
			BuildNodeMap();
			InputBasicAnalogObject(ref iStream);
		}
		
		
		/// <summary>
		/// Runs the registered EditFlipFlop dialog delegate on this object; newObj gets whatever
		/// the delegate puts in createdObject, and stays null if it sets nothing.
		/// </summary>
		public override void InvokeUpdateDialog(DrawingCanvas dc, ref TBasicObject newObj)
		{
			TBasicObject createdObject = null;
			TBasicObject thisObject = this;
			Dialogs.DialogDelegateArray[(int)Dialogs.TDialogEnum.EditFlipFlop](thisObject, ref createdObject);
			newObj = createdObject;
		}
	}
}
