using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;

namespace DrawToolsLib {
  /// <summary>
  /// A wire-to-wire joint built only on TBasicAnalogObject; it has one node that Nodes[0] gives
  /// back.
  /// </summary>
  public class TConnector : TBasicAnalogObject {
    //
    // It's designed to connect one wire to another wire! 
    //
    // Note: TConnectorObject must be defined such that it is dependent
    //       only on the TBasicAnalogObject, and NOT on the TSchematicObject. Consequently
    //       the analogSolutionResolvedIds_ Field has no place here.
    //

    //
    // Constructor
    //------------
    // The default constructor is used when '_IOOBJECT_' is encountered in the input file.
    // The fields of the new object are then loaded from the input file.
    //
    public TConnector() :
    base(
      TObjectTypeEnum.connectorObject,
      OutlineStore.Connector.normalizedConnectorOutline
    ) {
      // Fields are filled in later from the input file, after this default object is created.
      Initialize();
    }

    //
    // Constructor
    //------------
    public TConnector(
       TBasicObjectId _objId,
       Point _anchorPt,
       double _lineSize,
       Color _fg,
       Color _bg,
       double _scale,
       double _angle,
       TDeviceOutline _outline,
       string _name,
       int _id,            // legacy from version 1.07.
       double _value,
       Utilities.TFontStoreReference _fntStoreRef,
       TBasicObjects _oldAdornments
      ) :
    base(
      TObjectTypeEnum.connectorObject,
      _objId,
      _anchorPt,
      _lineSize,
      _fg,
      _bg,
      _scale,
      _outline,
      _angle,
      TUpdateOutline.enableUpdateOutline,
      _name,
      _id,
      _value,
      _fntStoreRef,
      _oldAdornments
    ) {
      Initialize();
    }

    //
    // Copy Constructor
    //-----------------
    // (from an existing object of the same type)
    public TConnector(TConnector t)
        : base((TBasicAnalogObject)t) {
    }
    //
    // Method: Initialize
    //
    //************************************************************************
    private void Initialize() {
    }
    //===============================
    // ICloneableObject methods.
    //===============================
    //
    // Method: CopyOf
    //
    //************************************************************************
    public override TBasicObject CopyOf() {
      // Copies go through the copy constructor, which copies only what the base class holds.
      return new TConnector(this);
    }
    //===============================
    //
    // IBasicObject methods.
    //
    //===============================
    //
    // Method: ObjectTypeStr
    //
    //************************************************************************
    public override string ObjectTypeStr() {
      return "Analog Connector";
    }

    //
    // Method: ObjectTypeChar
    //
    //************************************************************************
    public override char ObjectTypeChar() {
      return 'C';
    }

    //
    // Method: NormalizedOutlineInfo
    //
    //************************************************************************
    public override TNormalizedOutlineStruct NormalizedOutlineInfo() {
      // A fresh struct is built from store entry 0 each time, so callers never share the store's
      // own entry.
      return new TNormalizedOutlineStruct(OutlineStore.Connector.staticOutlineInfo[0]);
    }

    //
    //========================================
    // IGraphicObject methods.
    //========================================
    //
    // Method: DrawBoundsSelector
    //
    /// <summary>
    /// <para>
    /// The Connector object uses only the bounds (sizing) corners,
    /// whatever bounds type is requested.
    /// </para>
    /// </summary>
    //************************************************************************
    public override bool DrawBoundsSelector(
       TDrawBoundsType bt,
       DrawingContext dc
    ) {
      // Draw the bounds rectangle and the corners only.
      //
      bool value = base.DrawBoundsSelector(
           TDrawBoundsType.cornersOnly,
           dc
      );

      return value;
    }
    //
    // Method: GetHandleCursor
    //
    //************************************************************************
    public override Cursor GetHandleCursor(TBasicObject.HitResultsStruct hrs) {
      switch (hrs.hitResult) {
        case TBasicObject.HitTestEnum.HitOnObject:
        case TBasicObject.HitTestEnum.HitOnHandle:
          return Definitions.OverObjectCursor;
        default:
          return Definitions.defaultCursor;
      }
    }
    //
    // Method: MakeHitTest
    //
    //************************************************************************
    public override TBasicObject.HitResultsStruct MakeHitTest(Point point) {
      // Handles are tested before the bounds, so a click on a corner handle counts as a handle
      // hit, not an object hit.
      int i;
      //
      // Test for a hit on an anchor handle, starting at the first handle.
      //
      for (i = 1; i <= this.HandleCount; i++) {
        //
        Rect r = GetHandleRectangle(i);

        if (r.Contains(point)) return MakeHitHandleResults(this, i);
      }

      if (Bounds.Contains(point)) {
        // The area goes into the hit result, likely to rank overlapping objects.
        double area = Area;
        return MakeHitObjectResults(this, area);
      }

      return MakeNoHitResults();
    }
    //
    // Method: InvokeUpdateDialog
    //
    //************************************************************************
    public override void InvokeUpdateDialog(DrawingCanvas dc, ref TBasicObject newObj) {
      return;     // There is no dialog for an Connector.
    }

    //
    //===============================
    // IO methods.
    //===============================
    //
    // Method: Output
    //
    //************************************************************************
    public override void Output(ref Utilities.ctostream oStream) {
      // This write order is the file layout; Input must read the same parts in the same order.
      OutputTBasicObject(ref oStream);
      oStream.OutputWithNoSpace(' ');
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
      InputWithoutObjectType(ref iStream, TObjectTypeEnum.connectorObject);
      //
      // The NormalizedOutlineStruct outline for the Connector is not linked to
      // the information in the store for the Connector!!
      // 
      DeviceOutline = new TDeviceOutline(OutlineStore.Connector.staticOutlineInfo[0].outline);

      InputBasicAnalogObject(ref iStream);
      return;
    }
    //
    //===============================
    // Public Connector Poperties
    //===============================
    //
    // Property: ConnectorNode
    //
    //************************************************************************
    public TNode ConnectorNode {
      get {
        // This assumes at least one node exists; an empty Nodes list will throw here.
        TNode node = (TNode)Nodes[0];
        return node;
      }
    }
    //
    // Property: NodeId
    //
    //************************************************************************
    public TBasicObjectId NodeId {
      get {
        TNode node = ConnectorNode;
        return node.ObjectId;
      }
    }
  }
}
