/*
 * A plain holder of drawing-tool state: the active TDrawTool and canvas, background colour, grid
 * sizes, angle tolerance, cursor resource id, name and title, plus the current operation's kind,
 * area and starting screen point. The empty constructor leaves every field at its default.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Resources;

namespace DrawToolsLib
{
    public class TDrawToolState
    {
        public enum TOperationType
        {
            noObjectChange,
            singleObjectChange,
            multipleObjectChange,
            selectionArea,
            singlePointSelectionArea
        }

        // variables
        public TDrawTool DrawTool;
        public DrawingCanvas DC;
        public System.Windows.Media.Color BgColor;
        public int XGridSize;
        public int YGridSize;
        public double angleTolerance;
        public int cursorResourceId;
        public string Name;
        public string Title;

        public bool objectHasChangedInPlace;

        /// <summary>
        /// Private and never assigned in this class, so they stay null here.
        /// </summary>
        private TBasicObjects savedObjects;
        private TBaseObject savedBaseObject;
        public TOperationType operationType;
        public Rect operationArea;
        public Point startScreenCoordPointForMultipleObjectMove;

        public TDrawToolState()
        {
        }
    }
}
