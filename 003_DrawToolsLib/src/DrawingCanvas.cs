using System;
using System.IO;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Documents;
using System.Drawing.Printing;
using Utilities;
using DrawApp;

namespace DrawToolsLib
{
 /// <summary>
 /// This class implements a drawing canvas.
 /// </summary>
 public partial class DrawingCanvas : Canvas
 {
  #region Definitions

  public enum TDrawingCanvasSource
  {
   nullSource,
   file,
   analyzer,
   ic
  };

  #endregion

  #region Constants

  public const int baseObjectIndex = 0;

  #endregion

  #region Locals

  private static DrawingCanvas inputDrawingCanvas = null;
  private static int inputObjectIndex = -1;
  private static TBasicObject inputObject = null;

  private VisualCollection graphicsList;       // List of all visual objects on this DrawingCanvas.
  public TBasicObject.HitResultsStruct hitResults;
  public TBasicObject.HitResultsStruct savedHitResultsOverLinePoint;
  public TGraph graph;
  public TGraphInfo m_graphInfo;
  public string m_tabTitle;
  public CTLogFile analysisLog;
  public string analysisLogFilename;
  private bool m_analysisLogEnabled; // If true, the device analysis tool will log detailed analysis data as it analyzes.
  private int m_versionNumber;
  private TDrawingCanvasSource m_drawingCanvasSource;
  private DrawingCanvas m_parentDiagram;
  private TDigitalIC m_parentIC;
  public string fileName;

  private TClockControlData m_viewClockControlData; // Stores the clock control data from the associated clock control window.

  private static ToolClass[] toolClass;
  internal TextTool inPlaceEdit;      // this canvas's own in-place text box; the shared text tool opens it
  private static SelectTool selectTool;
  private UndoManager m_undoManager;

  #endregion

  #region Constructor

