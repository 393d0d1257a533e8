using System;

namespace DrawToolsLib
{
  /// <summary>
  /// A fixed block of seven integers.
  /// </summary>
  internal class NodeArray
  {
    public int[] Values;

    public NodeArray()
    {
      // Always holds seven slots whatever the source.
      this.Values = new int[7];
    }
    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="_other"></param>
    public NodeArray( NodeArray _other )
    {
      this.Values = new int[7];
      // Copies the source's length, so a source holding more than seven values throws
      // ArgumentException.
      Array.Copy( _other.Values, this.Values, _other.Values.Length );
    }
  }
}
