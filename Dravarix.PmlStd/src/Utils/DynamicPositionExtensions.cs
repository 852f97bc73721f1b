/*
 * Turns a position getter into a dynamic position whose values are recomputed from the getter
 * whenever they are read, rather than captured once.
 */
using Melnovo.Core.Geometry;
using Dravarix.PmlStd.Geometry;
using System;

namespace Dravarix.PmlStd.Utils
{
    public static class DynamicPositionExtensions
    {
        public static IDynamicPosition ToIDynamicPosition(this Func<IPosition> getter)
        {
            return new DynamicPositionFunc(getter);
        }

        /// <summary>
        /// Dynamic positions backed by a <see cref="Func{IPosition}"/> getter.
        /// </summary>
        private class DynamicPositionFunc : IDynamicPosition
        {
            private readonly Func<IPosition> Function;

            /// <summary>
            /// Each read calls the getter again; X, Y and Z each read Position separately, so every
            /// coordinate access makes its own call and the three may come from different results.
            /// </summary>
            public IPosition Position { get { return Function(); } }

            public double X { get { return Position.X; } }

            public double Y { get { return Position.Y; } }

            public double Z { get { return Position.Z; } }

            public DynamicPositionFunc(Func<IPosition> function)
            {
                if (function == null)
                {
                    throw new ArgumentNullException(nameof(function));
                }

                Function = function;
            }
        }
    }
}
