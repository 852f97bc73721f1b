namespace Dravarix.PmlStd.Utils
{
    /// <summary>
    /// Simplest implementation of <see cref="IDynamicDouble"/> that just wraps a plain <c>double</c>.
    /// </summary>
    public class DynamicDouble : IDynamicDouble
    {
        /// <summary>
        /// Mutable, so a holder of this instance sees later assignments.
        /// </summary>
        public double Value { get; set; }

        public DynamicDouble(double value)
        {
            Value = value;
        }
    }
}