  public DrawingCanvas()
  {
   graph = null;
   m_graphInfo = null;
   analysisLogFilename = null;
   analysisLog = new CTLogFile();
   m_analysisLogEnabled = false;
   m_versionNumber = 0;
   m_parentDiagram = null;
   graphicsList = new VisualCollection(this);
   fileName = null;
   m_viewClockControlData = new TClockControlData();
   m_drawingCanvasSource = TDrawingCanvasSource.nullSource;
   InitializeContextMenu();
   // The tool table is static and shared by every canvas, and only the first canvas constructed
   // fills it. Each index is the integer value of a ToolType, and slot 0 stays null.
   if(toolClass == null)
   {
    toolClass = new ToolClass[(int)ToolType.numberOfTools];
    selectTool = new SelectTool();
    toolClass[(int)ToolType.Pointer] = selectTool;
    toolClass[(int)ToolType.Rectangle] = new RectangleTool(false);
    toolClass[(int)ToolType.FilledRectangle] = new RectangleTool(true);
    toolClass[(int)ToolType.Ellipse] = new EllipseTool(false);
    toolClass[(int)ToolType.FilledEllipse] = new EllipseTool(true);
    toolClass[(int)ToolType.Line] = new tool_line(GraphicsLine.TLineType.straightLine);
    toolClass[(int)ToolType.CurvedLine] = new tool_line(GraphicsLine.TLineType.curvedLine);
    toolClass[(int)ToolType.PolyLine] = new LineTool();
    toolClass[(int)ToolType.Text] = new TextTool(this);
    toolClass[(int)ToolType.Wire] = new TWireTool();
    toolClass[(int)ToolType.Connector] = new TConnectTool();
    toolClass[(int)ToolType.Resistor] = new ResistorTool(TResistor.TResistorType.resistor);
    toolClass[(int)ToolType.ResistorPotentiometer] = new ResistorTool(TResistor.TResistorType.potentiometer);
    toolClass[(int)ToolType.ResistorVariable] = new ResistorTool(TResistor.TResistorType.variableResistor);
    toolClass[(int)ToolType.Capacitor] = new CapacitorTool(TCapacitor.TCapacitorType.capacitor);
    toolClass[(int)ToolType.CapacitorVariable] = new CapacitorTool(TCapacitor.TCapacitorType.capacitorVariable);
    toolClass[(int)ToolType.Inductor] = new InductorTool(TInductor.TInductorType.inductor);
    toolClass[(int)ToolType.InductorVariable] = new InductorTool(TInductor.TInductorType.inductorVariable);
    toolClass[(int)ToolType.InductorTransformer] = new InductorTool(TInductor.TInductorType.inductorTransformer);
    toolClass[(int)ToolType.InductorTransformerTapped] = new InductorTool(TInductor.TInductorType.inductorTransformerTapped);
    toolClass[(int)ToolType.SourceBattery] = new SourceTool(TSource.TSourceType.battery);
    toolClass[(int)ToolType.SourceVoltage] = new SourceTool(TSource.TSourceType.voltage);
    toolClass[(int)ToolType.SourceCurrent] = new SourceTool(TSource.TSourceType.current);
    toolClass[(int)ToolType.SourceVCVS] = new SourceTool(TSource.TSourceType.VCVS);
    toolClass[(int)ToolType.SourceCCVS] = new SourceTool(TSource.TSourceType.CCVS);
    toolClass[(int)ToolType.SourceVCCS] = new SourceTool(TSource.TSourceType.VCCS);
    toolClass[(int)ToolType.SourceCCCS] = new SourceTool(TSource.TSourceType.CCCS);
    toolClass[(int)ToolType.Diode] = new DiodeTool(TDiode.TDiodeType.diode);
    toolClass[(int)ToolType.DiodeLed] = new DiodeTool(TDiode.TDiodeType.led);
    toolClass[(int)ToolType.DiodeScr] = new DiodeTool(TDiode.TDiodeType.scr);
    toolClass[(int)ToolType.DiodeTunnel] = new DiodeTool(TDiode.TDiodeType.tunnel);
    toolClass[(int)ToolType.DiodeZener] = new DiodeTool(TDiode.TDiodeType.zener);
    toolClass[(int)ToolType.TransistorNPN1] = new TransistorTool(TTransistor.TTransistorType.npn);
    toolClass[(int)ToolType.TransistorNPN2] = new TransistorTool(TTransistor.TTransistorType.npn);
    toolClass[(int)ToolType.TransistorNPN3] = new TransistorTool(TTransistor.TTransistorType.npn);
    toolClass[(int)ToolType.TransistorNPN4] = new TransistorTool(TTransistor.TTransistorType.npn);
    toolClass[(int)ToolType.TransistorPNP1] = new TransistorTool(TTransistor.TTransistorType.pnp);
    toolClass[(int)ToolType.TransistorPNP2] = new TransistorTool(TTransistor.TTransistorType.pnp);
    toolClass[(int)ToolType.TransistorPNP3] = new TransistorTool(TTransistor.TTransistorType.pnp);
    toolClass[(int)ToolType.TransistorPNP4] = new TransistorTool(TTransistor.TTransistorType.pnp);
    toolClass[(int)ToolType.FETNChannel1] = new TransistorTool(TTransistor.TTransistorType.NChannelFET);
    toolClass[(int)ToolType.FETNChannel2] = new TransistorTool(TTransistor.TTransistorType.NChannelFET);
    toolClass[(int)ToolType.FETNChannel3] = new TransistorTool(TTransistor.TTransistorType.NChannelFET);
    toolClass[(int)ToolType.FETNChannel4] = new TransistorTool(TTransistor.TTransistorType.NChannelFET);
    toolClass[(int)ToolType.FETPChannel1] = new TransistorTool(TTransistor.TTransistorType.PChannelFET);
    toolClass[(int)ToolType.FETPChannel2] = new TransistorTool(TTransistor.TTransistorType.PChannelFET);
    toolClass[(int)ToolType.FETPChannel3] = new TransistorTool(TTransistor.TTransistorType.PChannelFET);
    toolClass[(int)ToolType.FETPChannel4] = new TransistorTool(TTransistor.TTransistorType.PChannelFET);
    toolClass[(int)ToolType.MOSFETNChanDepMode1] = new TransistorTool(TTransistor.TTransistorType.NChannelDepletionModeMOSFET);
    toolClass[(int)ToolType.MOSFETNChanDepMode2] = new TransistorTool(TTransistor.TTransistorType.NChannelDepletionModeMOSFET);
    toolClass[(int)ToolType.MOSFETNChanDepMode3] = new TransistorTool(TTransistor.TTransistorType.NChannelDepletionModeMOSFET);
    toolClass[(int)ToolType.MOSFETNChanDepMode4] = new TransistorTool(TTransistor.TTransistorType.NChannelDepletionModeMOSFET);
    toolClass[(int)ToolType.MOSFETPChanDepMode1] = new TransistorTool(TTransistor.TTransistorType.PChannelDepletionModeMOSFET);
    toolClass[(int)ToolType.MOSFETPChanDepMode2] = new TransistorTool(TTransistor.TTransistorType.PChannelDepletionModeMOSFET);
    toolClass[(int)ToolType.MOSFETPChanDepMode3] = new TransistorTool(TTransistor.TTransistorType.PChannelDepletionModeMOSFET);
    toolClass[(int)ToolType.MOSFETPChanDepMode4] = new TransistorTool(TTransistor.TTransistorType.PChannelDepletionModeMOSFET);
    toolClass[(int)ToolType.MOSFETNChanEnhanceMode1] = new TransistorTool(TTransistor.TTransistorType.NChannelEnhancementModeMOSFET);
    toolClass[(int)ToolType.MOSFETNChanEnhanceMode2] = new TransistorTool(TTransistor.TTransistorType.NChannelEnhancementModeMOSFET);
    toolClass[(int)ToolType.MOSFETNChanEnhanceMode3] = new TransistorTool(TTransistor.TTransistorType.NChannelEnhancementModeMOSFET);
    toolClass[(int)ToolType.MOSFETNChanEnhanceMode4] = new TransistorTool(TTransistor.TTransistorType.NChannelEnhancementModeMOSFET);
    toolClass[(int)ToolType.MOSFETPChanEnhanceMode1] = new TransistorTool(TTransistor.TTransistorType.PChannelEnhancementModeMOSFET);
    toolClass[(int)ToolType.MOSFETPChanEnhanceMode2] = new TransistorTool(TTransistor.TTransistorType.PChannelEnhancementModeMOSFET);
    toolClass[(int)ToolType.MOSFETPChanEnhanceMode3] = new TransistorTool(TTransistor.TTransistorType.PChannelEnhancementModeMOSFET);
    toolClass[(int)ToolType.MOSFETPChanEnhanceMode4] = new TransistorTool(TTransistor.TTransistorType.PChannelEnhancementModeMOSFET);
    toolClass[(int)ToolType.GeneralMeter] = new TAllMiscellaneousTool(TMiscellaneous.TMiscellaneousType.generalMeter);
    toolClass[(int)ToolType.DCMotor] = new TAllMiscellaneousTool(TMiscellaneous.TMiscellaneousType.DCMotor);
    toolClass[(int)ToolType.ACGenerator] = new TAllMiscellaneousTool(TMiscellaneous.TMiscellaneousType.ACGenerator);
    toolClass[(int)ToolType.Lamp] = new TAllMiscellaneousTool(TMiscellaneous.TMiscellaneousType.lamp);
    toolClass[(int)ToolType.Crystal] = new TAllMiscellaneousTool(TMiscellaneous.TMiscellaneousType.crystal);
    toolClass[(int)ToolType.IdealOpAmp] = new TAllMiscellaneousTool(TMiscellaneous.TMiscellaneousType.idealOpAmp);
    toolClass[(int)ToolType.GeneralAmplifier] = new TAllMiscellaneousTool(TMiscellaneous.TMiscellaneousType.generalAmplifier);
    toolClass[(int)ToolType.GroundAntenna] = new TAllGroundTool(TGround.TGroundType.antenna);
    toolClass[(int)ToolType.GroundChassis] = new TAllGroundTool(TGround.TGroundType.chassis);
    toolClass[(int)ToolType.GroundEarth] = new TAllGroundTool(TGround.TGroundType.earth);
    toolClass[(int)ToolType.Terminal] = new TAllTerminalTool(TTerminal.TTerminalType.terminal);
    toolClass[(int)ToolType.TerminalPlugIn] = new TAllTerminalTool(TTerminal.TTerminalType.plugIn);
    toolClass[(int)ToolType.TerminalReceptacal] = new TAllTerminalTool(TTerminal.TTerminalType.receptacle);
    toolClass[(int)ToolType.TerminalFemale2plug] = new TAllTerminalTool(TTerminal.TTerminalType.female2plug);
    toolClass[(int)ToolType.TerminalMale2plug] = new TAllTerminalTool(TTerminal.TTerminalType.male2plug);
    toolClass[(int)ToolType.TerminalFemale3plug] = new TAllTerminalTool(TTerminal.TTerminalType.female3plug);
    toolClass[(int)ToolType.TerminalMale3plug] = new TAllTerminalTool(TTerminal.TTerminalType.male3Plug);
    toolClass[(int)ToolType.SPSTSwitch] = new TAllSwitchTool(TSwitch.TSwitchType.SPSTSwitch);
    toolClass[(int)ToolType.SPDTSwitch] = new TAllSwitchTool(TSwitch.TSwitchType.SPDTSwitch);
    toolClass[(int)ToolType.DPSTSwitch] = new TAllSwitchTool(TSwitch.TSwitchType.DPSTSwitch);
    toolClass[(int)ToolType.DPDTSwitch] = new TAllSwitchTool(TSwitch.TSwitchType.DPDTSwitch);
    toolClass[(int)ToolType.NOPushButton] = new TAllSwitchTool(TSwitch.TSwitchType.NOPushButton);
    toolClass[(int)ToolType.NCPushButton] = new TAllSwitchTool(TSwitch.TSwitchType.NCPushButton);
    toolClass[(int)ToolType.Fuse] = new TAllSwitchTool(TSwitch.TSwitchType.fuse);
    toolClass[(int)ToolType.NOrelay] = new TAllSwitchTool(TSwitch.TSwitchType.NOrelay);
    toolClass[(int)ToolType.NCrelay] = new TAllSwitchTool(TSwitch.TSwitchType.NCrelay);
    toolClass[(int)ToolType.Speaker] = new TAllAudioTool(TAudio.TAudioType.speaker);
    toolClass[(int)ToolType.Microphone] = new TAllAudioTool(TAudio.TAudioType.microphone);
    toolClass[(int)ToolType.Earphones] = new TAllAudioTool(TAudio.TAudioType.earphones);
    toolClass[(int)ToolType.Meter] = new TAllMetersTool(TMeter.TMeterType.voltageAndCurrentMagnitudes);
    toolClass[(int)ToolType.Analyzer] = new TAllAnalyzersTool();
    toolClass[(int)ToolType.ValueSlider] = new TAllValueSlidersTool();
    toolClass[(int)ToolType.GoalSeeker] = new TAllGoalSeekerTool();
    toolClass[(int)ToolType.AndGate] = new DigitalGateControllerObject(TDigitalGate.TDigitalGateType.@and);
    toolClass[(int)ToolType.OrGate] = new DigitalGateControllerObject(TDigitalGate.TDigitalGateType.@or);
    toolClass[(int)ToolType.ExclusiveOrGate] = new DigitalGateControllerObject(TDigitalGate.TDigitalGateType.exclusiveOr);
    toolClass[(int)ToolType.NandGate] = new DigitalGateControllerObject(TDigitalGate.TDigitalGateType.nand);
    toolClass[(int)ToolType.NorGate] = new DigitalGateControllerObject(TDigitalGate.TDigitalGateType.nor);
    toolClass[(int)ToolType.ExclusiveNorGate] = new DigitalGateControllerObject(TDigitalGate.TDigitalGateType.exclusiveNor);
    toolClass[(int)ToolType.NotGate] = new DigitalGateControllerObject(TDigitalGate.TDigitalGateType.@not);
    toolClass[(int)ToolType.DigitalFlipFlip] = new DigitalFlipFlopControllerObject();
    toolClass[(int)ToolType.DigitalSourceLogicLevel0] = new DigitalSourceControllerObject(TDigitalSource.TDigitalSourceType.logicLevel0);
    toolClass[(int)ToolType.DigitalSourceLogicLevel1] = new DigitalSourceControllerObject(TDigitalSource.TDigitalSourceType.logicLevel1);
    toolClass[(int)ToolType.DigitalSourceLogicLevelSwitch] = new DigitalSourceControllerObject(TDigitalSource.TDigitalSourceType.logicLevelSwitch);
    toolClass[(int)ToolType.DigitalSourceClock] = new DigitalSourceControllerObject(TDigitalSource.TDigitalSourceType.clock);
    toolClass[(int)ToolType.DigitalDisplayLamp] = new DigitalDisplayControllerObject(TDigitalDisplay.TDigitalDisplayType.lamp);
    toolClass[(int)ToolType.DigitalDisplay7Seg] = new DigitalDisplayControllerObject(TDigitalDisplay.TDigitalDisplayType.sevenSegment);
    toolClass[(int)ToolType.IC] = new DigitalICControllerObject();
   }
   inPlaceEdit = new TextTool(this);
   m_undoManager = new UndoManager(this);
   m_undoManager.StateChanged += new EventHandler(undoManager_StateChanged);
   FocusVisualStyle = null;
   Loaded += new RoutedEventHandler(DrawingCanvas_Loaded);
   MouseDown += new MouseButtonEventHandler(DrawingCanvas_MouseDown);
   MouseMove += new MouseEventHandler(DrawingCanvas_MouseMove);
   MouseUp += new MouseButtonEventHandler(DrawingCanvas_MouseUp);
   LostMouseCapture += new MouseEventHandler(DrawingCanvas_LostMouseCapture);
   // This is added last in the constructor but is the first entry in the list, so it lands at
   // index 0 where BaseObject expects it.
   TBaseObject baseObject = new TBaseObject();
   graphicsList.Add(baseObject);
  }

  #endregion

  #region Public Properties

  public TDrawingCanvasSource DrawingCanvasSource
  {
   set
   {
    m_drawingCanvasSource = value;
   }

   get
   {
    return m_drawingCanvasSource;
   }
  }

