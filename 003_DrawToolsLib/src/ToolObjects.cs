/*
 * Provides the canvas tools that place one new device or instrument per mouse click, with one
 * class for each family. Each constructor builds a WPF Cursor from an embedded resource byte
 * array, and each OnMouseMove puts that cursor on the canvas. On mouse down, a tool reads the
 * click position and snaps it to the grid held by the canvas's base object. It then builds the new
 * object with a freshly allocated id, and most tools also pass the base object's line width,
 * colours, scale or font. The object is handed to the inherited AddNewObject helper. Device
 * families find their outline by converting the canvas's current tool to a type and indexing the
 * matching OutlineStore list, so tool enum order and outline list order must agree.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Utilities;

namespace DrawToolsLib {
    sealed class TAllMiscellaneousTool : ToolObject {
        public TAllMiscellaneousTool(TMiscellaneous.TMiscellaneousType miscellaneousToolType) : base() {
            MiscellaneousToolType = miscellaneousToolType;
            // The cursor image depends on the family member: generalAmplifier and idealOpAmp get
            // the amplifier image, and every other miscellaneous type falls through to the meter
            // image.
            MemoryStream toolCursorMemStream = CreateMemoryStreams(miscellaneousToolType);
            ToolCursor = new Cursor(toolCursorMemStream);
        }

        TMiscellaneous.TMiscellaneousType MiscellaneousToolType {
            get;
            set;
        }

        /// <summary>
        /// Builds a fresh stream for each call, wrapping the resource bytes, so each tool instance
        /// gets its own stream rather than sharing one.
        /// </summary>
        MemoryStream CreateMemoryStreams(TMiscellaneous.TMiscellaneousType toolType) {
            MemoryStream result;

            switch (toolType) {
                case TMiscellaneous.TMiscellaneousType.generalAmplifier:
                case TMiscellaneous.TMiscellaneousType.idealOpAmp:
                    result = new MemoryStream(Properties.Resources.miscAmp);
                    break;

                default:
                    result = new MemoryStream(Properties.Resources.miscMeter);
                    break;
            };

            return result;
        }

        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e) {
            // The type of the placed device comes from the canvas's current tool at click time,
            // not from the type stored when this tool was constructed.
            TMiscellaneous.TMiscellaneousType toolType = TMiscellaneous.Convert(drawingCanvas.Tool);
            // The outline index is the current tool's offset from the first miscellaneous entry in
            // ToolType. For example, if the current tool is the third miscellaneous entry, the
            // index is 2. This only works while the miscellaneous tools are contiguous in ToolType
            // and the outline list uses the same order.
            int outlineListIndex = (int)drawingCanvas.Tool - (int)ToolType.firstMiscellaneousTool;
            TDeviceOutline deviceOutline = OutlineStore.Miscellaneous.staticOutlineInfo[outlineListIndex].outline;
            TBaseObject bo = drawingCanvas.BaseObject;

            Point p = e.GetPosition(drawingCanvas);

            // SetToGrid changes p in place through ref, so the object is placed at the snapped
            // point rather than the raw mouse position.
            Utilities.geom.SetToGrid(ref p, bo.GridInfo.XGridSize, bo.GridInfo.YGridSize);

            DrawToolsLib.TMiscellaneous miscellaneousObject = new TMiscellaneous(TBasicObjectId.AllocateObjectId(), p,
                bo.LineWidth, bo.ForegroundColor, bo.BackgroundColor, bo.ActualScale, Definitions.defaultDeviceAngle, deviceOutline, "",
                0, 0.0, bo.CurrentFontStoreRef, toolType, 0.0, 0.0, -1, null);

            // Goes through the shared ToolObject helper, like every tool in this file, instead of
            // touching the canvas's graphics list directly.
            AddNewObject(drawingCanvas, miscellaneousObject);
        }

        /// <summary>
        /// Setting the cursor on every move keeps the canvas showing this tool's image while the
        /// tool is active.
        /// </summary>
        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e) {
            drawingCanvas.Cursor = ToolCursor;
        }
    }

    sealed class TAllGroundTool : ToolObject {
        /// <summary>
        /// The array is static, so the resource streams are created once and shared by all
        /// instances. It is indexed by (int)TGroundType, which makes entry 0 chassis, 1 earth and 2
        /// antenna; the array order must follow the enum.
        /// </summary>
        static MemoryStream[] makeGroundMemoryStream = { new MemoryStream(Properties.Resources.groundChassis), new MemoryStream(Properties.Resources.groundEarth),
            new MemoryStream(Properties.Resources.groundAntenna) };

        public TAllGroundTool(TGround.TGroundType groundToolType) : base() {
            GroundToolType = groundToolType;
            // ToArray copies the whole buffer whatever the stream's Position is. Each Cursor
            // therefore reads a private stream from the start, and the shared static stream is
            // never read or moved.
            MemoryStream toolCursorMemStream = new MemoryStream(makeGroundMemoryStream[(int)groundToolType].ToArray());
            ToolCursor = new Cursor(toolCursorMemStream);
        }

        TGround.TGroundType GroundToolType {
            get;
            set;
        }

        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e) {
            TGround.TGroundType toolType = TGround.Convert(drawingCanvas.Tool);
            // Unlike the miscellaneous and audio tools, the converted type value itself is the
            // outline index, so the Ground outline list must follow TGroundType order.
            TDeviceOutline deviceOutline = OutlineStore.Ground.staticOutlineInfo[(int)toolType].outline;

            TBaseObject bo = drawingCanvas.BaseObject;

            Point p = e.GetPosition(drawingCanvas);

            Utilities.geom.SetToGrid(ref p, bo.GridInfo.XGridSize, bo.GridInfo.YGridSize);

            DrawToolsLib.TGround newGroundDevice = new TGround(TBasicObjectId.AllocateObjectId(), p, bo.LineWidth,
                bo.ForegroundColor, bo.BackgroundColor, bo.ActualScale, Definitions.defaultDeviceAngle, deviceOutline, "", 0, 0.0, bo.CurrentFontStoreRef, toolType, null);

            AddNewObject(drawingCanvas, newGroundDevice);
        }

        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e) {
            drawingCanvas.Cursor = ToolCursor;
        }
    }

    sealed class TAllTerminalTool : ToolObject {
        /// <summary>
        /// Seven resource streams, indexed by (int)TTerminalType in the same way as the ground
        /// tool, so the entries must stay in enum order.
        /// </summary>
        static MemoryStream[] makeTerminalMemoryStream = {new MemoryStream(Properties.Resources.terminal), new MemoryStream(Properties.Resources.terminalPlugIn),
                new MemoryStream(Properties.Resources.terminalReceptacal), new MemoryStream(Properties.Resources.terminal2ProngFemalePlug),
                new MemoryStream(Properties.Resources.terminal2ProngMalePlug), new MemoryStream(Properties.Resources.terminal3ProngFemalePlug),
                new MemoryStream(Properties.Resources.terminal3ProngMalePlug)};

        public TAllTerminalTool(TTerminal.TTerminalType terminalToolType) : base() {
            TerminalToolType = terminalToolType;
            MemoryStream toolCursorMemStream = new MemoryStream(makeTerminalMemoryStream[(int)terminalToolType].ToArray());
            ToolCursor = new Cursor(toolCursorMemStream);
            // Closes this instance's copy of the stream; the static array's stream stays open.
            toolCursorMemStream.Close();
        }

        TTerminal.TTerminalType TerminalToolType {
            get;
            set;
        }

        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e) {
            TTerminal.TTerminalType toolType = TTerminal.Convert(drawingCanvas.Tool);
            TDeviceOutline deviceOutline = OutlineStore.Terminal.staticOutlineInfo[(int)toolType].outline;

            TBaseObject bo = drawingCanvas.BaseObject;

            Point p = e.GetPosition(drawingCanvas);

            Utilities.geom.SetToGrid(ref p, bo.GridInfo.XGridSize, bo.GridInfo.YGridSize);

            DrawToolsLib.TTerminal newTerminalDevice = new TTerminal(TBasicObjectId.AllocateObjectId(), p, bo.LineWidth,
                bo.ForegroundColor, bo.BackgroundColor, bo.ActualScale, Definitions.defaultDeviceAngle, deviceOutline, "", 0, 0.0, bo.CurrentFontStoreRef, toolType, null);

            AddNewObject(drawingCanvas, newTerminalDevice);
        }

        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e) {
            drawingCanvas.Cursor = ToolCursor;
        }
    }

    sealed class TAllSwitchTool : ToolObject {
        public TAllSwitchTool(TSwitch.TSwitchType toolType) : base() {
            SwitchToolType = toolType;
            // The same SPST image is used for every switch type; the switch type only affects the
            // outline and the object created on click.
            MemoryStream toolCursorMemStream = new MemoryStream(Properties.Resources.switchSPST);
            ToolCursor = new Cursor(toolCursorMemStream);
            // The local stream is closed here, after the Cursor has been constructed from it.
            toolCursorMemStream.Close();
        }

        TSwitch.TSwitchType SwitchToolType {
            get;
            set;
        }

        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e) {
            TSwitch.TSwitchType toolType = TSwitch.Convert(drawingCanvas.Tool);
            TDeviceOutline deviceOutline = OutlineStore.Switch.staticOutlineInfo[(int)toolType].outline;

            TBaseObject bo = drawingCanvas.BaseObject;

            Point p = e.GetPosition(drawingCanvas);

            Utilities.geom.SetToGrid(ref p, bo.GridInfo.XGridSize, bo.GridInfo.YGridSize);

            // Newly placed switches always start in the switchOpen state.
            TSwitch newSwitchDevice = new TSwitch(TBasicObjectId.AllocateObjectId(), p, bo.LineWidth,
                bo.ForegroundColor, bo.BackgroundColor, bo.ActualScale, Definitions.defaultDeviceAngle, deviceOutline, "", 0, 0.0, bo.CurrentFontStoreRef, toolType,
                TSwitch.TSwitchState.switchOpen, null);

            AddNewObject(drawingCanvas, newSwitchDevice);
        }

        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e) {
            drawingCanvas.Cursor = ToolCursor;
        }
    }

    sealed class TAllAudioTool : ToolObject {
        /// <summary>
        /// Returns a new stream over the speaker image for any audio type, so all audio tools share
        /// one cursor picture.
        /// </summary>
        static MemoryStream makeAudioMemoryStream(TAudio.TAudioType toolType) {
            MemoryStream result = new MemoryStream(Properties.Resources.audioSpeaker);

            return result;
        }

        public TAllAudioTool(TAudio.TAudioType audioToolType) : base() {
            AudioToolType = audioToolType;
            MemoryStream toolCursorMemStream = makeAudioMemoryStream(audioToolType);
            ToolCursor = new Cursor(toolCursorMemStream);
        }

        TAudio.TAudioType AudioToolType {
            get;
            set;
        }

        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e) {
            TAudio.TAudioType toolType = TAudio.Convert(drawingCanvas.Tool);
            // Uses the same offset scheme as the miscellaneous tool, counted from firstAudioTool.
            // The audio tools must therefore be contiguous in ToolType and match the Audio outline
            // list order.
            int outlineListIndex = (int)drawingCanvas.Tool - (int)ToolType.firstAudioTool;
            TDeviceOutline deviceOutline = OutlineStore.Audio.staticOutlineInfo[outlineListIndex].outline;
            TBaseObject bo = drawingCanvas.BaseObject;

            Point p = e.GetPosition(drawingCanvas);

            Utilities.geom.SetToGrid(ref p, bo.GridInfo.XGridSize, bo.GridInfo.YGridSize);

            DrawToolsLib.TAudio newAudioDevice = new TAudio(TBasicObjectId.AllocateObjectId(), p, bo.LineWidth,
                bo.ForegroundColor, bo.BackgroundColor, bo.ActualScale, Definitions.defaultDeviceAngle, deviceOutline, "", 0,
                0.0, bo.CurrentFontStoreRef, toolType, null);

            AddNewObject(drawingCanvas, newAudioDevice);
        }

        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e) {
            drawingCanvas.Cursor = ToolCursor;
        }
    }

    sealed class TAllMetersTool : ToolObject {
        /// <summary>
        /// A single-entry array, so the constructor always reads index 0 whatever meter type it is
        /// given.
        /// </summary>
        static MemoryStream[] makeMeterMemoryStream = { new MemoryStream(Properties.Resources.meterCursor) };

        public TAllMetersTool(TMeter.TMeterType toolType) : base() {
            MeterToolType = toolType;
            MemoryStream toolCursorMemStream = new MemoryStream(makeMeterMemoryStream[0].ToArray());
            ToolCursor = new Cursor(toolCursorMemStream);
        }

        TMeter.TMeterType MeterToolType {
            get;
            set;
        }

        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e) {
            TMeter.TMeterType toolType = TMeter.Convert(drawingCanvas.Tool);

            TBaseObject bo = drawingCanvas.BaseObject;

            Point p = e.GetPosition(drawingCanvas);

            Utilities.geom.SetToGrid(ref p, bo.GridInfo.XGridSize, bo.GridInfo.YGridSize);

            // The meter is built with the voltageAndCurrentMagnitudes type, no attached object
            // (nilObject with zero ids) and zero complex values. Only the id and the snapped
            // position vary per click; no line width, colours, scale or font are taken from the
            // base object.
            DrawToolsLib.TMeter meterDevice = new TMeter(TBasicObjectId.AllocateObjectId(), p, TMeter.TMeterType.voltageAndCurrentMagnitudes,
                TObjectTypeEnum.nilObject, 0, 0, (TComplex)0.0, (TComplex)0.0, (TComplex)0.0);

            AddNewObject(drawingCanvas, meterDevice);
        }

        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e) {
            drawingCanvas.Cursor = ToolCursor;
        }
    }

    sealed class TAllAnalyzersTool : ToolObject {
        static MemoryStream[] makeAnalyzerMemoryStream = { new MemoryStream(Properties.Resources.analyzerCursor) };

        /// <summary>
        /// Takes no type argument because there is only one analyzer cursor and one way of creating
        /// an analyzer.
        /// </summary>
        public TAllAnalyzersTool() : base() {
            MemoryStream toolCursorMemStream = new MemoryStream(makeAnalyzerMemoryStream[0].ToArray());
            ToolCursor = new Cursor(toolCursorMemStream);
        }

        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e) {
            TBaseObject bo = drawingCanvas.BaseObject;

            Point p = e.GetPosition(drawingCanvas);

            Utilities.geom.SetToGrid(ref p, bo.GridInfo.XGridSize, bo.GridInfo.YGridSize);

            // Each new analyzer is a frequencyResponse analyzer with the magnitudeVolts plot type
            // and the default name. It gets two newly constructed TAxisInfo instances, so no axis
            // object is shared between analyzers; the other numbers are fixed literals.
            TAnalyzer newAnalyzer = new TAnalyzer(TBasicObjectId.AllocateObjectId(), p, bo.ActualScale, bo.CurrentFontStoreRef, TAnalyzer.TAnalyzerType.frequencyResponse,
                Definitions.defaultAnalyzerName, null, 10.0, 10000.0, 5, TAnalyzer.TFreqPlotType.magnitudeVolts, 1.0, 0.0, 60.0, new TAxisInfo(), new TAxisInfo(), null);
            AddNewObject(drawingCanvas, newAnalyzer);
        }

        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e) {
            drawingCanvas.Cursor = ToolCursor;
        }
    }

    sealed class TAllValueSlidersTool : ToolObject {
        static MemoryStream[] makeValueSliderMemoryStream = { new MemoryStream(Properties.Resources.valueSliderCursor) };

        public TAllValueSlidersTool() : base() {
            MemoryStream toolCursorMemStream = new MemoryStream(makeValueSliderMemoryStream[0].ToArray());
            ToolCursor = new Cursor(toolCursorMemStream);
        }

        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e) {
            TBaseObject bo = drawingCanvas.BaseObject;

            Point p = e.GetPosition(drawingCanvas);

            Utilities.geom.SetToGrid(ref p, bo.GridInfo.XGridSize, bo.GridInfo.YGridSize);

            // A new slider is set up for a resistorObject with resistanceValueType, and its
            // numeric arguments are fixed literals. Unlike the device tools, it takes only the
            // font from the base object, with no colours, line width or scale.
            TValueSlider newValueSlider = new TValueSlider(TBasicObjectId.AllocateObjectId(), p, bo.CurrentFontStoreRef, TObjectTypeEnum.resistorObject, 0,
                TObjectValueType.resistanceValueType, 1, 0.0, 0.0, 0.0, false, 0.0, null);
            AddNewObject(drawingCanvas, newValueSlider);
        }

        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e) {
            drawingCanvas.Cursor = ToolCursor;
        }
    }

    sealed class TAllGoalSeekerTool : ToolObject {
        static MemoryStream[] makeGoalSeekerMemoryStream = { new MemoryStream(Properties.Resources.goalSeekerCursor) };

        public TAllGoalSeekerTool() : base() {
            MemoryStream toolCursorMemStream = new MemoryStream(makeGoalSeekerMemoryStream[0].ToArray());
            ToolCursor = new Cursor(toolCursorMemStream);
        }

        public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e) {
            TBaseObject bo = drawingCanvas.BaseObject;

            Point p = e.GetPosition(drawingCanvas);

            Utilities.geom.SetToGrid(ref p, bo.GridInfo.XGridSize, bo.GridInfo.YGridSize);

            // Every goal seeker setting comes from the Definitions defaults, so changing those
            // constants changes what each click creates. As with the slider, only the font is
            // taken from the base object.
            TGoalSeeker newGoalSeeker = new TGoalSeeker(TBasicObjectId.AllocateObjectId(), p, bo.CurrentFontStoreRef, Definitions.defaultGoalSeekerXObjectType, Definitions.defaultGoalSeekerXDeviceId,
                Definitions.defaultGoalSeekerXObjectValueType, Definitions.defaultGoalSeekerYObjectType, Definitions.defaultGoalSeekerYDeviceId1, Definitions.defaultGoalSeekerYDeviceId2,
                Definitions.defaultGoalSeekerYValueType, Definitions.defaultGoalSeekerYDesiredValue, Definitions.defaultGoalSeekerYAccuracy, Definitions.defaultGoalSeekerMaxIterations, null);
            AddNewObject(drawingCanvas, newGoalSeeker);
        }

        public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e) {
            drawingCanvas.Cursor = ToolCursor;
        }
    }
}
