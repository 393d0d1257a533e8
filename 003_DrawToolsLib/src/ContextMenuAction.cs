namespace DrawToolsLib
{
    /// <summary>
    /// The actions of the canvas context menu (DrawingCanvasVisual): A select all, B unselect all,
    /// C delete, D delete all, E edit points, F delete point, G move to front, H move to back,
    /// I undo, J redo.
    /// </summary>
    public enum ContextMenuAction
    {
        A, B, C, D, E, F, G, H, I, J
    }
}
