using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Media.Effects;
using DrawApp;

namespace DrawToolsLib
{
 /// <summary>
 /// Extension to the DrawingCanvas class using the Visual object support. Contains
 /// private methods used by the Toolbox tools to draw on the image.
 /// </summary>
 public partial class DrawingCanvas
 {
  #region Properties

  internal int Count
  {
   // Number of Visual objects contained in this canvas
   get { return(graphicsList.Count); }
  }

  public int NumberOfObjects
  {
   get
   {
    return(graphicsList.Count);
   }
  }

  public int NumberOfNonBaseObjects
  {
   get
   {
    int n = NumberOfObjects;
    if(HasBaseObject)
     --n;
    return(n);
   }
  }

  public int NumberOfSelectedObjects
  {
   get
   {
    int sel = 0;
    // This counts IsSelected and leaves out the base object, while SelectionCount tests
    // SelectedState and includes it.
    foreach(TBasicObject obj in graphicsList)
    {
     if(obj.IsSelected)
      ++sel;
    }
    // The base object is not counted as a selected object.
    TBasicObject baseObject = BaseObject;
    if(baseObject != null && baseObject.IsSelected)
     --sel;
    return(sel);
   }
  }

  public bool HasBaseObject
  {
   get
   {
    // Only index 0 is checked.
    if(NumberOfObjects > 0)
    {
     TBasicObject basicObject = this[0];
     if(basicObject.ObjectType == TObjectTypeEnum.baseObject)
      return(true);
    }
    return(false);
   }
  }

  internal int SelectionCount
  {
   // Number of objects selected
   get
   {
    int sel = 0;
    foreach(TBasicObject obj in graphicsList)
    {
     if(obj.SelectedState == TSelected.isSelected)
     {
      ++sel;
     }
    }
    return(sel);
   }
  }

  public VisualCollection GraphicsList
  {
   get { return(graphicsList); }
  }

  #endregion

  internal TBasicObject this[int index]
  {
   // Get the object at a specified index
   get
   {
    // An out-of-range index returns null instead of throwing.
    if(index >= 0 && index < Count)
    {
     return(TBasicObject)graphicsList[index];
    }
    return(null);
   }
  }

  #region Visual overrides

  protected override int VisualChildrenCount
  {
   get
   {
    // While a text box is open, it is one extra visual child placed after every graphics object,
    // and GetVisualChild must agree.
    int numKids = graphicsList.Count;
    if(inPlaceEdit != null && inPlaceEdit.EditTextBox != null)
    {
     // We have one more child - the inplace text editing tool
     numKids++;
    }
    return(numKids);
   }
  }

  /// <summary>
  /// Index Count is the text box slot while one is open.
  /// </summary>
  protected override Visual GetVisualChild(int index)
  {
   // Get the visual child at the specified index value.
   if(index < 0 || index >= graphicsList.Count)
   {
    // Sanity check - but should never fail.
    if(inPlaceEdit.EditTextBox != null && index == graphicsList.Count)
     return(inPlaceEdit.EditTextBox);
    throw new ArgumentOutOfRangeException("index");
   }
   return(graphicsList[index]);
  }

  #endregion // Visual overrides

  #region Mouse Button overrides

  /// <summary>
  /// Handler called when the mouse button is pressed down. Redirect the event
  /// to the appropriate tool class.
  /// </summary>
  private void DrawingCanvas_MouseDown(object sender, MouseButtonEventArgs e)
  {
   // Slot 0 of the tool table is null, so mouse input is ignored for that tool.
   if(toolClass[(int)Tool] == null)
   {
    // This will only be true if HomeDrawingCanvas is still active. This is done intentionally to
    // prevent any user from trying to add timing diagrams to the HomeDrawingCanvas.
    return;
   }
   // Taking focus here sends the arrow keys and Escape to this canvas.
   bool hasKeyboardFocusInControl = Focus();
   if(e == null)
    return;
   if(e.ChangedButton == MouseButton.Left)
   {
    // A double click opens the object's dialog instead of going to the tool.
    if(e.ClickCount == 2)
     PerformDoubleClickOperation(e);
    else
    {
     // Let the currently selected tool handle the message.
     toolClass[(int)Tool].OnMouseDown(this, e);
    }
    DecideIfAnySelected();
   }
   else if(e.ChangedButton == MouseButton.Right)
   {
    CreateAndShowContextMenu(e);
   }
  }

