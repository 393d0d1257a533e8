/*
 * Declares the library's public enumerations: analysis modes, arrow placement, bound drawing,
 * hit-test results, object kinds, drawing tools, value kinds, outline segment kinds and several
 * two-state flags. Many of these enums add alias members (first, last, number of) that mark a
 * range of real values so callers can loop over them or size arrays. An alias shares its number
 * with a real member, so a switch cannot list both. The counts are literal numbers rather than
 * derived, so adding a member means updating them by hand.
 */
namespace DrawToolsLib
{
    public enum TAnalysisType : int
    {
        undefinedAnalysisType = 0,
        DCAnalysis = 1,
        DCAnalysisIterative = 2,
        sinusoidalSteadyStateAnalysis = 3,
        frequencyResponse = 4,
        digitalAnalysis = 5,
        /// <summary>
        /// The real range 1..5 leaves out undefinedAnalysisType, so numberOfRealAnalysisTypes is 5
        /// - 1 + 1 = 5. The whole-enum range 0..5 counts it as well, giving
        /// numberOfEnumAnalysisTypes = 6.
        /// </summary>
        firstRealAnalysisType = DCAnalysis,
        lastRealAnalysisType = digitalAnalysis,
        numberOfRealAnalysisTypes = 5,
        firstEnumAnalysisType = undefinedAnalysisType,
        lastEnumAnalysisType = digitalAnalysis,
        numberOfEnumAnalysisTypes = 6,
    }

    public enum TArrowLocation : int
    {
        none = 0,
        start = 1,
        end = 2,
        both = 3,
        /// <summary>
        /// Looping from firstLocation to lastLocation visits 0..3, which is numOfLocations = 4
        /// values. Numerically, both equals start | end (1 | 2 = 3).
        /// </summary>
        firstLocation = none,
        lastLocation = both,
        numOfLocations = 4,
    }

    public enum TDrawBoundsType : int
    {
        noDrawBounds = 0,
        cornersOnly = 1,
        cornersAndSides = 2,
    }

    public enum TInternalErrorCode : int
    {
        /// <summary>
        /// Codes are grouped by class with a gap, so 2 to 9 are unassigned. Keep explicit numbers
        /// when adding codes so existing values do not shift.
        /// </summary>
        IE_TBasicObject_PointerDrawEnd_MissingCase = 0,
        IE_TBasicObject_PointerDrawTo_MissingCase = 1,
        IE_TBasicAnalogObject_PointerDrawBegin_MissingCase = 10,
        IE_TBasicAnalogObject_PointerDrawEnd_MissingCase = 11,
        IE_TBasicAnalogObject_PointerDrawTo_MissingCase = 12,
    }

    public enum TNearType : int
    {
        /// <summary>
        /// NotNear is 0 and so is default(TNearType); a field that was never set reads as not near.
        /// </summary>
        NotNear = 0,
        NearObject = 1,
        NearUpperLeft = 2,
        NearUpperRight = 3,
        NearLowerRight = 4,
        NearLowerLeft = 5,
        NearTop = 6,
        NearBottom = 7,
        NearLeftSide = 8,
        NearRightSide = 9,
        NearNode = 10,
        NearAdornment = 11,
        NearVertex = 12,
        NearLineStart = 13,
        NearLineMid = 14,
        NearLineEnd = 15,
        NearSlider = 16,
        NearButton = 17,
    }

