using System.Windows;

namespace DrawToolsLib
{
    /// <summary>
    /// A device's outline in its normalized position (no rotation, scale 1) and the anchor
    /// offset at which a new device of that kind is created.
    /// </summary>
    public class TNormalizedOutlineStruct
    {
        public TDeviceOutline outline;
        public TStaticOutlinePoint createOffset;

        public TNormalizedOutlineStruct(TDeviceOutline _outline, TStaticOutlinePoint _createOffset)
        {
            outline = _outline;
            createOffset = _createOffset;
        }

        /// <summary>
        /// A deep copy: the outline is copied, so changing the copy leaves the source alone.
        /// </summary>
        public TNormalizedOutlineStruct(TNormalizedOutlineStruct s)
        {
            outline = new TDeviceOutline(s.outline);
            createOffset = s.createOffset;
        }

        public Point NormalizedAnchor { get { return createOffset.ConvertToPoint; } }

        public Point NormalizedNodePoint(int i)
        {
            return outline.nodeArray[i].ConvertToPoint;
        }
    }
}
