using System.Data;
using System.Collections.Generic;

namespace Melnovo.Core.Presentation
{
    /// <summary>
    /// Defines a class for managing the DataSet.
    /// </summary>
    public abstract class DataSetManager
    {
        /// <summary>
        /// The instance.
        /// </summary>
        public static DataSetManager Instance = null;

        /// <summary>
        /// Gets or sets the current DataSet.
        /// </summary>
        public abstract DataSet CurrentDataSet
        {
            // Grid data shown by the presentation layer; set by whichever implementation is
            // installed in Instance.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the current layout.
        /// </summary>
        public abstract Dictionary<string, ColumnLayout> CurrentLayout
        {
            // Column layouts keyed by column name; the shown code places no rule on missing keys.
            get;
            set;
        }
    }
}
