using System;

namespace DrawToolsLib
{
  /// <summary>
  /// A fixed block of seven integers.
  /// </summary>
  internal class TIntBlock
  {
    public int[] values;

    public TIntBlock()
    {
      // Always holds seven slots whatever the source.
      this.values = new int[7];
    }
    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="_other"></param>
    public TIntBlock( TIntBlock _other )
    {
      this.values = new int[7];
      // Copies the source's length, so a source holding more than seven values throws
      // ArgumentException.
      Array.Copy( _other.values, this.values, _other.values.Length );
    }
  }
}