  private void DrawingCanvas_MouseMove(object sender, MouseEventArgs e)
  {
   if(toolClass[(int)Tool] == null)
   {
    // This will only be true if HomeDrawingCanvas is still active. This is done intentionally to
    // prevent any user from trying to add timing diagrams to the HomeDrawingCanvas.
    return;
   }
   // The left button may be held, so drags still reach the tool. With the middle or right button
   // held, only the cursor is updated.
   if(e.MiddleButton == MouseButtonState.Released && e.RightButton == MouseButtonState.Released)
   {
    // Let the currently selected tool handle the message.
    toolClass[(int)Tool].OnMouseMove(this, e);
    DecideIfAnySelected();
   }
   else // Display the best cursor for the current tool.
   {
    if(CurrentToolClass == null)
     Cursor = Definitions.defaultCursor;
    else
     Cursor = CurrentToolClass.ToolCursor;
   }
  }

  private void DrawingCanvas_MouseUp(object sender, MouseButtonEventArgs e)
  {
   if(toolClass[(int)Tool] == null)
   {
    // This will only be true if HomeDrawingCanvas is still active. This is done intentionally to
    // prevent any user from trying to add timing diagrams to the HomeDrawingCanvas.
    return;
   }
   if(e.ChangedButton == MouseButton.Left)
   {
    // Let the currently selected tool handle the message.
    toolClass[(int)Tool].OnMouseUp(this, e);
    DecideIfAnySelected();
   }
  }

  #endregion

  private void DrawingCanvas_Loaded(object sender, System.Windows.RoutedEventArgs e)
  {
   // This is needed for Focus() in DrawingCanvas_MouseDown to succeed.
   Focusable = true;
  }

  #region Context Menu Support

  private ContextMenu contextMenu;

  /// <summary>
  /// This method creates the context menu, its menu items and their event handlers.
  /// </summary>
  private void InitializeContextMenu()
  {
   // Each item's Tag selects its action. contextMenuItem_Click and CreateAndShowContextMenu both
   // switch on it, so a new item needs a case in each. Separators are skipped because they are not
   // MenuItems.
   contextMenu = new ContextMenu();
   MenuItem menuItem = new MenuItem();
   // MenuItem 1: Select all
   menuItem.Header = "Select All";
   menuItem.Tag = ContextMenuAction.A;
   menuItem.Click += new RoutedEventHandler(contextMenuItem_Click);
   int n = contextMenu.Items.Add(menuItem);

   // MenuItem 2: Unselect all
   menuItem = new MenuItem();
   menuItem.Header = "Unselect All";
   menuItem.Tag = ContextMenuAction.B;
   menuItem.Click += new RoutedEventHandler(contextMenuItem_Click);
   n = contextMenu.Items.Add(menuItem);

   // MenuItem 3: Delete Selected Objects
   menuItem = new MenuItem();
   menuItem.Header = "Delete Selection";
   menuItem.Tag = ContextMenuAction.C;
   menuItem.Click += new RoutedEventHandler(contextMenuItem_Click);
   n = contextMenu.Items.Add(menuItem);

   // MenuItem 4: Delete All
   menuItem = new MenuItem();
   menuItem.Header = "Delete All";
   menuItem.Tag = ContextMenuAction.D;
   menuItem.Click += new RoutedEventHandler(contextMenuItem_Click);
   n = contextMenu.Items.Add(menuItem);

   // Add separator
   n = contextMenu.Items.Add(new Separator());

   // MenuItem 5: &Edit Lines
   menuItem = new MenuItem();
   menuItem.Header = "&Edit Points";
   menuItem.Tag = ContextMenuAction.E;
   menuItem.Click += new RoutedEventHandler(contextMenuItem_Click);
   n = contextMenu.Items.Add(menuItem);

   // MenuItem 6: Delete Line Points
   menuItem = new MenuItem();
   menuItem.Header = "Delete Point";
   menuItem.Tag = ContextMenuAction.F;
   menuItem.Click += new RoutedEventHandler(contextMenuItem_Click);
   n = contextMenu.Items.Add(menuItem);

   // Add separator
   n = contextMenu.Items.Add(new Separator());

   // MenuItem 7: Raise to Front
   menuItem = new MenuItem();
   menuItem.Header = "Raise Selection to Front";
   menuItem.Tag = ContextMenuAction.G;
   menuItem.Click += new RoutedEventHandler(contextMenuItem_Click);
   n = contextMenu.Items.Add(menuItem);

   // MenuItem 8: Send to Back
   menuItem = new MenuItem();
   menuItem.Header = "Send Selection to Back";
   menuItem.Tag = ContextMenuAction.H;
   menuItem.Click += new RoutedEventHandler(contextMenuItem_Click);
   n = contextMenu.Items.Add(menuItem);

   // Add separator
   n = contextMenu.Items.Add(new Separator());

   // MenuItem 9: &Undo
   menuItem = new MenuItem();
   menuItem.Header = "&Undo";
   menuItem.Tag = ContextMenuAction.I;
   menuItem.Click += new RoutedEventHandler(contextMenuItem_Click);
   n = contextMenu.Items.Add(menuItem);

   // MenuItem 10: &Redo
   menuItem = new MenuItem();
   menuItem.Header = "&Redo";
   menuItem.Tag = ContextMenuAction.J;
   menuItem.Click += new RoutedEventHandler(contextMenuItem_Click);
   n = contextMenu.Items.Add(menuItem);
  }