  public int XGridSize
  {
   set
   {
    TBaseObject baseObject = BaseObject;
    TGridInfo gridInfo = baseObject.GridInfo;
    gridInfo.XGridSize = value;
   }

   get
   {
    TBaseObject baseObject = BaseObject;
    TGridInfo gridInfo = baseObject.GridInfo;
    int xGridSize = gridInfo.XGridSize;
    return xGridSize;
   }
  }

  public int YGridSize
  {
   set
   {
    TBaseObject baseObject = BaseObject;
    TGridInfo gridInfo = baseObject.GridInfo;
    gridInfo.YGridSize = value;
   }

   get
   {
    TBaseObject baseObject = BaseObject;
    TGridInfo gridInfo = baseObject.GridInfo;
    int yGridSize = gridInfo.YGridSize;
    return yGridSize;
   }
  }

  public bool AnalysisLogEnabled
  {
   get
   {
    return m_analysisLogEnabled;
   }
   set
   {
    m_analysisLogEnabled = value;
   }
  }

  /// <summary>
  /// This property can be used to get or set all the basic objects in this diagram, including the base object.
  /// </summary>
  public TBasicObjects BasicObjects
  {
   set
   {
    graphicsList.Clear();
    foreach(TBasicObject obj in value)
     graphicsList.Add(obj);
   }
   get
   {
    TBasicObjects basicObjects = new TBasicObjects(graphicsList.Count);
    for(int i = 0; i < graphicsList.Count; i++)
     basicObjects[i] = (TBasicObject)graphicsList[i];
    return(basicObjects);
   }
  }

  /// <summary>
  /// This property can be used to get all the basic objects in this diagram excluding the base object.
  /// </summary>
  public TBasicObjects BasicObjectsWithoutBaseObject
  {
   get
   {
    TBasicObjects basicObjects = new TBasicObjects();
    for(int i = 0; i < graphicsList.Count; i++)
    {
     TBasicObject basicObject = (TBasicObject)graphicsList[i];
     if(basicObject.ObjectType == TObjectTypeEnum.baseObject)
      continue;
     basicObjects.Add(basicObject);
    }
    return(basicObjects);
   }
  }

  public TGraphInfo GraphInfo
  {
   get
   {
    return(m_graphInfo);
   }
   set
   {
    m_graphInfo = value;
   }
  }

  public TClockControlData ViewClockControlData
  {
   get
   {
    // Clock state lives on the root document. A sub-document's own copy is never read through this
    // property.
    DrawingCanvas rootDrawingCanvas = RootDocumentRecursive;
    return(rootDrawingCanvas.m_viewClockControlData);
   }
  }

  public int VersionNumber
  {
   get
   {
    return(m_versionNumber);
   }
  }

  public DrawingCanvas ParentDiagram
  {
   get
   {
    return(m_parentDiagram);
   }
   set
   {
    m_parentDiagram = value;
   }
  }

  public TDigitalIC ParentIC
  {
   get
   {
    return(m_parentIC);
   }
   set
   {
    m_parentIC = value;
   }
  }

  public DrawingCanvas RootDocumentRecursive
  {
   get
   {
    DrawingCanvas rootDrawingCanvas = this;
    DrawingCanvas parentDrawingCanvas = rootDrawingCanvas.ParentDiagram;
    // This walks ParentDiagram links to the top, so a cycle in those links would never end.
    while(parentDrawingCanvas != null)
    {
     rootDrawingCanvas = parentDrawingCanvas;
     parentDrawingCanvas = rootDrawingCanvas.ParentDiagram;
    }
    return(rootDrawingCanvas);
   }
  }

  public bool IsSubDocument
  {
   get
   {
    return(m_parentDiagram != null);
   }
  }

  #endregion

  #region BaseObject

  /// <summary>
  /// Returns the baseobject associated with the main DrawingCanvas.
  /// </summary>
  public TBaseObject BaseObject
  {
   get
   {
    // Index 0 is reserved for the base object, which the constructor adds. After Clear(), or after
    // assigning BasicObjects without one, this returns null. The grid, scale, line width and
    // colour setters need it to be non-null.
    if(graphicsList == null || graphicsList.Count <= 0)
     return(null);
    TBaseObject baseObject = graphicsList[0] as TBaseObject;
    return(baseObject);
   }
   set
   {
    if(graphicsList.Count <= 0)
     graphicsList.Add(value);
    else
    {
     // A VisualCollection slot that holds a visual must be emptied before a different visual can
     // be stored in it, so the old base object is removed first.
     graphicsList[0] = null;
     graphicsList[0] = value;
    }
   }
  }

  #endregion BaseObject

  #region Dependency Properties

  public static readonly DependencyProperty ToolProperty = DependencyProperty.Register("Tool", typeof(ToolType), typeof(DrawingCanvas), new PropertyMetadata(ToolType.Pointer));
  public ToolType Tool
  {
   get
   {
    return (ToolType)GetValue(ToolProperty);
   }
   set
   {
    globals.CloseToolbox(value);
    // Values outside the table are not stored, but the toolbox is closed either way.
    if((int)value >= 0 && (int)value < DrawingCanvas.toolClass.Length)
    {
     SetValue(ToolProperty, value);
     ToolClass toolClass = DrawingCanvas.toolClass[(int)value];
     if(toolClass != null)
      toolClass.SetCursor(this);
    }
   }
  }

  public ToolClass CurrentToolClass
  {
   get
   {
    // There is no range check here. Tool only holds values the setter accepted, or the Pointer
    // default.
    ToolClass toolClass = DrawingCanvas.toolClass[(int)Tool];
    return(toolClass);
   }
  }

  public static readonly DependencyProperty ActualScaleProperty = DependencyProperty.Register("ActualScale", typeof(double), typeof(DrawingCanvas), new PropertyMetadata(1.0, ActualScaleChanged));
  public double ActualScale
  {
   get
   {
    return ((double)GetValue(ActualScaleProperty));
   }
   set
   {
    // The base object is written even when the value is unchanged. ActualScaleChanged runs only
    // when the value actually changes.
    TBaseObject baseObject = BaseObject;
    baseObject.ActualScale = value;
    SetValue(ActualScaleProperty, value);
   }
  }

  /// <summary>
  /// The base object is in graphicsList, so setting ActualScaleProperty directly, for example
  /// through a binding, still reaches it here.
  /// </summary>
  private static void ActualScaleChanged(DependencyObject property, DependencyPropertyChangedEventArgs args)
  {
   DrawingCanvas canvas = property as DrawingCanvas;
   double actualScale = canvas.ActualScale;
   foreach(TBasicObject basicObject in canvas.graphicsList)
    basicObject.ActualScale = actualScale;
  }

  public static readonly DependencyProperty IsDirtyProperty = DependencyProperty.Register("IsDirty", typeof(bool), typeof(DrawingCanvas), new PropertyMetadata(false));
  /// <summary>
  /// This property indicates when something about this diagram changes.
  /// </summary>
  public bool IsDirty
  {
   get
   {
    return (bool)GetValue(IsDirtyProperty);
   }
   internal set
   {
    // IsDirtyChanged is raised on every write, even when the value is the same.
    SetValue(IsDirtyProperty, value);
    RoutedEventArgs eventArgs = new RoutedEventArgs(IsDirtyChangedEvent);
    RaiseEvent(eventArgs);
   }
  }

  public static readonly DependencyProperty CanUndoProperty = DependencyProperty.Register("CanUndo", typeof(bool), typeof(DrawingCanvas), new PropertyMetadata(false));
  public bool CanUndo
  {
   get
   {
    return ((bool)GetValue(CanUndoProperty));
   }
   internal set
   {
    SetValue(CanUndoProperty, value);
   }
  }

  public static readonly DependencyProperty CanRedoProperty = DependencyProperty.Register("CanRedo", typeof(bool), typeof(DrawingCanvas), new PropertyMetadata(false));
  public bool CanRedo
  {
   get
   {
    return ((bool)GetValue(CanRedoProperty));
   }
   internal set
   {
    SetValue(CanRedoProperty, value);
   }
  }

  public static readonly DependencyProperty CanSelectAllProperty = DependencyProperty.Register("CanSelectAll", typeof(bool), typeof(DrawingCanvas), new PropertyMetadata(false));
  public bool CanSelectAll
  {
   get
   {
    return ((bool)GetValue(CanSelectAllProperty));
   }
   internal set
   {
    SetValue(CanSelectAllProperty, value);
   }
  }

  public static readonly DependencyProperty CanUnselectAllProperty = DependencyProperty.Register("CanUnselectAll", typeof(bool), typeof(DrawingCanvas), new PropertyMetadata(false));
  public bool CanUnselectAll
  {
   get
   {
    return ((bool)GetValue(CanUnselectAllProperty));
   }
   internal set
   {
    SetValue(CanUnselectAllProperty, value);
   }
  }

  public static readonly DependencyProperty CanDeleteProperty = DependencyProperty.Register("CanDelete", typeof(bool), typeof(DrawingCanvas), new PropertyMetadata(false));
  public bool CanDelete
  {
   get
   {
    return ((bool)GetValue(CanDeleteProperty));
   }
   internal set
   {
    SetValue(CanDeleteProperty, value);
   }
  }

  public static readonly DependencyProperty CanDeleteAllProperty = DependencyProperty.Register("CanDeleteAll", typeof(bool), typeof(DrawingCanvas), new PropertyMetadata(false));
  public bool CanDeleteAll
  {
   get
   {
    return ((bool)GetValue(CanDeleteAllProperty));
   }
   internal set
   {
    SetValue(CanDeleteAllProperty, value);
   }
  }

