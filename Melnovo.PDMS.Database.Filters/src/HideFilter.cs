using System;
using Melnovo.Core.Database;

namespace Melnovo.Core.Database.Filters
{
    /// <summary>
    /// Filter for element type. Will filter out a type and its children.
    /// </summary>
    public class HideFilter : TypeFilter
    {
        /// <summary>
        /// Construct the filter with a single type
        /// </summary>
        /// <param name="type">Type of element to filter</param>
        public HideFilter(DbElementType type) : base(type) { }

        /// <summary>
        /// Construct the filter with multiple types
        /// </summary>
        /// <param name="types">Types to allow through</param>
        public HideFilter(DbElementType[] types) : base(types) { }

        /// <summary>
        /// Construct an empty filter
        /// </summary>
        public HideFilter() { }

        /// <summary>
        /// Call this function to determine if an element is valid
        /// </summary>
        /// <param name="ele">Element to test</param>
        /// <returns>True if is valid, false if not</returns>
        public override bool Valid(Melnovo.Core.Database.DbElement ele)
        {
            // Inverts the type test, so listed types are rejected and every other type passes.
            return !base.Valid(ele);
        }

        /// <summary>
        /// Call to see if this element should be scanned if its members should be scanned
        /// </summary>
        /// <param name="ele">Element to do filter on</param>
        /// <returns></returns>
        public override bool ScanBelow(Melnovo.Core.Database.DbElement ele)
        {
            // A rejected element's members are not scanned, so the whole branch is hidden.
            return Valid(ele);
        }

    }
}
