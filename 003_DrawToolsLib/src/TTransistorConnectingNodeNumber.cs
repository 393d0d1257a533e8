namespace DrawToolsLib
{
    /// <summary>
    /// The internal-model devices of a transistor that take its outer nodes: base, emitter and
    /// collector join the terminal devices Cbe, Cbc and Cce (device numbers 0, 1 and 2).
    /// </summary>
    public enum TTransistorConnectingNodeNumber
    {
        nB, nE, nC
    }
}
