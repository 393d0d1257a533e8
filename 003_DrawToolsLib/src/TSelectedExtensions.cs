/*
 * Adds Opposite, turning isSelected into notSelected and any other value into isSelected.
 */
using System.Windows;
using Utilities;

namespace DrawToolsLib
{
    public static class TSelectedExtensions
    {
        public static TSelected Opposite(this TSelected _sel)
        {
            return (_sel == TSelected.isSelected ? TSelected.notSelected : TSelected.isSelected);
        }
    }
}  //End namespace