  /// <summary>
  /// This event handler is associated with any item manu click from the context menu.
  /// It calls the parent canvas function appropriate for the item.
  /// </summary>
  private void contextMenuItem_Click(object sender, RoutedEventArgs e)
  {
   MenuItem menuItem = sender as MenuItem;
   if(menuItem == null)
    return;
   switch((ContextMenuAction)menuItem.Tag)
   {
    case ContextMenuAction.A: SelectAll(); break;
    case ContextMenuAction.B: UnselectAll(); break;
    case ContextMenuAction.C: DeleteSelectedObjects(); break;
    case ContextMenuAction.D: DeleteAll(); break;
    case ContextMenuAction.E: EditPoints(); break;
    case ContextMenuAction.F: DeletePoint(); break;
    case ContextMenuAction.G: MoveToFront(); break;
    case ContextMenuAction.H: MoveToBack(); break;
    case ContextMenuAction.I: Undo(); break;
    case ContextMenuAction.J: Redo(); break;
   }
  }

  #endregion

  #region Misc Support Methods

  private void DrawingCanvas_LostMouseCapture(object sender, MouseEventArgs e)
  {
   if(this.IsMouseCaptured)
   {
    EnsureCreationProcessEnded();
    DecideIfAnySelected();
   }
  }

  public void Handle_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
  {
   // Escape cancels only while the mouse is captured.
   switch(e.Key)
   {
    case System.Windows.Input.Key.Left:
    case System.Windows.Input.Key.Up:
    case System.Windows.Input.Key.Right:
    case System.Windows.Input.Key.Down:
     Move(e);
     e.Handled = true; // We don't want this key to be handled by the parent.
     break;
    case System.Windows.Input.Key.Escape:
     if(this.IsMouseCaptured)
     {
      EnsureCreationProcessEnded();
      DecideIfAnySelected();
     }
     break;
   }
  }

  void undoManager_StateChanged(object sender, EventArgs e)
  {
   // Every edit, undo and redo passes here, so the digital analysis rebuilds its graph after it.
   IncrementVersionNumber();
   CanUndo = m_undoManager.CanUndo;
   CanRedo = m_undoManager.CanRedo;
   bool undoManagerIsDirty = (m_undoManager.IsDirty);
   // IsDirty's setter raises IsDirtyChanged on every write, so it is only written when the value
   // differs.
   if(undoManagerIsDirty != IsDirty)
   {
    IsDirty = (m_undoManager.IsDirty);
   }
  }

