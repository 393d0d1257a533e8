/*
 * Models a drawable analog device made of an outline, one node object per outline node point, a
 * list of text adornments (id, value and name), and an optional internal model. Every constructor
 * goes through setValues, which copies the lists and outline into new containers and fills in
 * three blank adornments when needed; addNodeObjectsForOutline then rebuilds the nodes from the
 * outline's node array. Moves are applied as one delta to the anchor, nodes, outline and
 * adornments, so all of them stay in register. RotateAndScale either swings the whole object about
 * a distant origin, or normalizes it and then rotates and scales it about its own anchor. The
 * stream code writes and reads a device header, then adornments and nodes, and on input it
 * reapplies the stored rotation and scale.
 */
namespace DrawToolsLib {
    using System;
    using System.Linq;
    using System.Windows.Input; // cursor
    using System.Windows;
    using System.Windows.Media;
    using Utilities;
    using static Definitions;
    using static Dialogs;

    // TObjTypeEnum of TStaticAnalogObject defined in the derived classes

    public class TBasicAnalogObject : TBasicObject {
        /// <summary>
        /// Shown in the id adornment as the type character followed by this number, but only when
        /// it is positive.
        /// </summary>
        int    deviceId;
        /// <summary>
        /// Raw value; the value adornment holds its formatted text, or an empty string for zero.
        /// </summary>
        double deviceValue;
        /// <summary>
        /// One TNode per outline node point; handles 1..N map to these in order.
        /// </summary>
        TBasicObjects nodes;
        TBasicObjects adornments;
        /// <summary>
        /// Outline points are in device coordinates once the anchor offset has been added.
        /// </summary>
        TDeviceOutline deviceOutline;
        TInternalModel internalModel;

        /// <summary>
        /// Tells the long constructor whether to move the supplied outline from local to device
        /// coordinates, or to use it as given.
        /// </summary>
        public enum TUpdateOutline {
                disableUpdateOutline,
                enableUpdateOutline
        };

        /// <summary>
        /// Even with all-null inputs, setValues still creates empty node and adornment lists and
        /// pads them to three blank adornments.
        /// </summary>
        public TBasicAnalogObject() {
            setValues("", 0, 0.0, null, null, null, null, null);
        }

        /// <summary>
        /// The base copies the common state. setValues wraps the source's nodes, adornments,
        /// outline and model in new containers, so nodes are copied as they are rather than rebuilt
        /// from the outline. The font reference comes from the source's name adornment.
        /// </summary>
        public TBasicAnalogObject(TBasicAnalogObject bao) : base(bao) {
            setValues(bao.DeviceName,bao.DeviceId,bao.DeviceValue,
                    bao.FontStoreRef,
                    bao.Nodes,bao.Adornments,bao.DeviceOutline,bao.InternalModel);
        }

        /// <summary>
        /// Allocates a new object id and builds nodes straight from the outline's node points; no
        /// anchor offset, rotation or scale is applied here.
        /// </summary>
        public TBasicAnalogObject(
                TObjectTypeEnum _objType,
                TDeviceOutline _outline
        ) :base(_objType,TBasicObjectId.AllocateObjectId()) {
            setValues("", 0, 0.0, null, null, null, _outline, null);
            addNodeObjectsForOutline(_outline);
        }
        public TBasicAnalogObject(
                TObjectTypeEnum _objType,
                TBasicObjectId _objId,
                System.Windows.Point _anchorPt,
                double _lineSize,
                System.Windows.Media.Color _fg,
                System.Windows.Media.Color _bg,
                double _scale,
                TDeviceOutline _outline,
                double _angle,
                TUpdateOutline _updateOutline,
                string _devName,
                int _devId,
                double _devValue,
                TFontStoreReference _fontStoreRef,
                TBasicObjects _oldAdornments
        ) : base(
                _objType,_objId,_anchorPt,_lineSize,_fg,_bg,
                _angle,_scale,TSelected.notSelected,false,
                geom.nilRect,false,defaultHighlightColor
        ) {
            // Adornments are passed as null, so setValues creates three fresh ones placed at the
            // anchor that the base constructor has already set.
            setValues(_devName,_devId,_devValue,_fontStoreRef,null,null,_outline,null);
            // The outline is transformed in a fixed order: rotate about (0,0) in local
            // coordinates, shift by the anchor, then scale about the anchor. With default angle,
            // anchor (100,50) and scale 2, local point (10,0) becomes (110,50) and then (120,50).
            if(_updateOutline == TUpdateOutline.enableUpdateOutline &&
                        _outline != null && !_outline.IsEmpty) {
                if (RotationAngle != defaultRotationAngle)
                    DeviceOutline.Rotate(geom.nilPoint,RotationAngle);
                DeviceOutline.AddDelta(Anchor.X,Anchor.Y);
                if (ActualScale != 1.0)
                    DeviceOutline.Scale(Anchor,ActualScale);
            }
            // Nodes are built after the transform, so their anchors match the outline's node
            // points in device coordinates.
            addNodeObjectsForOutline(DeviceOutline);
            // Carries over adornment positions from an earlier object. Only as many are copied as
            // both lists hold: 3 new and 2 old copies indices 0 and 1.
            if(_oldAdornments != null) {
                for(int i=0; i < Math.Min(Adornments.NumberOfObjects,_oldAdornments.NumberOfObjects); ++i)
                    Adornments[i].Anchor = _oldAdornments[i].Anchor;
            }
        }

