namespace Dravarix.PmlStd.Geometry {
  public interface IDirection {
    double X { get; }
    double Y { get; }
    double Z { get; }

    // Angle between this direction and another direction.
    double Angle(IDirection other);

    // The value of the dot product of this direction and another.
    double Dot(IDirection other);

    /// <summary>
    /// Angle from this direction to toDirection measured about aboutAxis.
    /// </summary>
    double OrientedAngle(IDirection toDirection, IDirection aboutAxis);
    IDirection Opposite();

    IDirection Orthogonal(IDirection other);

    /// <summary>
    /// Tolerance defaults to 0.5.
    /// </summary>
    bool IsOrthogonalTo(IDirection other, double tolerance = 0.5);

    /// <summary>
    /// The Pml variants are separate from IsSame and IsAlmostSame.
    /// </summary>
    bool IsSamePml(IDirection other);
    bool IsOppositePml(IDirection other);
    bool IsSameOrOppositePml(IDirection other);
    bool IsAlmostSame(IDirection other, double tolerance = 0.5);
    bool IsAlmostOpposite(IDirection other, double tolerance = 0.5);
    bool IsAlmostSameOrOpposite(IDirection other, double tolerance = 0.5);

    /// <summary>
    /// IsSame takes no tolerance, unlike IsAlmostSame.
    /// </summary>
    bool IsSame(IDirection other);
    bool IsSameOrOpposite(IDirection other);

    string ToString();
  }
}
