using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Utilities;
using DrawToolsLib.Properties;

namespace DrawToolsLib {
  /// <summary>
  /// TAnalyzer is a complex object that enables converting the schematic
  /// into a series of equations which are then solved by the math kernel; the
  /// solutions are then, in turn, loaded into the circuit elements for display.
  /// Most TAnalyzer operations are in the file "TSchematicObject_Analyzer.cs".
  /// </summary>
  ///
  public class TAnalyzer : TBasicAnalogObject {
    //======
    // Types
    //======
    public enum TAnalyzerType {
      /// <summary>
      /// The values index analyzerTypeStr, so the enum order and the string order must stay
      /// matched.
      /// </summary>
      frequencyResponse = 0,
      digitalOscilloscope = 1,
      firstAnalyzerType = 0,
      lastAnalyzerType = 1,
      numberOfAnalyzerTypes = 2
    }
    //
    public enum TFreqPlotType {
      /// <summary>
      /// magnitudeAndPhase, 4, has no entry in freqPlotTypeStr, so FreqPlotTypeStr would throw for
      /// it.
      /// </summary>
      magnitudeVolts = 0,
      phaseDegrees = 1,
      magnitudeDb = 2,
      groupDelay = 3,
      magnitudeAndPhase = 4,
      firstFreqPlotType = 0,
      lastFreqPlotType = 3,
      numberOfFreqPlotTypes = 4
    }
    //
    //
    public static readonly String[] analyzerTypeStr = {
          "Frequency Response",
          "Digi-Scope"
    };
    //
    public static readonly String[] freqPlotTypeStr = {
          "Magnitude Volts",
          "Phase Degrees",
          "Magnitude Db",
          "GroupDelay"
    };
    //
    // Latest analyzer access and definition methods:
    //-----------------------------------------------
    //
    public static readonly string frequencyHertzStr = "Frequency (Hertz)";
    public static readonly string terminalStr = "Node";
    public static readonly string timeSecondsStr = "Time (Seconds)";
    //
    // Enumerations.
    // Note: an ordinal order diagram, in the file
    // "ProgramLanguagePortals.cs - OrdinalAdornOrdering",
    // must be maintained for the Adornments.
    //
    const int analyzerType = 0;
    /// <summary>
    /// These indexes are adornment positions; they must follow the adornment ordering the class
    /// comment names.
    /// </summary>
    const int analyzerName = 1;
    const int terminalList = 2;
    //
    //========
    // Fields
    //========
    private TAnalyzer.TAnalyzerType analyzerType_;     // Kind of analyzer.
    private TSimpleArray<int> terminalIds_;       // Which schematic nodes to scope.
    //
    //
    // For frequency response analyzer.
    //
    private double freqMin_;            // Starting frequency for analysis.
    private double freqMax_;            // Ending frequency for analysis.
    private int freqPointsPerDecade_;      // How many frequency per decade to solve.
    private TFreqPlotType freqPlotType_;        // What items to plot vs frequency.
    private double freqZeroDbRef_;       // Ref for conversion to Db.
    //
    //
    // For Digi.Scope
    //
    private double digiScopeMinPeriod_;
    private double digiScopeMaxPeriod_;
    //
    // Axes for plotting the analyzer results.
    private TAxisInfo xAxisInfo_;
    private TAxisInfo yAxisInfo_;
    //
    // For DigiScope.
    //
    private PlotParams digiScopePlotParams_;
    //
    //=====================================
    // Constructors, destructors, cloners.
    //=====================================
    //
    // Constructor
    //------------
    public TAnalyzer() :
    base(
      TObjectTypeEnum.analyzerObject,
      OutlineStore.Analyzer.normalizedAnalyzerOutline
    ) {
      // Defaults: 10 to 10000 Hz, 5 points per decade, 0 dB reference 1.0, scope period 0 to 60.
      Initialize(
        TAnalyzerType.frequencyResponse,
        Definitions.defaultAnalyzerName,
        null,
        10.0,
        10000.0,
        5,
        TFreqPlotType.magnitudeVolts,
        1.0,
        0.0,
        60.0,
        null,
        null
      );

      // The plot params start invalid so that the first read recomputes them.
      DigiScope_InvalidatePlotParams();
      this.AddAdornments();
    }
    //
    // Constructor
    //------------
    public TAnalyzer(
        TBasicObjectId _objId,
        System.Windows.Point _anchorPt,
        double _scale,
        Utilities.TFontStoreReference _fntStoreRef,
        //
        TAnalyzerType _analyzerType,
        string _analyzerName,
        TSimpleArray<int> _terminalIds,
        double _freqMin,
        double _freqMax,
        int _freqPointsPerDecade,
        TFreqPlotType _freqPlotType,
        double _freqZeroDbRef,
        double _digiScopeMinPeriod,
        double _digiScopeMaxPeriod,
        TAxisInfo _xAxisInfo,
        TAxisInfo _yAxisInfo,
        TBasicObjects _oldAdornments
      ) :
    base(
      TObjectTypeEnum.analyzerObject,
      _objId,
      _anchorPt,
      1.0,
      Colors.Black,
      Colors.White,
      _scale,
      OutlineStore.Analyzer.normalizedAnalyzerOutline,
      0.0,
      TUpdateOutline.disableUpdateOutline,
      "",
      0,
      0.0,
      _fntStoreRef,
      _oldAdornments
    ) {
      // The Initialize setters write into adornments, which the base constructor supplies here
      // from _oldAdornments.
      Initialize(
         _analyzerType,
         _analyzerName,
         _terminalIds,
         _freqMin,
         _freqMax,
         _freqPointsPerDecade,
         _freqPlotType,
         _freqZeroDbRef,
         _digiScopeMinPeriod,
         _digiScopeMaxPeriod,
         _xAxisInfo,
         _yAxisInfo);

      DigiScope_InvalidatePlotParams();
      this.AddAdornments();
    }
    //
    // Copy Constructor
    //-----------------
    // (from an existing object of the same type)
    public TAnalyzer(TAnalyzer a)
      : base((TBasicAnalogObject)a) {
      // Initialize deep-copies the terminal array and axis info, so the copy shares no data with
      // the source.
      Initialize(
         a.AnalyzerType,
         a.AnalyzerName,
         a.TerminalIds,
         a.FreqMin,
         a.FreqMax,
         a.FreqPointsPerDecade,
         a.FreqPlotType,
         a.FreqZeroDbRef,
         a.DigiScopeMinPeriod,
         a.DigiScopeMaxPeriod,
         a.XAxisInfo,
         a.YAxisInfo);

      // Cached plot params are not copied; they are recomputed when first needed.
      DigiScope_InvalidatePlotParams();

      // There are no adornments to add in this copy constructor because
      // they are copied in the base constructor.
    }

