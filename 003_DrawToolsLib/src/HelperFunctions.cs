using System.Windows;
using System.Windows.Media;
using Utilities;

namespace DrawToolsLib
{
    /// <summary>
    /// The selection and edit operations of a canvas. The base object (index 0) is never selected,
    /// moved or deleted by them. Edits are recorded through the canvas's undo commands.
    /// </summary>
    public static class HelperFunctions
    {
        /// <summary>
        /// The largest distance between a connector and a wire segment at which the connector
        /// counts as lying on the wire: half the click width that TWire.IsNear uses, since the
        /// connector is dropped there by a free mouse drag, not snapped to the grid.
        /// </summary>
        const double wireTolerance = 7.0;

        delegate bool ChangeRoutine(TBasicObject obj);

        /// <summary>
        /// The selected objects, the base object left out, in drawing order.
        /// </summary>
        static TBasicObjects SelectedObjects(DrawingCanvas dc)
        {
            TBasicObjects selected = new TBasicObjects();
            selected.ShallowCopySelectedObjects(dc.BasicObjectsWithoutBaseObject);
            return selected;
        }

        // ----- selection

        public static void UnselectAll(DrawingCanvas dc)
        {
            foreach (TBasicObject obj in dc.GraphicsList)
                if (obj.SelectedState != TSelected.notSelected)
                    obj.SelectedState = TSelected.notSelected;
        }

        public static void SelectAll(DrawingCanvas dc)
        {
            dc.BasicObjectsWithoutBaseObject.SetSelected(TSelected.isSelected);
        }

        // ----- adding, deleting, cut, copy and paste

        public static void AddObject(DrawingCanvas dc, TBasicObject obj, TUndoSupport undoSupport)
        {
            UnselectAll(dc);
            obj.SelectedState = TSelected.isSelected;
            obj.Clip = new RectangleGeometry(new Rect(0, 0, dc.ActualWidth, dc.ActualHeight));
            dc.GraphicsList.Add(obj);
            if (undoSupport == TUndoSupport.withUndo)
                dc.AddCommandToHistory(new DrawApp.SingleObjectCommand(obj));
        }

        public static void DeleteSelectedObjects(DrawingCanvas dc)
        {
            TBasicObjects selected = SelectedObjects(dc);
            if (selected.NumberOfObjects == 0) return;
            // The command copies the selection before it is removed.
            CommandDelete command = new CommandDelete(dc);
            foreach (TBasicObject obj in selected)
                dc.GraphicsList.Remove(obj);
            dc.AddCommandToHistory(command);
        }

        public static void DeleteAll(DrawingCanvas dc)
        {
            if (dc.NumberOfNonBaseObjects == 0) return;
            CommandDeleteAll command = new CommandDeleteAll(dc);
            command.Redo(dc);
            dc.AddCommandToHistory(command);
        }

        public static void CopySelectedObjects(DrawingCanvas dc)
        {
            globals.cutPasteBuffer.CopySelectedObjects(dc.BasicObjectsWithoutBaseObject, true);
        }

        public static void CopyAndAppendSelectedObjects(DrawingCanvas dc)
        {
            globals.cutPasteBuffer.CopySelectedObjects(dc.BasicObjectsWithoutBaseObject, false);
        }

        public static void CutSelectedObjects(DrawingCanvas dc)
        {
            CopySelectedObjects(dc);
            DeleteSelectedObjects(dc);
        }

        /// <summary>
        /// Adds a copy of the cut-paste buffer, selected, with its upper left corner at
        /// upperLeft. The copies get new object ids (their links to each other are kept) and the
        /// fonts of this canvas.
        /// </summary>
        public static void PasteObjects(DrawingCanvas dc, Point upperLeft)
        {
            if (globals.cutPasteBuffer.NumberOfObjects == 0) return;
            TBasicObjects pasted = new TBasicObjects();
            pasted.DeepDeepCopy(globals.cutPasteBuffer.objects);

            TSimpleArray<int> ids = TSimpleArraySupport.IntDefaultArray();
            pasted.ViewObjectIds(ref ids);
            int minId = int.MaxValue, maxId = -1;
            for (int i = ids.FirstIndex; i <= ids.LastIndex; i++)
            {
                if (ids[i] < 0) continue;
                if (ids[i] < minId) minId = ids[i];
                if (ids[i] > maxId) maxId = ids[i];
            }
            if (maxId >= 0)
            {
                int delta = TBasicObjectId.ValueOfNextObjectId() - minId;
                pasted.AddObjectIdDelta(delta, 0);
                TBasicObjectId.SetNextObjectIdGreaterThan(maxId + delta);
            }

            Rect bounds = pasted.BoundingBoxOf();
            pasted.AddDelta(upperLeft.X - bounds.Left, upperLeft.Y - bounds.Top);
            pasted.ReplaceFontStore(dc.BaseObject.CurrentFontStore);
            pasted.SetSelected(TSelected.isSelected);
            TBasicObjects.UpdateConnectionLocations(pasted);

            CommandAddAndRemoveMultiple command = new CommandAddAndRemoveMultiple(pasted, new TBasicObjects());
            dc.AddCommandToHistory(command);
            command.Redo(dc);
        }

