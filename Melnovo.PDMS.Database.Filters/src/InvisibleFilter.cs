using Melnovo.Core.Database;
using Melnovo.Core.Utilities.Tracing;
using Melnovo.Core.Utilities.Messaging;
using Melnovo.Core.Utilities.CommandLine;

namespace Melnovo.Core.Database.Filters
{
    /// <summary>
    /// Filter to remove invisible elements
    /// </summary>
    public class InvisibleFilter : BaseFilter
    {
        /// <summary>
        /// Test for invisible
        /// </summary>
        /// <param name="ele">Element to test</param>
        /// <returns>False if the element's type has VISI and SAVED set</returns>
        public override bool Valid(DbElement ele)
        {
            // Bypass the filter in an all level hierarchy view.
            if (PdmsTrace.GetTraceFlag(TraceNumber.Pfc_BypassInvisibleFilter) != 0)
                return true;

            // Elements whose type is visible pass unless the type is also marked SAVED; types not
            // marked visible always pass.
            if (ele.GetActualType().GetBool(DbNounField.VISI))
            {
                return !ele.GetActualType().GetBool(DbNounField.SAVED);
            }
            return true;
        }


        /// <summary>
        /// Call to see if this element should be scanned if its members should be scanned
        /// </summary>
        /// <param name="ele">Element to do filter on</param>
        /// <returns></returns>
        public override bool ScanBelow(DbElement ele)
        {
            return true;
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns>New SID filter object</returns>
        public override object Clone()
        {
            // The filter has no state, so any instance is interchangeable with any other.
            InvisibleFilter sidf = new InvisibleFilter();
            return sidf;
        }

 
                   
        /// <summary>
        /// Compare
        /// </summary>
        /// <param name="o">Other filter</param>
        /// <returns>Equal the same</returns>
        public override bool Equals(object o)
        {
            return o.GetType() == typeof(InvisibleFilter);
        }
 
	      /// <summary>
	      /// Get Hash code
	      /// </summary>
	      /// <returns>Hash</returns>
	      public override int GetHashCode()
	      {
            // A constant hash matches Equals, which treats every instance as equal.
            return 1;
	      }
    }
}