    //===============================
    // Private methods.
    //===============================
    //
    // Method: Initialize
    //
    // Any time the fields defined at the top of the constructor are
    // assigned, then the fields need to become copied because they
    // are reference types - this is implicit in the C# language but
    // not in many other languages.
    //
    //************************************************************************
    private void Initialize(
        TAnalyzerType _analyzerType,
        string _analyzerName,
        TSimpleArray<int> _terminalIds,
        double _freqMin,
        double _freqMax,
        int _freqPointsPerDecade,
        TFreqPlotType _freqPlotType,
        double _freqZeroDbRef,
        double _digiScopeMinPeriod,
        double _digiScopeMaxPeriod,
        TAxisInfo _xAxisInfo,
        TAxisInfo _yAxisInfo) {

      this.AnalyzerType = _analyzerType;
      // A null name becomes an empty string so the adornment text is never null.
      this.AnalyzerName = (_analyzerName == null) ? "" : String.Copy(_analyzerName);
      // A null list becomes the default array, because the TerminalIds setter formats the list and
      // cannot take null.
      this.TerminalIds = (_terminalIds == null) ?
                      TSimpleArraySupport.IntDefaultArray() :
                      new TSimpleArray<int>(_terminalIds);
      this.FreqMin = _freqMin;
      this.FreqMax = _freqMax;
      this.FreqPointsPerDecade = _freqPointsPerDecade;
      this.FreqPlotType = _freqPlotType;
      this.FreqZeroDbRef = _freqZeroDbRef;
      this.DigiScopeMinPeriod = _digiScopeMinPeriod;
      this.DigiScopeMaxPeriod = _digiScopeMaxPeriod;
      this.XAxisInfo = (_xAxisInfo == null) ? new TAxisInfo() : new TAxisInfo(_xAxisInfo);
      this.YAxisInfo = (_yAxisInfo == null) ? new TAxisInfo() : new TAxisInfo(_yAxisInfo);
      return;
    }
    //===============================
    // ICloneableObject methods.
    //===============================
    //
    // Method: CopyOf
    //
    //************************************************************************
    public override TBasicObject CopyOf() {
      return new TAnalyzer(this);
    }
    //===============================
    // ISchematicObject methods.
    //===============================
    //
    // Method: AddAdornments
    //
    //************************************************************************
    private void AddAdornments() {
      // Ref: "ProgramLanguagePortals.cs - static TBasicObjects OrdinalAdornOrdering",
      Adornments.AddDelta(-30.0, 45.0);
      //
      return;
    }
    //
    // Property: AnalyzerType
    //
    //************************************************************************
    public TAnalyzer.TAnalyzerType AnalyzerType {
      get { return analyzerType_; }
      set {
        // The setter also changes the adornment text, so the adornment must already exist before
        // it runs.
        analyzerType_ = value;
        GraphicsText analyzerTypeHolder = this.ValueOfAdornment(
          TAnalyzer.analyzerType
        );

        // The enum value indexes the string table; a value outside 0..1 throws.
        analyzerTypeHolder.Text = TAnalyzer.analyzerTypeStr[(int)analyzerType_];
        RefreshDrawing();  // Needed to correct the change made to the adorament.
      }
    }
    //
    // Property: AnalyzerName
    //
    //************************************************************************
    public string AnalyzerName {
      get {
        GraphicsText analyzerNameHolder = this.ValueOfAdornment(
          TAnalyzer.analyzerName
        );

        // The name is kept only in the adornment text, not in a field of its own.
        return analyzerNameHolder.Text;
      }
      set {
        GraphicsText analyzerNameHolder = this.ValueOfAdornment(
          TAnalyzer.analyzerName
        );

        analyzerNameHolder.Text = value;
        RefreshDrawing();  // Needed to correct the change made to the adorament.
      }
    }
    //
    // Property: TerminalIds
    //
    //************************************************************************
    public TSimpleArray<int> TerminalIds {
      get { return terminalIds_; }
      set {
        terminalIds_ = value;
        //
        string terminalIdsStr = "";
        // Example: ids 1,3 give "1,3", so the label reads "Node1,3" with no space.
        terminalIds_.Format(ref terminalIdsStr, null, ",", null);
        terminalIdsStr = TAnalyzer.terminalStr + terminalIdsStr;
        //
        GraphicsText terminalIdsHolder = this.ValueOfAdornment(
          TAnalyzer.terminalList
        );
        terminalIdsHolder.Text = terminalIdsStr;
        RefreshDrawing();  // Needed to correct the change made to the adorament.
      }
    }
    //
    // Property: TerminalId
    //
    // Note: Sometimes an analyzer is connected to more than one
    //       schematic node - The first schematic node will have an
    //       id of 0 - this makes this function appropriate.
    //
    // Note: There is NO SetValue for this property, rather use TerminalIds.
    //
    //************************************************************************
    public int TerminalId {
      get {
        // This reads the entry at FirstIndex and assumes the array is not empty.
        return terminalIds_[terminalIds_.FirstIndex];
      }
    }
    //
    //========
    // Images
    //========
    static private BitmapImage AnalyzerImg = null;
    // 
    // Property: AnalyzerBitmap
    //
    //************************************************************************
    static public BitmapImage AnalyzerBitmap {
      get {
        // The bitmap is loaded once and shared by all analyzers; that first load is not guarded
        // against threads.
        if (TAnalyzer.AnalyzerImg == null) {
          TAnalyzer.AnalyzerImg = WindowsSupport.SetupBitmapImage(
            Resources.Analyzer
          );
        }
        return TAnalyzer.AnalyzerImg;
      }
    }
    //
    // Property: AnalyzerBitmapRect
    //
    //************************************************************************
    public Rect AnalyzerBitmapRect {
      get {
        Rect rect = WindowsSupport.BitmapRect(
          TAnalyzer.AnalyzerBitmap,
          this.Anchor
        );
        return rect;
      }
    }
    //
    //================================
    // Frequency Response analyzer parameters properties.
    //================================
    //
    // Property: FreqMin
    //
    //************************************************************************
    public double FreqMin {
      get { return freqMin_; }
      set { freqMin_ = value; }
    }
    //
    // Property: FreqMax
    //
    //************************************************************************
    public double FreqMax {
      get { return freqMax_; }
      set { freqMax_ = value; }
    }
    //
    // Property: FreqPointsPerDecade
    //
    //************************************************************************
    public int FreqPointsPerDecade {
      get { return freqPointsPerDecade_; }
      set { freqPointsPerDecade_ = value; }
    }
    //
    // Property: FreqPlotType
    //
    //************************************************************************
    public TAnalyzer.TFreqPlotType FreqPlotType {
      get { return freqPlotType_; }
      set { freqPlotType_ = value; }
    }
    //
    // Property: FreqPlotTypeStr
    //
    //************************************************************************
    public string FreqPlotTypeStr {
      get { return TAnalyzer.freqPlotTypeStr[(int)FreqPlotType]; }
    }
    //
    // Property: FreqZeroDbRef
    //
    //************************************************************************
    public double FreqZeroDbRef {
      get { return freqZeroDbRef_; }
      set { freqZeroDbRef_ = value; }
    }
    //
    //================================
    // Digital Oscilloscope analyzer parameters properties.
    //================================
    //
    // Property: DigiScopeMinPeriod
    //
    //************************************************************************
    public double DigiScopeMinPeriod {
      get { return digiScopeMinPeriod_; }
      set { digiScopeMinPeriod_ = value; }
    }
    //
    // Property: DigiScopeMaxPeriod
    //
    //************************************************************************
    public double DigiScopeMaxPeriod {
      get { return digiScopeMaxPeriod_; }
      set { digiScopeMaxPeriod_ = value; }
    }
    //
    // Property: DigiScope_PlotParamsAreValid
    //
    //************************************************************************
    public bool DigiScope_PlotParamsAreValid {
      get { return digiScopePlotParams_.isValid; }
    }
    //
    // Property: DigiScope_NumOfTerminalsOnGraph
    //
    //************************************************************************
    public int DigiScope_NumOfTerminalsOnGraph {
      get {
        // The params are computed lazily on first read after they were marked invalid.
        if (!this.DigiScope_PlotParamsAreValid)
          this.DigiScope_CalculatePlotParams();

        return digiScopePlotParams_.numTerminalsOnGraph;
      }
    }
    //
    // Property: DigiScope_StandardSpace
    //
    //************************************************************************
    public double DigiScope_StandardSpace {
      get {
        if (!this.DigiScope_PlotParamsAreValid)
          this.DigiScope_CalculatePlotParams();

        return digiScopePlotParams_.standardSpace;
      }
    }
    //
    // Property: XAxisInfo
    //
    //************************************************************************
    public TAxisInfo XAxisInfo {
      get { return xAxisInfo_; }
      set { xAxisInfo_ = value; }
    }
    //
    // Property: YAxisInfo
    //
    //************************************************************************
    public TAxisInfo YAxisInfo {
      get { return yAxisInfo_; }
      set { yAxisInfo_ = value; }
    }
    //===============================
    // IBasicObject methods.
    //===============================
    //
    // Method: ObjectTypeStr
    //
    //************************************************************************
    public override string ObjectTypeStr() {
      return "Analyzer";
    }
    //
    // Method: ObjectTypeChar
    //
    //************************************************************************
    public override char ObjectTypeChar() {
      return 'A';
    }
    //
    // Method: IsScalable
    //
    //************************************************************************
    public override Boolean IsScalable() {
      return false;
    }
    //
    // Method: NormalizedOutlineInfo
    //
    //************************************************************************
    public override TNormalizedOutlineStruct NormalizedOutlineInfo() {
      return new TNormalizedOutlineStruct(OutlineStore.Analyzer.staticOutlineInfo[0]);
    }
    //===============================
    // IGraphicObject methods.
    //===============================
    //
    // Method: ValueOfBounds
    //
    //************************************************************************
    public override Rect ValueOfBounds() {
      // Bounds come from the bitmap size the first time they are needed.
      if (BoundsIsNil)
        SetBoundsWithConstOverride(TAnalyzer.AnalyzerBitmap);

      return Bounds;
    }

