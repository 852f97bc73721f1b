namespace Melnovo.Core.Maths.Geometry
{
    /// <summary>
    /// An axis-aligned box in 3D space, as D3FiniteLine and D3Transform return it.
    /// </summary>
    public abstract class D3Limits
    {
    }
}
