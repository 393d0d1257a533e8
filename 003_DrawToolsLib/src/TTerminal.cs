using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;

using Utilities;

namespace DrawToolsLib
{
  /// <summary>
  /// This class represents a device terminal - a node.
  /// </summary>
  public class TTerminal : TBasicAnalogObject
  {
    /// <summary>
    /// The numeric values are written to and read from saved files, so reordering or inserting
    /// members changes what existing drawings load as.
    /// </summary>
    public enum TTerminalType { terminal = 0 , plugIn , receptacle , female2plug , male2plug , female3plug , male3Plug };

    /// <summary>
    /// Indexed by the integer value of TTerminalType, so entries must stay in the same order as the
    /// enum members.
    /// </summary>
    public static readonly string[] terminalTypeStr = {"terminal",
                                  "plugIn",
                                  "receptacle",
                                  "female2plug",
                                  "male2plug",
                                  "female3plug",
                                  "male3Plug"};

    private TTerminalType   terminalType;

    /// <summary>
    /// Default constructor. Should never be called.
    /// </summary>
    public TTerminal() :
      base(TObjectTypeEnum.terminalObject, OutlineStore.Terminal.normalizedTerminalOutline0)
    {
      Initialize(TTerminalType.terminal);
    }
    /// <summary>
    /// New terminal object.
    /// </summary>
    /// <param name="_objId"></param>
    /// <param name="_anchorPt"></param>
    /// <param name="_lineSize"></param>
    /// <param name="_fg"></param>
    /// <param name="_bg"></param>
    /// <param name="_scale"></param>
    /// <param name="_angle"></param>
    /// <param name="_id"></param>
    /// <param name="_terminalType"></param>
    public TTerminal(TBasicObjectId _objId, Point _anchorPt, double _lineSize, Color _fg, Color _bg,
      double _scale, double _angle, TDeviceOutline _outline,
      string _name, int _id, double _value, TFontStoreReference _fntStoreRef, TTerminalType _terminalType, TBasicObjects _oldAdornments) :
        base(TObjectTypeEnum.terminalObject,
          _objId, _anchorPt, _lineSize, _fg, _bg,
          _scale, _outline, _angle,
          TUpdateOutline.enableUpdateOutline,
          _name, _id, _value, _fntStoreRef, _oldAdornments)
    {
      Initialize(_terminalType);
    }
    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="other"></param>
    private TTerminal(TTerminal other) :
        base(other)
    {
      Initialize(other.TerminalType);
    }
    private void Initialize(TTerminalType _terminalType)
    {
      this.TerminalType = _terminalType;
    }
    /// <summary>
    /// This is called to dynamically create a list of objects to use in an undo/redo operation.
    /// </summary>
    /// <returns>A copy of the current object.</returns>
    public override TBasicObject CopyOf()
    {
      return new TTerminal(this);
    }
    public TTerminalType TerminalType
    {
      get
      {
        return this.terminalType;
      }
      set
      {
        this.terminalType = value;
      }
    }
    /// <summary>
    /// Returns the node of the terminal.
    /// </summary>
    public TBasicObjectId TerminalNodeId
    {
      get
      {
        // Assumes the terminal has at least one node and that the first one is a TNode; otherwise
        // this throws.
        TNode tNode = (TNode)Nodes[0];
        return tNode.ObjectId;
      }
    }
    /// <summary>
    /// Key identifier string.
    /// </summary>
    /// <returns></returns>
    public override string ObjectTypeStr()
    {
      return "terminal";
    }
    /// <summary>
    /// A character which identifies this device.
    /// </summary>
    /// <returns></returns>
    public override char ObjectTypeChar()
    {
      return 'T';
    }
    /// <summary>
    /// Does this device have a value?
    /// </summary>
    /// <returns></returns>
    public override bool HasDeviceValue()
    {
      return false;
    }
    /// <summary>
    /// Returns a normalizedOutlineStrut with a normalized outline.
    /// </summary>
    /// <returns></returns>
    public override TNormalizedOutlineStruct NormalizedOutlineInfo()
    {
      // The terminal type casts to an index into staticOutlineInfo, so every enum value needs an
      // entry there.
      return new TNormalizedOutlineStruct(OutlineStore.Terminal.staticOutlineInfo[(int)this.TerminalType]);
    }
    /// <summary>
    /// Output this device to a stream.
    /// </summary>
    /// <param name="stream"></param>
    public override void Output(ref ctostream oStream)
    {
      OutputTBasicObject(ref oStream);
      // The saved layout is the terminal type followed by three zero placeholders; Input reads
      // exactly these four integers in this order.
      oStream.Output((int)this.TerminalType);
      oStream.Output(0);
      oStream.Output(0);
      oStream.Output(0);
      oStream.OutputWithNoSpace(' ');
      OutputTBasicAnalogObject(ref oStream);
      oStream.OutputNewLine();
      OutputAdornmentsAndNodes(ref oStream);
      oStream.OutputNewLine();
    }
    /// <summary>
    /// Input this terminal from a stream.
    /// </summary>
    /// <param name="stream"></param>
    public override void Input(ref ctistream iStream)
    {
      InputWithoutObjectType(ref iStream, TObjectTypeEnum.terminalObject);
      int btype;
      iStream.Input(out btype);
      // The cast does no range check, so an out-of-range value in the file fails only later, at
      // the staticOutlineInfo lookup.
      this.TerminalType = (TTerminalType)btype;
      int c1, c2, c3;
      iStream.Input(out c1);          // placeHolder1
      iStream.Input(out c2);          // placeHolder2
      iStream.Input(out c3);          // placeHolder3

      // The outline is rebuilt from the loaded type rather than read, so it must come after
      // TerminalType is set.
      DeviceOutline = new TDeviceOutline(OutlineStore.Terminal.staticOutlineInfo[(int)TerminalType].outline);

      InputBasicAnalogObject(ref iStream);
    }
    /// <summary>
    /// Convert a draw tool type to a terminal type
    /// </summary>
    /// <param name="tt"></param>
    /// <returns></returns>
    public static TTerminalType Convert(ToolType tt)
    {
      // Tool values are assumed to be contiguous and in the same order as TTerminalType, with the
      // terminal tool at 31; for example, tool 33 maps to receptacle (2).
      return (TTerminalType)((int)tt - (int)ToolType.firstTerminalTool);
    }
  }
}
