using System;
using System.Collections.Generic;
using System.IO;

using System.Windows;
using System.Windows.Controls;

using Utilities;

namespace DrawToolsLib
{
  /// <summary>
  /// This class represents the relationship between a drawing canvas and its
  /// containing items.
  /// </summary>
  public class TTabSupport
  {
    public TTabSupport()
    {
    }

    /// <summary>
    /// Create a new drawing canvas tool window.
    /// </summary>
    /// <param name="_drawingCanvasSource"></param>
    /// <param name="_dc"></param>
    /// <param name="_filename"></param>
    /// <param name="_headerText"></param>
    /// <returns></returns>
    public static DrawingCanvas Tab_MakeNewTab(DrawingCanvas.TDrawingCanvasSource _drawingCanvasSource, DrawingCanvas _dc, string _filename, string _headerText)
    {
      Utilities.CTTabItem newTab;

      switch( _drawingCanvasSource )
      {
        case DrawingCanvas.TDrawingCanvasSource.file:
          {
            if( _dc != null )
            {
              // Creating the tab selects it, so the selected-tab properties below refer to the new
              // tab.
              globals.MainWindow_MakeTabFromDrawingCanvas( null, _drawingCanvasSource );
              newTab = Tab_SelectedTabItem;
              // Tab_SetFilename updates the title through the selected tab, so it depends on the
              // new tab already being selected.
              Tab_SetFilename( newTab, _filename );
              DrawingCanvas newDC = Tab_SelectedDrawingCanvas;
              // The existing canvas's objects are deep-copied with CopyOf, so the new tab shares
              // no objects with _dc.
              newDC.Clear();
              foreach( TBasicObject obj in _dc.GraphicsList )
              {
                TBasicObject copy = obj.CopyOf();
                newDC.GraphicsList.Add( copy );
              }
              return newDC;
            }
            DrawingCanvas dc2 = globals.MainWindow_MakeTabFromDrawingCanvas( null, _drawingCanvasSource );
            newTab = Tab_SelectedTabItem;
            Tab_SetFilename( newTab, _filename );
            DrawingCanvas newDC2 = Tab_SelectedDrawingCanvas;
            return newDC2;
          }
        case DrawingCanvas.TDrawingCanvasSource.analyzer:
        case DrawingCanvas.TDrawingCanvasSource.ic:
          {
            DrawingCanvas dc3 = globals.MainWindow_MakeTabFromDrawingCanvas( null, _drawingCanvasSource );
            newTab = Tab_SelectedTabItem;
            // Analyzer and IC tabs have no file name; they are identified by their header text,
            // which the window title shows too.
            Tab_UpdateTitleAndTabItemHeaderText( null, _headerText );
            DrawingCanvas newDC3 = Tab_SelectedDrawingCanvas;
            return newDC3;
          }
        default:
          break;
      }
      // Any other source creates no tab and gives null.
      return null;
    }
    /// <summary>
    /// This is the tabItem selected by the mainWindowTabControl
    /// </summary>
    public static Utilities.CTTabItem Tab_SelectedTabItem
    {
      get
      {
        Utilities.CTTabItem tabItem = globals.mainWindowTabControl.SelectedItem as Utilities.CTTabItem;
        return tabItem;
      }
    }
    public static ScrollViewer Tab_SelectedScrollViewer
    {
      get
      {
        Utilities.CTTabItem tabItem = globals.mainWindowTabControl.SelectedItem as Utilities.CTTabItem;
        if( tabItem == null ) return null;
        ScrollViewer scrollViewer = tabItem.Content as ScrollViewer;
        return scrollViewer;
      }
    }
    /// <summary>
    /// This is the fileName of the selected tab. 
    /// </summary>
    public static string Tab_SelectedFileName
    {
      get
      {
        DrawingCanvas dc = Tab_SelectedDrawingCanvas;
        if( dc == null ) return null;
        return dc.fileName;
      }
    }
    public static string Tab_SelectedHeaderText
    {
      get
      {
        Utilities.CTTabItem tabItem = Tab_SelectedTabItem;
        if( tabItem == null ) return null;
        return tabItem.HeaderText;
      }
    }
    /// <summary>
    /// This is the DrawingCanvas kept in the selected tab's content.
    /// </summary>
    public static DrawingCanvas Tab_SelectedDrawingCanvas
    {
      get
      {
        Utilities.CTTabItem tabItem = globals.mainWindowTabControl.SelectedItem as Utilities.CTTabItem;
        if( tabItem == null ) return null;
        DrawingCanvas dc = Tab_GetDrawingCanvas( tabItem );
        return dc;
      }
    }
    /// <summary>
    /// This is the root canvas of the drawing canvas in the selected canvas.
    /// </summary>
    public static TBaseObject Tab_SelectedBaseObject
    {
      get
      {
        DrawingCanvas dc = Tab_SelectedDrawingCanvas;
        if( dc == null ) return null;
        return dc.BaseObject;
      }
    }
    /// <summary>
    /// This is the DrawingCanvas stored in the target tab item. 
    /// </summary>
    /// <param name="_tabItem"></param>
    /// <returns></returns>
    public static DrawingCanvas Tab_GetDrawingCanvas( Utilities.CTTabItem _tabItem )
    {
      if( _tabItem == null ) return null;
      // The casts fix the tab layout as ScrollViewer, then Grid, with the canvas as the Grid's
      // first child; any other layout throws InvalidCastException.
      ScrollViewer scrollViewer = (ScrollViewer)_tabItem.Content;
      Grid grid = (Grid)scrollViewer.Content;
      DrawingCanvas dc = (DrawingCanvas)grid.Children[0];
      return dc;
    }
    /// <summary>
    /// Change the file name of the target tab. 
    /// </summary>
    /// <param name="_tabItem"></param>
    /// <param name="_filename"></param>
    public static void Tab_SetFilename( Utilities.CTTabItem _tabItem, string _filename )
    {
      DrawingCanvas dc = Tab_GetDrawingCanvas( _tabItem );
      dc.fileName = _filename;
      Tab_UpdateTitleAndTabItemHeaderText( _filename, null );
    }
    public static string Tab_FileName( Utilities.CTTabItem _tabItem )
    {
      if( _tabItem != null )
      {
        DrawingCanvas dc = Tab_GetDrawingCanvas( _tabItem );
        if( dc != null )
          return dc.fileName;
      }
      return null;
    }
    public static string Tab_HeaderText( Utilities.CTTabItem _tabItem )
    {
      if( _tabItem != null )
        return _tabItem.HeaderText;
      return null;
    }
    /// <summary>
    /// Get the header text of the corresponding drawing canvas. 
    /// </summary>
    /// <param name="_dc"></param>
    /// <returns></returns>
    public static string Tab_HeaderText( DrawingCanvas _dc )
    {
      Utilities.CTTabItem tabItem = Tab_FindTabItemForDrawingCanvas( _dc );
      return tabItem == null ? null : tabItem.HeaderText;
    }
    /// <summary>
    /// Is this fileName some default generic filename?
    /// </summary>
    /// <param name="_path"></param>
    /// <returns></returns>
    public static bool Tab_IsDefaultFilename( string _path )
    {
      string file = Path.GetFileNameWithoutExtension( _path );
      // see if the filename has the default name
      if( Utilities.ctstr.strIndex( file, Definitions.defaultFileNamePrefix ) != 0 )
        return false;       // no it doesn't.
      // check that the suffix is an integer
      int i = Utilities.ctstr.strLength( Definitions.defaultFileNamePrefix );
      string suffix = Utilities.ctstr.strSubString( file, i );
      int value;
      if( Utilities.ctstr.strToInt( suffix, out value ) != true )
        return false;
      return true;
    }
    /// <summary>
    /// Search the tabs for the specified filename and return the drawingcanvas that holds it.
    /// </summary>
    /// <param name="_fileName"></param>
    /// <returns></returns>
    public static DrawingCanvas Tab_FindDrawingCanvasForFilename( string _fileName )
    {
      Utilities.CTTabItem tabItem = Tab_FindTabItemForFilename( _fileName );
      if( tabItem == null ) return null;
      DrawingCanvas dc = Tab_GetDrawingCanvas( tabItem );
      return dc;
    }
    public static DrawingCanvas Tab_FindDrawingCanvasForHeaderText( string _headerText )
    {
      Utilities.CTTabItem tabItem = Tab_FindTabItemForHeaderText( _headerText );
      if( tabItem == null ) return null;
      DrawingCanvas dc = Tab_GetDrawingCanvas( tabItem );
      return dc;
    }
    /// <summary>
    /// Look for the tab item that holds the drawing canvas with target filename.
    /// </summary>
    /// <param name="_fileName"></param>
    /// <returns></returns>
    public static Utilities.CTTabItem Tab_FindTabItemForFilename( string _fileName )
    {
      foreach( object o in globals.mainWindowTabControl.Items )
      {
        Utilities.CTTabItem tabItem = o as Utilities.CTTabItem;
        if( tabItem != null )
        {
          // File names are compared without case on Windows and with case elsewhere, to match how
          // each file system treats names.
          switch( ctOS.platformEnum )
          {
          case ctOS.TPlatformEnum.Windows:
            {
              string tFilename = Tab_FileName( tabItem );
              // Tabs without a file name give null here, so comparing against a null _fileName
              // depends on how strCompare handles null.
              int i = ctstr.strCompare( _fileName, tFilename, true );    // ignore case!
              if( i == 0 ) return tabItem;
            }
            break;
          default:
            {
              string tFilename = Tab_FileName( tabItem );
              int i = ctstr.strCompare( _fileName, tFilename, false );    // do not ignore case!
              if( i == 0 ) return tabItem;
            }
            break;
          }
        }
      }
      return null;
    }
    /// <summary>
    /// Look for the tab item with the target header text.
    /// </summary>
    /// <param name="_headerText"></param>
    /// <returns></returns>
    public static Utilities.CTTabItem Tab_FindTabItemForHeaderText( string _headerText )
    {
      foreach( object o in globals.mainWindowTabControl.Items )
      {
        Utilities.CTTabItem tabItem = o as Utilities.CTTabItem;
        if( tabItem != null )
        {
          switch( ctOS.platformEnum )
          {
          case ctOS.TPlatformEnum.Windows:
            {
              string tHeadertext = Tab_HeaderText( tabItem );
              int i = ctstr.strCompare( _headerText, tHeadertext, true );    // ignore case!
              if( i == 0 ) return tabItem;
            }
            break;
          default:
            {
              string tHeadertext = Tab_HeaderText( tabItem );
              int i = ctstr.strCompare( _headerText, tHeadertext, false );    // do not ignore case!
              if( i == 0 ) return tabItem;
            }
            break;
          }
        }
      }
      return null;
    }
    /// <summary>
    /// Look for the tab item which holds the target drawing canvas.
    /// </summary>
    /// <param name="_dc"></param>
    /// <returns></returns>
    public static Utilities.CTTabItem Tab_FindTabItemForDrawingCanvas( DrawingCanvas _dc )
    {
      foreach( object o in globals.mainWindowTabControl.Items )
      {
        Utilities.CTTabItem tabItem = o as Utilities.CTTabItem;
        if( tabItem != null )
        {
          DrawingCanvas dc = Tab_GetDrawingCanvas( tabItem );
          // Matches on identity, not equality, so only the exact canvas instance is found.
          if( Object.ReferenceEquals( _dc, dc ) )
            return tabItem;
        }
      }
      return null;
    }
    /// <summary>
    /// Set the selection to the target tab item.
    /// </summary>
    /// <param name="tabItem"></param>
    public static void Tab_SetSelected( Utilities.CTTabItem tabItem )
    {
      globals.mainWindowTabControl.SelectedItem = tabItem;
      // Selecting a tab refreshes the window title and header from that tab's own file name and
      // header text.
      Tab_UpdateTitleAndTabItemHeaderText( Tab_FileName( tabItem ), Tab_HeaderText( tabItem ) );
    }
    /// <summary>
    /// Search the tabs for the specified filename and make the tab item that contains it the selected item.
    /// </summary>
    /// <param name="_fname"></param>
    public static void Tab_SetSelected( string _fname )
    {
      Utilities.CTTabItem tabItem = Tab_FindTabItemForFilename( _fname );
      if( tabItem != null )
        Tab_SetSelected( tabItem );
    }
    public static void Tab_SetSelected( DrawingCanvas _dc )
    {
      Utilities.CTTabItem tabItem = Tab_FindTabItemForDrawingCanvas( _dc );
      if( tabItem != null )
        Tab_SetSelected( tabItem );
    }
    public static void Tab_Refresh()
    {
      globals.mainWindowTabControl.Items.Refresh();
    }
    public static void Tab_RemoveTab( Utilities.CTTabItem _tabItem )
    {
      globals.mainWindowTabControl.Items.Remove( _tabItem );
    }
    public static void Tab_RemoveTab( int removeIndex )
    {
      globals.mainWindowTabControl.Items.RemoveAt( removeIndex );
    }
    