  public static readonly DependencyProperty CanEditPointsProperty = DependencyProperty.Register("CanEditPoints", typeof(bool), typeof(DrawingCanvas), new PropertyMetadata(false));
  public bool CanEditPoints
  {
   get
   {
    return ((bool)GetValue(CanEditPointsProperty));
   }
   internal set
   {
    SetValue(CanEditPointsProperty, value);
   }
  }

  public static readonly DependencyProperty CanDeletePointProperty = DependencyProperty.Register("CanDeletePoint", typeof(bool), typeof(DrawingCanvas), new PropertyMetadata(false));
  public bool CanDeletePoint
  {
   get
   {
    return ((bool)GetValue(CanDeletePointProperty));
   }
   internal set
   {
    SetValue(CanDeletePointProperty, value);
   }
  }

  public static readonly DependencyProperty CanMoveToFrontProperty = DependencyProperty.Register("CanMoveToFront", typeof(bool), typeof(DrawingCanvas), new PropertyMetadata(false));
  public bool CanMoveToFront
  {
   get
   {
    return ((bool)GetValue(CanMoveToFrontProperty));
   }
   internal set
   {
    SetValue(CanMoveToFrontProperty, value);
   }
  }

  public static readonly DependencyProperty CanMoveToBackProperty = DependencyProperty.Register("CanMoveToBack", typeof(bool), typeof(DrawingCanvas), new PropertyMetadata(false));
  public bool CanMoveToBack
  {
   get
   {
    return ((bool)GetValue(CanMoveToBackProperty));
   }
   internal set
   {
    SetValue(CanMoveToBackProperty, value);
   }
  }

  public static readonly DependencyProperty CanSetPropertiesProperty = DependencyProperty.Register("CanSetProperties", typeof(bool), typeof(DrawingCanvas), new PropertyMetadata(false));
  public bool CanSetProperties
  {
   get
   {
    return((bool)GetValue(CanSetPropertiesProperty));
   }
   internal set
   {
    SetValue(CanSetPropertiesProperty, value);
   }
  }

  public static readonly DependencyProperty CanAnalyzeProperty = DependencyProperty.Register("CanAnalyze", typeof(bool), typeof(DrawingCanvas), new PropertyMetadata(false));
  public bool CanAnalyze
  {
   get
   {
    return((bool)GetValue(CanAnalyzeProperty));
   }
   internal set
   {
    SetValue(CanAnalyzeProperty, value);
   }
  }

  public static readonly DependencyProperty LineWidthProperty = DependencyProperty.Register("LineWidth", typeof(double), typeof(DrawingCanvas), new PropertyMetadata(1.0, LineWidthChanged));
  public double LineWidth
  {
   get
   {
    return ((double)GetValue(LineWidthProperty));
   }
   set
   {
    TBaseObject baseObject = BaseObject;
    baseObject.LineWidth = value;
    SetValue(LineWidthProperty, value);
   }
  }

  private static void LineWidthChanged(DependencyObject property, DependencyPropertyChangedEventArgs args)
  {
   DrawingCanvas canvas = property as DrawingCanvas;
   HelperFunctions.ApplyLineWidth(canvas, canvas.LineWidth, true);
  }

  public static readonly DependencyProperty DiagramWidthProperty = DependencyProperty.Register("DiagramWidth", typeof(double), typeof(DrawingCanvas), new PropertyMetadata(11000.0, DiagramWidthChanged));
  public double DiagramWidth
  {
   get
   {
    return ((double)GetValue(DiagramWidthProperty));
   }
   set
   {
    SetValue(DiagramWidthProperty, value);
   }
  }

  private static void DiagramWidthChanged(DependencyObject property, DependencyPropertyChangedEventArgs args)
  {
  }

  public static readonly DependencyProperty DiagramHeightProperty = DependencyProperty.Register("DiagramHeight", typeof(double), typeof(DrawingCanvas), new PropertyMetadata(5500.0, DiagramHeightChanged));
  public double DiagramHeight
  {
   get
   {
    return ((double)GetValue(DiagramHeightProperty));
   }
   set
   {
    SetValue(DiagramHeightProperty, value);
   }
  }

  private static void DiagramHeightChanged(DependencyObject property, DependencyPropertyChangedEventArgs args)
  {
  }

  public static readonly DependencyProperty ForegroundColorProperty = DependencyProperty.Register("ForegroundColor", typeof(Color), typeof(DrawingCanvas), new PropertyMetadata(Colors.Black, ForegroundColorChanged));
  public Color ForegroundColor
  {
   get
   {
    return ((Color)GetValue(ForegroundColorProperty));
   }
   set
   {
    TBaseObject baseObject = BaseObject;
    baseObject.ForegroundColor = value;
    SetValue(ForegroundColorProperty, value);
   }
  }

  static void ForegroundColorChanged(DependencyObject property, DependencyPropertyChangedEventArgs args)
  {
   DrawingCanvas canvas = property as DrawingCanvas;
   bool ret = HelperFunctions.ApplyColor(canvas, canvas.ForegroundColor, true);
  }

  public static readonly DependencyProperty TextFontFamilyNameProperty = DependencyProperty.Register("TextFontFamilyName",
   typeof(string), typeof(DrawingCanvas), new PropertyMetadata(Properties.Settings.Default.DefaultFontFamily, TextFontFamilyNameChanged));
  public string TextFontFamilyName
  {
   set
   {
    SetValue(TextFontFamilyNameProperty, value);
   }
   get
   {
    return((string)GetValue(TextFontFamilyNameProperty));
   }
  }


  private static void TextFontFamilyNameChanged(DependencyObject property, DependencyPropertyChangedEventArgs args)
  {
   DrawingCanvas canvas = property as DrawingCanvas;
   TBaseObject baseObject = canvas.BaseObject;
   // The base object's current font is copied, one attribute is changed, and the result is added
   // to the font store. The returned index becomes the current reference, and a new reference
   // built from it is applied to the canvas. These callbacks use this canvas's base object, while
   // CreateDefaultObject uses the root's.
   LOGFONT fontIn = new LOGFONT(baseObject.CurrentLOGFONT);
   fontIn.FontFamily = new System.Windows.Media.FontFamily(canvas.TextFontFamilyName);
   int fontStoreIndex = baseObject.CurrentFontStore.AddLOGFONT(fontIn);
   baseObject.CurrentFontStoreRef.FontStoreIndex = fontStoreIndex;
   TFontStoreReference fontStoreRef = new TFontStoreReference(baseObject.CurrentFontStoreRef);
   HelperFunctions.ApplyFontStoreRef(canvas, fontStoreRef, true);
  }

  public static readonly DependencyProperty TextFontStyleProperty = DependencyProperty.Register("TextFontStyle", typeof(System.Windows.FontStyle), typeof(DrawingCanvas), new PropertyMetadata(FontStyles.Normal, TextFontStyleChanged));
  public System.Windows.FontStyle TextFontStyle
  {
   set
   {
    SetValue(TextFontStyleProperty, value);
   }
   get
   {
    return((System.Windows.FontStyle)GetValue(TextFontStyleProperty));
   }
  }

  private static void TextFontStyleChanged(DependencyObject property, DependencyPropertyChangedEventArgs args)
  {
   DrawingCanvas canvas = property as DrawingCanvas;
   TBaseObject baseObject = canvas.BaseObject;
   // These are the same steps as TextFontFamilyNameChanged, for the style only.
   LOGFONT fontIn = new LOGFONT(baseObject.CurrentLOGFONT);
   fontIn.FontStyle = canvas.TextFontStyle;
   int fontStoreIndex = baseObject.CurrentFontStore.AddLOGFONT(fontIn);
   baseObject.CurrentFontStoreRef.FontStoreIndex = fontStoreIndex;
   TFontStoreReference fontStoreRef = new TFontStoreReference(baseObject.CurrentFontStoreRef);
   HelperFunctions.ApplyFontStoreRef(canvas, fontStoreRef, true);
  }

  public static readonly DependencyProperty TextFontWeightProperty = DependencyProperty.Register("TextFontWeight", typeof(System.Windows.FontWeight), typeof(DrawingCanvas), new PropertyMetadata(FontWeights.Normal, TextFontWeightChanged));
  public System.Windows.FontWeight TextFontWeight
  {
   set
   {
    SetValue(TextFontWeightProperty, value);
   }
   get
   {
    return((System.Windows.FontWeight)GetValue(TextFontWeightProperty));
   }
  }

  private static void TextFontWeightChanged(DependencyObject property, DependencyPropertyChangedEventArgs args)
  {
   DrawingCanvas canvas = property as DrawingCanvas;
   TBaseObject baseObject = canvas.BaseObject;
   LOGFONT fontIn = new LOGFONT(baseObject.CurrentLOGFONT);
   fontIn.FontWeight = canvas.TextFontWeight;
   int fontStoreIndex = baseObject.CurrentFontStore.AddLOGFONT(fontIn);
   baseObject.CurrentFontStoreRef.FontStoreIndex = fontStoreIndex;
   TFontStoreReference fontStoreRef = new TFontStoreReference(baseObject.CurrentFontStoreRef);
   bool ret = HelperFunctions.ApplyFontStoreRef(canvas, fontStoreRef, true);
  }