  private void CreateAndShowContextMenu(MouseButtonEventArgs e)
  {
   Point mouseClickPosition = e.GetPosition(this);
   // Use the object found by the last hit test.
   TBasicObject hitObject = null;
   // This uses the object from the last hit test, not the click position.
   hitObject = hitResults.hitObject;
   if(hitObject != null)
   {
    // Right-clicking an unselected object replaces the selection with it. On an already selected
    // object, the selection is kept.
    if(hitObject.SelectedState == TSelected.notSelected)
    {
     UnselectAll();
     HelperFunctions.ResetEditPointsModeOnSelection(this);
    }
    hitObject.SelectedState = TSelected.isSelected;
   }
   else // There is no hit.
   {
    // Remove the selection from all objects.
    UnselectAll();
   }
   // The Can flags are refreshed first so the enabled items match the new selection.
   DecideIfAnySelected();
   // Enable the buttons in the context menu as required
   foreach(Object listItem in contextMenu.Items)
   {
    MenuItem menuItem = listItem as MenuItem;
    if(menuItem == null)
     continue;
    switch((ContextMenuAction)menuItem.Tag)
    {
     case ContextMenuAction.A: menuItem.IsEnabled = CanSelectAll; break;
     case ContextMenuAction.B: menuItem.IsEnabled = CanUnselectAll; break;
     case ContextMenuAction.C: menuItem.IsEnabled = CanDelete; break;
     case ContextMenuAction.D: menuItem.IsEnabled = CanDeleteAll; break;
     case ContextMenuAction.E: menuItem.IsEnabled = CanEditPoints; break;
     case ContextMenuAction.F: menuItem.IsEnabled = CanDeletePoint; break;
     case ContextMenuAction.G: menuItem.IsEnabled = CanMoveToFront; break;
     case ContextMenuAction.H: menuItem.IsEnabled = CanMoveToBack; break;
     case ContextMenuAction.I: menuItem.IsEnabled = CanUndo; break;
     case ContextMenuAction.J: menuItem.IsEnabled = CanRedo; break;
    }
   }
   contextMenu.IsOpen = true;
  }

  private void EnsureCreationProcessEnded()
  {
   // This method is called when a tool such as the multi-segmented line tool (or
   // curved) is interrupted before the object is completed.
   if(Tool == ToolType.Pointer)
   {
    // With the pointer tool, a trailing rubber-band rectangle is removed; otherwise the select
    // tool's pending change is committed.
    if(graphicsList.Count > 0)
    {
     if(graphicsList[graphicsList.Count - 1] is GraphicsSelectionRectangle)
     {
      // Delete the unfinished selection rectangle.
      graphicsList.RemoveAt(graphicsList.Count - 1);
     }
     else
     {
      selectTool.CommitStateChange(this);
     }
    }
   }
   else if(Tool > ToolType.Pointer && (int)Tool < toolClass.Length)
   {
    // With any other tool, the last list entry is taken as the object being created and is
    // removed.
    if(graphicsList.Count > 0)
    {
     graphicsList.RemoveAt(graphicsList.Count - 1);
    }
   }
   // This goes through the Tool setter, so the toolbox is closed as well.
   Tool = ToolType.Pointer;
   ReleaseMouseCapture();
   Cursor = Definitions.defaultCursor;
  }

