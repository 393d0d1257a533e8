/*
 * Represents a user-defined symbol made of other drawing objects, kept in two lists. The original
 * list holds the sub-objects as stored in the file, and the current list is rebuilt from it by
 * deep copy each time the symbol is rotated or scaled; only the current list is drawn, bounded and
 * used for nodes. Connector sub-objects are not drawn: each one becomes a node of the symbol, and
 * UpdateNodes keeps the nodes on the connectors in list order. Moves, id changes and font changes
 * are passed to both lists. Output saves only the originals, and Input rebuilds the current list
 * from them using the stored anchor, angle and scale.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using A;
using Utilities;

namespace DrawToolsLib
{
    /// <summary>
    /// The symbol's identifying character is per instance, so different custom symbols can report
    /// different type chars.
    /// </summary>
    public class TCustomSymbol : TBasicAnalogObject
    {
        //////////////////////////////////////////////
        //                                          //
        //            Attributes                    //
        //                                          //
        char m_typeChar;
        /// <summary>
        /// Written to files and used as the source each time the current list is rebuilt.
        /// </summary>
        TBasicObjects m_originalSubObjects;
        /// <summary>
        /// The list that is drawn, bounded and matched with nodes; RotateAndScale and Input replace
        /// its contents.
        /// </summary>
        TBasicObjects m_currentSubObjects;
        const int normalizedHandleCount = 0;  // Unused

        //////////////////////////////////////////////
        //                                          //
        //            Constructors                  //
        //                                          //
        public TCustomSymbol()
            : base(TObjectTypeEnum.customSymbolObject, null)
        {
            // A new symbol starts with empty lists and the character that globals assigns to
            // customSymbolObject.
            xInitPrivate(objectTypeChar, new TBasicObjects(), new TBasicObjects());
            //
            ResetBounds();
        }
        public TCustomSymbol(TBasicObjectId _objId,
                        Point _anchorPt,
                        double _lineSize,
                        Color _fg, Color _bg,
                        double _scale,
                        double _angle,
                        string _name,
                        int _id, double _value,
                        TFontStoreReference _fntStoreRef,
                        char _typeChar,
                        TBasicObjects _originalSubObjects,
                        TBasicObjects _currentSubObjects)
            : base(TObjectTypeEnum.customSymbolObject,
                   _objId,
                   _anchorPt,
                   _lineSize,
                   _fg, _bg,
                   _scale,
                   null,
                   _angle,
                   TUpdateOutline.disableUpdateOutline,
                   _name, _id, _value, _fntStoreRef,
                   null)
        {
            // The sub-objects are shallow-copied into new lists and the caller's lists are
            // flushed, so the symbol keeps none of the caller's list instances.
            TBasicObjects originalSubObjectsCopy = new TBasicObjects();
            TBasicObjects currentSubObjectsCopy = new TBasicObjects();
            originalSubObjectsCopy.ShallowCopy(_originalSubObjects);
            currentSubObjectsCopy.ShallowCopy(_currentSubObjects);
            _originalSubObjects.Flush();
            _currentSubObjects.Flush();
            xInitPrivate(_typeChar, originalSubObjectsCopy, currentSubObjectsCopy);
            // Nodes are created from the connectors only after both lists are set.
            xInit_Nodes();
            //
            ResetBounds();
        }

        // Private copy constructor
        TCustomSymbol(TCustomSymbol other) : base(other)
        {
            TBasicObjects originalCopy = new TBasicObjects();
            TBasicObjects currentCopy = new TBasicObjects();
            // Deep copies give the new symbol its own sub-objects, so editing the copy leaves the
            // source untouched.
            originalCopy.DeepDeepCopy(other.OriginalSubObjects);
            currentCopy.DeepDeepCopy(other.CurrentSubObjects);
            xInitPrivate(other.TypeChar, originalCopy, currentCopy);

            // Each call reaches the override below, which works on CurrentSubObjects whatever list
            // is passed.
            UpdateConnectionLocations(OriginalSubObjects);
            UpdateConnectionLocations(CurrentSubObjects);
            ResetBounds();
        }
        void xInitPrivate(char typeChar, TBasicObjects originalSubObjects, TBasicObjects currentSubObjects)
        {
            this.OriginalSubObjects = originalSubObjects;
            this.CurrentSubObjects = currentSubObjects;
            // Set last: its setter redraws the symbol, which needs the sub-objects.
            this.TypeChar = typeChar;
        }

        // Polymorphic copy
        public override TBasicObject CopyOf()
        {
            return (new TCustomSymbol(this));
        }
        //////////////////////////////////////////////
        //                                          //
        //         Attribute Accessors              //
        //                                          //
        static char objectTypeChar
        {
            // Default type char for a new symbol, taken from the global table for
            // customSymbolObject.
            get { return globals.ObjectTypeChar(TObjectTypeEnum.customSymbolObject); }
        }
        public char TypeChar
        {
            get { return m_typeChar; }
            set
            {
                m_typeChar = value;
                int deviceId = DeviceId;
                DeviceId = deviceId;
                // Any change of the type char redraws the symbol, so it needs the sub-object lists
                // in place.
                RefreshDrawing();
            }
        }

        public TBasicObjects OriginalSubObjects
        {
            get { return m_originalSubObjects; }
            set { m_originalSubObjects = value; }
        }
        public TBasicObjects CurrentSubObjects
        {
            get { return m_currentSubObjects; }
            set { m_currentSubObjects = value; }
        }
        public int NumberOfSubObjects
        {
            get { return CurrentSubObjects.NumberOfObjects; }
        }
        //////////////////////////////////////////////
        //                                          //
        //         Methods Implementing Virtuals    //
        //                                          //
        public override char ObjectTypeChar()
        {
            // Returns the instance's own char rather than a fixed letter, unlike the other object
            // types.
            return TypeChar;
        }
        //
        public override void ViewObjectIds(ref TSimpleArray<int> ids)
        {
            // Ids are gathered from the symbol itself and from both sub-object lists, so id
            // renumbering reaches every contained object.
            TBasicAnalogObject.ViewObjectIds(this, ref ids);
            OriginalSubObjects.ViewObjectIds(ref ids);
            CurrentSubObjects.ViewObjectIds(ref ids);
        }
        //
        public override void AddObjectIdDelta(int delta, int minId)
        {
            TBasicAnalogObject.AddObjectIdDelta(this, delta, minId);
            OriginalSubObjects.AddObjectIdDelta(delta, minId);
            CurrentSubObjects.AddObjectIdDelta(delta, minId);
        }
        //
        public override void ResetBounds()
        {
            TBasicAnalogObject.ResetBounds(this);
            // The null check covers calls made while the sub-object lists are not yet assigned.
            if (CurrentSubObjects != null)
                CurrentSubObjects.ResetBounds();
        }
        //
        public override void MoveTo(Point newAnchor)
        {
            // Moving is done through AddDelta so the sub-objects move with the anchor.
            double dx = newAnchor.X - Anchor.X;
            double dy = newAnchor.Y - Anchor.Y;
            AddDelta(dx, dy);
        }
        //
        public override void AddDelta(double dx, double dy)
        {
            base.AddDelta(dx, dy);
            OriginalSubObjects.AddDelta(dx, dy);
            CurrentSubObjects.AddDelta(dx, dy);
        }
        //
        public override void Normalize()
        {
            // Shifts everything by minus the anchor: an anchor of (40, 25) gives dx = -40 and dy =
            // -25, and nodes, adornments and both lists move by that amount.
            double dx = -Anchor.X;
            double dy = -Anchor.Y;
            Point AA = new Point(0, 0);
            TBasicObject.MoveTo(this, AA);
            Nodes.AddDelta(dx, dy);
            Adornments.AddDelta(dx, dy);
            OriginalSubObjects.AddDelta(dx, dy);
            CurrentSubObjects.AddDelta(dx, dy);
        }
        //
        public override void RotateAndScale(Point origin,
                                            double deltaAngleInDegrees,
                                            double newScale,
                                            TRotateAdornments rotateAdornments)
        {
            // The base is rotated and scaled first, so RotationAngle below is already the new
            // absolute angle.
            base.RotateAndScale(origin, deltaAngleInDegrees, newScale, rotateAdornments);
            CurrentSubObjects.DeleteObjects();
            // The current list is always rebuilt from the originals rather than transformed again,
            // so repeated rotations do not build up error.
            CurrentSubObjects.DeepDeepCopy(OriginalSubObjects);
            CurrentSubObjects.RotateAndScale(origin, RotationAngle,
                                             newScale,
                                             rotateAdornments);
            // Connectors in both lists are set back to scale 1.0 after the transform.
            CurrentSubObjects.SetScale(TObjectTypeEnum.connectorObject, 1.0);
            OriginalSubObjects.SetScale(TObjectTypeEnum.connectorObject, 1.0);
            // Moves the nodes to the new connector positions.
            UpdateNodes();
        }
        //
        public override Rect ValueOfBounds()
        {
            // Cached bounds are returned if present; otherwise they are computed from the current
            // sub-objects, with connectorObject passed as the type argument, and stored along with
            // the anchor.
            if (!BoundsIsNil)
                return Bounds;
            if (CurrentSubObjects == null)
                return geom.nilRect;
            Rect r = CurrentSubObjects.BoundingBoxOf(false,
                                                TObjectTypeEnum.connectorObject);
            SetBoundsAndAnchor(r);
            return r;
        }
        //
        public override bool BasicDraw(DrawingContext dc)
        {
            if (CurrentSubObjects == null)
                return (false);
            foreach (TBasicObject obj in CurrentSubObjects)
            {
                // Connectors are skipped; they appear as the symbol's nodes instead.
                if (obj.ObjectType != TObjectTypeEnum.connectorObject)
                    obj.Draw(dc);
            }
            return (true);
        }
        //
        public override bool DrawBoundsSelector(TDrawBoundsType bt, DrawingContext dc)
        {
            // A symbol with no nodes shows only corner selectors.
            if (Nodes == null || Nodes.NumberOfObjects <= 0)
                TBasicObject.DrawBoundsSelector(this, TDrawBoundsType.cornersOnly, dc);
            else
                BAODrawBoundsSelector(bt, dc);
            return (true);
        }
        //
        public override void SetFont(int fontStoreIdx)
        {
            base.SetFont(fontStoreIdx);
        }
        //
        public override void UpdateFontStore(TFontStore fs)
        {
            base.UpdateFontStore(fs);
            OriginalSubObjects.UpdateFontStore(fs);
            CurrentSubObjects.UpdateFontStore(fs);
        }
        //
        public override void ReplaceFontStore(TFontStore newFontStore)
        {
            base.ReplaceFontStore(newFontStore);
            OriginalSubObjects.ReplaceFontStore(newFontStore);
            CurrentSubObjects.ReplaceFontStore(newFontStore);
        }
        //
        public override void UpdateConnectionLocations(TBasicObjects objects)
        {
            TBasicObjects sub = CurrentSubObjects;
            TBasicObjects.UpdateConnectionLocations(sub);
        }
        //
        public override void Output(ref ctostream oStream)
        {
            OutputTBasicObject(ref oStream);
            string svTC = TypeChar.ToString();
            // The type char is saved as a length-prefixed one-character string, followed by the
            // sub-object count and three zeros that Input reads as reserved, node count and
            // adornment count.
            oStream.OutputLengthAndString(svTC);
            oStream.Output(NumberOfSubObjects);
            oStream.Output(0);
            oStream.Output(0);
            oStream.Output(0);
            oStream.OutputWithNoSpace(' ');
            OutputTBasicAnalogObject(ref oStream);
            oStream.OutputNewLine();
            OutputAdornmentsAndNodes(ref oStream);
            oStream.OutputNewLine();
            // Only the originals are saved; Input rebuilds the current list from them.
            foreach (TBasicObject bo in OriginalSubObjects)
            {
                bo.Output(ref oStream);
            }
            oStream.OutputNewLine();
        }
        //
        // Load info from an input stream
        public override void Input(ref ctistream iStream)
        {
            InputWithoutObjectType(ref iStream, TObjectTypeEnum.customSymbolObject);
            string svTC = null;
            iStream.InputLengthAndString(ref svTC);
            // An empty string falls back to a space as the type char.
            char cc = svTC.Length > 0 ? svTC[0] : ' ';
            int nsubObjectCount = 0;
            iStream.Input(ref nsubObjectCount);
            int nreserved = 0;
            iStream.Input(ref nreserved);
            int nnodeCount = 0;
            iStream.Input(ref nnodeCount);
            int nadornmentCount = 0;
            iStream.Input(ref nadornmentCount);
            InputBasicAnalogObject(ref iStream);
            // Set after the analog data is read; its setter redraws the symbol.
            TypeChar = cc;
            TBasicObject bo;
            // Appends the stored number of sub-objects to OriginalSubObjects, each read through
            // the canvas's generic object reader.
            for (int i = 1; i <= nsubObjectCount; i++)
            {
                DrawingCanvas.InputObject(out bo, iStream);
                OriginalSubObjects.Add(bo);
            }
            // Rebuilds the current list from the originals around the stored anchor, using the
            // stored angle and scale, with adornment rotation disabled.
            CurrentSubObjects.DeepDeepCopy(OriginalSubObjects);
            CurrentSubObjects.RotateAndScale(Anchor, RotationAngle,
                                             ActualScale,
                                             TRotateAdornments.disableRotateAdornments);
            UpdateNodes();
            foreach (TBasicObject obj in CurrentSubObjects)
                obj.RefreshDrawing();
            ResetBounds();
        }
        //
        // Virtual dialog invokator
        public override void InvokeUpdateDialog(DrawingCanvas dc, ref TBasicObject newObj)
        {
            TBasicObject AA = this;
            TBasicObject BB = null;
            // Opens the edit dialog through the delegate table; whatever the dialog puts in BB is
            // passed back, and that is null if it sets nothing.
            DrawToolsLib.Dialogs.DialogDelegateArray[(int)DrawToolsLib.Dialogs.TDialogEnum.EditCustomSymbol](AA, ref BB);
            newObj = BB;
        }
        //
        void xInit_Nodes()
        {
            // One node per connector, in the order the connectors appear in the current list;
            // UpdateNodes depends on that same order.
            foreach (TBasicObject ob in CurrentSubObjects)
            {
                if (ob.ObjectType == TObjectTypeEnum.connectorObject)
                {
                    TConnector ct = (TConnector)ob;
                    TNode n = new TNode(ct.Anchor);
                    Nodes.Add(n);
                }
            }
        }
        void UpdateNodes()
        {
            if (Nodes.NumberOfObjects <= 0)
                return;
            // k walks the nodes from the first index, one step for each connector, so the number
            // of nodes must match the number of connectors.
            int k = Nodes.FirstIndex;
            foreach (TBasicObject ob in CurrentSubObjects)
            {
                if (ob.ObjectType == TObjectTypeEnum.connectorObject)
                {
                    TConnector ct = (TConnector)ob;
                    TNode n = (TNode)Nodes[k];
                    n.Anchor = ct.Anchor;
                    k++;
                }
            }
        }
    }
}