  public static readonly DependencyProperty TextFontStretchProperty = DependencyProperty.Register("TextFontStretch", typeof(System.Windows.FontStretch), typeof(DrawingCanvas), new PropertyMetadata(FontStretches.Normal, TextFontStretchChanged));
  public System.Windows.FontStretch TextFontStretch
  {
   set
   {
    SetValue(TextFontStretchProperty, value);
   }
   get
   {
    return((System.Windows.FontStretch)GetValue(TextFontStretchProperty));
   }
  }

  private static void TextFontStretchChanged(DependencyObject property, DependencyPropertyChangedEventArgs args)
  {
   DrawingCanvas canvas = property as DrawingCanvas;
   TBaseObject baseObject = canvas.BaseObject;
   LOGFONT fontIn = new LOGFONT(baseObject.CurrentLOGFONT);
   fontIn.FontStretch = canvas.TextFontStretch;
   int fontStoreIndex = baseObject.CurrentFontStore.AddLOGFONT(fontIn);
   baseObject.CurrentFontStoreRef.FontStoreIndex = fontStoreIndex;
   TFontStoreReference fontStoreRef = new TFontStoreReference(baseObject.CurrentFontStoreRef);
   HelperFunctions.ApplyFontStoreRef(canvas, fontStoreRef, true);
  }

  public static readonly DependencyProperty TextFontSizeProperty = DependencyProperty.Register("TextFontSize", typeof(double), typeof(DrawingCanvas), new PropertyMetadata(12.0, TextFontSizeChanged));
  public double TextFontSize
  {
   set
   {
    SetValue(TextFontSizeProperty, value);
   }
   get
   {
    return((double)GetValue(TextFontSizeProperty));
   }
  }

  private static void TextFontSizeChanged(DependencyObject property, DependencyPropertyChangedEventArgs args)
  {
   DrawingCanvas canvas = property as DrawingCanvas;
   TBaseObject baseObject = canvas.BaseObject;
   LOGFONT fontIn = new LOGFONT(baseObject.CurrentLOGFONT);
   fontIn.FontSize = canvas.TextFontSize;
   int fontStoreIndex = baseObject.CurrentFontStore.AddLOGFONT(fontIn);
   baseObject.CurrentFontStoreRef.FontStoreIndex = fontStoreIndex;
   TFontStoreReference fontStoreRef = new TFontStoreReference(baseObject.CurrentFontStoreRef);
   HelperFunctions.ApplyFontStoreRef(canvas, fontStoreRef, true);
  }

  public static readonly RoutedEvent IsDirtyChangedEvent = EventManager.RegisterRoutedEvent("IsDirtyChanged", RoutingStrategy.Bubble, typeof(DependencyPropertyChangedEventHandler), typeof(DrawingCanvas));
  public static readonly RoutedEvent Dialog_UpdateGraphicsLineEvent = EventManager.RegisterRoutedEvent("Dialog_UpdateGraphicsLine", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DrawingCanvas));

  #endregion Dependency Properties

  #region Public Methods

  public bool DigitalSimulationIsRunning
  {
   get
   {
    TClockControlData clockControlData = ViewClockControlData;
    bool b = clockControlData.OperationState == TClockControlData.TOperationState.running;
    return(b);
   }
  }

  public event RoutedEventHandler IsDirtyChanged
  {
   add { AddHandler(IsDirtyChangedEvent, value); }
   remove { RemoveHandler(IsDirtyChangedEvent, value); }
  }

  public void ResestDrawingVersionNumber()
  {
   // This resets this document and every parent up to the root, so reloading a sub-document also
   // zeroes the root's count.
   m_versionNumber = 0;
   if(!IsSubDocument)
    return;
   DrawingCanvas parentDrawingCanvas = ParentDiagram;
   if(parentDrawingCanvas != null)
   {
    parentDrawingCanvas.ResestDrawingVersionNumber();
   }
  }

  public void IncrementVersionNumber()
  {
   // Each edit counts once on this document and once on each ancestor.
   m_versionNumber++;
   if(!IsSubDocument)
    return;
   // An IC's tab hands its drawing back to the IC, so the parent's analysis and save see the edit.
   if(m_parentIC != null)
    m_parentIC.ChildCircuitBasicObjects.DeepDeepCopy(BasicObjects);
   DrawingCanvas parentDrawingCanvas = ParentDiagram;
   if(parentDrawingCanvas != null)
   {
    parentDrawingCanvas.IncrementVersionNumber();
   }
  }

  public bool DocumentUpdateIsOk()
  {
   TBaseObject baseObject = BaseObject;
   // A document with no base object counts as writable.
   if(baseObject != null && baseObject.IsReadOnly)
   {
    string message = "Document not updated because it is marked as Read-Only.";
    MessageBox.Show(message, "Document", MessageBoxButton.OK, MessageBoxImage.Hand);
    return(false);
   }
   return(true);
  }

  public void SetAnalysisLogFilename()
  {
   analysisLogFilename = string.Copy(Definitions.defaultAnalysisLogFilename);
  }

  public void CreateAnalysisWindowTitle(ref string title, ref string tabString, string str, int i)
  {
   // fileName must be set. The title gets i appended when i is above 0, and tabString never does.
   // Example: "amp.cir", "Bode" and 2 give the title "amp Bode 2" and the tab "amp Bode".
   string str1 = Path.GetFileNameWithoutExtension(fileName);
   tabString = string.Copy(str1);
   if(str != null)
   {
    str1 += " " + str;
    tabString += " " + str;
   }
   if(i > 0)
    str1 += " " + i;
   title = str1;
  }

  /// <summary>
  /// Returns an array of all current basic objects.
  /// </summary>
  public TBasicObject[] GetListOfGraphicObjects()
  {
   TBasicObject[] sourceBasicObjects = new TBasicObject[graphicsList.Count];
   int sourceIndex = 0;
   foreach(TBasicObject basicObject in graphicsList)
   {
    // Each entry, the base object included, comes from CopyOf rather than being the live object.
    sourceBasicObjects[sourceIndex++] = basicObject.CopyOf();
   }
   return(sourceBasicObjects);
  }

  /// <summary>
  /// Searches thoug all the basic objects and returns the one matching the input type and device Id.
  /// </summary>
  public TBasicAnalogObject FindObject(TObjectTypeEnum objectType, int deviceId)
  {
   // This is a linear search that returns the first match. Objects that are not TBasicAnalogObject
   // are never found.
   foreach(TBasicObject basicObject in graphicsList)
   {
    TBasicAnalogObject analogObject = basicObject as TBasicAnalogObject;
    if(analogObject != null && analogObject.ObjectType == objectType && analogObject.DeviceId == deviceId)
     return analogObject;
   }
   return null;
  }

  public void Draw()
  {
   if(graphicsList.Count < 1)
    return;
   TBasicObject baseObject = graphicsList[0] as TBasicObject;
   if(baseObject == null)
    return;
   // The whole diagram is drawn into the base object's own visual.
   DrawingContext drawingContext = baseObject.RenderOpen();
   if(drawingContext == null)
    return;
   Draw(drawingContext);
   drawingContext.Close();
  }

  public void Draw(DrawingContext drawingContext)
  {
   Draw(drawingContext, false);
  }

  public void Draw(DrawingContext drawingContext, bool withSelection)
  {
   TSelected selectState = TSelected.notSelected;
   TBaseObject baseObject = BaseObject;
   if(baseObject != null)
    baseObject.Draw(drawingContext);
   // List order is drawing order. The base object is drawn first, so it sits behind everything
   // else.
   foreach(TBasicObject basicObject in graphicsList)
   {
    if(basicObject.ObjectType == TObjectTypeEnum.baseObject)
     continue;
    // Must unselect all objects.
    if(!withSelection)
    {
     // Without withSelection, each object's selection state is cleared for its own draw and then
     // put back, so selection marks are left out of the output.
     selectState = basicObject.SelectedState;
     basicObject.SelectedState = TSelected.notSelected;
    }
    basicObject.Draw(drawingContext);
    if(!withSelection)
    {
     basicObject.SelectedState = selectState;
    }
   }
  }