    public enum TObjectTypeEnum : int
    {
        nilObject = 0,
        baseObject = 1,
        lineObject = 2,
        rectangleObject = 3,
        ellipseObject = 4,
        adornmentObject = 5,
        intAdornObject = 6,
        realAdornObject = 7,
        nodeObject = 8,
        nodesObject = 9,
        resistorObject = 10,
        wireObject = 11,
        connectorObject = 12,
        sourceObject = 13,
        batteryObject = 14,
        capacitorObject = 15,
        inductorObject = 16,
        valueSliderObject = 17,
        goalSeekerObject = 18,
        meterObject = 19,
        analyzerObject = 20,
        transistorObject = 21,
        groundObject = 22,
        diodeObject = 23,
        audioObject = 24,
        terminalObject = 25,
        terminalToTerminalObject = 26,
        miscellaneousObject = 27,
        switchObject = 28,
        customSymbolObject = 29,
        gateObject = 30,
        digitalSourceObject = 31,
        digitalDisplayObject = 32,
        flipFlopObject = 33,
        icObject = 34,
        /// <summary>
        /// lastPlusOne (35) is one past icObject (34). numberOfObjectTypes takes its value, so the
        /// count of 35 includes nilObject. A new type belongs before lastPlusOne, and lastPlusOne
        /// must then be raised.
        /// </summary>
        lastPlusOne = 35,
        firstObject = nilObject,
        lastObject = icObject,
        numberOfObjectTypes = lastPlusOne,
    }

    public enum TObjectValueType : int
    {
        /// <summary>
        /// nilObjectValueType is -1, so the real kinds fill 0..7 and can index an array of
        /// numberOfValueTypes = 8 entries. Note that default(TObjectValueType) is
        /// resistanceValueType, not the nil value.
        /// </summary>
        nilObjectValueType = -1,
        resistanceValueType = 0,
        capacitanceValueType = 1,
        inductanceValueType = 2,
        voltageValueType = 3,
        currentValueType = 4,
        phaseValueType = 5,
        frequencyValueType = 6,
        powerValueType = 7,
        firstValueType = resistanceValueType,
        lastValueType = powerValueType,
        numberOfValueTypes = 8,
    }

    public enum TOutlineType : int
    {
        nilOutlineSegment = 0,
        outlineLineSegment = 1,
        outlineArcSegment = 2,
        outlineFilledCircle = 3,
        outlineFilledPolygon = 4,
        outlineInvisiblePoint = 5,
        outlineVisibility = 6,
        outlineTempColour = 7,
        outlineStr = 8,
    }

    public enum TProtection : int
    {
        none = 0,
        readOnly = 1,
    }

    public enum TRotateAdornments : int
    {
        disableRotateAdornments = 0,
        enableRotateAdornments = 1,
    }

    public enum TSelected : int
    {
        notSelected = 0,
        isSelected = 1,
    }

    public enum TUndoSupport : int
    {
        /// <summary>
        /// withUndo is 0, so it is the default value.
        /// </summary>
        withUndo = 0,
        noUndo = 1,
    }