    //
    // Method: Draw
    //
    //************************************************************************
    public override void Draw(DrawingContext dc) {
      BitmapImage bitmapImg = TAnalyzer.AnalyzerBitmap;
      Rect rect = this.AnalyzerBitmapRect;
      dc.DrawImage(bitmapImg, rect);

      if (IsSelected) {
        bool value = base.DrawBoundsSelector(
           TDrawBoundsType.cornersOnly,
           dc
        );
      }

      if (this.Adornments != null)
        this.Adornments.Draw(dc);
    }
    //===============================
    // IO methods.
    //===============================
    //
    // Method: Output
    //
    //************************************************************************
    public override void Output(ref Utilities.ctostream oStream) {
      OutputTBasicObject(ref oStream);
      //
      oStream.Output((int)this.analyzerType_);
      Utilities.TSimpleArraySupport.OutputArray(ref oStream, this.TerminalIds);
      oStream.Output(this.FreqMin);
      oStream.Output(this.FreqMax);
      oStream.Output(this.FreqPointsPerDecade);
      oStream.Output((int)this.FreqPlotType);
      oStream.Output(this.FreqZeroDbRef);
      oStream.Output(this.DigiScopeMinPeriod);
      oStream.Output(this.DigiScopeMaxPeriod);
      oStream.OutputNewLine();
      //
      for (int i = 1; i <= 10; i++)
        oStream.Output(0);

      oStream.OutputNewLine();
      //
      this.XAxisInfo.Output(ref oStream);
      oStream.OutputNewLine();
      //
      this.YAxisInfo.Output(ref oStream);
      oStream.OutputNewLine();
      //
      OutputTBasicAnalogObject(ref oStream);
      oStream.OutputNewLine();
      //
      OutputAdornmentsAndNodes(ref oStream);
      oStream.OutputNewLine();
    }
    //
    // Method: Input
    //
    //************************************************************************
    public override void Input(ref Utilities.ctistream iStream) {
      int a = new int();
      int b = new int();
      //
      InputWithoutObjectType(ref iStream, TObjectTypeEnum.analyzerObject);
      iStream.Input(ref b);
      this.AnalyzerType = (TAnalyzer.TAnalyzerType)b;
      // The array is read into the existing terminalIds_, so the node label adornment is not
      // refreshed here.
      Utilities.TSimpleArraySupport.InputArray(ref iStream, this.terminalIds_);
      iStream.Input(ref this.freqMin_);
      iStream.Input(ref this.freqMax_);
      iStream.Input(ref this.freqPointsPerDecade_);
      iStream.Input(ref b);
      this.freqPlotType_ = (TAnalyzer.TFreqPlotType)b;
      //
      if (globals.currentInputFileVersion >= 108) {
        iStream.Input(ref this.freqZeroDbRef_);
      } else {
        this.freqZeroDbRef_ = 1.0;
      }

      // The scope periods exist only from version 111; older files get 0 and 60 as in the default
      // constructor.
      if (globals.currentInputFileVersion >= 111) {
        iStream.Input(ref this.digiScopeMinPeriod_);
        iStream.Input(ref this.digiScopeMaxPeriod_);
      } else {
        this.digiScopeMinPeriod_ = 0.0;
        this.digiScopeMaxPeriod_ = 60.0;
      }
      //
      for (int i = 1; i <= 10; i++)
        iStream.Input(ref a);

      //
      if (globals.currentInputFileVersion < 108) {
        TAxisInfo xAxis = new TAxisInfo(TAnalyzer.frequencyHertzStr, TAxisInfo.TAxisType.linear);
        TAxisInfo yAxis = new TAxisInfo(TAnalyzer.freqPlotTypeStr[(int)this.FreqPlotType],
                TAxisInfo.TAxisType.linear);
        this.XAxisInfo = xAxis;
        this.YAxisInfo = yAxis;
      } else {
        this.xAxisInfo_.Input(ref iStream);
        this.yAxisInfo_.Input(ref iStream);
      }
      //
      InputBasicAnalogObject(ref iStream);
      return;
    }
    //
    // Method: InvokeUpdateDialog
    //
    //************************************************************************
    public override void InvokeUpdateDialog(DrawingCanvas dc, ref TBasicObject newObj) {
      // Ref: "ProgramLanguagePortals.cs, static InitializeDialogDelegateArray()"
      //      to discover if an index is correct.
      //
      TBasicObject target = this;
      TBasicObject newObject = null;      // Just for type consistency.
      //
      Dialogs.DialogDelegateArray[
         (int)Dialogs.TDialogEnum.EditAnalyzer
      ](target, ref newObject);
      //
      newObj = newObject;
      //
      return;
    }
    // 
    // Method: FormatTerminalIds
    //
    //********************************************************
    public string FormatTerminalIds() {
      string terminalIds = null;
      this.TerminalIds.Format(ref terminalIds, null, ",", null);

      return terminalIds;
    }
    //===============================
    // Public plot param CALCULATION
    // methods.
    //===============================
    //
    // Method: DigiScope_InvalidatePlotParams
    //
    //************************************************************************
    public void DigiScope_InvalidatePlotParams() {
      this.digiScopePlotParams_.isValid = false;

      return;
    }
    //
    // Method: DigiScope_CalculatePlotParams
    //
    //************************************************************************
    public void DigiScope_CalculatePlotParams() {
      // The flag is set first, so any read inside this method does not start the calculation
      // again.
      this.digiScopePlotParams_.isValid = true;
      //
      // How many traces are there to plot.
      //
      TSimpleArray<int> tids = this.TerminalIds;
      int numOfTids = tids.NumberOfEntries;

      // Minimum of five traces so there is enough space to put
      // in the vertical axis.
      //
      if (numOfTids < 5) numOfTids = 5;

      this.digiScopePlotParams_.numTerminalsOnGraph = numOfTids;
      //
      // Each plot (terminal) has a name, and associated level
      // guideline, and shared vertical axis.  These values are,
      // in percentage graph dimensions:
      //
      double totalGraphDimY = 100.0;
      // Each terminal takes 3 spaces and one extra space is added, so N*3+1 spaces fill 100
      // percent.
      double standardSpace = totalGraphDimY / (numOfTids * 3 + 1);
      this.digiScopePlotParams_.standardSpace = standardSpace;
      return;
    }
    //
    // Method: DigiScope_CalculateMidPosition
    //
    //************************************************************************
    public double DigiScope_CalculateMidPosition(int terminalIndex) {
      int N = this.DigiScope_NumOfTerminalsOnGraph;
      double h = this.DigiScope_StandardSpace;
      //
      // This algorithm puts plots (traces) starting at the top
      // of the graph, and moving towards the bottom.  Each terminal
      // is allotted a 3h (3 standard spaces) cell - for name, guide
      // line, and trace.  However, one standard space gets
      // subtracted-off, to keep the bottom line of the
      // y-axis off the bottom of the plot/graph - looks better this way.
      //
      double yMid = (((N - terminalIndex) * 3.0) * h) - h;

      return yMid;
    }
    //
    // Parameters to define the instantaneous state/view/rect of the
    // parameters used to draw scope xor logic analyzer data traffic.
    //
    public struct PlotParams {
      public bool isValid;
      public int numTerminalsOnGraph;
      public double standardSpace;
    };
  }
}