  public void InitializeDigiScopes()
  {
   // Each digital oscilloscope gets a trace tab whose graph is built from the analyzer's axes.
   TBasicObjects digiScopes = new TBasicObjects();
   FindObjectsOfType(ref digiScopes);
   foreach(TBasicObject basicObject in digiScopes)
   {
    TAnalyzer analyzer = (TAnalyzer)basicObject;
    TAxisInfo yAxisInfo = analyzer.YAxisInfo;
    TUserAxisInfo yUserTics = yAxisInfo.userAxisInfo;
    yUserTics.Reset();
    TSimpleArray<int> terminalIds = analyzer.TerminalIds;
    // Only an axis without tics gets defaults. There is one tic per terminal, named "?" plus the
    // terminal id (for example "?17"), placed at that row's mid position.
    if(yUserTics.NumberOfTics <= 0)
    {
     for(int i = terminalIds.FirstIndex; i <= terminalIds.LastIndex; i++)
     {
      int terminalId = terminalIds[i];
      string name = "?" + terminalId;
      double value = analyzer.DigiScope_CalculateMidPosition(i);
      yUserTics.AddTic(name, value);
     }
    }
    string title;
    CalculateGraphTitle(out title, analyzer.ObjectId.Id);
    // A new TGraphInfo replaces the tab's old one, so points from an earlier run are dropped.
    TGraphInfo graphInfo = new TGraphInfo(title, analyzer.XAxisInfo, analyzer.YAxisInfo);
    DrawingCanvas analyzerDrawingCanvas = globals.Tab_FindTabItemDrawingCanvas(title);
    if(analyzerDrawingCanvas == null)
    {
     // A new tab is parented to this diagram, so it reads the root's clock data.
     analyzerDrawingCanvas = TTabSupport.Tab_MakeNewTab(TDrawingCanvasSource.analyzer, null, null, title);
     analyzerDrawingCanvas.ParentDiagram = this;
    }
    analyzerDrawingCanvas.Width = 800;
    analyzerDrawingCanvas.Height = 400;
    analyzerDrawingCanvas.GraphInfo = graphInfo;
    TGraphClientWindow.Paint(analyzerDrawingCanvas);
   }
  }

  public void Clear()
  {
   // The base object is removed too, and BaseObject returns null until one is set again.
   graphicsList.Clear();
   ClearUndoRedoBuffers();
   DecideIfAnySelected();
  }

  /// <summary>
  /// This method saves the contents of this drawing canvas to a file.
  /// </summary>
  public void Save()
  {
   if(globals.EvaluationPeriodHasExpired())
   {
    MessageBoxResult result = MessageBox.Show("The evaluation period of this product has expired.", "Evaluation Period Has Expired", MessageBoxButton.OK, MessageBoxImage.Exclamation);
    return;
   }
   try
   {
    ctostream outputStream = new ctostream();
    // A non-zero code returns without writing anything and without a message.
    int error = outputStream.Open(fileName, true);
    if(error == 0)
    {
     // Saving discards undo and redo history, which is cleared both before and after writing.
     ClearUndoRedoBuffers();
     DecideIfAnySelected();
     int numberOfLines = graphicsList.Count;
     // The header line holds the object count including the base object, four words and the
     // program's version number, which Load reads as word 5. For example, 11 user objects give
     // "12 objects in file version" followed by the number.
     outputStream.Output(NumberOfObjects);
     outputStream.Output(" objects in file version ");
     outputStream.Output(Definitions.thisExeVersion.Number);
     outputStream.OutputNewLine();
     foreach(TBasicObject basicObject in graphicsList)
      basicObject.Output(ref outputStream);
     outputStream.Close();
     ClearUndoRedoBuffers();
     DecideIfAnySelected();
    }
   }
   catch(System.IO.IOException ex)
   {
    throw new DrawingCanvasException(ex.Message, ex);
   }
   catch(System.InvalidOperationException ex)
   {
    throw new DrawingCanvasException(ex.Message, ex);
   }
  }

  /// <summary>
  /// This method creates a basic object with a specified index.
  /// </summary>
  public TBasicObject CreateDefaultObject(TObjectTypeEnum objType)
  {
   TBasicObject basicObject;
   try
   {
    switch(objType)
    {
     case TObjectTypeEnum.baseObject: basicObject = new TBaseObject(); break;

     case TObjectTypeEnum.lineObject: basicObject = new GraphicsLine(); break;
     case TObjectTypeEnum.adornmentObject: basicObject = new GraphicsText(); break;
     case TObjectTypeEnum.rectangleObject: basicObject = new GraphicsRectangle(); break;
     case TObjectTypeEnum.ellipseObject: basicObject = new GraphicsEllipse(); break;

     case TObjectTypeEnum.resistorObject: basicObject = new TResistor(); break;
     case TObjectTypeEnum.capacitorObject: basicObject = new TCapacitor(); break;
     case TObjectTypeEnum.inductorObject: basicObject = new TInductor(); break;
     case TObjectTypeEnum.sourceObject: basicObject = new TSource(); break;
     // Batteries are read as TSource, the same as other sources.
     case TObjectTypeEnum.batteryObject: basicObject = new TSource(); break;
     case TObjectTypeEnum.groundObject: basicObject = new TGround(); break;
     case TObjectTypeEnum.terminalObject: basicObject = new TTerminal(); break;
     case TObjectTypeEnum.switchObject: basicObject = new TSwitch(); break;
     case TObjectTypeEnum.diodeObject: basicObject = new TDiode(); break;
     case TObjectTypeEnum.transistorObject: basicObject = new TTransistor(); break;
     case TObjectTypeEnum.miscellaneousObject: basicObject = new TMiscellaneous(); break;
     case TObjectTypeEnum.audioObject: basicObject = new TAudio(); break;
     case TObjectTypeEnum.meterObject: basicObject = new TMeter(); break;
     case TObjectTypeEnum.analyzerObject: basicObject = new TAnalyzer(); break;
     case TObjectTypeEnum.valueSliderObject: basicObject = new TValueSlider(); break;
     case TObjectTypeEnum.goalSeekerObject: basicObject = new TGoalSeeker(); break;

     case TObjectTypeEnum.wireObject: basicObject = new TWire(); break;
     case TObjectTypeEnum.connectorObject: basicObject = new TConnector(); break;
     case TObjectTypeEnum.gateObject: basicObject = new TDigitalGate(); break;
     case TObjectTypeEnum.flipFlopObject: basicObject = new TDigitalFlipFlop(); break;
     case TObjectTypeEnum.digitalSourceObject: basicObject = new TDigitalSource(); break;
     case TObjectTypeEnum.digitalDisplayObject: basicObject = new TDigitalDisplay(); break;
     case TObjectTypeEnum.icObject: basicObject = new TDigitalIC(); break;

     case TObjectTypeEnum.customSymbolObject: basicObject = new TCustomSymbol(); break;

     default: throw new UnsupportedObjectOnReadOperationException(((int)objType).ToString());
    }
   }
   catch(TypeInitializationException)
   {
    // A type that fails static initialisation is reported the same way as an unknown type, so Load
    // shows its load error.
    throw new UnsupportedObjectOnReadOperationException(((int)objType).ToString());
   }
   // Font references come from the root document's base object, so objects in sub-documents use
   // the root's font store.
   if(basicObject.UsesFontStore())
   {
    DrawingCanvas rootParentDiagram = RootDocumentRecursive;
    TFontStoreReference newFontStoreRef = new TFontStoreReference(rootParentDiagram.BaseObject.CurrentFontStoreRef);
    basicObject.SetFontStoreRef(newFontStoreRef);
   }
   return basicObject;
  }

  /// <summary>
  /// This static method creates an object based only on its type. The object will be placed in a modular
  /// variable called inputObject which this object can have access to.
  /// </summary>
  public static void InputObject(out TBasicObject _obj, ctistream _iStream)
  {
   // This reads the canvas stored in inputDrawingCanvas, so Load must set it before the first
   // call. Because the fields are static, only one load at a time can report correctly.
   TObjectTypeEnum objectType;
   Definitions.InputTypeAndTypeString(out objectType, ref _iStream);
   // _obj is the caller's out argument. Load passes the static inputObject, so that field already
   // points at the new object before its Input runs, and a load error names the object being read.
   // The local keeps the object while the sub-objects of an IC or custom symbol are read through
   // this method, which sets that field to each of them.
   TBasicObject obj = _obj = inputDrawingCanvas.CreateDefaultObject(objectType);
   obj.Input(ref _iStream);
   // The index counts only objects read in full, so it still reads 2 while the third object is
   // failing.
   ++inputObjectIndex;
   inputObject = _obj = obj;
  }

