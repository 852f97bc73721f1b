using System;
using Dravarix.PmlStd.Elements.Design;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Helper
{
    public static class FittingLikeExtensions
    {
        /// <summary>Sets position of the fitting. Either to the start or end of the positioning line.</summary>
        public static void SetPosition(this IFittingLike fitting, ConnectionSide side)
        {
            // Main, Alpha and Beta map to the start of the positioning line; Branch and Delta map
            // to its end. The flag test means that any matching bit counts, so a combined value
            // with a start bit is handled as start.
            if (((int)side & (int)(ConnectionSide.Main | ConnectionSide.Alpha | ConnectionSide.Beta)) > 0)
            {
                fitting.Position = fitting.PositioningLine.Start;
            }
            else if (((int)side & (int)(ConnectionSide.Branch | ConnectionSide.Delta)) > 0)
            {
                fitting.Position = fitting.PositioningLine.End;
            }
            else
            {
                // Sides outside both groups leave the fitting unchanged and only write a warning.
                Console.WriteLine("Warning: Connection side {0} is not supported for fitting positioning.", side.ToString());
            }
        }

        /// <summary>Sets the orientation of the fitting.</summary>
        /// <param name="inverted">True for negative X-axis normalized to fitting positioning line direction.</param>
        public static void SetOrientation(this IFittingLike fitting, bool inverted)
        {
            if (inverted)
            {
                fitting.SetInvertedOrientation();
            }
            else
            {
                fitting.SetNormalOrientation();
            }
        }

        /// <summary>Sets the orientation of the fitting.</summary>
        public static void SetOrientation(this IFittingLike fitting, ConnectionSide side)
        {
            // Uses the same start and end grouping as SetPosition, so a fitting placed at the end
            // is also inverted.
            if (((int)side & (int)(ConnectionSide.Main | ConnectionSide.Alpha | ConnectionSide.Beta)) > 0)
            {
                fitting.SetNormalOrientation();
            }
            else if (((int)side & (int)(ConnectionSide.Branch | ConnectionSide.Delta)) > 0)
            {
                fitting.SetInvertedOrientation();
            }
            else
            {
                // Sides outside both groups leave the orientation unchanged and only write a
                // warning.
                Console.WriteLine("Warning: Connection side {0} is not supported for fitting orientations.", side.ToString());
            }
        }

        /// <summary>Determines whether the fitting is at the required side of the positioning line.</summary>
        /// <param name="fitting">The <see cref="IFittingLike"/> object.</param>
        /// <returns>True if the fitting is at the required side, otherwise false.</returns>
        public static bool IsAt(this IFittingLike fitting, ConnectionSide side)
        {
            // Unlike the setters, this method throws for a side that is in neither group.
            if (((int)side & (int)(ConnectionSide.Main | ConnectionSide.Alpha | ConnectionSide.Beta)) > 0)
            {
                return fitting.IsAtStart();
            }
            else if (((int)side & (int)(ConnectionSide.Branch | ConnectionSide.Delta)) > 0)
            {
                return fitting.IsAtEnd();
            }
            else
            {
                throw new ArgumentException(String.Format("Invalid connection side: {0}", side.ToString()), "side");
            }
        }
    }
}