    public enum ToolType : int
    {
        None = 0,
        Pointer = 1,
        Rectangle = 2,
        FilledRectangle = 3,
        Ellipse = 4,
        FilledEllipse = 5,
        Line = 6,
        CurvedLine = 7,
        PolyLine = 8,
        Text = 9,
        Wire = 10,
        Connector = 11,
        Resistor = 12,
        ResistorPotentiometer = 13,
        ResistorVariable = 14,
        SourceBattery = 15,
        SourceVoltage = 16,
        SourceCurrent = 17,
        SourceVCVS = 18,
        SourceCCVS = 19,
        SourceVCCS = 20,
        SourceCCCS = 21,
        Capacitor = 22,
        CapacitorVariable = 23,
        Inductor = 24,
        InductorVariable = 25,
        InductorTransformer = 26,
        InductorTransformerTapped = 27,
        GroundChassis = 28,
        GroundEarth = 29,
        GroundAntenna = 30,
        Terminal = 31,
        TerminalPlugIn = 32,
        TerminalReceptacal = 33,
        TerminalFemale2plug = 34,
        TerminalMale2plug = 35,
        TerminalFemale3plug = 36,
        TerminalMale3plug = 37,
        SPSTSwitch = 38,
        SPDTSwitch = 39,
        DPSTSwitch = 40,
        DPDTSwitch = 41,
        NOPushButton = 42,
        NCPushButton = 43,
        Fuse = 44,
        NOrelay = 45,
        NCrelay = 46,
        Diode = 47,
        DiodeZener = 48,
        DiodeLed = 49,
        DiodeScr = 50,
        DiodeTunnel = 51,
        TransistorPNP1 = 52,
        TransistorPNP2 = 53,
        TransistorPNP3 = 54,
        TransistorPNP4 = 55,
        TransistorNPN1 = 56,
        TransistorNPN2 = 57,
        TransistorNPN3 = 58,
        TransistorNPN4 = 59,
        FETNChannel1 = 60,
        FETNChannel2 = 61,
        FETNChannel3 = 62,
        FETNChannel4 = 63,
        FETPChannel1 = 64,
        FETPChannel2 = 65,
        FETPChannel3 = 66,
        FETPChannel4 = 67,
        MOSFETNChanDepMode1 = 68,
        MOSFETNChanDepMode2 = 69,
        MOSFETNChanDepMode3 = 70,
        MOSFETNChanDepMode4 = 71,
        MOSFETPChanDepMode1 = 72,
        MOSFETPChanDepMode2 = 73,
        MOSFETPChanDepMode3 = 74,
        MOSFETPChanDepMode4 = 75,
        MOSFETNChanEnhanceMode1 = 76,
        MOSFETNChanEnhanceMode2 = 77,
        MOSFETNChanEnhanceMode3 = 78,
        MOSFETNChanEnhanceMode4 = 79,
        MOSFETPChanEnhanceMode1 = 80,
        MOSFETPChanEnhanceMode2 = 81,
        MOSFETPChanEnhanceMode3 = 82,
        MOSFETPChanEnhanceMode4 = 83,
        GeneralMeter = 84,
        DCMotor = 85,
        ACGenerator = 86,
        Lamp = 87,
        Crystal = 88,
        GeneralAmplifier = 89,
        IdealOpAmp = 90,
        Speaker = 91,
        Microphone = 92,
        Earphones = 93,
        Meter = 94,
        Analyzer = 95,
        ValueSlider = 96,
        GoalSeeker = 97,
        AndGate = 98,
        OrGate = 99,
        NotGate = 100,
        ExclusiveOrGate = 101,
        NandGate = 102,
        NorGate = 103,
        ExclusiveNorGate = 104,
        DigitalFlipFlip = 105,
        DigitalSourceLogicLevel0 = 106,
        DigitalSourceLogicLevel1 = 107,
        DigitalSourceLogicLevelSwitch = 108,
        DigitalSourceClock = 109,
        DigitalDisplayLamp = 110,
        DigitalDisplay7Seg = 111,
        IC = 112,
        /// <summary>
        /// lastPlusOne is 113, one past IC (112). numberOfTools = 113 counts None as well.
        /// </summary>
        lastPlusOne = 113,
        firstTool = None,
        lastTool = IC,
        numberOfTools = lastPlusOne,
        /// <summary>
        /// Each marker is the first tool of a group, and a group runs up to one below the next
        /// marker in numeric order, not list order. For example, resistor tools are 12..14 because
        /// firstSourceTool is 15, even though firstCapacitorTool (22) is listed next. The last
        /// group starts at firstICTool and ends at lastTool.
        /// </summary>
        firstResistorTool = Resistor,
        firstCapacitorTool = Capacitor,
        firstSourceTool = SourceBattery,
        firstInductorTool = Inductor,
        firstGroundTool = GroundChassis,
        firstTerminalTool = Terminal,
        firstSwitchTool = SPSTSwitch,
        firstDiodeTool = Diode,
        firstTransistorTool = TransistorPNP1,
        firstMiscellaneousTool = GeneralMeter,
        firstAudioTool = Speaker,
        firstMeterTool = Meter,
        firstAnalyzerTool = Analyzer,
        firstValueSlider = ValueSlider,
        firstGoalSeeker = GoalSeeker,
        firstDigitalGateTool = AndGate,
        firstDigitalSourceTool = DigitalSourceLogicLevel0,
        firstDigitalDisplayTool = DigitalDisplayLamp,
        firstICTool = IC,
    }
}