        static readonly TDeviceOutline                      defaultDeviceOutline = new TDeviceOutline();
        static readonly TStaticOutlinePoint                 defaultStaticOutlinePoint = new TStaticOutlinePoint(0.0,0.0);
        /// <summary>
        /// Shared fallback returned by NormalizedOutlineInfo when a derived class does not supply
        /// its own outline.
        /// </summary>
        static readonly TNormalizedOutlineStruct            defaultOutlineStruct = new TNormalizedOutlineStruct(defaultDeviceOutline,defaultStaticOutlinePoint);
        /// <summary>
        /// Fixed adornment slots; numberOfBAOAdornments follows nameAdornment (2), so it evaluates
        /// to 3.
        /// </summary>
        public enum TAdornmentEnum {
            idAdornment,
            valueAdornment,
            nameAdornment,
            //
            firstBAOAdornmentIndex = idAdornment,
            lastBAOAdornmentIndex = nameAdornment,
            numberOfBAOAdornments
        };
        /// <summary>
        /// Adornments must exist before the DeviceName, DeviceId and DeviceValue setters run,
        /// because those setters write into adornment texts.
        /// </summary>
        void setValues(
                string _devName,
                int _devId,
                double _devValue,
                TFontStoreReference _fontStoreRef,
                TBasicObjects _nodes,
                TBasicObjects _adornments,
                TDeviceOutline _outline,
                TInternalModel _iModel
        ) {
            Nodes = _nodes == null ? new TBasicObjects() : new TBasicObjects(_nodes);
            Adornments =
                _adornments == null ?
                new TBasicObjects() : new TBasicObjects(_adornments);
            // A list with fewer than three entries is flushed and any entries it had are dropped.
            // It is then refilled with exactly three blank texts, so the id, value and name slots
            // always resolve afterwards.
            if (adornments.NumberOfObjects < 3) {
                // this is a fresh object, populate it with nils...
                adornments.Flush();
                for(var i = 0; i <= (int)TAdornmentEnum.lastBAOAdornmentIndex; ++i) {
                    var g = new GraphicsText(
                            TBasicObjectId.nilBasicObjectId,"",Anchor,_fontStoreRef,
                            ForegroundColor,BackgroundColor,0,ActualScale
                    );
                    adornments.Add(g);
                }
                // Stacks slots 0..2: each moves 10 left and down by 15, 35 and 55 respectively.
                AddAdornmentOffsets(0,2);
            }
            // Name is stored only in the name adornment; this setter does not check for null,
            // which is fine because the slot is guaranteed above.
            DeviceName = _devName;
            DeviceId = _devId;
            DeviceValue = _devValue;
            DeviceOutline = new TDeviceOutline(_outline);
            InternalModel = _iModel == null ? null : new TInternalModel(_iModel);
            // Bounds are reset only after the outline, nodes and adornments are all in place,
            // since the bounds depend on them.
            ResetBounds();
            RefreshDrawing();
        }
        /// <summary>
        /// Uses the copy constructor, so lists and outline get new containers.
        /// </summary>
        public override TBasicObject CopyOf() {                  // make a shallow copy of the object
            return new TBasicAnalogObject(this);
        }
        /// <summary>
        /// Returns exactly what CopyOf returns.
        /// </summary>
        public override TBasicObject DeepDeepCopyOf() {  // the shallow copy is enough...
            return CopyOf();
        }
        /// <summary>
        /// Flushes and rebuilds the nodes, giving each one a newly allocated id. If the outline is
        /// null or has no node points, the method returns before flushing, so any existing nodes
        /// stay.
        /// </summary>
        void addNodeObjectsForOutline(TDeviceOutline _outline) {
            if(_outline == null)
                return;
            var nodeArray = _outline.ValueOfNodeArray;
            if(nodeArray == null || nodeArray.Length <= 0)
                return;
            var numberNodes = nodeArray.Length;
            nodes.Flush();
            for(var i = 0; i < numberNodes; ++i) {
                var _pt = new Point(nodeArray[i].x,nodeArray[i].y);
                var n = new TNode(TBasicObjectId.AllocateObjectId(),_pt);
                nodes.Add(n);
            }
        }
        /// <summary>
        /// Because the flush happens here first, nodes end up empty when the outline has no points.
        /// The new ids differ from the old ones; AlignNodeIdsToOldObj can restore them.
        /// </summary>
        public void ResetNodesToOutline() { // cleanout associated node objects and reset
            nodes.Flush();
            addNodeObjectsForOutline(DeviceOutline);
        }



        /// <summary>
        /// Each adornment from startIndex to endIndex shifts 10 left and down by 15 + 20*index. For
        /// a range of 1..2, slot 1 gets dy 35 and slot 2 gets dy 55. Both indices must be valid,
        /// because the result of ValueOfAdornment is used without a null check.
        /// </summary>
        public void AddAdornmentOffsets(int startIndex,int endIndex) {
            var adornLoc = 15 + startIndex*20;  //controls onscreen location adornments stack
            for(var i = startIndex; i <= endIndex; ++i) {
                var ga = ValueOfAdornment(i);
                ga.AddDelta(-10,adornLoc);
                adornLoc += 20; // twenty pixels offset for each adornment
            }
        }
        /// <summary>
        /// With ObjectTypeChar 'D' and id 12 the text is "D12"; an id of zero or less clears it.
        /// Derived classes change the prefix by overriding ObjectTypeChar.
        /// </summary>
        public void SetDeviceIdAdornment() {
           var gt = ValueOfAdornment(TAdornmentEnum.idAdornment);
           if (deviceId <= 0)
                       gt.Text = "";
           else {
               string str = ObjectTypeChar() + deviceId.ToString();
               gt.Text = str;
           }
        }
        public int DeviceId {
            get {return deviceId;}
            set { deviceId = value; SetDeviceIdAdornment(); RefreshDrawing();}
        }
        /// <summary>
        /// Direct access to the text; writing it does not change deviceId.
        /// </summary>
        public string DeviceIdAdornment {
            get {
                var ga = ValueOfAdornment(TAdornmentEnum.idAdornment);
                return ga.Text;
            }
            set {
                var ga = ValueOfAdornment(TAdornmentEnum.idAdornment);
                ga.Text = value;
                RefreshDrawing();
            }
        }

