/*
 * Draws a transistor symbol and builds its internal circuit model. The object holds the transistor
 * type, an outline number, a circle-visibility flag and a parameter set. OutlineType picks the
 * drawn outline and also the table that maps logical node names to positions in the Nodes list.
 * InitializeInternalModel combines static tables of nine devices and thirteen wires with values
 * from Params. It then ties three connecting nodes to the object ids of the symbol's nodes and
 * calls BuildModel. Output and Input carry type, outline, circle flag and parameters between the
 * base data and the analog data, and older input versions fall back to defaults.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;
using System.Linq;

using Utilities;
namespace DrawToolsLib
{
  public class TTransistor : TBasicAnalogObject
  {
    private TTransistorType transistorType;
    private int outlineType;
    private bool showCircle;
    private TTransistorParam param;

    public TTransistor()
      : base(TObjectTypeEnum.transistorObject, OutlineStore.Transistor.normalizedTransistorOutline0)
    {
      // Defaults are pnp, outline 0, the circle shown and the default parameter array. The base
      // gets normalized outline 0, which matches OutlineType 0.
      setFieldsToDefaults(TTransistorType.pnp, 0, true, new TTransistorParam(TTransistorParam.defaultParamArray));
    }

    // Copy Constructor.
    public TTransistor(TTransistor t)
      : base(t)
    {
      // Type, outline and circle flag are taken from t, and the parameters go through
      // TTransistorParam's copy constructor.
      setFieldsToDefaults(t.TransistorType, t.OutlineType, t.ShowCircle, new TTransistorParam(t.Params));
    }

    public TTransistor(
      TBasicObjectId _objId,
      Point _anchorPt, double _lineSize, Color _fg, Color _bg, double _scale, double _angle,
      TDeviceOutline _outline,
      string _name, int _id, string _partNum, double _value, TFontStoreReference _fntStoreRef,
      TTransistorType _transistorType, int _transistorOutlineType, bool _transistorShowCircle, TTransistorParam _transistorParam, TBasicObjects _oldAdornments)


      : base(TObjectTypeEnum.transistorObject,
            _objId,
            _anchorPt, _lineSize, _fg, _bg, _scale, _outline, _angle,
            TUpdateOutline.enableUpdateOutline,
            _name, _id, _value, _fntStoreRef, _oldAdornments)
    {
      setFieldsToDefaults(_transistorType, _transistorOutlineType, _transistorShowCircle, new TTransistorParam(_transistorParam));

      // Set after the base constructor. PartNum is stored in the value adornment, so that
      // adornment must already exist.
      DeviceId = _id;
      PartNum = _partNum;

      SetVisibleItems();
      // Moves the adornments down by 20 after the circle visibility has been applied.
      Adornments.AddDelta(0, 20);    // This just tidies up position of the label
    } // TTransistor


    /// <summary>
    /// Display names indexed by the TTransistorType value: index 0 is "npn", 1 is "pnp", up to
    /// index 7. The eight entries match numOfTypes.
    /// </summary>
    public static readonly string[] transistorTypeStr =
      {
      "npn", "pnp",
      "N-Channel FET",
      "P-Channel FET",
      "N-Channel Depletion Mode MOSFET",
      "P-Channel Depletion Mode MOSFET",
      "N-Channel Enhancement Mode MOSFET",
      "P-Channel Enhancement Mode MOSFET"
      };

    /// <summary>
    /// firstType and lastType are aliases for the first and last real types. numOfTypes = lastType
    /// + 1 = 8, which suits loops and array sizes.
    /// </summary>
    public enum TTransistorType
    {
      npn,
      pnp,
      NChannelFET, PChannelFET,
      NChannelDepletionModeMOSFET, PChannelDepletionModeMOSFET,
      NChannelEnhancementModeMOSFET, PChannelEnhancementModeMOSFET,

      firstType = npn,
      lastType = PChannelEnhancementModeMOSFET,
      numOfTypes = lastType + 1
    };

    static readonly int MMDV = 1;

    /// <summary>
    /// Nine devices, indices 0 to 8: three terminals, three resistors, two capacitors and one
    /// voltage-controlled current source. The indices line up with TTransistorDeviceNumber: Cbe,
    /// Cbc and Cce are the terminals, rb, rBe and rc the resistors, Cpi and Cmu the capacitors, and
    /// gm the source.
    /// </summary>
    static readonly TInternalModel.TDeviceInfo[] m_DeviceInfo =
      {
        new TInternalModel.TDeviceInfo(0, TObjectTypeEnum.terminalObject, 0),  // Device 0 = terminal object, no value parameter
        new TInternalModel.TDeviceInfo(1, TObjectTypeEnum.terminalObject, 0),  // Device 1 = terminal object, no value parameter
        new TInternalModel.TDeviceInfo(2, TObjectTypeEnum.terminalObject, 0),  // Device 2 = terminal object, no value parameter
        new TInternalModel.TDeviceInfo(3, TObjectTypeEnum.resistorObject, 0),  // Device 3 = resistor object
        new TInternalModel.TDeviceInfo(4, TObjectTypeEnum.resistorObject, 0),  // Device 4 = resistor object
        new TInternalModel.TDeviceInfo(5, TObjectTypeEnum.resistorObject, 0),  // Device 5 = resistor object
        new TInternalModel.TDeviceInfo(6, TObjectTypeEnum.capacitorObject, 0), // Device 6 = capacitor object
        new TInternalModel.TDeviceInfo(7, TObjectTypeEnum.capacitorObject, 0), // Device 7 = capacitor object
        new TInternalModel.TDeviceInfo(8, TObjectTypeEnum.sourceObject, (int)TSource.TSourceType.VCCS)      // Device 8 = VControlledCurrentSource
      };  // m_DeviceInfo

    /// <summary>
    /// Holds the element count, 9, which is passed to BuildModel as the device count.
    /// </summary>
    static readonly int deviceInfoByteLength = m_DeviceInfo.Length;

    // Describes the connections of all the devices in the model.
    static readonly TInternalModel.TWireInfo[] m_WireInfo =
      {
        new TInternalModel.TWireInfo(0, 0, 3, 0),
        new TInternalModel.TWireInfo(3, 1, 4, 0),
        new TInternalModel.TWireInfo(3, 1, 6, 0),
        new TInternalModel.TWireInfo(3, 1, 7, 0),
        new TInternalModel.TWireInfo(3, 1, 8, 0),
        new TInternalModel.TWireInfo(1, 0, 7, 1),
        new TInternalModel.TWireInfo(1, 0, 8, 2),
        new TInternalModel.TWireInfo(1, 0, 5, 0),
        new TInternalModel.TWireInfo(2, 0, 4, 1),
        new TInternalModel.TWireInfo(2, 0, 6, 1),
        new TInternalModel.TWireInfo(2, 0, 8, 1),
        new TInternalModel.TWireInfo(2, 0, 8, 3),
        new TInternalModel.TWireInfo(2, 0, 5, 1)
      };

    /// <summary>
    /// Holds the element count, 13, which is passed to BuildModel as the wire count.
    /// </summary>
    static readonly int wireInfoByteLength = m_WireInfo.Length;

    /// <summary>
    /// Plain assignments with no redraw or outline update. ShowCircle affects the outline only
    /// after SetVisibleItems runs, as the initializing constructor does.
    /// </summary>
    private void setFieldsToDefaults(TTransistorType _t, int _o, bool _c, TTransistorParam _p)
    {
      TransistorType = _t;
      OutlineType = _o;
      ShowCircle = _c;
      Params = _p;
    }

    public override TBasicObject CopyOf()
    {
      return new TTransistor(this);
    } // CopyOf

    public TTransistorType TransistorType
    {
      get { return transistorType; }
      set { transistorType = value; }
    } // TransistorType

    public int OutlineType
    {
      get { return outlineType; }
      set { outlineType = value; }
    } // OutlineType

    public bool ShowCircle
    {
      get { return showCircle; }
      set { showCircle = value; }
    } // ShowCircle

    public TTransistorParam Params
    {
      get { return param; }
      set { param = value; }
    } // Params

    public string PartNum
    {
      // The part number is not a field: it is the text of the value adornment. The setter uses
      // string.Copy, so it throws on a null value.
      get { return ValueOfAdornment(TAdornmentEnum.valueAdornment).Text; }
      set
      {
        GraphicsText t = ValueOfAdornment(TAdornmentEnum.valueAdornment);
        t.Text = string.Copy(value);
      }
    } // PartNum

    public override string ObjectTypeStr()
    {
      return "Transistor";
    } // ObjectTypeStr

    public override char ObjectTypeChar() { return 'Q'; }

    public override TNormalizedOutlineStruct NormalizedOutlineInfo()
    {
      // OutlineType indexes staticOutlineInfo, so it must lie inside that array.
      return new TNormalizedOutlineStruct(OutlineStore.Transistor.staticOutlineInfo[OutlineType]);
    } // NormalizedOutlineInfo

    public override void SetVisibleItems()
    {
      // Applies the ShowCircle flag to the circle item of the current device outline.
      DeviceOutline.SetVisibility((int)TTransistorVisibleItems.showCircle, ShowCircle);
    } // SetVisibleItems

    public override void InitializeInternalModel()
    {
      // In a debug build the assertion fires; otherwise the method just returns without building a
      // model.
      if(!(InternalModelIsPresent))
      {
        Debug.Assert(false);
        return;
      }

      TTransistorParam pm = Params;

      // Entries follow the device-number order. The three terminal devices get 0, and every other
      // device gets the matching value from Params, for example rb from rx and gm from gm.
      TInternalModel.TDeviceValue[] deviceValue =
        {
          new TInternalModel.TDeviceValue((int) TTransistorDeviceNumber.Cbe, 0),
          new TInternalModel.TDeviceValue((int) TTransistorDeviceNumber.Cbc, 0),
          new TInternalModel.TDeviceValue((int) TTransistorDeviceNumber.Cce, 0),

          new TInternalModel.TDeviceValue((int) TTransistorDeviceNumber.rb, pm.ValueOf(TTransistorParam.TParameterType.rx)),
          new TInternalModel.TDeviceValue((int) TTransistorDeviceNumber.rBe, pm.ValueOf(TTransistorParam.TParameterType.rpi)),
          new TInternalModel.TDeviceValue((int) TTransistorDeviceNumber.rc, pm.ValueOf(TTransistorParam.TParameterType.ro)),

          new TInternalModel.TDeviceValue((int) TTransistorDeviceNumber.Cpi, pm.ValueOf(TTransistorParam.TParameterType.cpi)),
          new TInternalModel.TDeviceValue((int) TTransistorDeviceNumber.Cmu, pm.ValueOf(TTransistorParam.TParameterType.cmu)),
          
          new TInternalModel.TDeviceValue((int) TTransistorDeviceNumber.gm, pm.ValueOf(TTransistorParam.TParameterType.gm)),
        };

      // Logical nodes go through the outline table to the object ids of the actual nodes. Going by
      // the array below, node0 connects to nB, node2 to nE and node1 to nC.
      TBasicObjectId cbe = NodeObjectIdOf(TTransistorNodeIndex.node0);
      TBasicObjectId cbc = NodeObjectIdOf(TTransistorNodeIndex.node2);
      TBasicObjectId cce = NodeObjectIdOf(TTransistorNodeIndex.node1);

      TInternalModel.TConnectingNodeInfo[] transistorConnectingNodeInfo =
        {
          new TInternalModel.TConnectingNodeInfo( (int)TTransistorConnectingNodeNumber.nB, 0, cbe ),
          new TInternalModel.TConnectingNodeInfo( (int)TTransistorConnectingNodeNumber.nE, 0, cbc ),
          new TInternalModel.TConnectingNodeInfo( (int)TTransistorConnectingNodeNumber.nC, 0, cce ),
        }; // TConnectingNodeInfo

      // Counts passed are 9 devices, 13 wires and 3 connecting nodes, each matching the length of
      // the array that follows it.
      InternalModel.BuildModel(deviceInfoByteLength, m_DeviceInfo, deviceValue, wireInfoByteLength, m_WireInfo, 3, transistorConnectingNodeInfo);

    } // InitializeInternalModel

    /// <summary>
    /// Logical node positions; NodeIndexOf turns them into indices in Nodes for the current
    /// outline.
    /// </summary>
    private enum TTransistorNodeIndex
    {
      node0,
      node1,
      node2,
      node3,
      node4,
      node5
    }
    
    /// <summary>
    /// Example: if the outline's nodeIndex began {2,0,1}, node0 would resolve to Nodes[2].
    /// </summary>
    private int NodeIndexOf(TTransistorNodeIndex n)
    {
      TTransistorOutlineData p = TTransistorOutlineData.transistorOutlineData[OutlineType];
      int uniquePos = p.nodeIndex[(int)n];
      return uniquePos;
    } // NodeIndexOf

    private TNode NodeOf(TTransistorNodeIndex n)
    {
      int uniquePos = NodeIndexOf(n);
      // The cast throws InvalidCastException if the entry at that position is not a TNode.
      TNode tn = (TNode)(base.Nodes[uniquePos]);
      return tn;
    } // get the node

    private TBasicObjectId NodeObjectIdOf(TTransistorNodeIndex n)
    {
      TNode tn = NodeOf(n);
      var tbo = tn.ObjectId;
      return tbo;
    } // get the object id of the node

    /// <summary>
    /// Values 0 to 8 must stay in the same order as m_DeviceInfo, because deviceValue entries use
    /// them as device numbers.
    /// </summary>
    private enum TTransistorDeviceNumber
    {
      Cbe,
      Cbc,
      Cce,
      rb,
      rBe,
      rc,
      Cpi,
      Cmu,
      gm
    }

    public override void Output(ref ctostream oStream)
    {
      // Write order: base data, then type, outline, circle flag, parameters, a single space, the
      // analog data, a newline, and finally adornments and nodes.
      OutputTBasicObject(ref oStream);

      oStream.Output((int)TransistorType);
      oStream.Output(OutlineType);
      oStream.Output(ShowCircle);
      Params.Output(ref oStream);

      oStream.OutputWithNoSpace(' ');
      OutputTBasicAnalogObject(ref oStream);
      oStream.OutputNewLine();

      OutputAdornmentsAndNodes(ref oStream);
      oStream.OutputNewLine();
    } // Output

    public override void Input(ref ctistream iStream)
    {
      // Reads the base fields without an object-type prefix, checking them against
      // transistorObject.
      InputWithoutObjectType(ref iStream, TObjectTypeEnum.transistorObject);

      int tt, ot;

      iStream.Input(out tt);
      iStream.Input(out ot);

      TransistorType = (TTransistorType)tt;
      OutlineType = ot;

      bool sc; // showCircle

      // Input versions below 110 have no circle flag or parameters, so the circle is shown and
      // default parameters are used.
      if(globals.currentInputFileVersion < 110)
      {
        ShowCircle = true;
        Params = new TTransistorParam(TTransistorParam.defaultParamArray);
      }
      else
      {
        iStream.Input(out sc);
        ShowCircle = sc;
        // Reads into the existing Params object rather than creating a new one.
        Params.Input(ref iStream);
      }

      // outline must be refreshed based on OutlineType

      DeviceOutline = new TDeviceOutline(OutlineStore.Transistor.staticOutlineInfo[OutlineType].outline);

      // Runs after the outline is rebuilt from OutlineType, so the analog data is read against the
      // matching outline.
      InputBasicAnalogObject(ref iStream);
    } // Input

    /// <summary>
    /// Turns a transistor tool into its type by its offset from the first transistor tool. Example:
    /// firstTransistorTool + 3 looks up transistorOutlineData[3].tType.
    /// </summary>
    public static TTransistorType Convert(ToolType _tt)
    {
      // change from toolobjects index base (ToolType.transistor) to 
      // TTransistorOutlineData base (TTransistorType.npn)
      int offset = (int)_tt - (int) ToolType.firstTransistorTool;

      TTransistorType tran =  TTransistorOutlineData.transistorOutlineData[offset].tType;

      return tran;
    } // Convert

    public override void InvokeUpdateDialog(DrawingCanvas dc, ref TBasicObject newObj)
    {
      TBasicObject t_object = this, t_nuw = null;
      // Calls the EditTransistor dialog delegate. newObj receives t_nuw, which stays null unless
      // the dialog sets it.
      Dialogs.DialogDelegateArray[ (int)Dialogs.TDialogEnum.EditTransistor ](t_object, ref t_nuw);
      newObj = t_nuw;
      return;
    } // InvokeUpdateDialog
  } // TTransistor
}
