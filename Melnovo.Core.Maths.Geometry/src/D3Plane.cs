namespace Melnovo.Core.Maths.Geometry
{
    /// <summary>
    /// An unbounded plane in 3D space, as D3Transform transforms it.
    /// </summary>
    public abstract class D3Plane
    {
    }
}