        /// <summary>
        /// The getter returns "" when the slot is missing; the setter assumes the slot exists.
        /// </summary>
        public string DeviceName {
            get {
                var ga = ValueOfAdornment(TAdornmentEnum.nameAdornment);
                return ga == null ? "" : ga.Text;
            }
            set {
                var ga = ValueOfAdornment(TAdornmentEnum.nameAdornment);
                ga.Text = value;
                RefreshDrawing();
            }
        }
        /// <summary>
        /// Zero shows as blank; any other value is formatted by the virtual ScaledValueImage, so
        /// 2.36 shows as "2.4" at this level.
        /// </summary>
        public double DeviceValue {
            get {return deviceValue;}
            set {
                deviceValue = value;
                if(value == 0.0)
                    DeviceValueAdornmentString = "";
                else {
                    string valStr;
                    ScaledValueImage(out valStr,value);
                    DeviceValueAdornmentString = valStr;
                }
                RefreshDrawing();
            }
        }

        /// <summary>
        /// Stores newValue into the caller's variable and formats it into the adornment at
        /// adornmentIndex, for derived classes that show extra values. An invalid index updates
        /// only the variable. Unlike the DeviceValue setter, this does not redraw.
        /// </summary>
        public  void SetDeviceValue(ref double  value, double newValue, int adornmentIndex) {
           value = newValue;
           var g = ValueOfAdornment(adornmentIndex);
           if(g != null) {
               if(newValue == 0.0)
                   g.Text = "";
               else {
                   string str;
                   ScaledValueImage(out str,newValue);
                   g.Text = str;
               }
           }
        }

        public GraphicsText DeviceValueAdornment {
            get {
                var g = ValueOfAdornment(TAdornmentEnum.valueAdornment);
                return g;
            }
        }
        /// <summary>
        /// Assumes the value slot exists; the text getter is used without a null check.
        /// </summary>
        public string DeviceValueAdornmentString {
            get {
                var gt = DeviceValueAdornment;
                return gt.Text;
            }
            set {
                var gt = DeviceValueAdornment;
                gt.Text = value;
                RefreshDrawing();
            }
        }

        public TBasicObjects Nodes {
            get {return nodes;}
            set {nodes = value; RefreshDrawing();}
        }
        /// <summary>
        /// Redraws only when a non-empty list is assigned.
        /// </summary>
        public TBasicObjects Adornments {
            get {return adornments;}
            set {
                    adornments = value;
                    if(value != null  && adornments.NumberOfObjects > 0)
                        RefreshDrawing();
                }
        }

        public TDeviceOutline DeviceOutline {
            get {return deviceOutline;}
            set {deviceOutline = value; RefreshDrawing();}
        }

        public TInternalModel InternalModel {
            get {return internalModel;}
            set {internalModel = value; RefreshDrawing();}
        }
        public bool InternalModelIsPresent {
            get {
                return InternalModel != null;
            }
        }
        /// <summary>
        /// True only when a model exists and holds at least one object.
        /// </summary>
        public bool InternalModelHasBeenInitialized {
            get {
                return InternalModelIsPresent && InternalModel.ModelObjects.NumberOfObjects > 0;
            }
        }

        /// <summary>
        /// The reference is read from the name adornment, but the setter applies it to every
        /// adornment in the list.
        /// </summary>
        public TFontStoreReference FontStoreRef {
            get {
                var ga = ValueOfAdornment(TAdornmentEnum.nameAdornment);
                if(ga == null)
                    return null;
                var fsr = ga.FontStoreRef;
                return fsr;
            }
            set {
                adornments.SetFontStoreRef(value);
                RefreshDrawing();
            }
        }

        TBasicObjectId nType(int index) {
              TBasicObject node = nodes[index];
               return node.ObjectId;
        }

        /// <summary>
        /// Checks 0..count-1 directly, whereas AdornmentExistsAtIndex checks the list's own
        /// FirstIndex..LastIndex.
        /// </summary>
        public bool IsValidAdornmentIndex(int index) {
            if(index >= 0 && index < adornments.NumberOfObjects)
                return true;
            return false;
        }
        public GraphicsText ValueOfAdornment(TAdornmentEnum index) {
            if(IsValidAdornmentIndex((int)index))
                return (GraphicsText)adornments[(int)index];
            return null;
        }
        public GraphicsText ValueOfAdornment(int index) {
            if(IsValidAdornmentIndex(index))
                return (GraphicsText)adornments[index];
            return null;
        }
        /// <summary>
        /// One decimal place, for example 3.14159 gives "3.1"; the decimal separator follows the
        /// current culture.
        /// </summary>
        public static void BAOScaledValueImage(out string str, double value) {
            str = value.ToString("0.0");
        }
        /// <summary>
        /// Override this to change how both the value adornment and SetDeviceValue format numbers.
        /// </summary>
        public virtual void ScaledValueImage(out string str, double value) {
            BAOScaledValueImage(out str, value);
        }
        public virtual int ValueOfDigitalOutput() {
            return 0;
        }

