/*
 * Holds no state; it has only an empty parameterless constructor.
 */
using System.Windows;
using System.Windows.Resources;
using Utilities;

namespace DrawToolsLib
{
    public class TDrawTool
    {
        public TDrawTool() { }
    }
}