  /// <summary>
  /// This method is supplied a file name and it will load objects from the associated file.
  /// </summary>
  public void Load(string fileName)
  {
   string returnString = null;
   string errorString = "";
   // These static fields let the static InputObject and ShowLoadError reach this canvas and the
   // object being read.
   inputDrawingCanvas = this;
   inputObjectIndex = 0;
   inputObject = null;
   string s = Path.GetFileName(fileName);
   string message = s + " - loading.";
   globals.SetStatusBarText(message + " 0 objects");
   // Clearing graph makes UpdateMeters and UpdateDigiScopes return at once until a new graph is
   // assigned.
   graph = null;
   ctistream inputStream = new ctistream();
   int error = -1;
   try
   {
    error = inputStream.Open(fileName, false);
    // A -1 code is raised as DrawingCanvasException, which none of the handlers below catches, so
    // it reaches the caller. Any other non-zero code skips the load without a message.
    if(error == -1)
    {
     throw new DrawingCanvasException("Requested input file " + fileName + ".");
    }
    if(error == 0)
    {
     // Read in the number of primitive objects and the file version. The file version is not present in older(versions
     // 1 and 2) files.
     inputStream.InputLine(ref returnString);
     if(string.IsNullOrEmpty(returnString)) // Input file is empty.
     {
      errorString = "Unable to input starting characters. Maybe the file is empty?";
      ShowLoadError(errorString);
      return;
     }
     char[] separators = {' '};
     string[] words = returnString.Split(separators, StringSplitOptions.RemoveEmptyEntries);
     // Five words is the minimum accepted header. The object count is word 0 and the version, when
     // present, is word 5.
     if(words.Length < 5) // File is invalid.
     {
      errorString = "Unable to properly interpret first line of input file: " + returnString + ".";
      ShowLoadError(errorString);
      return;
     }
     // Get number of objects.
     int numberOfObjects = 0;
     string s1 = words[0];
     errorString = "Unable to convert string " + s1 + " to a value representing the number of objects in the input file.  First line of file is: " + returnString + ".";
     // The count must be at least 1. If conversion fails, the load stops without calling
     // ShowLoadError.
     TConvertIntControl convertIntControl = new TConvertIntControl(1, -1, TConvertControlTest.CCTestGELower, errorString, null, "Error");
     bool b = convertIntControl.ConvertAndValidateIntInRange(ref numberOfObjects, s1, null);
     if(!b)
      return;
     // Input file version - This step may fail if the file is using an old file format that is not
     // compatible with the new file format.
     if(words.Length >= 6)
     {
      // The version must be at least 300. If it cannot be converted, currentInputFileVersion keeps
      // its previous value. A version newer than this program aborts the load.
      int inputVersionNumber = 0;
      string versionString = words[5];
      errorString = "Unable to convert string " + versionString + " to a value presenting the version number associated with the input file. First file of file is: " + returnString + ".";
      TConvertIntControl convertIntControlVersion = new TConvertIntControl(300, -1, TConvertControlTest.CCTestGELower, errorString, null, "Error");
      b = convertIntControlVersion.ConvertAndValidateIntInRange(ref inputVersionNumber, versionString, null);
      if(b)
      {
       if(inputVersionNumber > Definitions.thisExeVersion.Number)
        throw new InputFileVersionGreaterThanRunningExeException();
       globals.currentInputFileVersion = inputVersionNumber;
      }
     }
     // Now get each object and add it to the list of graphics.
     for(int i = 1; i <= numberOfObjects; ++i)
     {
      // Objects are appended to whatever the list already holds, because the list is not cleared
      // here; the file's base object replaces the canvas's own at index 0. An exception part way
      // through leaves the objects already read in the list.
      InputObject(out inputObject, inputStream);
      if(inputObject.ObjectType == TObjectTypeEnum.baseObject)
       BaseObject = (TBaseObject)inputObject;
      else
       graphicsList.Add(inputObject);
      inputObject.RefreshDrawing();
      if(inputObject.ObjectType == TObjectTypeEnum.customSymbolObject)
      {
       TCustomSymbol customSymbol = (TCustomSymbol)inputObject;
       foreach(TBasicObject basicObject in customSymbol.CurrentSubObjects)
        basicObject.RefreshDrawing();
      }
     }
     // Now that everything is loaded, reset the drawing version number.
     ResestDrawingVersionNumber();
     // Connection locations are computed once every object from the file is present.
     TBasicObjects.UpdateConnectionLocations(BasicObjects);
     // Clip each object.
     RefreshClip();
     // A fixed 11000 by 5500 clip, the same as the default DiagramWidth and DiagramHeight,
     // replaces the clip RefreshClip just set.
     RectangleGeometry clipGeometry = new RectangleGeometry(new Rect(0, 0, 11000, 5500));
     for(int i = 0; i < graphicsList.Count; ++i)
     {
      TBasicObject basicObject = (TBasicObject)graphicsList[i];
      DrawingContext context = basicObject.RenderOpen();
      context.PushClip(clipGeometry);
      basicObject.Clip = clipGeometry;
      basicObject.Draw(context);
      context.Pop();
      context.Close();
     }
     // Loading cannot be undone, because history starts empty.
     ClearUndoRedoBuffers();
     DecideIfAnySelected();
    }
   }
   catch(InputFileVersionGreaterThanRunningExeException)
   {
    errorString = "Input file version is greater than the program file version. This product needs to be updated to a later version to read this input file.";
    ShowLoadError(errorString);
    return;
   }
   catch(UnsupportedObjectOnReadOperationException ex)
   {
    errorString = "Unexpected input found while reading file. Unable to convert input " + ex.Message + " to an object. Maybe the input file has been corrupted? Load command has been aborted.";
    ShowLoadError(errorString);
    return;
   }
   catch(ObjectTypeStringNotValid ex)
   {
    errorString = "Unexpected input found while reading file. Unable to interpret type string: " + ex.Message + ". Maybe the input file has been corrupted? Load command has been aborted.";
    ShowLoadError(errorString);
    return;
   }
   catch(System.IO.IOException ex)
   {
    throw new DrawingCanvasException(ex.Message, ex);
   }
   catch(System.InvalidOperationException ex)
   {
    throw new DrawingCanvasException(ex.Message, ex);
   }
   catch(ArgumentNullException ex)
   {
    throw new DrawingCanvasException(ex.Message, ex);
   }
   finally
   {
    // The file is released on every path out, so that it can be saved over at once.
    if(error == 0)
     inputStream.Close();
   }
   // This is reached only on success or a silent open failure. The early returns above leave the
   // loading text in the status bar.
   globals.SetStatusBarText("");
  }

  /// <summary>
  /// Shows the reason why loading a file was canceled, together with the object being read at that time.
  /// </summary>
  private static void ShowLoadError(string errorString)
  {
   string str;
   if(inputObject != null)
    str = "Error occurred while attempting to instantiate object number " + inputObjectIndex + " of type " + inputObject.ObjectTypeStr() + ", with an object Id of " + inputObject.ObjectId.Id;
   else
    str = "";
   string s2 = errorString + str;
   MessageBoxResult result = MessageBox.Show(s2, "Load Canceled", MessageBoxButton.OK, MessageBoxImage.Exclamation);
  }

  /// <summary>
  /// This method cuts the selected objects. This method does not save the objects.
  /// </summary>
  public void CutSelectedObjects()
  {
   HelperFunctions.CutSelectedObjects(this);
   DecideIfAnySelected();
  }

  /// <summary>
  /// This method copys the selected objects. This method does not save the objects. Instead it uses the global
  /// capability to cut, copy and paste one object.
  /// </summary>
  public void CopySelectedObjects()
  {
   HelperFunctions.CopySelectedObjects(this);
   DecideIfAnySelected();
  }

  public void PasteObjects(Point newObjectUpperLeft)
  {
   HelperFunctions.PasteObjects(this, newObjectUpperLeft);
   DecideIfAnySelected();
  }

  public void CopyAndAppendSelectedObjects()
  {
   HelperFunctions.CopyAndAppendSelectedObjects(this);
   DecideIfAnySelected();
  }

  public void SelectAll()
  {
   HelperFunctions.SelectAll(this);
   DecideIfAnySelected();
  }

  public void UnselectAll()
  {
   HelperFunctions.UnselectAll(this);
   DecideIfAnySelected();
  }

  public void DeleteSelectedObjects()
  {
   HelperFunctions.DeleteSelectedObjects(this);
   DecideIfAnySelected();
  }

  public void DeleteAll()
  {
   HelperFunctions.DeleteAll(this);
   DecideIfAnySelected();
  }

  public void EditPoints()
  {
   HelperFunctions.SetEditPointsModeOnSelection(this);
   DecideIfAnySelected();
  }

  public void DeletePoint()
  {
   HelperFunctions.DeletePointOnSelection(this);
   DecideIfAnySelected();
  }

  public void MoveToFront()
  {
   HelperFunctions.MoveSelectionToFront(this);
   DecideIfAnySelected();
  }

  public void Analyze()
  {
   DecideIfAnySelected();
  }

  public void Move(KeyEventArgs e)
  {
   double deltaX = 0;
   double deltaY = 0;
   bool controlKeyDown = Keyboard.Modifiers == ModifierKeys.Control;
   switch(e.Key)
   {
    case Key.Up:
     // Ctrl alone moves one unit; otherwise the move is one grid step. For example, with XGridSize
     // 10, Left moves -10 and Ctrl+Left moves -1. Ctrl with any other modifier counts as no Ctrl.
     // Each key press is one undo step.
     deltaY = controlKeyDown ? -1 : -YGridSize;
     HelperFunctions.MoveSelection(this, deltaX, deltaY, TUndoSupport.withUndo);
     break;
    case Key.Down:
     deltaY = controlKeyDown ? 1 : YGridSize;
     HelperFunctions.MoveSelection(this, deltaX, deltaY, TUndoSupport.withUndo);
     break;
    case Key.Left:
     deltaX = controlKeyDown ? -1 : -XGridSize;
     HelperFunctions.MoveSelection(this, deltaX, deltaY, TUndoSupport.withUndo);
     break;
    case Key.Right:
     deltaX = controlKeyDown ? 1 : XGridSize;
     HelperFunctions.MoveSelection(this, deltaX, deltaY, TUndoSupport.withUndo);
     break;
   }
   DecideIfAnySelected();
  }

  public void MoveToBack()
  {
   HelperFunctions.MoveSelectionToBack(this);
   DecideIfAnySelected();
  }

  // Misc methods
  public void RefreshClip()
  {
   foreach(TBasicObject obj in graphicsList)
    obj.Clip = new RectangleGeometry(new Rect(0, 0, ActualWidth, ActualHeight));
  }

  public void RemoveClip()
  {
   foreach(TBasicObject obj in graphicsList)
    obj.Clip = null;
  }