        // bounding rectangle needs to expanded to include adornments and nodes
        public override Rect ValueOfBounds() {
            // Fills Bounds from the outline's enclosing rectangle only while it is nil, then
            // returns the cached value. Nodes and adornments are not included here; BoundingBoxOf
            // adds them.
            if(BoundsIsNil) {
                var enclosingRect = geom.nilRect;
                DeviceOutline.Enclosing(ref enclosingRect);
                Bounds = enclosingRect;
            }
            return Bounds;
        }
        /// <summary>
        /// Unions the outline bounds with the node and adornment boxes, so labels moved away from
        /// the device are still covered.
        /// </summary>
        public override void BoundingBoxOf(ref Rect bb) {
            bb = Bounds;
            Rect r1 = nodes.BoundingBoxOf();
            bb = geom.EnclosingBoundingBox(bb,r1);
            Rect r2 = adornments.BoundingBoxOf();
            bb = geom.EnclosingBoundingBox(bb,r2);
        }
        public virtual bool HasDeviceValue() {
            return true;
        }

        public bool AdornmentExistsAtIndex(int index) {
            if(index >= adornments.FirstIndex &&  index <= adornments.LastIndex)
                return true;
            return false;
        }
        /// <summary>
        /// Searches from the list's FirstIndex and returns -1 when the adornment is not in this
        /// object.
        /// </summary>
        public int AdornmentIndex(GraphicsText adorn) {
            bool match;
            var index = adornments.FindObject(adorn,out match,adornments.FirstIndex);
            if (match)
                return index;
            return -1;
        }

        /// <summary>
        /// Copies anchors of the first min(new, old) adornments, with both lists indexed from this
        /// list's FirstIndex.
        /// </summary>
        public void AlignAdornmentsToOldObj(TBasicAnalogObject oldObj) {
            var firstIndex = adornments.FirstIndex;
            var oldAdornments = oldObj.Adornments;
            var oldNumObjects = oldAdornments.NumberOfObjects;
            var numObjects = adornments.NumberOfObjects;
            var numberToMod= numObjects <= oldNumObjects ?  numObjects : oldNumObjects;
            for(var k = 0; k < numberToMod; ++k) {
                var adorn = oldAdornments[firstIndex + k];
                var thisAdorn = adornments[firstIndex + k];
                thisAdorn.Anchor = adorn.Anchor;
            }
        }
        /// <summary>
        /// When no populated model exists, creates an empty one and calls the virtual
        /// InitializeInternalModel. The base version adds nothing, so at this level a new empty
        /// model is created on every call.
        /// </summary>
        public TBasicObjects ValueOfCompletedInternalModelObjects() {
            // for devices with no internal model, it will not make one
            // this is a wasted method unless overridden by the derived class
            if(!InternalModelHasBeenInitialized) {
                InternalModel = new TInternalModel();
                InitializeInternalModel();
            }
            return InternalModel.ModelObjects;         // inherited classes have to override this
        }
        /// <summary>
        /// Returns true when any internal-model object is found in objList. It checks only when the
        /// model is already populated, so it never builds one.
        /// </summary>
        public bool InternalModelContainsObject(TBasicObjects objList) {
            bool match;
            var firstModelObject = objList.FirstIndex;
            if(InternalModelHasBeenInitialized) {
                var imArray = ValueOfCompletedInternalModelObjects();
                foreach(TBasicObject imObj in imArray) {
                    var index = objList.FindObject(imObj, out match, firstModelObject);
                    if(match)
                        return true;
                }
            }
            return false;
        }
        public virtual void InitializeInternalModel() {         // inherited classes have to override this
        }

        // you can not know this at this level...
        public override string ObjectTypeStr() {
            return "Basic Analog Object";
        }
        public override char ObjectTypeChar() {
            return 'D';             //  generic ...  may have to resolve... (T < D)
        }

        // handles -------------------------------------------------------------
        public override int HandleCount
        {
            // One handle per node, so selection handles track the outline's node points.
            get {return nodes.NumberOfObjects;}
        }

        public override Point GetHandle(int handleNumber)
        {
            // Handles are 1-based: handle 1 is nodes[0]. An invalid handle returns nilPoint.
            if(IsValidHandle(handleNumber))
                return nodes[handleNumber-1].Anchor;
            else
                return geom.nilPoint;
        }

        public override void MoveHandleTo(Point point, int handleNumber)
        {
            // should not be called - instead the nodes will be moved individually
        }

        // these are handles for the outline nodes not adornments 
        public override bool IsValidHandle(int handle)
            {
            var index = handle - 1;  // handles start at 1 not at 0
            // Example: handle 1 gives index 0, which is valid only when the list is non-empty and
            // 0 lies within FirstIndex..LastIndex.
            if(nodes.NumberOfObjects > 0 &&
                index >= nodes.FirstIndex && index <= nodes.LastIndex)
                return true;
              return false;
          }

        // Outline bounds are set differently for this object type

        public static void ResetBounds(TBasicAnalogObject _obj) {
            // Resets the base bounds, then those of the nodes and adornments, so all three are
            // recomputed together.
            TBasicObject.ResetBounds(_obj);     // upcall
            _obj.Nodes.ResetBounds();
            _obj.Adornments.ResetBounds();
        }
        public override void ResetBounds() {
            ResetBounds(this);
        }
        public override bool IsScalable() {
            return true;
        }
       // redefine the public interfaces to implement deltas
        public override void MoveTo(Point newAnchor){    // These points are in device coordinates
            // Turns an absolute move into a delta so AddDelta can shift every part by the same
            // amount.
            double dx = newAnchor.X - Anchor.X;
            double dy = newAnchor.Y - Anchor.Y;
            AddDelta(dx,dy);
        }
        public   override void AddDelta(double dx,double dy){  // These deltas are in device coordinates
            // Anchor, nodes, outline and adornments all move together. Leaving any one out would
            // detach it from the drawn device.
            base.AddDelta(dx,dy);
            nodes.AddDelta(dx,dy);
            deviceOutline.AddDelta(dx,dy);
            adornments.AddDelta(dx,dy);
        }


