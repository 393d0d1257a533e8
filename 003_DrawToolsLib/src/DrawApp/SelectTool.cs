using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using DrawToolsLib;
using Utilities;

namespace DrawApp
{
  /// <summary>
  /// Mouse down picks one ToolMode from what was hit. Mouse move and mouse up act on that mode
  /// until release.
  /// </summary>
  internal class SelectTool : ToolClass
  {
    /// <summary>
    /// Snapshot taken at mouse down. CommitStateChange turns it into an undo step, and only if
    /// objectChanged was set.
    /// </summary>
    CommandChangeState stateCommand = null;
    /// <summary>
    /// Set by the first captured move. The switch toggle also reads it to tell a click from a drag.
    /// </summary>
    bool objectChanged = false;
    TBasicObject objectHit = null;

    Popup popup = null;
    Label popupLabel = null;

    private enum ToolMode { None, Moving, MovingHandle, SelectingArea, EditingPoints, DrawingLine };
    ToolMode operation = ToolMode.None;

    Point previousMousePos = new Point(0, 0);

    public SelectTool()
    {
    }

    /// <summary>
    /// Show a popup string near the mouse pointer, overwriting any previous content
    /// </summary>
    public void ShowTooltip(string popupStr)
    {
      // A null string leaves any open popup as it is.
      if (popupStr == null) return;

      // Created once and reused. Later calls only swap the text.
      if (popup == null)
      {
        popupLabel = new Label();
        popupLabel.Background = Brushes.LightBlue;
        popupLabel.Foreground = Brushes.Blue;
        popupLabel.BorderThickness = new Thickness(0);
        popupLabel.BorderBrush = Brushes.LightBlue;
        popupLabel.Margin = new Thickness(1);

        popup = new Popup();
        // Opens 10 units right of and below the pointer position at the moment it opens.
        popup.Placement = PlacementMode.MousePoint;
        popup.HorizontalOffset = 10;
        popup.VerticalOffset = 10;
        popup.Margin = new Thickness(0);
        popup.Child = popupLabel;
      }

      popupLabel.Content = popupStr;
      popup.IsOpen = true;
    }

    public void HideTooltip()
    {
      if (popup != null) popup.IsOpen = false;
    }