  internal void FinishTextEdit(GraphicsText obj)
  {
   if(inPlaceEdit.EditTextBox == null)
    return;
   obj.SelectedState = TSelected.isSelected;
   // Text that is empty after trimming deletes the object. An undo entry is added only when there
   // was original text, so an empty new text leaves no history.
   if(inPlaceEdit.EditTextBox.Text.Trim().Length == 0)
   {
    // No text typed in, so delete the object
    if(!string.IsNullOrEmpty(inPlaceEdit.OldText))
    {
     m_undoManager.AddCommandToHistory(new CommandDelete(this));
    }
    graphicsList.Remove(obj);
   }
   else
   {
    // Text has been typed in, so update the TextString property
    // Create the command to Add/Update the string
    if(!string.IsNullOrEmpty(inPlaceEdit.OldText))
    {
     // If we are editing an existing control, see if the text actually changed
     if(inPlaceEdit.EditTextBox.Text.Trim() != inPlaceEdit.OldText)
     {
      // If we are updating the current text, don't use AddCommand
      CommandChangeState commandUpdateText = new CommandChangeState(this);
      // The snapshot above is taken before the text changes and NewState after it, so the command
      // records the difference. Unchanged text adds nothing.
      obj.Text = inPlaceEdit.EditTextBox.Text.Trim();
      obj.UpdateRectangle();
      IncrementVersionNumber();
      // Store this modification.
      commandUpdateText.NewState(this);
      m_undoManager.AddCommandToHistory(commandUpdateText);
     }
    }
    else
    {
     // New text is recorded as a single-object command.
     obj.Text = inPlaceEdit.EditTextBox.Text.Trim();
     obj.UpdateRectangle();
     m_undoManager.AddCommandToHistory(new SingleObjectCommand(obj));
    }
   }
   // Remove the inPlaceEdit text control from this tools visual collection
   this.Children.Remove(inPlaceEdit.EditTextBox);
   // Clearing this drops the extra visual child counted by VisualChildrenCount.
   inPlaceEdit.EditTextBox = null;
   // Incase the inplace text control had focus, give focus back to the draw canvas control
   bool ret = this.Focus();
  }

  public void ModifyObject(TBasicObject objectToDelete, TBasicObject objectToAdd)
  {
   // The snapshot is taken before the swap so undo restores the old object. The new object is
   // appended, so it moves to the front of the drawing order.
   CommandChangeState commandModifyProperty = new CommandChangeState(this);
   // The replacement keeps the selection, so that the after state (selected objects) holds it for Redo.
   objectToAdd.SelectedState = objectToDelete.SelectedState;
   graphicsList.Remove(objectToDelete);
   graphicsList.Add(objectToAdd);
   IncrementVersionNumber();
   objectToAdd.RefreshDrawing();
   commandModifyProperty.NewState(this);
   m_undoManager.AddCommandToHistory(commandModifyProperty);
  }

  private void PerformDoubleClickOperation(MouseButtonEventArgs e)
  {
   Point p = e.GetPosition(this);
   // First see if this double click occurs inside any basic object.
   for(int i = graphicsList.Count - 1; i >= 0; --i)
   {
    // Step backwards since more recently added objects will be displayed in front of previously added objects.
    TBasicObject basicObject = graphicsList[i] as TBasicObject;
    if(basicObject != null)
    {
     // Invoke the update dialog.
     if(basicObject.Contains(p))
     {
      // Only the topmost object containing the point gets a dialog. Nothing changes when the
      // dialog returns no replacement.
      TBasicObject newBasicObject = null;
      basicObject.InvokeUpdateDialog(this, ref newBasicObject);
      if(newBasicObject != null)
      {
       ModifyObject(basicObject, newBasicObject);
      }
      break;
     }
    }
   }
  }

  public void AddCommandToHistory(CommandBase command)
  {
   m_undoManager.AddCommandToHistory(command);
  }

  private void ClearUndoRedoBuffers()
  {
   m_undoManager.ClearHistory();
  }

  private void DecideIfAnySelected()
  {
   // Count includes the base object, so these stay true on a diagram with no user objects.
   // CanAnalyze is always true.
   bool objExists = (Count > 0);
   bool selectionExists = SelectionCount > 0;
   CanSelectAll = objExists;
   CanUnselectAll = objExists;
   CanDelete = selectionExists;
   CanDeleteAll = objExists;
   CanEditPoints = HelperFunctions.CanEditPoints(this);
   CanDeletePoint = HelperFunctions.CanDeletePoint(this);
   CanMoveToFront = selectionExists;
   CanMoveToBack = selectionExists;
   CanSetProperties = HelperFunctions.CanApplyProperties(this);
   CanAnalyze = true;
  }

  #endregion
 }
}