        // revise the handle and hits to include adornments
        public override Cursor GetHandleCursor(HitResultsStruct hrs) {
            // Adornment hits show the line cursor, handle hits the node cursor, and body hits the
            // object cursor.
            switch(hrs.hitResult) {
                    case HitTestEnum.HitOnAdornment: return OverLineCursor;
                    case HitTestEnum.HitOnHandle: return OverNodeCursor;
                    case HitTestEnum.HitOnObject: return OverObjectCursor;
                    default: return defaultCursor;
                }
        }

        // Font handling
        public override bool UsesFontStore() {
            return true;
        }
        public override void SetFont(int fontStoreIdx) {
            // Only the adornments render text, so every font operation is delegated to them.
            adornments.SetFont(fontStoreIdx);
        }
        public override TFontStoreReference GetFontStoreRef() {
            return FontStoreRef;
        }
        public  override void SetFontStoreRef(TFontStoreReference fsr) {
            // Text size can change with the font, so bounds are reset after the reference changes.
            FontStoreRef = fsr;
            ResetBounds();
        }
        public override void UpdateFontStore(TFontStore fs) {
            adornments.UpdateFontStore(fs);
        }
        public override void ReplaceFontStore(TFontStore newFontStore) {
            adornments.ReplaceFontStore(newFontStore);
        }

        // hit testing  Have to add adornments here, but nodes are done in the caller,
        // since the node's handle is done there as well...
        public override HitResultsStruct MakeHitTest(Point point) {
            // Checks in priority order: node handles (1-based) first, then adornments, then the
            // outline bounds. A point inside both a handle and an adornment counts as a handle
            // hit.
            var nHandles = HandleCount;
            for(var i= 1; i <= nHandles; ++i) {
                var r = GetHandleRectangle(i);
                if(r.Contains(point))
                    return MakeHitHandleResults(this,i);
            }
            for(var i = adornments.FirstIndex; i <= adornments.LastIndex; ++i) {
                var ga = ValueOfAdornment(i);
                if(ga.Contains(point)) {
                    var area1 = ga.Area;
                    return MakeHitAdornmentResults(this,i,area1);
                }
            }
            var r1 = Bounds;
            if(r1.Contains(point)) {
                var area = Area;
                return MakeHitObjectResults(this,area);
            }
            return  MakeNoHitResults();
        }
        public override bool Contains(Point point) {
            return Bounds.Contains(point);
        }
        public override bool IntersectsWith(Rect rectangle) {
            // Intersects two rectangle geometries; a non-empty result means the outline bounds
            // overlap the rectangle. Nodes and adornments outside Bounds are not considered.
            var g1 = new RectangleGeometry(rectangle);
            var g2 = new RectangleGeometry(Bounds);
            var g3 = Geometry.Combine(g1,g2,GeometryCombineMode.Intersect,null);
            return !g3.IsEmpty();
        }
        public override void IsNear(    // Not really near, more accurate "is on"
                Point point,
                out TNearResults  nearResults) { //returns pen where isNear is true or null
            nearResults = new TNearResults();
            // A node wins over an adornment, and both win over the base object's own test.
            TBasicObject node = nodes.IsNear(point);
            if(node != null) {
                nearResults.Set(TNearType.NearNode,this,node);
                return;
            }
            int index = 0;
            bool nearAdornment = adornments.IsNear(point, out index);
            if(nearAdornment) {
                nearResults.Set(TNearType.NearAdornment,this,adornments[index]);
                return;
            }
            base.IsNear(point,out nearResults);
        }

        /// <summary>
        /// Pushes this object's id first, then node, adornment and internal-model ids, in that
        /// order.
        /// </summary>
        public static void ViewObjectIds(TBasicAnalogObject baObj, ref TSimpleArray<int> ids) {
            ids.Push(baObj.ObjectId.Id);
            baObj.Nodes.ViewObjectIds(ref ids);
            baObj.Adornments.ViewObjectIds(ref ids);
            if(baObj.InternalModelIsPresent) {
                baObj.InternalModel.ModelObjects.ViewObjectIds(ref ids);
            }
        }
        /// <summary>
        /// Applies the same id shift to the object itself, its nodes, its adornments and any model
        /// objects, so ids inside one device stay consistent.
        /// </summary>
        public static void AddObjectIdDelta(TBasicAnalogObject baObj, int delta, int minId) {
            TBasicObject.AddObjectIdDelta(baObj,delta,minId);
            baObj.Nodes.AddObjectIdDelta(delta,minId);
            baObj.Adornments.AddObjectIdDelta(delta,minId);
            if(baObj.InternalModelIsPresent) {
                baObj.InternalModel.ModelObjects.AddObjectIdDelta(delta,minId);
            }
        }
        public override void ViewObjectIds(ref TSimpleArray<int> ids) {
            ViewObjectIds(this,ref ids);
        }
        public override void AddObjectIdDelta(int delta, int minId) {
            base.AddObjectIdDelta(delta,minId);
            nodes.AddObjectIdDelta(delta,minId);
            adornments.AddObjectIdDelta(delta,minId);
            if(InternalModelIsPresent) {
                InternalModel.ModelObjects.AddObjectIdDelta(delta,minId);
            }
        }

