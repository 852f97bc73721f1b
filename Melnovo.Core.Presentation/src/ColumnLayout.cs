using Melnovo.Core.Database;

namespace Melnovo.Core.Presentation
{
    /// <summary>
    /// A class for storing layout changes for a single column.
    /// </summary>
    public abstract class ColumnLayout
    {
        /// <summary>
        /// Protected member that returns the actual object.
        /// </summary>
        protected static ColumnLayout internalColumnLayout = null;

        /// <summary>
        /// Gets or sets whether to format the header.
        /// </summary>
        public abstract bool FormatHeader
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the format.
        /// </summary>
        public abstract DbFormat Format
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        public abstract int Width
        {
            get;
            set;
        }

        /// <summary>
        /// Protected method for getting the actual object.
        /// </summary>
        /// <returns>The actual object.</returns>
        protected abstract ColumnLayout internalGetColumnLayout();

        /// <summary>
        /// Gets the managed object.
        /// </summary>
        /// <returns>The object.</returns>
        public static ColumnLayout GetColumnLayout()
        {
            // Fails with NullReferenceException until a subclass assigns internalColumnLayout;
            // each call delegates to that instance's factory.
            return internalColumnLayout.internalGetColumnLayout();
        }
    }
}
