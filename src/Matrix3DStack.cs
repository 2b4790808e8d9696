using System.Collections;
using System.Collections.Generic;
using System.Windows.Media.Media3D;

public sealed partial class Matrix3DStack : IEnumerable<Matrix3D>, IEnumerable, ICollection
{
  /// <summary>
  /// The stack starts empty; Count is 0 until a matrix is added.
  /// </summary>
  public Matrix3DStack() => _matrices = new List<Matrix3D>();

  /// <returns>The number of elements contained in the <see cref="Matrix3DStack" />.</returns>
  public int Count => _matrices.Count;
}