        /// <summary>
        /// Gives the first min(new, old) nodes the ids of the old object's nodes, for example after
        /// ResetNodesToOutline allocated new ones. With 4 old and 3 new nodes, 3 ids are copied.
        /// </summary>
        public virtual void AlignNodeIdsToOldObj(TBasicAnalogObject oldObj) {
            var oldNodes = oldObj.Nodes;
            var newNodes = nodes;
            var oldCount = oldNodes.NumberOfObjects;
            var newCount = newNodes.NumberOfObjects;
            var numberToCopy = newCount <= oldCount ?  newCount : oldCount;
            for(var k = 0; k < numberToCopy; ++k) {
                var oldNode = (TNode)oldNodes[oldNodes.FirstIndex + k];
                var oldId = oldNode.ObjectId;
                var thisNode = (TNode) newNodes[newNodes.FirstIndex + k];
                thisNode.ObjectId = oldId;
            }
        }

        // draw
        public virtual bool BasicDraw(DrawingContext dc) {  // just the outline, no offsets, no node lines,
            // The outline segments draw with the static TStaticOutlineSegment brush and pen, so
            // callers must set both before calling this.
            if (DeviceOutline == null) // somethings wrong with the selected outline
                return false;
            DeviceOutline.Draw(dc);
            return true;
        }
        public  override void Draw(DrawingContext dc) {
            // The outline is drawn first one unit wider in the selector or highlight colour, and
            // the normal-width outline is then drawn on top, leaving a coloured halo. The static
            // brush and pen must be replaced between the two calls, or the second pass would reuse
            // the halo colour.
            if(IsSelected || IsHighlighted) {   // draw the selector below the device
                var selColor = IsSelected ? defaultSelectorColor : HighlightColor;
                var brush1 = new SolidColorBrush(selColor);
                var pen1 = new Pen(brush1,LineWidth+1);
                TStaticOutlineSegment.currentBrush = brush1;
                TStaticOutlineSegment.currentPen = pen1;
                BasicDraw(dc);
            }
            var brush = new SolidColorBrush(ForegroundColor);
            var pen = new Pen(brush,LineWidth);
            TStaticOutlineSegment.currentBrush = brush;
            TStaticOutlineSegment.currentPen = pen;
            bool b = BasicDraw(dc);    // first draw the device
            if(IsSelected) {
              bool b1 = DrawBoundsSelector(TDrawBoundsType.noDrawBounds,dc);
            }
                // Adornments are drawn last, so labels sit above the outline and the selector.
                if(Adornments != null) Adornments.Draw(dc);
         }

        // This one seems generic, but the BasicAnalog object has Nodes as the corner elements...
        public bool BAODrawBoundsSelector (TDrawBoundsType bt,DrawingContext dc) {
            // Corners-only delegates to the base. Otherwise a small square is drawn centred on
            // each node: with size 6 and a node at (100,50), the square is placed at (97,47) and
            // is 6 by 6.
            if(bt == TDrawBoundsType.cornersOnly) {
                bool r = TBasicObject.DrawBoundsSelector(this,bt,dc);
                return r;
            }
            if(Nodes == null)
                return false;
            var size = HandleRectangleSize();
            foreach(var obj in Nodes) {
                var node = (TNode)obj;
                var r1 = new Rect(
                                node.Anchor.X - size/2,node.Anchor.Y - size/2,
                                size,size
                );
                DrawTrackerSmallRectangle(dc,r1);
             }
            return true;
        }
        public override bool DrawBoundsSelector(TDrawBoundsType bt, DrawingContext dc ) {
            var val = BAODrawBoundsSelector(bt,dc);
            return val;
        }

        static void outputAdornmentsArray(ref ctostream oStream, TBasicObjects adornmentList) {
            foreach(GraphicsText obj in adornmentList) {
                obj.Output(ref oStream);
            }
        }
        public void OutputTBasicAnalogObject(ref ctostream oStream) {
            // Field order must match InputBasicAnalogObject: id, value, adornment count, node
            // count, five zero placeholders, then a space separator. On input, a rotation angle is
            // read after the value only for file versions below 300.
            oStream.Output(DeviceId);
            oStream.Output(DeviceValue);
            oStream.Output(Adornments.NumberOfObjects);
            oStream.Output(Nodes.NumberOfObjects);
            oStream.Output(0); // not used, was DEVmodel
            oStream.Output(0);
            oStream.Output(0);
            oStream.Output(0); // was anchor UIC
            oStream.Output(0); // was connection pts
            oStream.OutputWithNoSpace(' '); // separator
        }
        public void OutputAdornmentsAndNodes(ref ctostream oStream) {  // used by the derived classes
            // Adornments are written before nodes, matching the read order.
            outputAdornmentsArray(ref oStream,Adornments);
            TNode.OutputArrayOfNodes(ref oStream,Nodes);
        }

        public override void Output(ref ctostream oStream) {
            // Calling Output at this level throws, so each concrete device type must override it
            // and use the helpers above.
            Exception ex = new InvalidInheritanceLevelCall("BasicAnalogObject.Output");
            throw ex;
        }

