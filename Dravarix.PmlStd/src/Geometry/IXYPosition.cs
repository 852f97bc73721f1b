/*
 * Two-coordinate position that can be compared for equality with others.
 */
using System;

namespace Dravarix.PmlStd.Geometry {
  public interface IXYPosition : IEquatable<IXYPosition> {
    double X { get; }
    double Y { get; }
  }
}