        // ----- moving

        public static void MoveSelection(DrawingCanvas dc, double dx, double dy, TUndoSupport undoSupport)
        {
            TBasicObjects selected = SelectedObjects(dc);
            if (selected.NumberOfObjects == 0) return;
            CommandChangeState command = undoSupport == TUndoSupport.withUndo ? new CommandChangeState(dc) : null;
            selected.AddDelta(dx, dy);
            // Wires follow the nodes they join.
            TBasicObjects.UpdateConnectionLocations(dc.BasicObjects);
            if (command != null)
            {
                command.NewState(dc);
                dc.AddCommandToHistory(command);
            }
        }

        /// <summary>
        /// Draws the selection last (on top), keeping its order. The new order is one undo step.
        /// </summary>
        public static void MoveSelectionToFront(DrawingCanvas dc)
        {
            TBasicObjects selected = SelectedObjects(dc);
            if (selected.NumberOfObjects == 0) return;
            DrawApp.GraphicsListCommand command = new DrawApp.GraphicsListCommand(dc);
            foreach (TBasicObject obj in selected)
            {
                dc.GraphicsList.Remove(obj);
                dc.GraphicsList.Add(obj);
            }
            command.SaveRedoState(dc);
            dc.AddCommandToHistory(command);
        }

        /// <summary>
        /// Draws the selection first, just after the base object, keeping its order. The new
        /// order is one undo step.
        /// </summary>
        public static void MoveSelectionToBack(DrawingCanvas dc)
        {
            TBasicObjects selected = SelectedObjects(dc);
            if (selected.NumberOfObjects == 0) return;
            DrawApp.GraphicsListCommand command = new DrawApp.GraphicsListCommand(dc);
            int index = dc.HasBaseObject ? 1 : 0;
            foreach (TBasicObject obj in selected)
            {
                dc.GraphicsList.Remove(obj);
                dc.GraphicsList.Insert(index++, obj);
            }
            command.SaveRedoState(dc);
            dc.AddCommandToHistory(command);
        }

        // ----- editing points

        public static bool CanEditPoints(DrawingCanvas dc)
        {
            foreach (TBasicObject obj in SelectedObjects(dc))
                if (obj.CanEditPoints) return true;
            return false;
        }

        public static void SetEditPointsModeOnSelection(DrawingCanvas dc)
        {
            foreach (TBasicObject obj in SelectedObjects(dc))
                if (obj.CanEditPoints) obj.EditPointsMode = true;
        }

        /// <summary>
        /// Ends the edit points mode of every object, so none stays in it once the selection
        /// moves on.
        /// </summary>
        public static void ResetEditPointsModeOnSelection(DrawingCanvas dc)
        {
            foreach (TBasicObject obj in dc.GraphicsList)
                if (obj.EditPointsMode) obj.EditPointsMode = false;
        }

        /// <summary>
        /// The point that can be deleted is the handle of the last hit, on a selected line or wire
        /// in edit points mode: a line keeps at least two points, and a wire loses only bend points.
        /// </summary>
        public static bool CanDeletePoint(DrawingCanvas dc)
        {
            TBasicObject.HitResultsStruct hit = dc.hitResults;
            TBasicObject obj = hit.hitObject;
            if (obj == null || !obj.IsSelected || !obj.EditPointsMode || !hit.IsHitOnHandle()) return false;
            GraphicsLine line = obj as GraphicsLine;
            if (line != null) return line.IsValidHandle(hit.handle1) && line.NumberOfPoints > 2;
            TWire wire = obj as TWire;
            if (wire != null) return wire.IsVertexIndex(TWire.HandleNumberToVertexIndex(hit.handle1));
            return false;
        }

        public static void DeletePointOnSelection(DrawingCanvas dc)
        {
            if (!CanDeletePoint(dc)) return;
            TBasicObject obj = dc.hitResults.hitObject;
            CommandChangeState command = new CommandChangeState(dc);
            if (obj is GraphicsLine) ((GraphicsLine)obj).DeleteAt(dc.hitResults.handle1);
            else ((TWire)obj).DeleteAt(dc.hitResults.handle1);
            obj.ResetBounds();
            dc.hitResults = TBasicObject.MakeNoHitResults();
            command.NewState(dc);
            dc.AddCommandToHistory(command);
        }

        // ----- properties of the selection

        public static bool CanApplyProperties(DrawingCanvas dc)
        {
            return SelectedObjects(dc).NumberOfObjects > 0;
        }

        /// <summary>
        /// Changes the selected objects for which change reports a change, as one undo step when
        /// addToHistory is set. Returns whether any object changed.
        /// </summary>
        static bool ApplyToSelection(DrawingCanvas dc, ChangeRoutine change, bool addToHistory)
        {
            TBasicObjects selected = SelectedObjects(dc);
            if (selected.NumberOfObjects == 0) return false;
            CommandChangeState command = new CommandChangeState(dc);
            bool changed = false;
            foreach (TBasicObject obj in selected)
                if (change(obj)) changed = true;
            if (changed && addToHistory)
            {
                command.NewState(dc);
                dc.AddCommandToHistory(command);
            }
            return changed;
        }