        // the derived classes read the rest of the object ------------
        static void inputAdornmentsArray(
            ref ctistream iStream,
            int numberOfAdornments,
            ref TBasicObjects adornmentList,
            TFontStoreReference fontStoreRef) {
            // Flushes the list, then reads numberOfAdornments entries, each preceded by a type tag
            // that is read and discarded. Each entry is read into one shared temporary and then
            // copied into a new GraphicsText, so list entries never share an instance.
            TObjectTypeEnum objType;
            var temp = new GraphicsText(TBasicObjectId.nilBasicObjectId,"",fontStoreRef);// temporary
            adornmentList.Flush();
            for(var i = 1; i <= numberOfAdornments; ++i) {
            InputTypeAndTypeString(out objType,ref iStream);
            temp.Input(ref iStream);
            var adornment = new GraphicsText(temp);
            adornmentList.Add(adornment);
            }
        }
        public void InputBasicAnalogObject(ref ctistream iStream)// value already read
        {
            int deviceId,numberOfAdornments,numberOfNodes,unusedModel,unused1,unused2,unusedUIC,unusedConnections;
            double deviceValue,RAObj;
            // The DeviceId and DeviceValue setters rewrite the id and value texts here, but the
            // adornments read further down replace that list, so the texts from the stream are
            // what remain.
            iStream.Input(out deviceId);
            DeviceId = deviceId;
            iStream.Input(out deviceValue);
            DeviceValue = deviceValue;
            // Files below version 300 store the rotation angle right after the value.
            if(globals.currentInputFileVersion < 300) {
                iStream.Input(out RAObj);
                RotationAngle = RAObj;
            }
            iStream.Input(out numberOfAdornments);
            iStream.Input(out numberOfNodes);
            // This is here and remains read out once, because the old files used to have this info
            iStream.Input(out unusedModel); //  model number EDEV, not used
            iStream.Input(out unused1);
            iStream.Input(out unused2);
            iStream.Input(out unusedUIC);// unused UIC
            iStream.Input(out unusedConnections);
            inputAdornmentsArray(ref iStream,numberOfAdornments,
                        ref adornments,FontStoreRef);
            TNode.InputArrayOfNodes(ref iStream,numberOfNodes,ref nodes);
            // The stored outline is in local coordinates and is shifted to the anchor first.
            deviceOutline.AddDelta(Anchor.X,Anchor.Y);
            var RAobj = RotationAngle; // these will get reset with rotateand scale
            var SAobj = ActualScale;
            // Resetting to the default angle and scale 1 makes RotateAndScale see a real change
            // and transform the outline and nodes. For a stored 90 degrees and scale 2, it
            // receives a delta of 90 minus the default angle and a new scale of 2. Adornments are
            // not rotated because their stored positions are already final.
            RotationAngle = defaultRotationAngle;
            ActualScale = 1.0;  // need to change angle separately from scale
            var deltaAngleInDegrees = RAobj - RotationAngle;
            RotateAndScale(Anchor,deltaAngleInDegrees,SAobj,TRotateAdornments.disableRotateAdornments);
        }

        /// <summary>
        /// Runs the EditDevice dialog delegate; newObj is still null afterwards unless the dialog
        /// sets it.
        /// </summary>
        public override void InvokeUpdateDialog(DrawingCanvas dc,ref TBasicObject newObj) { // allows me to be generic for the dialog
            TBasicObject oldObj = this;
            newObj = null;  // updated object returned in this parameter, if object was updated
            DialogDelegateArray[(int)TDialogEnum.EditDevice](oldObj, ref newObj);
        }

        /// <summary>
        /// Derived classes return their canonical outline, anchor and node points here; the default
        /// is an empty outline with origin (0,0).
        /// </summary>
        public virtual TNormalizedOutlineStruct NormalizedOutlineInfo() {
            return defaultOutlineStruct;
        }
        public virtual void SetVisibleItems() {     // if derived object has something to show, like number or indicator
        }

