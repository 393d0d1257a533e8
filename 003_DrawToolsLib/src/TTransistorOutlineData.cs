using A;

namespace DrawToolsLib
{
    /// <summary>
    /// One drawable transistor outline: its rotation, device type, the three node positions, and
    /// the image text.
    /// </summary>
    public struct TTransistorOutlineData
    {
        /// <summary>
        /// Entries of the same type are kept next to each other, since FirstOutlineIndexForType
        /// returns the first match and callers step from there. Each type has four variants: two at
        /// 0° and two at 180°.
        /// </summary>
        public static readonly TTransistorOutlineData[] transistorOutlineData = new TTransistorOutlineData[]
        {
            new TTransistorOutlineData(0.0, TTransistor.TTransistorType.pnp, 1, 3, 2, FD.B(4079)),
            new TTransistorOutlineData(0.0, TTransistor.TTransistorType.pnp, 1, 2, 3, FD.B(4124)),
            new TTransistorOutlineData(180.0, TTransistor.TTransistorType.pnp, 1, 3, 2, FD.B(4169)),
            new TTransistorOutlineData(180.0, TTransistor.TTransistorType.pnp, 1, 2, 3, FD.B(4214)),
            new TTransistorOutlineData(0.0, TTransistor.TTransistorType.npn, 1, 3, 2, FD.B(4259)),
            new TTransistorOutlineData(0.0, TTransistor.TTransistorType.npn, 1, 2, 3, FD.B(4304)),
            new TTransistorOutlineData(180.0, TTransistor.TTransistorType.npn, 1, 3, 2, FD.B(4349)),
            new TTransistorOutlineData(180.0, TTransistor.TTransistorType.npn, 1, 2, 3, FD.B(4394)),
            new TTransistorOutlineData(0.0, TTransistor.TTransistorType.NChannelFET, 1, 2, 3, FD.B(4439)),
            new TTransistorOutlineData(0.0, TTransistor.TTransistorType.NChannelFET, 1, 2, 3, FD.B(4474)),
            new TTransistorOutlineData(180.0, TTransistor.TTransistorType.NChannelFET, 1, 2, 3, FD.B(4509)),
            new TTransistorOutlineData(180.0, TTransistor.TTransistorType.NChannelFET, 1, 2, 3, FD.B(4544)),
            new TTransistorOutlineData(0.0, TTransistor.TTransistorType.PChannelFET, 1, 2, 3, FD.B(4579)),
            new TTransistorOutlineData(0.0, TTransistor.TTransistorType.PChannelFET, 1, 2, 3, FD.B(4614)),
            new TTransistorOutlineData(180.0, TTransistor.TTransistorType.PChannelFET, 1, 2, 3, FD.B(4649)),
            new TTransistorOutlineData(180.0, TTransistor.TTransistorType.PChannelFET, 1, 2, 3, FD.B(4684)),
            new TTransistorOutlineData(0.0, TTransistor.TTransistorType.NChannelDepletionModeMOSFET, 1, 2, 3, FD.B(4719)),
            new TTransistorOutlineData(0.0, TTransistor.TTransistorType.NChannelDepletionModeMOSFET, 1, 2, 3, FD.B(4774)),
            new TTransistorOutlineData(180.0, TTransistor.TTransistorType.NChannelDepletionModeMOSFET, 1, 2, 3, FD.B(4829)),
            new TTransistorOutlineData(180.0, TTransistor.TTransistorType.NChannelDepletionModeMOSFET, 1, 2, 3, FD.B(4884)),
            new TTransistorOutlineData(0.0, TTransistor.TTransistorType.PChannelDepletionModeMOSFET, 1, 2, 3, FD.B(4939)),
            new TTransistorOutlineData(0.0, TTransistor.TTransistorType.PChannelDepletionModeMOSFET, 1, 2, 3, FD.B(4994)),
            new TTransistorOutlineData(180.0, TTransistor.TTransistorType.PChannelDepletionModeMOSFET, 1, 2, 3, FD.B(5049)),
            new TTransistorOutlineData(180.0, TTransistor.TTransistorType.PChannelDepletionModeMOSFET, 1, 2, 3, FD.B(5104)),
            new TTransistorOutlineData(0.0, TTransistor.TTransistorType.NChannelEnhancementModeMOSFET, 1, 2, 3, FD.B(5159)),
            new TTransistorOutlineData(0.0, TTransistor.TTransistorType.NChannelEnhancementModeMOSFET, 1, 2, 3, FD.B(5222)),
            new TTransistorOutlineData(180.0, TTransistor.TTransistorType.NChannelEnhancementModeMOSFET, 1, 2, 3, FD.B(5285)),
            new TTransistorOutlineData(180.0, TTransistor.TTransistorType.NChannelEnhancementModeMOSFET, 1, 2, 3, FD.B(5348)),
            new TTransistorOutlineData(0.0, TTransistor.TTransistorType.PChannelEnhancementModeMOSFET, 1, 2, 3, FD.B(5411)),
            new TTransistorOutlineData(0.0, TTransistor.TTransistorType.PChannelEnhancementModeMOSFET, 1, 2, 3, FD.B(5474)),
            new TTransistorOutlineData(180.0, TTransistor.TTransistorType.PChannelEnhancementModeMOSFET, 1, 2, 3, FD.B(5537)),
            new TTransistorOutlineData(180.0, TTransistor.TTransistorType.PChannelEnhancementModeMOSFET, 1, 2, 3, FD.B(5600))
        };

        public double rotation;

        public TTransistor.TTransistorType tType;

        public int[] nodeIndex;

        public string imageStr;

        private static readonly int firstOutlineIndex = 0;

        /// <summary>
        /// This is set from transistorOutlineData, which must come first in the file so that static
        /// initialisation sees the array.
        /// </summary>
        private static readonly int lastOutlineIndex = TTransistorOutlineData.transistorOutlineData.Length - 1;

        public TTransistorOutlineData(double _rotation, TTransistor.TTransistorType _tType, int _nodeIndex1, int _nodeIndex2, int _nodeIndex3, string _imageStr)
        {
            this.rotation = _rotation;
            this.tType = _tType;
            // Node indices are given 1-based in the table and stored 0-based; every outline has
            // three nodes, so the numbers run 1..3.
            this.nodeIndex = new int[]
            {
                _nodeIndex1 - 1,
                _nodeIndex2 - 1,
                _nodeIndex3 - 1
            };
            this.imageStr = _imageStr;
        }

        /// <summary>
        /// If no outline has this type, returns index 0 (a pnp outline) rather than failing.
        /// </summary>
        public static int FirstOutlineIndexForType(TTransistor.TTransistorType _transistorType)
        {
            for (int i = TTransistorOutlineData.firstOutlineIndex; i <= TTransistorOutlineData.lastOutlineIndex; i++)
            {
                if (TTransistorOutlineData.transistorOutlineData[i].tType == _transistorType)
                {
                    return i;
                }
            }
            return TTransistorOutlineData.firstOutlineIndex;
        }
    }
}
