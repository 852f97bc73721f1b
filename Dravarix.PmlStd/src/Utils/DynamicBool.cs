namespace Dravarix.PmlStd.Utils
{
    /// <summary>
    /// Simplest implementation of <see cref="IDynamicBool"/> that just wraps a plain <c>bool</c>.
    /// </summary>
    public class DynamicBool : IDynamicBool
    {
        /// <summary>
        /// Mutable, so a holder of this instance sees later assignments.
        /// </summary>
        public bool Value { get; set; }

        public DynamicBool(bool value)
        {
            Value = value;
        }
    }
}
