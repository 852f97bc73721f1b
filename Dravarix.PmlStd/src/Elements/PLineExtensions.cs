using Dravarix.PmlStd.Elements.Design;
using Dravarix.PmlStd.Elements.Helper;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements
{
    #region using_directives

    #endregion

    /// <summary>
    /// Extensions for a section's PLINE.
    /// </summary>
    /// <remarks>Typically, each section has a NA PLINE that adheres to the section's origin.</remarks>
    public static class PLineExtensions
    {
        /// <summary>
        /// Helpers for a section's PLINEs.
        /// </summary>
        public static IBoundedLine ToBoundedLine(this IPLine pLine)
        {
            return new BoundedLine(pLine.Start, pLine.End);
        }

        public static IUnboundedLine ToUnboundedLine(this IPLine pLine)
        {
            // The line runs along the PLINE's Y axis, which these helpers treat as its length
            // direction.
            return new UnboundedLine(pLine.Start, pLine.Orientation.Y);
        }
    }
}
