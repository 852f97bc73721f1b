using Melnovo.Core.Database;

namespace Melnovo.Core.Presentation
{
    /// <summary>
    /// Defines a class for managing formats and units.
    /// </summary>
    public abstract class FormatManager
    {
        /// <summary>
        /// The instance.
        /// </summary>
        public static FormatManager Instance = null;

        /// <summary>
        /// Gets format for dimension and units.
        /// </summary>
        /// <param name="dimension"> The dimension.</param>
        /// <param name="units">The units.</param>
        /// <returns>The format.</returns>
        public abstract DbFormat GetFormat(DbDoubleDimension dimension, DbDoubleUnits units);

        /// <summary>
        /// Gets format for dimension.
        /// </summary>
        /// <param name="dimension"> The dimension.</param>
        /// <returns>The format.</returns>
        public abstract DbFormat GetFormat(DbDoubleDimension dimension);

        /// <summary>
        /// Adds format for dimension and units.
        /// </summary>
        /// <param name="dimension"> The dimension.</param>
        /// <param name="units">The units.</param>
        /// <param name="format">The format.</param>
        public abstract void AddFormat(DbDoubleDimension dimension, DbDoubleUnits units, DbFormat format);

        /// <summary>
        /// Adds format for dimension.
        /// </summary>
        /// <param name="dimension"> The dimension.</param>
        /// <param name="format">The format.</param>
        public abstract void AddFormat(DbDoubleDimension dimension, DbFormat format);

        /// <summary>
        /// Removes format for dimension and units.
        /// </summary>
        /// <param name="dimension"> The dimension.</param>
        /// <param name="units">The units.</param>
        public abstract void RemoveFormat(DbDoubleDimension dimension, DbDoubleUnits units);

        /// <summary>
        /// Removes format for dimension.
        /// </summary>
        /// <param name="dimension"> The dimension.</param>
        public abstract void RemoveFormat(DbDoubleDimension dimension);

        /// <summary>
        /// Gets current units for dimension.
        /// </summary>
        /// <param name="dimension">The dimension.</param>
        /// <returns>The units.</returns>
        public abstract DbDoubleUnits GetCurrentUnits(DbDoubleDimension dimension);

        /// <summary>
        /// Adds current units for dimension.
        /// </summary>
        /// <param name="dimension">The dimension.</param>
        /// <param name="units">The units.</param>
        public abstract void AddCurrentUnits(DbDoubleDimension dimension, DbDoubleUnits units);

        /// <summary>
        /// Removes format and current units for dimension.
        /// </summary>
        /// <param name="dimension">The dimension.</param>
        public abstract void RemoveCurrentUnits(DbDoubleDimension dimension);
    }
}