        public static bool ApplyColor(DrawingCanvas dc, Color color, bool addToHistory)
        {
            return ApplyToSelection(dc, delegate (TBasicObject obj)
            {
                if (obj.ForegroundColor == color) return false;
                obj.ForegroundColor = color;
                return true;
            }, addToHistory);
        }

        public static bool ApplyLineWidth(DrawingCanvas dc, double lineWidth, bool addToHistory)
        {
            return ApplyToSelection(dc, delegate (TBasicObject obj)
            {
                if (obj.LineWidth == lineWidth) return false;
                obj.LineWidth = lineWidth;
                obj.ResetBounds();
                return true;
            }, addToHistory);
        }

        public static bool ApplyFontStoreRef(DrawingCanvas dc, TFontStoreReference fontStoreRef, bool addToHistory)
        {
            return ApplyToSelection(dc, delegate (TBasicObject obj)
            {
                if (!obj.UsesFontStore()) return false;
                TFontStoreReference old = obj.GetFontStoreRef();
                if (old != null && old.FontStore == fontStoreRef.FontStore && old.FontStoreIndex == fontStoreRef.FontStoreIndex)
                    return false;
                obj.SetFontStoreRef(new TFontStoreReference(fontStoreRef));
                obj.RefreshDrawing();
                return true;
            }, addToHistory);
        }

        // ----- a connector dropped on wires

        /// <summary>
        /// The points of a wire from its start through its bend points to its end.
        /// </summary>
        static Point[] WirePath(TWire wire)
        {
            Point[] path = new Point[wire.NumberOfVertices + 2];
            path[0] = wire.StartPoint;
            for (int i = 0; i < wire.NumberOfVertices; i++)
                path[i + 1] = wire[wire.FirstVertexIndex + i].Anchor;
            path[path.Length - 1] = wire.EndPoint;
            return path;
        }

        /// <summary>
        /// The index of the first segment (from path[k] to path[k + 1]) on which p lies, or -1.
        /// </summary>
        static int SegmentContaining(Point[] path, Point p)
        {
            for (int k = 0; k + 1 < path.Length; k++)
            {
                Point a = path[k], b = path[k + 1];
                if (p.X < System.Math.Min(a.X, b.X) - wireTolerance || p.X > System.Math.Max(a.X, b.X) + wireTolerance) continue;
                if (p.Y < System.Math.Min(a.Y, b.Y) - wireTolerance || p.Y > System.Math.Max(a.Y, b.Y) + wireTolerance) continue;
                if (geom.PointToLineDistance(a, b, p) <= wireTolerance) return k;
            }
            return -1;
        }

        /// <summary>
        /// Finds the wires that pass through the connector's location without ending there.
        /// </summary>
        public static void FindOverlappingWires(DrawingCanvas dc, TConnector connector, out TBasicObjects foundWires)
        {
            foundWires = new TBasicObjects();
            Point p = connector.Anchor;
            foreach (TBasicObject obj in dc.GraphicsList)
            {
                TWire wire = obj as TWire;
                if (wire == null) continue;
                if (wire.StartObjectId == connector.ObjectId || wire.EndObjectId == connector.ObjectId) continue;
                if (geom.TolerablyEqual(wire.StartPoint, p, wireTolerance, wireTolerance)
                    || geom.TolerablyEqual(wire.EndPoint, p, wireTolerance, wireTolerance)) continue;
                if (SegmentContaining(WirePath(wire), p) >= 0)
                    foundWires.Add(wire);
            }
        }

        /// <summary>
        /// Splits each wire at the connector into two wires that end at the connector; each keeps
        /// the bend points on its side.
        /// </summary>
        public static void CreateWiresToConnector(TConnector connector, TBasicObjects wires, out TBasicObjects newWires)
        {
            newWires = new TBasicObjects();
            Point p = connector.Anchor;
            foreach (TBasicObject obj in wires)
            {
                TWire wire = (TWire)obj;
                int k = SegmentContaining(WirePath(wire), p);
                if (k < 0) continue;
                // Path point k is bend point k - 1, so bend points 0 .. k - 1 lie before the connector.
                TBasicObjects before = new TBasicObjects(), after = new TBasicObjects();
                for (int i = 0; i < wire.NumberOfVertices; i++)
                {
                    TNode vertex = wire[wire.FirstVertexIndex + i];
                    if (i < k) before.Add(vertex); else after.Add(vertex);
                }
                newWires.Add(new TWire(wire.LineWidth, wire.ForegroundColor,
                    wire.StartObjectId, wire.StartNodeId, wire.StartPoint,
                    connector.ObjectId, connector.NodeId, p, before));
                newWires.Add(new TWire(wire.LineWidth, wire.ForegroundColor,
                    connector.ObjectId, connector.NodeId, p,
                    wire.EndObjectId, wire.EndNodeId, wire.EndPoint, after));
            }
        }
    }
}