    /// <summary>
    /// If loading fails, no tab is made and the exception is not passed on.
    /// </summary>
    private void MakeNewTab( string filename )
    {
      DrawingCanvas newDrawing = new DrawingCanvas();
      try
      {
        newDrawing.Load( filename );
      }
      catch( DrawingCanvasException )
      {
        return;
      }
      newDrawing.fileName = filename;
      // add this new tab to the List of Tabs
      globals.MainWindow_MakeTabFromDrawingCanvas( newDrawing, DrawingCanvas.TDrawingCanvasSource.file );
    }
    /// <summary>
    /// This updates the title bar of the main window with the filename of the
    /// current selected tab item. 
    /// </summary>
    public static void Tab_UpdateTitleAndTabItemHeaderText( string _filename, string _headerText )
    {
      // Always acts on the selected tab, whichever tab the file name or header text came from.
      Utilities.CTTabItem tabItem = Tab_SelectedTabItem;
      DrawingCanvas dc = Tab_SelectedDrawingCanvas;

      // set the title
      string title = globals.mainWindowAppTitle + " - ";
      // The title uses the file name if there is one, otherwise the header text, otherwise the
      // untitled text.
      if( String.IsNullOrEmpty( _filename ) )
      {
        if( _headerText != null )
          title += _headerText;
        else
          title += globals.mainWindowUntitled;
      }
      else
      {
        title += Path.GetFileName( _filename );
      }
      // set the tabitem header text
      string tabHeader = _filename != null ? Path.GetFileNameWithoutExtension( _filename ) : _headerText;
      // is the drawingcanvas dirty
      if( dc != null && dc.IsDirty )
      {
        int len = Utilities.ctstr.strLength( title );
        // The check guards against a title that already ends in '*', so the mark is added only
        // once; the title always has at least " - " in it, so len - 1 is valid.
        if( len >= 0 )
        {
          if( title[len - 1] != '*' )
          {
            title += "*";
            tabHeader += "*";
          }
        }
      }
      globals.mainWindow.Title = title;
      if( tabItem != null )
      {
        tabItem.HeaderText = tabHeader;
        // The tooltip holds the full path while the header holds only the name without extension.
        tabItem.HeaderToolTip = _filename;
      }
    }
  }
}