    public override void OnMouseDown(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
    {
      // Per-gesture state is reset so a snapshot or hit from the previous gesture cannot be
      // committed.
      stateCommand = null;
      objectChanged = false;
      objectHit = null;

      // reset the hit results array to an empty state
      drawingCanvas.hitResults = TBasicObject.MakeNoHitResults();
      HideTooltip();
      Point point = e.GetPosition(drawingCanvas);
      operation = ToolMode.None;

      {
        // if we click on an object, this object is the one we will do our operations on, but we continue scanning
        // in case we are clicking on a child object of this object
        // for example for a push button we want the returned object to be the actual push button,
        // not one of the label contributing raw objects returned as  a visual

        TBasicObject.HitResultsStruct hitResultsGeneric = TBasicObject.MakeNoHitResults();
        // Every object is hit-tested, and the hit with the smallest hitObjectArea wins, not the
        // topmost one. The comparison is strict, so on equal areas the object found first wins,
        // and that is the one later in the list. Example: hits with areas 5000 and 400 resolve to
        // the 400 one.
        for (int index = drawingCanvas.GraphicsList.Count - 1; (index >= 0); index--)
        {
          // objectHit is only a loop variable here. It names the chosen object only after the
          // assignment that follows the loop.
          objectHit = drawingCanvas[index];
          TBasicObject.HitResultsStruct hitResultsLocal = objectHit.MakeHitTest(point);

          if (hitResultsLocal.IsHit())
          {
            if (!hitResultsGeneric.IsHit())
              hitResultsGeneric = new TBasicObject.HitResultsStruct(hitResultsLocal);
            else
            {
              if (hitResultsLocal.hitObjectArea < hitResultsGeneric.hitObjectArea)  // if the new one is smaller, use it
                hitResultsGeneric = new TBasicObject.HitResultsStruct(hitResultsLocal);
            }
          }
        }

        if (hitResultsGeneric.IsHit())
        {
          objectHit = hitResultsGeneric.hitObject;
          drawingCanvas.hitResults = hitResultsGeneric;

          // Only Control with no other modifier. It toggles selection and jumps straight to
          // capture with Moving set, so the mode checks and the selection-rectangle fallback below
          // are skipped.
          if ((Keyboard.Modifiers == ModifierKeys.Control) && drawingCanvas.hitResults.IsHit())
          {
            objectHit.SelectedState = objectHit.SelectedState.Opposite();
            operation = ToolMode.Moving;
            drawingCanvas.Cursor = Cursors.SizeAll;

            stateCommand = new CommandChangeState(drawingCanvas);
            goto exitFunction2;
          }

          // check for mouse hit inside graph adorament on a simulation graph
          TBasicAnalogObject tBasicAnalogObject = drawingCanvas.hitResults.hitObject as TBasicAnalogObject;
          // A handle hit on an analog object that is not a connector starts the rotation gesture.
          // A temporary line runs from the anchor to the mouse, and mouse up removes it.
          if ((tBasicAnalogObject != null) && (tBasicAnalogObject.ObjectType != TObjectTypeEnum.connectorObject) && drawingCanvas.hitResults.IsHitOnHandle())
          {
            operation = ToolMode.DrawingLine;

            HelperFunctions.UnselectAll(drawingCanvas);
            objectHit.SelectedState = TSelected.isSelected;

            stateCommand = new CommandChangeState(drawingCanvas);

            // start the interactive line
            GraphicsLine graphicsLine = new GraphicsLine(TBasicObjectId.nilBasicObjectId, GraphicsLine.TLineType.straightLine,
              objectHit.Anchor,
              point, //rubber band to where the mouse down is
              1,
              Definitions.defaultForegroundColor,
              Definitions.defaultRotationAngle,
              1);

            graphicsLine.Clip = new RectangleGeometry(new Rect(0, 0, drawingCanvas.ActualWidth, drawingCanvas.ActualHeight));
            // The temporary line is appended last. Mouse move and mouse up find it as
            // drawingCanvas[Count - 1].
            int indexOfAddedItem = drawingCanvas.GraphicsList.Add(graphicsLine);
          }
          else
          {
            // if an object is not selected and we are going to select it, then
            // save an 'unchanged' state so we can undo properly
            if ((objectHit.ObjectType == TObjectTypeEnum.wireObject) && (drawingCanvas.hitResults.IsHitOnObjectOrHandle()))
            {
              // The snapshot is taken before the selection changes, so undo restores the
              // unselected state.
              if (objectHit.SelectedState == TSelected.notSelected)
              {
                stateCommand = new CommandChangeState(drawingCanvas);

                HelperFunctions.UnselectAll(drawingCanvas);
                objectHit.SelectedState = TSelected.isSelected;

                // enable editing of points and lines
                objectHit.EditPointsMode = true;
                operation = ToolMode.EditingPoints;
              }
              else
              {
                // object already selected and in editing mode
                if (drawingCanvas.hitResults.IsHitOnObject())
                {
                  // handle1 and handle2 are the handles on either side of the hit segment.
                  // Requiring both to be valid keeps the new vertex between existing ones, never
                  // beyond an end.
                  if (objectHit.IsValidHandle(drawingCanvas.hitResults.handle1) && objectHit.IsValidHandle(drawingCanvas.hitResults.handle2))
                  {
                    stateCommand = new CommandChangeState(drawingCanvas);

                    HelperFunctions.UnselectAll(drawingCanvas);
                    objectHit.SelectedState = TSelected.isSelected;

                    // enable editing of points and lines
                    objectHit.EditPointsMode = true;
                    operation = ToolMode.EditingPoints;

                    // add a handle for new vertix
                    objectHit.AddAt(point, drawingCanvas.hitResults.handle2);
                    objectChanged = true;
                    CommitStateChange(drawingCanvas); // we just changed the selection state
                    objectChanged = false;

                    // The new vertex took number handle2, so the hit is redirected to that handle
                    // and the drag that follows moves the new vertex.
                    drawingCanvas.hitResults = TBasicObject.MakeHitHandleResults(drawingCanvas.hitResults.hitObject, drawingCanvas.hitResults.handle2);

                    // Begin a new drag after callig add
                    stateCommand = new CommandChangeState(drawingCanvas);
                  }
                }
                else
                {
                  if (drawingCanvas.hitResults.IsHitOnHandle())
                  {
                    stateCommand = new CommandChangeState(drawingCanvas);

                    HelperFunctions.UnselectAll(drawingCanvas);
                    objectHit.SelectedState = TSelected.isSelected;

                    // enable editing of points and lines
                    objectHit.EditPointsMode = true;
                    operation = ToolMode.EditingPoints;
                  }
                }
              }
            }
            else
            {
              // this object is already in editing mode, and we are testing if we hit on the outline or the handles, and thus modify its shape
              if (objectHit.EditPointsMode)
              {
                // drag a handle
                if (drawingCanvas.hitResults.IsHitOnObject() || (drawingCanvas.hitResults.IsHitOnHandle()))
                {
                  operation = ToolMode.EditingPoints;

                  if (drawingCanvas.hitResults.IsHitOnObject())
                  {
                    TBasicObject obj = drawingCanvas.hitResults.hitObject;

                    if ((obj.ObjectType == TObjectTypeEnum.lineObject) || (obj.ObjectType == TObjectTypeEnum.wireObject)) // wires are also lines
                    {
                      // allow adding handles only if there are existing good neighbours. We don't want to add a handle beyond the existing handles.
                      if (obj.IsValidHandle(drawingCanvas.hitResults.handle1) && obj.IsValidHandle(drawingCanvas.hitResults.handle2))
                      {
                        stateCommand = new CommandChangeState(drawingCanvas);
                        obj.AddAt(point, drawingCanvas.hitResults.handle2);
                        drawingCanvas.hitResults = TBasicObject.MakeHitHandleResults(drawingCanvas.hitResults.hitObject, drawingCanvas.hitResults.handle2);
                        objectChanged = true;
                        CommitStateChange(drawingCanvas); // we just changed the selection state
                        objectChanged = false;
                      }
                    }
                  }

                  HelperFunctions.UnselectAll(drawingCanvas);
                  objectHit.SelectedState = TSelected.isSelected;

                  // enable editing of points and lines
                  objectHit.EditPointsMode = true;
                  stateCommand = new CommandChangeState(drawingCanvas);
                }
              }
              else
              {
                // normal object selection rules apply here
                // we are dragging a rectangle of one (most cases)
                if ((objectHit.SelectedState == TSelected.isSelected) && (objectHit.ObjectType != TObjectTypeEnum.connectorObject))
                {
                  if (drawingCanvas.hitResults.IsHitOnHandle())
                  {
                    operation = ToolMode.MovingHandle;

                    HelperFunctions.UnselectAll(drawingCanvas);
                    objectHit.SelectedState = TSelected.isSelected;

                    stateCommand = new CommandChangeState(drawingCanvas);
                  }
                }
              }
            }
          }
        }
      }

      // Connectors never get MovingHandle, so grabbing a connector handle drags the whole
      // connector.
      if (operation == ToolMode.None)
      {
        // if it hit one of the adornments of the selected object, then move that adornment

        if (drawingCanvas.hitResults.IsHitOnObject() ||
          drawingCanvas.hitResults.IsHitOnAdornment() ||
          (drawingCanvas.hitResults.IsHitOnHandle() && (drawingCanvas.hitResults.hitObject.ObjectType == TObjectTypeEnum.connectorObject)))
        {
          operation = ToolMode.Moving;

          // use this command to capture the change of state during the drag operation
          if ((Keyboard.Modifiers != ModifierKeys.Control) && (drawingCanvas.hitResults.hitObject.SelectedState == TSelected.notSelected))
          {
            HelperFunctions.UnselectAll(drawingCanvas);
          }

          drawingCanvas.hitResults.hitObject.SelectedState = TSelected.isSelected;
          drawingCanvas.Cursor = Cursors.SizeAll;
          stateCommand = new CommandChangeState(drawingCanvas);
        }
      }

      // Empty space: without Control the selection is cleared first, with Control the rectangle
      // adds to it.
      if (operation == ToolMode.None)
      {
        // We didnt hit an object
        if (Keyboard.Modifiers != ModifierKeys.Control)
        { // begin a multi-select rectangle
          HelperFunctions.UnselectAll(drawingCanvas);
        }

        // The rectangle starts 1 unit wide and high at the click. Mouse move drags its handle 5,
        // and mouse up normalises it because the drag may go up or left.
        GraphicsSelectionRectangle rectangle = new GraphicsSelectionRectangle(point.X, point.Y, point.X + 1, point.Y + 1, drawingCanvas.ActualScale);
        rectangle.Clip = new RectangleGeometry(new Rect(0, 0, drawingCanvas.ActualWidth, drawingCanvas.ActualHeight));
        int indexOfAddedItem = drawingCanvas.GraphicsList.Add(rectangle);
        operation = ToolMode.SelectingArea;
      }

    // Capture keeps move and up events coming when the pointer leaves the canvas. Both handlers
    // ignore drags that are not captured.
    exitFunction2:
      previousMousePos = point;
      drawingCanvas.CaptureMouse();
    }

    public override void OnMouseMove(DrawingCanvas drawingCanvas, MouseEventArgs e)
    {
      // A pending IC circuit canvas is shown as the selected tab on the first move, then cleared
      // so this happens once.
      if (globals.staticOpenedICCircuitDrawingCanvas != null)
      {
        TTabSupport.Tab_SetSelected(globals.staticOpenedICCircuitDrawingCanvas);
        globals.staticOpenedICCircuitDrawingCanvas = null;
      }

      // Middle and right drags do nothing here apart from resetting the cursor.
      if ((e.MiddleButton == MouseButtonState.Pressed) || (e.RightButton == MouseButtonState.Pressed))
      {
        drawingCanvas.Cursor = Definitions.defaultCursor;
        return;
      }

      Point point = e.GetPosition(drawingCanvas);
      if (e.LeftButton == MouseButtonState.Released) // not something we are moving
      {
        Cursor cursor = null;
        HideTooltip();
        // Unlike mouse down, hovering scans from index 0 and stops at the first hit.
        for (int index = 0; index < drawingCanvas.Count; index++)
        {
          drawingCanvas.hitResults = drawingCanvas[index].MakeHitTest(point);  // performance bottelneck least to optimize
          if (drawingCanvas.hitResults.IsHitOnObject() ||
            drawingCanvas.hitResults.IsHitOnHandle() ||
            drawingCanvas.hitResults.IsHitOnAdornment())
          {
            cursor = drawingCanvas[index].GetHandleCursor(drawingCanvas.hitResults);

            // check for a hit over a schematic graph and assign it
            if (drawingCanvas.hitResults.IsHitOnObject() && (drawingCanvas.graph != null))
            {
              TBasicObject graphObject = drawingCanvas.hitResults.hitObject;
              var str = drawingCanvas.graph.MakePopupStr(graphObject);
              ShowTooltip(str);
            }

            // check for the two buttons not contained in the handle mechanism
            if (drawingCanvas.hitResults.IsHitOnObject())
            {
              TBasicObject tBasicObject = drawingCanvas.hitResults.hitObject;
              switch (tBasicObject.ObjectType)
              {
                case TObjectTypeEnum.valueSliderObject:
                  {
                    TValueSlider tValueSlider = (TValueSlider)tBasicObject;
                    if (tValueSlider.SliderBounds.Contains(point)) cursor = Definitions.OverButtonCursor;
                  }
                  break;

                case TObjectTypeEnum.goalSeekerObject:
                  {
                    TGoalSeeker tGoalSeeker = (TGoalSeeker)tBasicObject;
                    if (tGoalSeeker.ButtonBounds.Contains(point)) cursor = Definitions.OverButtonCursor;
                  }
                  break;
              }
            }

            // check if mouse over a wire handle and save the hit result for ShiftDrag Duplicate 
            if (drawingCanvas.hitResults.IsHitOnHandle())
            {
              TBasicObject obj = drawingCanvas.hitResults.hitObject;
              // for now, only for lines and wires
              if (obj.EditPointsMode && ((obj.ObjectType == TObjectTypeEnum.lineObject) || (obj.ObjectType == TObjectTypeEnum.wireObject)))
                drawingCanvas.savedHitResultsOverLinePoint = new TBasicObject.HitResultsStruct(drawingCanvas.hitResults);
              else
                drawingCanvas.savedHitResultsOverLinePoint = TBasicObject.MakeNoHitResults();
            }

            break;
          }
        }

        // if still nothing, then  use the cursor of the nothing selected tool
        if (cursor == null)
        {
          ToolClass tool = drawingCanvas.CurrentToolClass;
          if (tool == null)
            cursor = Definitions.defaultCursor;
          else
            cursor = tool.ToolCursor;
        }

        drawingCanvas.Cursor = cursor;
      }
      else
      {
        // The left button is down but the press did not start a captured gesture with this tool.
        if (!drawingCanvas.IsMouseCaptured)
        {
          return;
        }

        objectChanged = true; // will use this for undo/redo, in case we never moved the mouse after the mouse down
        // Deltas are measured from the previous move event, not from the mouse-down point.
        // Example: down at (10,10), then moves to (14,10) and (15,12) give deltas (4,0) and then
        // (1,2).
        double deltaX = point.X - previousMousePos.X;
        double deltaY = point.Y - previousMousePos.Y;
        previousMousePos = point;

        if (operation == ToolMode.EditingPoints)
        {
          if (drawingCanvas.hitResults.hitObject != null)
          {
            drawingCanvas.hitResults.hitObject.MoveHandleTo(point, drawingCanvas.hitResults.handle1);
          }
        }

        if (operation == ToolMode.MovingHandle)
        {
          if (drawingCanvas.hitResults.hitObject != null)
          {
            drawingCanvas.hitResults.hitObject.MoveHandleTo(point, drawingCanvas.hitResults.handle1);
          }
        }

        if (operation == ToolMode.Moving)
        {
          if (drawingCanvas.hitResults.IsHitOnAdornment())
          {
            // For an adornment hit, handle1 indexes Adornments. Only that adornment moves, and
            // then the owner redraws and recomputes its bounds.
            TBasicAnalogObject tBasicAnalogObject = (TBasicAnalogObject)drawingCanvas.hitResults.hitObject;
            TBasicObject tBasicObject = tBasicAnalogObject.Adornments[drawingCanvas.hitResults.handle1];
            tBasicObject.AddDelta(deltaX, deltaY);
            tBasicAnalogObject.RefreshDrawing();
            tBasicAnalogObject.ResetBounds();
          }
          else
          {
            // general case - normal object dragging
            HelperFunctions.MoveSelection(drawingCanvas, deltaX, deltaY, TUndoSupport.noUndo);
          }
        }

        if (operation == ToolMode.SelectingArea)
        {
          drawingCanvas[drawingCanvas.Count - 1].MoveHandleTo(point, 5);
        }

        // dragging the handle of the adornment selection line
        if (operation == ToolMode.DrawingLine)
        { // drag line to desired angle for rotation adustment
          drawingCanvas[drawingCanvas.Count - 1].MoveHandleTo(point, 2);
        }
      }
    }


    public override void OnMouseUp(DrawingCanvas drawingCanvas, MouseButtonEventArgs e)
    {
      bool doAddState = true;
      // Without capture, the mode is reset and nothing is committed.
      if (!drawingCanvas.IsMouseCaptured)
      {
        drawingCanvas.Cursor = Definitions.defaultCursor;
        operation = ToolMode.None;
        return;
      }

      Point point = e.GetPosition(drawingCanvas);

      if (operation == ToolMode.DrawingLine)
      { // this operation is part of the HandleAdjustmentRect rotaion operation
        TBasicAnalogObject basicAnalogObject = drawingCanvas.hitResults.hitObject as TBasicAnalogObject;
        GraphicsLine graphicsLine = drawingCanvas[drawingCanvas.Count - 1] as GraphicsLine;

        // The temporary line is removed whether or not the rotation is applied.
        drawingCanvas.GraphicsList.Remove(graphicsLine);

        if ((basicAnalogObject != null) && (graphicsLine != null))
        {
          Point p = basicAnalogObject.Anchor;
          Point p1 = basicAnalogObject.GetHandle(drawingCanvas.hitResults.handle1);
          Point p2 = graphicsLine.GetHandle(2);
          // Rotation is about the anchor by the angle derived from the anchor, the grabbed handle
          // and the line end. Connection locations are refreshed afterwards so wires follow the
          // rotated part.
          int angle = geom.DeltaAngleInDegrees(p, p1, p2, 15);
          basicAnalogObject.RotateAndScale(basicAnalogObject.Anchor, angle, basicAnalogObject.ActualScale, TRotateAdornments.enableRotateAdornments);
          TBasicObjects.UpdateConnectionLocations(drawingCanvas.BasicObjects);
        }
      }
      else
      {
        if (drawingCanvas.hitResults.hitObject != null)
        {
          drawingCanvas.hitResults.hitObject.NormalizeRect();
          // A dragged handle or point changes the shape but not its cached bounds.
          drawingCanvas.hitResults.hitObject.ResetBounds();

          TBasicObject tBasicObject = drawingCanvas.hitResults.hitObject;

          // fix up text rarely getting confused
          if (tBasicObject is GraphicsText)
          {
            ((GraphicsText)drawingCanvas.hitResults.hitObject).UpdateRectangle();
          }

          // if we are moving a a wire segment -  we want the mouseup always to set to grid
          if ((tBasicObject is TWire) && drawingCanvas.hitResults.IsHitOnHandle())
          {
            TWire tWire = ((TWire)tBasicObject);
            int handleNumber = drawingCanvas.hitResults.handle1;
            int indexNumber = TWire.HandleNumberToVertexIndex(handleNumber);
            // Snapping applies only when the handle maps to a vertex index. Align also gets both
            // neighbouring handles so the vertex can line up with them as well as with the grid.
            if (tWire.IsVertexIndex(indexNumber))
            {
              TBaseObject baseObject = drawingCanvas.BaseObject;
              int gridX = baseObject.GridInfo.XGridSize;
              int gridY = baseObject.GridInfo.YGridSize;
              Point handleP = tWire.GetHandle(handleNumber);
              Point neighborP1 = tWire.GetHandle(handleNumber - 1);
              Point neighborP2 = tWire.GetHandle(handleNumber + 1);
              Utilities.geom.Align(ref handleP, gridX, gridY, neighborP1, neighborP2);
              TNode node = tWire[indexNumber];
              node.Anchor = handleP;
              tWire.RefreshDrawing();
            }
          } // also for line handles
          else if ((tBasicObject is GraphicsLine) && (drawingCanvas.hitResults.IsHitOnHandle()))
          {
            GraphicsLine graphicsLine = ((GraphicsLine)tBasicObject);
            int index = drawingCanvas.hitResults.handle1;
            TBaseObject baseObject = drawingCanvas.BaseObject;
            Point p = e.GetPosition(drawingCanvas);
            // Snapped at the release position, not at the last move position.
            Utilities.geom.SetToGrid(ref p, baseObject.GridInfo.XGridSize, baseObject.GridInfo.YGridSize);
            graphicsLine.MoveHandleTo(p, index);
          }
          else if ((tBasicObject is TSwitch) && tBasicObject.IsSelected && drawingCanvas.hitResults.IsHitOnObject() && !objectChanged)
          {
            TSwitch tSwitch = (TSwitch)tBasicObject;
            switch (tSwitch.SwitchType)
            {
              case TSwitch.TSwitchType.SPSTSwitch:
              case TSwitch.TSwitchType.SPDTSwitch:
              case TSwitch.TSwitchType.DPSTSwitch:
              case TSwitch.TSwitchType.DPDTSwitch:
                {
                  TSwitch.TSwitchState newState = tSwitch.OppositeSwitchState;
                  tSwitch.SetState(newState, out bool stateHasChanged);
                  tSwitch.SetVisibleItems();
                  tSwitch.RefreshDrawing();
                  // Re-runs the analysis so the new switch state takes effect.
                  globals.AnalyzeCommandDelegateProcedure(null, null);
                  break;
                }
              default: break;
            }
          }
          else if ((tBasicObject is TDigitalSource) && tBasicObject.IsSelected && (drawingCanvas.hitResults.IsHitOnObject()))
          {
            {
              TDigitalSource tDigitalSource = (TDigitalSource)tBasicObject;
              if (tDigitalSource.SourceType == TDigitalSource.TDigitalSourceType.logicLevelSwitch)
              {
                tDigitalSource.OutputLevel = Definitions.OppositeDigitalLevel(tDigitalSource.ValueOfDigitalOutput());
                tDigitalSource.SetVisibleItems();
                globals.AnalyzeCommandDelegateProcedure(null, null);
              }
            }
          }
          else if ((tBasicObject is TValueSlider) && (drawingCanvas.hitResults.IsHitOnObject()))
          {
            {
              TValueSlider tValueSlider = (TValueSlider)tBasicObject;

              // Nothing changes unless the click lands on a change area. index receives the target
              // slider position.
              var type = tValueSlider.DetermineChangeType(point, out int index);
              if (type != TValueSlider.TThumbChangeType.noChange)
              {
                tValueSlider.MoveCurrentSliderPos(index);
                tValueSlider.CalculateAndSetCurrentValue();
                tValueSlider.RefreshDrawing();
                globals.AnalyzeCommandDelegateProcedure(null, null);
              }
            }
          }
          else if ((tBasicObject is TGoalSeeker) && (drawingCanvas.hitResults.IsHitOnObject()))
          {
            TGoalSeeker tGoalSeeker = (TGoalSeeker)tBasicObject;
            Rect rectForPushButton = tGoalSeeker.ButtonBounds;
            if (rectForPushButton.Contains(point))
            {
              // The goal seeker is handed to the analysis through this global before the run.
              globals.globalPostAnalyseGoalSeekerObject = tGoalSeeker;
              globals.AnalyzeCommandDelegateProcedure(null, null);
            }
          }
          else if ((tBasicObject is TConnector) && drawingCanvas.hitResults.IsHitOnObjectOrHandle()
            && (objectHit != null))
          {
            TConnector topologyConnector = (TConnector)tBasicObject;
            HelperFunctions.FindOverlappingWires(drawingCanvas, topologyConnector, out TBasicObjects foundWires);
            if (foundWires.NumberOfObjects > 0)
            {
              HelperFunctions.CreateWiresToConnector(topologyConnector, foundWires, out TBasicObjects wiresAtConnectorLocation);
              if (wiresAtConnectorLocation.NumberOfObjects > 0)
              {
                TBasicObjects addStruct = new TBasicObjects();
                TBasicObjects removeStruct = new TBasicObjects();

                addStruct.Add(topologyConnector);
                addStruct.ShallowCopyAppend(wiresAtConnectorLocation, true);
                removeStruct.Add(objectHit);
                removeStruct.ShallowCopyAppend(foundWires, true);

                CommandAddAndRemoveMultiple addAndRemove = new CommandAddAndRemoveMultiple(addStruct, removeStruct);
                drawingCanvas.AddCommandToHistory(addAndRemove);
                addAndRemove.Redo(drawingCanvas);

                doAddState = false;
              }
              wiresAtConnectorLocation.Flush();
            }
            foundWires.Flush();
          }
        }
        // Every release except the rotation one clears the hit.
        drawingCanvas.hitResults = TBasicObject.MakeNoHitResults();
      }

      // Only objects whose bounds lie fully inside the rectangle are selected. The rectangle is
      // removed first so it cannot select itself.
      if (operation == ToolMode.SelectingArea)
      {
        GraphicsSelectionRectangle rectangle = (GraphicsSelectionRectangle)drawingCanvas[drawingCanvas.Count - 1];
        rectangle.NormalizeRect();
        Rect rect = rectangle.Rectangle;
        drawingCanvas.GraphicsList.Remove(rectangle);

        // select all objects included in the rectangle
        foreach (TBasicObject obj in drawingCanvas.GraphicsList)
        {
          if (rect.Contains(obj.Bounds))
          {
            obj.SelectedState = TSelected.isSelected;
          }
        }
      }

      // Capture is always released here, for every mode.
      drawingCanvas.ReleaseMouseCapture();
      drawingCanvas.Cursor = Definitions.defaultCursor;
      operation = ToolMode.None;

      if (doAddState)
        CommitStateChange(drawingCanvas);
    }

    public override void SetCursor(DrawingCanvas drawingCanvas)
    {
      drawingCanvas.Cursor = Definitions.defaultCursor;
    }

    /// <summary>
    /// Records an undo step only when a snapshot exists and at least one captured move happened, so
    /// a plain click adds nothing to history. Clearing stateCommand means one snapshot is committed
    /// at most once.
    /// </summary>
    public void CommitStateChange(DrawingCanvas drawingCanvas)
    {
      if (stateCommand != null && objectChanged)
      {
        stateCommand.NewState(drawingCanvas); // insert current values into this Command
        drawingCanvas.AddCommandToHistory(stateCommand);
        stateCommand = null;
      }
    }
  }
}
