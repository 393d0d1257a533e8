using A;

namespace DrawToolsLib
{
    public class GlobalObjectInfo
    {
        /// <summary>
        /// One row of the part table: the single-letter code, display name, and whether the part
        /// can carry a meter or take part in the circuit graph.
        /// </summary>
        private class TObjectInfo
        {
            public TObjectTypeEnum objectType;

            public char objectChar;

            public string objectString;

            public bool canBeMetered;

            public bool canBeInCircuitGraph;

            public TObjectInfo(TObjectTypeEnum objectType, char objectChar, string objectString, bool canBeMetered, bool canBeInCircuitGraph)
            {
                this.objectType = objectType;
                this.objectChar = objectChar;
                this.objectString = objectString;
                this.canBeMetered = canBeMetered;
                this.canBeInCircuitGraph = canBeInCircuitGraph;
            }
        }

        /// <summary>
        /// Rows are looked up by casting the enum to int, so row order must match TObjectTypeEnum
        /// declaration order exactly; adding an enum member means inserting a row at the same
        /// position, or every later lookup returns the wrong part.
        /// </summary>
        private static GlobalObjectInfo.TObjectInfo[] objectInfoTable = new GlobalObjectInfo.TObjectInfo[]
        {
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.nilObject, ' ', FD.B(3504), false, false),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.baseObject, 'B', FD.B(837), false, false),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.lineObject, 'L', FD.B(2227), false, false),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.rectangleObject, 'R', FD.B(93), false, false),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.ellipseObject, 'E', FD.B(2266), false, false),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.adornmentObject, 'A', FD.B(3511), false, false),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.intAdornObject, 'I', FD.B(3530), false, false),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.realAdornObject, 'R', FD.B(3555), false, false),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.nodeObject, 'N', FD.B(2799), false, false),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.nodesObject, 'N', FD.B(3582), false, false),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.resistorObject, 'R', FD.B(3593), true, true),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.wireObject, 'W', FD.B(3610), false, true),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.connectorObject, 'C', FD.B(3619), false, true),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.sourceObject, 'S', FD.B(3638), false, true),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.batteryObject, 'B', FD.B(3651), false, false),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.capacitorObject, 'C', FD.B(781), true, false),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.inductorObject, 'L', FD.B(3666), true, false),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.valueSliderObject, 'S', FD.B(3683), false, false),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.goalSeekerObject, 'G', FD.B(3708), false, false),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.meterObject, 'M', FD.B(846), false, false),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.analyzerObject, 'A', FD.B(3731), false, false),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.transistorObject, 'Q', FD.B(3748), false, false),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.groundObject, 'G', FD.B(3769), false, false),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.diodeObject, 'D', FD.B(1928), false, false),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.audioObject, 'A', FD.B(3782), false, false),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.terminalObject, 'T', FD.B(179), true, false),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.terminalToTerminalObject, 'T', FD.B(3793), true, false),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.miscellaneousObject, 'M', FD.B(3834), false, false),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.switchObject, 'S', FD.B(3861), false, false),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.customSymbolObject, 'X', FD.B(3874), false, false),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.gateObject, 'G', FD.B(3901), false, false),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.digitalSourceObject, 'S', FD.B(3910), false, false),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.digitalDisplayObject, 'D', FD.B(2069), false, false),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.flipFlopObject, 'F', FD.B(392), false, false),
            new GlobalObjectInfo.TObjectInfo(TObjectTypeEnum.icObject, 'I', FD.B(3939), false, false)
        };

        /// <summary>
        /// Letters are not unique, so the char cannot be mapped back to a type; 'R' serves
        /// rectangles, real adornments and resistors alike.
        /// </summary>
        public static char ObjectChar(TObjectTypeEnum ote)
        {
            return GlobalObjectInfo.objectInfoTable[(int)ote].objectChar;
        }

        /// <summary>
        /// An enum value outside the table's range throws IndexOutOfRangeException rather than
        /// returning a default.
        /// </summary>
        public static string ObjectString(TObjectTypeEnum ote)
        {
            return GlobalObjectInfo.objectInfoTable[(int)ote].objectString;
        }

        /// <summary>
        /// Only resistors, capacitors, inductors, terminals and terminal-to-terminal parts return
        /// true here.
        /// </summary>
        public static bool CanBeMetered(TObjectTypeEnum ote)
        {
            return GlobalObjectInfo.objectInfoTable[(int)ote].canBeMetered;
        }

        /// <summary>
        /// Only resistors, wires, connectors and sources return true here.
        /// </summary>
        public static bool CanBeInCircuitGraph(TObjectTypeEnum ote)
        {
            return GlobalObjectInfo.objectInfoTable[(int)ote].canBeInCircuitGraph;
        }
    }
}
