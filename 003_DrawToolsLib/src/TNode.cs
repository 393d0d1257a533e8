/*
 * Models a circuit node as one anchor point with a single drag handle, numbered 1, and a small
 * square of bounds around it. Hit testing uses the base class's handle rectangle. Moving handle 1
 * relocates the anchor and redraws. Selection by rectangle checks only the anchor. On output each
 * node writes its base fields and a newline. On input, the reader expects each node record to
 * follow a type header, which it reads and discards.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using Utilities;

namespace DrawToolsLib
{
    //Node - represents a node (connection) point in a circuit.
    public class TNode : TBasicObject
    {
        /// <summary>
        /// Half-width of the bounds square: ValueOfBounds spans the anchor ±3 plus one pixel, so
        /// the square is 7 pixels wide.
        /// </summary>
        const int c_TNode_BoundsScaleFactor = 3;   //+/- this much from Centre.
        /// <summary>
        /// Handles are numbered from 1 for callers; GetHandle and MoveHandleTo subtract this
        /// constant to get the 0-based index that IsHandleIndex checks.
        /// </summary>
        const int c_TNode_HandleIndex = 1;

        //Node Construction/Destruction:
        //=====================================================================
        public TNode()
            : base(TObjectTypeEnum.nodeObject, TBasicObjectId.nilBasicObjectId)
        { }

        /// <summary>
        /// Keeps the caller's id as given; no new id is allocated.
        /// </summary>
        public TNode(TBasicObjectId objId, Point anchorPt)
            : base(TObjectTypeEnum.nodeObject, objId)
        {
            Anchor = anchorPt;
        }

        /// <summary>
        /// Allocates a fresh object id before setting the anchor, so each node built this way gets
        /// its own id.
        /// </summary>
        public TNode(Point anchorPt)
            : base(TObjectTypeEnum.nodeObject, TBasicObjectId.nilBasicObjectId)
        {
            TBasicObjectId objId = TBasicObjectId.AllocateObjectId();
            ObjectId = objId;
            Anchor = anchorPt;
        }
            
        public TNode(TNode n)
            : base((TBasicObject)n)
        {
        }
        //=====================================================================

        //TObject virtuals
        public override TBasicObject CopyOf()
        {
            return new TNode(this);
        }
        /// <summary>
        /// A node holds nothing beyond base state, so this copy is the same as CopyOf.
        /// </summary>
        public override TBasicObject DeepDeepCopyOf()
        {
            return new TNode(this);
        }


        public override string ObjectTypeStr()
        {
            return "TNode";
        }
        public override char ObjectTypeChar()
        {
            return 'N';
        }

        public override Rect ValueOfBounds()
        {
            // Bounds are built on first use and cached; this returns the stored value until Bounds
            // becomes nil again.
            if (BoundsIsNil)
            {
                // Example: anchor (10,10) gives a rect at (7,7) of size 7 by 7, reaching 14 on
                // both axes.
                Rect nodeBoundsRect = new Rect(Anchor.X - c_TNode_BoundsScaleFactor, Anchor.Y - c_TNode_BoundsScaleFactor, 
                        2 * c_TNode_BoundsScaleFactor + 1, 2 * c_TNode_BoundsScaleFactor + 1);
                Bounds = nodeBoundsRect;
            }
            return Bounds;
        }

        public override int HandleCount
        {
            get { return 1; }
        }

        public bool IsHandleIndex(int index)
        {
            // Only index 0 is valid, matching a HandleCount of 1.
            return (index == 0) ? true : false;
        }

        public override bool IsValidHandle(int handle)
        {
            return (handle == c_TNode_HandleIndex);
        }

        public override Point GetHandle(int handleNumber)
        {
            // Handle 1 maps to index 0 and returns the anchor; any other number gives
            // geom.nilPoint.
            int handle = handleNumber - c_TNode_HandleIndex;
            if (IsHandleIndex(handle))
            {
                Point p = Anchor;
                return p;
            }
            else
            {
                return geom.nilPoint;
            }
        }

        public override void MoveHandleTo(Point point, int handleNumber)
        {
            int handle = handleNumber - c_TNode_HandleIndex;
            if (IsHandleIndex(handle))
            {
                //Really can ignore handle.  HandleCount is 1.
                Anchor = point;
            }
            // Redraws even when the handle number is invalid and the anchor has not moved.
            RefreshDrawing();
        }

        public override bool Contains(Point point)
        {
            // Containment uses the handle rectangle from the base class, not the 7 by 7 bounds.
            bool ret = GetHandleRectangle(c_TNode_HandleIndex).Contains(point);
            return ret;
        }
        public override HitResultsStruct MakeHitTest(Point point)
        {
            if (GetHandleRectangle(c_TNode_HandleIndex).Contains(point))
                return MakeHitHandleResults(this, c_TNode_HandleIndex);
            else
                return MakeNoHitResults();
        }

        public override bool IntersectsWith(Rect rectangle)
        {
            // Only the anchor is tested, so a rectangle that overlaps the bounds but misses the
            // anchor does not take the node; WPF Rect.Contains counts points on the edge.
            bool ret = rectangle.Contains(Anchor);
            return ret;
        }

        public override Cursor GetHandleCursor(HitResultsStruct hrs)
        {
            // Only HitOnObject gets the over-object cursor; any other result, including a handle
            // hit, gets the default.
            if (hrs.hitResult == HitTestEnum.HitOnObject)
                return Definitions.OverObjectCursor ;
            else
                return Definitions.defaultCursor;
        }
        public override void Draw(DrawingContext drawingContext)
        {
            base.Draw(drawingContext);  //Will draw small x's.
        }

        public override void Output(ref ctostream oStream)
        {
            // The node adds no fields of its own; the newline ends its record.
            OutputTBasicObject(ref oStream);
            oStream.OutputNewLine();
        }

        public override void Input(ref ctistream iStream)
        {
            base.Input(ref iStream);
             }		

        public static void OutputArrayOfNodes(ref ctostream os, TBasicObjects nodes)
        {
            // The foreach casts each entry to TNode, so an entry of any other type throws
            // InvalidCastException.
            foreach (TNode nObj in nodes)
            {
                nObj.Output(ref os);
            }
        }
        public static void InputArrayOfNodes(ref ctistream istr, int numberOfNodes, ref TBasicObjects nodes)
        {
            TObjectTypeEnum type;
            // One scratch node is reused for every record, and each parsed node is copied before
            // it is stored so list entries don't share it.
            TNode tNode = new TNode(TBasicObjectId.nilBasicObjectId, geom.nilPoint);
            // Existing contents are discarded first; with numberOfNodes of 0 the list is left
            // empty.
            nodes.Flush();
            for (int j = 1; j <= numberOfNodes; j++)
            {
                // Reads the type header in front of each record; its value lands in type but is
                // not checked.
                Definitions.InputTypeAndTypeString(out type, ref istr);
                tNode.Input(ref istr);
                TNode tempNode = new TNode(tNode);
                nodes.Add(tempNode);
            }
        }
    }//End class
}  //End namespace
