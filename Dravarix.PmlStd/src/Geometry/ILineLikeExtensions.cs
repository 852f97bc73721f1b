using Dravarix.PmlStd.Geometry;
using System;

namespace Dravarix.PmlStd.Geometry
{
    /// <summary>
    /// A way to clean up long lists of extension methods on <see cref="ILineLike"/> into a single
    /// <c>.ToPdms()</c> extension.
    /// </summary>
    public static class ILineLikeExtensions
    {
        public static Melnovo.Core.Geometry.Line ToPdms(this ILineLike linelike)
        {
            // Bounded is tested first; a type implementing both interfaces is treated as bounded.
            var bounded = linelike as IBoundedLine;
            if (bounded != null)
            {
                return bounded.ToPdms();
            }
            var unbounded = linelike as IUnboundedLine;
            if (unbounded != null)
            {
                return unbounded.ToPdms();
            }
            // Any other ILineLike implementation fails here.
            throw new Exception("Could not find a proper method to obtain a PdmsLine");
        }
    }
}