        public virtual void Normalize() {    // for rotate, put the object in a known orientation to make rotation more accurate
            // Puts the object into canonical form: default angle, scale 1, the normalized anchor,
            // normalized node points, and a fresh copy of the normalized outline.
            var normalOutlineInfo = NormalizedOutlineInfo();
            var norm = normalOutlineInfo.NormalizedAnchor;
            double deltaxAdornmentsOffset = -Anchor.X;      // for later move back to off
            double deltayAdornmentsOffset = -Anchor.Y;
            RotationAngle = defaultRotationAngle;
            ActualScale = 1.0;
            base.MoveTo(norm); // normalizes the offsets of nodes and adornments too
            // next call must be overridden if the object is to have internal nodes...
            for(var i1 = 0; i1 < Nodes.NumberOfObjects; ++i1) {
                var nodeI = (TNode)Nodes[i1];
                var normPoint = normalOutlineInfo.NormalizedNodePoint(i1);
                nodeI.MoveTo(normPoint);
            }
            DeviceOutline = new TDeviceOutline(normalOutlineInfo.outline);
            // Adornments are shifted by minus the old anchor so they become relative to (0,0);
            // RotateAndScale later adds the anchor back.
            Adornments.AddDelta(deltaxAdornmentsOffset,deltayAdornmentsOffset);
        }
    public override void RotateAndScale(
            Point origin,double deltaAngleInDegrees,double newScale,
            TRotateAdornments rotateAdornments
    ) {
        // When the origin is not the anchor, only the anchor's position is rotated and scaled
        // about the origin, and the whole object is translated; orientation and ActualScale stay
        // as they were. With anchor (110,50), origin (100,50), scale 1 to 2 and angle 0, p becomes
        // (120,50) and the object moves 10 right.
        if(origin != Anchor) { // object at an offset from the origin, just move it
            var anchor = Anchor;
            var p = anchor;
            geom.Rotate(ref p,origin,deltaAngleInDegrees);
            var newScalex = newScale/ActualScale;
            geom.Scale(ref p,origin,newScalex);
            var dx = p.X - anchor.X;
            var dy = p.Y - anchor.Y;
            AddDelta(dx,dy); // this just moves it
            ResetBounds();      // changing the center invalidates the bounds
        } else {
            var oXY = new Point(0.0,0.0);
            var nSegs = DeviceOutline.NumberOfSegments;
            var oldRotationAngle = RotationAngle;
            // The angle is unwound to a normal range before comparing. If both angle and scale are
            // unchanged, the method returns before ResetBounds and SetVisibleItems.
            var newRotationAngle = geom.UnwindDegrees(oldRotationAngle + deltaAngleInDegrees);
            var oldScale = ActualScale;
            if(newRotationAngle == oldRotationAngle && newScale == oldScale) {
                return;  // no rotation angle change, no rescale... return doing nothing
            }
            // With no outline segments, rotation is incremental by the delta for the anchor, nodes
            // and outline, and for adornments only when enabled. Scaling here only updates
            // ActualScale and scales the anchor about the origin.
            if(nSegs <= 0) { // just an analog object - use simple rotation
                bool doRotate = false;
                bool doScale = false;
                if(newRotationAngle != oldRotationAngle)
                    doRotate = true;
                if(IsScalable() && newScale != oldScale && newScale > 0.0)
                    doScale = true;

                if(doRotate) {
                    RotationAngle = newRotationAngle;
                    var en = deltaAngleInDegrees * Math.PI/180.0;
                    var sinAngle = Math.Sin(en);
                    var cosAngle = Math.Cos(en);
                    var anchor = Anchor;
                    geom.Rotate(ref anchor,origin,sinAngle,cosAngle);
                    Anchor = anchor;
                    nodes.RotateAndScale(origin,deltaAngleInDegrees,1.0,TRotateAdornments.disableRotateAdornments);
                    deviceOutline.Rotate(origin,sinAngle,cosAngle);
                    if(rotateAdornments == TRotateAdornments.enableRotateAdornments) {
                        adornments.Rotate(origin,sinAngle,cosAngle);
                    }
                }
                if(doScale) {
                    var newScalex = newScale/ActualScale;
                    ActualScale = newScale;
                    var anchor = Anchor;
                    geom.Scale(ref anchor,origin,newScalex);
                    Anchor = anchor;
                }
            }
            else {
                // This branch runs only when the origin equals the anchor, so dx and dy are zero
                // and the AddDelta below is skipped. The object is rebuilt from its normalized
                // form using the absolute angle and scale instead of accumulating deltas, and the
                // final AddDelta moves it back by the old anchor.
                var oldAnchor = new Point(Anchor.X,Anchor.Y);
                var dx = oldAnchor.X - origin.X;
                var dy = oldAnchor.Y - origin.Y;
                bool doRotate = false;
                bool doScale = false;
                if(newRotationAngle != defaultRotationAngle)
                    doRotate = true;
                if(IsScalable() && newScale != 1.0 && newScale > 0.0)  doScale = true;
                Normalize(); // Normalize calls basedevice::move, which calls the virtual move for each segment
                if(dx != 0.0 || dy != 0.0) {
                    AddDelta(dx,dy); // AddDelta calls for base device and each segment outline segment
                }

                if(doRotate) {
                    // The absolute angle is used because Normalize left the object at the default
                    // angle. Nodes are then re-synced from the outline's node array so handles
                    // match the rotated outline.
                    var en = newRotationAngle * Math.PI/180.0;
                    double sinAngle = Math.Sin(en);
                    double cosAngle = Math.Cos(en);
                    var anchor = Anchor;
                    geom.Rotate(ref anchor,oXY,sinAngle,cosAngle);
                    Anchor = anchor;
                   RotationAngle = newRotationAngle;   // protect for default rotation case  in NormalOutline
                    deviceOutline.Rotate(oXY,sinAngle,cosAngle);
                    for(var i = 0; i < deviceOutline.NumberOfNodes; ++i) {
                        var point = deviceOutline.nodeArray[i];
                        nodes[i].Anchor = point.ConvertToPoint;
                    }
                }
                if(rotateAdornments == TRotateAdornments.enableRotateAdornments) {
                    // Adornments are rotated by the delta only, about (0,0) at the current scale,
                    // before being moved back.
                    adornments.RotateAndScale(oXY,deltaAngleInDegrees,ActualScale,TRotateAdornments.disableRotateAdornments);
                }
                if(doScale) {
                    // Normalize set ActualScale to 1, so newScalex equals newScale here; for
                    // example 2 gives a factor of 2 for the anchor, nodes and outline.
                    var newScalex = newScale/ActualScale;
                    var anchor = Anchor;
                    geom.Scale(ref anchor,oXY,newScalex);
                    Anchor = anchor;
                    ActualScale = newScale;
                    nodes.RotateAndScale(oXY,0.0,newScalex,TRotateAdornments.disableRotateAdornments);
                    deviceOutline.Scale(oXY,newScalex);
                    for(var i = 0; i < deviceOutline.NumberOfNodes; ++i) {
                        var point = deviceOutline.nodeArray[i];
                        nodes[i].Anchor = point.ConvertToPoint;
                    }
                }
                // go back to where ever the object was located
                AddDelta(oldAnchor.X - dx,oldAnchor.Y - dy);
            }
            // Rotation or scaling changes the extent, so bounds are recomputed in both cases.
            ResetBounds();
        }
        // Lets a derived class refresh what it displays after any rotate or scale that did not
        // return early.
        SetVisibleItems();
    } // of rotate and scale
    } // of base analog object
} // of namespace