  public void Undo()
  {
   m_undoManager.Undo();
   DecideIfAnySelected();
   TBasicObjects.UpdateConnectionLocations(BasicObjects);
  }

  public void Redo()
  {
   m_undoManager.Redo();
   DecideIfAnySelected();
   TBasicObjects.UpdateConnectionLocations(BasicObjects);
  }

  private void GetValuesOfSelectedDevice(TObjectTypeEnum meteredDeviceTypeIn, int meteredDeviceId_1, int meteredDeviceId_2, ref TComplex x1, ref TComplex x2, ref TComplex xFrequency)
  {
   // Set the default values in the case that valid values are not found.
   x1 = 0.0;
   x2 = 0.0;
   xFrequency = 0.0;
   TComplex[] x = new TComplex[4];
   TComplex dummy = new TComplex(0.0);
   // Some device types have equivalent types - translate these.
   TObjectTypeEnum meteredDeviceType = (meteredDeviceTypeIn == TObjectTypeEnum.terminalToTerminalObject) ? TObjectTypeEnum.terminalObject : meteredDeviceTypeIn;
   // Terminal-to-terminal meters are looked up as terminals, with the first terminal giving x1 and
   // the second giving x2. Other devices take x1 from the first value GetValues returns. If the
   // first device is missing, all three values stay zero. If only the second is missing, x2 stays
   // zero.
   TBasicAnalogObject meteredDevice = FindObject(meteredDeviceType, meteredDeviceId_1);
   if(meteredDevice == null)
    return;
   graph.GetValues(meteredDevice, ref dummy, ref xFrequency, ref x);
   // Set x1
   if(meteredDeviceType == TObjectTypeEnum.terminalObject)
    x1 = new TComplex(x[0]);
   else
    x1 = new TComplex(dummy);
   // Set x2
   if(meteredDeviceTypeIn == TObjectTypeEnum.terminalToTerminalObject)
   {
    TBasicAnalogObject otherMeteredDevice = FindObject(TObjectTypeEnum.terminalObject, meteredDeviceId_2);
    if(otherMeteredDevice != null)
    {
     // This second call overwrites xFrequency with the second terminal's value.
     graph.GetValues(otherMeteredDevice, ref dummy, ref xFrequency, ref x);
     x2 = new TComplex(x[0]);
    }
   }
  }

  /// <summary>
  /// This method is very similar to the test.ObjectsMain.Solution.QuickSolutionUpdateMeterReadings method.
  /// </summary>
  public void UpdateMeters()
  {
   if(graph == null)
    return;
   TComplex x1 = 0.0;
   TComplex x2 = 0.0;
   TComplex x3 = 0.0;
   foreach(TBasicObject basicObject in graphicsList)
   {
    if(basicObject.ObjectType == TObjectTypeEnum.meterObject)
    {
     TMeter meter = (TMeter)basicObject;
     // The values are reset for each meter, so a missing device reads zero rather than the
     // previous meter's values.
     x1 = 0.0;
     x2 = 0.0;
     x3 = 0.0;
     GetValuesOfSelectedDevice(meter.MeteredDeviceType, meter.MeteredDeviceId_1, meter.MeteredDeviceId_2, ref x1, ref x2, ref x3);
     meter.Set(x1, x2, x3);
    }
   }
  }

  public void UpdateValueSliderTargetDevices()
  {
   TBasicObjects basicObjects = BasicObjects;
   foreach(TBasicObject basicObject in basicObjects)
   {
    if(basicObject.ObjectType == TObjectTypeEnum.valueSliderObject)
    {
     TValueSlider valueSlider = (TValueSlider)basicObject;
     // Only the first target found is set. The slider's saved value changes only when
     // ShouldSaveValue allows it.
     for(int i = 0; i < basicObjects.NumberOfObjects; ++i)
     {
      object objectFromList = basicObjects[basicObjects.FirstIndex + i];
      TBasicAnalogObject analogObject = objectFromList as TBasicAnalogObject;
      if(analogObject == null)
       continue;
      if(!valueSlider.IsTargetObject(analogObject))
       continue;
      // Save value.
      if(valueSlider.ShouldSaveValue(analogObject.DeviceValue))
       valueSlider.SavedValue = analogObject.DeviceValue;
      valueSlider.SetTargetDeviceValue(analogObject);
      break;
     }
    }
   }
  }

  private void FindObjectsOfType(ref TBasicObjects objects)
  {
   foreach(TBasicObject basicObject in BasicObjects)
   {
    if(basicObject.ObjectType != TObjectTypeEnum.analyzerObject)
     continue;
    TAnalyzer analyzer = (TAnalyzer)basicObject;
    if(analyzer.AnalyzerType != TAnalyzer.TAnalyzerType.digitalOscilloscope)
     continue;
    objects.Add(analyzer);
   }
  }

  private void CalculateGraphTitle(out string title, int objectId)
  {
   // Example: id 7 gives defaultGraphTitle, then "7", then the separator. This string is the tab
   // key in both digital scope methods.
   string str = Definitions.defaultGraphTitle + objectId + CTGlobal.tabPageStringSeparator;
   title = str;
  }

  public void UpdateDigiScopes(TSimpleArray<int> nodeLevel)
  {
   if(graph == null)
    return;
   TClockControlData clockControlData = ViewClockControlData;
   // Every point added in this pass uses the same time, the root document's last clock transition.
   double x2 = clockControlData.LastTransitionTime;
   TBasicObjects analyzers = new TBasicObjects();
   FindObjectsOfType(ref analyzers);
   foreach(TBasicObject basicObject in analyzers)
   {
    TAnalyzer analyzer = (TAnalyzer)basicObject;
    string title;
    CalculateGraphTitle(out title, analyzer.ObjectId.Id);
    // The tab is found by its title, so the title must be built exactly as in
    // InitializeDigiScopes. An analyzer whose tab is closed is skipped.
    DrawingCanvas canvas = globals.Tab_FindTabItemDrawingCanvas(title);
    if(canvas != null)
    {
     TGraphInfo graphInfo = canvas.GraphInfo;
     TSimpleArray<int> terminalIds = analyzer.TerminalIds;
     double standardSpace = analyzer.DigiScope_StandardSpace;
     for(int i = terminalIds.FirstIndex; i <= terminalIds.LastIndex; i++)
     {
      int terminalId = terminalIds[i];
      TBasicAnalogObject analogObject = FindObject(TObjectTypeEnum.terminalObject, terminalId);
      if(analogObject != null)
      {
       TTerminal terminal = (TTerminal)analogObject;
       TBasicObjectId nodeId = terminal.TerminalNodeId;
       int circuitNodeId = graph.CircuitNodeIdFromDeviceNodeId(nodeId);
       // A negative id means the terminal's node is not in the solved circuit, so that trace is
       // left unchanged.
       if(circuitNodeId < 0)
        continue;
       // nodeLevel is indexed by circuit node id, so it must cover every id the graph can return.
       int thisNodeLevel = nodeLevel[circuitNodeId];
       double midPosition = analyzer.DigiScope_CalculateMidPosition(i);
       // Level 1 draws above the row's mid position and any other level draws below it. For
       // example, mid 5 and space 0.4 give 5.4 or 4.6.
       double value = thisNodeLevel == 1 ? midPosition + standardSpace :
                                           midPosition - standardSpace;
       double minDigiScopePeriod = analyzer.DigiScopeMinPeriod;
       double maxDigiScopePeriod = analyzer.DigiScopeMaxPeriod;
       // A sample whose time falls outside the analyzer's period window is dropped, and the trace
       // keeps its previous end point.
       if(x2 < minDigiScopePeriod || x2 > maxDigiScopePeriod)
        continue;
       int numberOfPoints = graphInfo.NumberOfPoints(i);
       // Each trace is kept as a step line whose last point is its moving end. The first sample is
       // added twice: one point stays fixed and the other is slid forward. On later samples the
       // last point's x moves to the current time. A level change adds two points at that same
       // time, forming the vertical edge plus a new moving end. Example: the last point is (3,
       // 5.4) and the level goes low at time 4, with mid 5 and space 0.4. The points become (4,
       // 5.4), (4, 4.6), (4, 4.6). At time 5 with no change, the last point becomes (5, 4.6).
       if(numberOfPoints <= 0)
       {
        graphInfo.AddPoint(i, x2, value);
        graphInfo.AddPoint(i, x2, value);
       }
       else
       {
        double xDummy = 0, y = 0;
        int lastIndex = graphInfo.LastIndex(i);
        graphInfo.GetPoint(i, lastIndex, ref xDummy, ref y);
        graphInfo.UpdatePoint(i, lastIndex, x2, y);
        if(y != value)
        {
         graphInfo.AddPoint(i, x2, value);
         graphInfo.AddPoint(i, x2, value);
        }
       }
      }
     }
     TGraphClientWindow.Paint(canvas);
    }
   }
  }

  /// <summary>
  /// This property returns an enumerable of all selected objects in the drawing canvas.
  /// </summary>
  internal IEnumerable<TBasicObject> Selection
  {
   get
   {
    // This is lazy: the list is read during enumeration, so the result reflects the list at that
    // time rather than at the call.
    foreach(TBasicObject obj in graphicsList)
    {
     if(obj.SelectedState == TSelected.isSelected)
      yield return obj;
    }
   }
  }

  #endregion
 }
}
