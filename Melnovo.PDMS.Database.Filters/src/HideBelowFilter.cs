using System;
using Melnovo.Core.Database;

namespace Melnovo.Core.Database.Filters
{
    /// <summary>
    /// Filter for element type. Will allow through any type. But will not allows it's children.
    /// </summary>
    public class HideBelowFilter : TypeFilter
    {
        /// <summary>
        /// Construct the filter with a single type
        /// </summary>
        /// <param name="type">Type of element to filter</param>
        public HideBelowFilter(DbElementType type) : base(type) { }

        /// <summary>
        /// Construct the filter with multiple types
        /// </summary>
        /// <param name="types">Types to allow through</param>
        public HideBelowFilter(DbElementType[] types) : base(types) { }

        /// <summary>
        /// Construct an empty filter
        /// </summary>
        public HideBelowFilter() { }

        /// <summary>
        /// Call this function to determine if an element is valid
        /// </summary>
        /// <param name="ele">Element to test</param>
        /// <returns>True if is valid, false if not</returns>
        public override bool Valid(Melnovo.Core.Database.DbElement ele)
        {
            // Every element passes here; the listed types only stop the scan from entering their
            // members.
            return true;
        }

        /// <summary>
        /// Call to see if this element should be scanned if its members should be scanned
        /// </summary>
        /// <param name="ele">Element to do filter on</param>
        /// <returns></returns>
        public override bool ScanBelow(Melnovo.Core.Database.DbElement ele)
        {
            // Members of a listed type are never scanned, although the element itself is kept.
            return !base.Valid(ele);
        }
    }
}
