/*
 * Wraps a list of WPF Matrix3D values behind the generic and non-generic enumeration and
 * ICollection interfaces. Count, enumeration, CopyTo and SyncRoot are all passed through to that
 * list, and IsSynchronized reports false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Media.Media3D;

public sealed partial class Matrix3DStack : IEnumerable<Matrix3D>, IEnumerable, ICollection
{
  public Matrix3DStack() => _matrices = new List<Matrix3D>();

  /// <returns>The number of elements contained in the <see cref="Matrix3DStack" />.</returns>
  public int Count => _matrices.Count;

  private readonly List<Matrix3D> _matrices;

  public IEnumerator<Matrix3D> GetEnumerator() => _matrices.GetEnumerator();

  IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

  void ICollection.CopyTo(Array array, int index) => ((ICollection)_matrices).CopyTo(array, index);

  bool ICollection.IsSynchronized => false;

  object ICollection.SyncRoot => ((ICollection)_matrices).SyncRoot;
}
