using System;
using System.Collections;
using Melnovo.Core.Database;

namespace Melnovo.Core.Database.Filters
{
    /// <summary>
    /// This filter class takes a list of other filters and combines their Valid and ScanBelow logic using a boolean AND, as you can see from the semantics of how it works. 
    /// BOTH of its component filters must accept the element and scan below of the element parameter for the method to return true.
    ///
    /// This example shows how one might select only the pipeline arrival bore from a branch as a return set.
    ///
    ///         DbElement ele;
    ///         ele = Db.CurrentElement.FirstMember();
    ///
    /// Create a filter to select only SCTN and GENSEC from the branch.
    ///
    ///         DbElementType[] types = { DbElementTypeInstance.SECTION, DbElementTypeInstance.GENSEC };
    ///         TypeFilter typeFilter = new TypeFilter(types);
    ///
    /// We now create a second filter which combines the type with the secondary element mechanism to give all those with the ISPBORE unset so they are not secondary elements.
    ///
    ///         Int32Expression expr = new Int32Expression(
    ///             new Int32Constructor(
    ///                 new Int32Attribute(DbAttributeInstance.ISPBORE), new Int32Unknown()));
    ///         IntegerFilter eleFilter = new IntegerFilter(expr, new IsUnsetTest());
    ///
    /// Combine them using an and.
    ///
    ///         AndFilter andFilter = new AndFilter(typeFilter, eleFilter);
    ///
    /// Now find the next element which is valid for our criteria (note: not .Next).
    ///
    ///         DbElement.Next(ele, andFilter);
    /// </summary> 
    public class AndFilter : BaseFilter
    {
        // Private members
        private ArrayList mFilters = new ArrayList();

        ///<summary>
        ///Construct an AndFilter with no filters.
        ///</summary> 
        public AndFilter()
        {
        }

        ///<summary>
        ///Construct an AndFilter of 2 filters. 
        ///</summary> 
        public AndFilter(BaseFilter filter1, BaseFilter filter2)
        {
            // The pair is added unchecked, so First and Second are both present after this
            // constructor.
            mFilters.Add(filter1);
            mFilters.Add(filter2);
        }

        ///<summary>
        ///Construct an AndFilter of an array of filters.
        ///</summary> 
        public AndFilter(BaseFilter[] filts)
        {
            foreach (BaseFilter filt in filts)
            {
                Add(filt);
            }
        }

        ///<summary>
        ///This method provides the mechanism for duplicating object pointers to a Filter . 
        ///</summary>  
        public override object Clone()
        {
            AndFilter filt = new AndFilter();
            foreach (object obj in mFilters)
            {
                // The child filters are shared rather than cloned, so a change to one is seen by
                // both AndFilters.
                filt.Add((BaseFilter)obj);
            }
            return filt;
        }

        ///<summary>
        ///Adds a filter to this AndFilter. 
        ///</summary>  
        public void Add(BaseFilter filt)
        {
            mFilters.Add(filt);
        }

        ///<summary>
        ///Removes a filter to this AndFilter.
        ///</summary>  
        public void Remove(BaseFilter filt)
        {
            mFilters.Remove(filt);
        }

        ///<summary>
        ///Provides access to the AndFilters component filters. This means that the filters which are returned can be changed as we return pointers into the AndFilter’s list. You should think about cloning these if you need to preserve them.
        ///</summary>     
        public BaseFilter[] filters
        {
            get
            {
                // A new array is built, but its entries are the same filter objects held in the
                // list.
                return (BaseFilter[])mFilters.ToArray(typeof(BaseFilter));
            }
        }

        ///<summary>
        ///An operator provides an equality function for two AndFilters . This will compare the order in which filters occur as well as their equality and structural equivalence.
        ///</summary>   
        public override bool Equals(object o)
        {
            // Equality depends on order, so the same filters in a different order are not equal.
            if (o.GetType() != typeof(AndFilter))
            {
                return false;
            }

            AndFilter f = (AndFilter)o;

            if (f.mFilters.Count != mFilters.Count)
                return false;

            for (int i = 0; i < mFilters.Count; i++)
            {
                // Each child uses its own Equals, so nesting compares by value.
                if (!(mFilters[i].Equals(f.mFilters[i])))
                    return false;
            }

            return true;
        }

        ///<summary>
        ///Provides a hash, combining the hashes of the individual filters.
        ///</summary>   
        public override int GetHashCode()
        {
            int ret = 0;

            for (int i = 0; i < mFilters.Count; i++)
            {
                // The XOR ignores order, which stays consistent with Equals because equal filters
                // give equal hashes.
                ret ^= mFilters[i].GetHashCode();
            }

            return ret;
        }

        ///<summary>
        ///Provides read access only to the first filter of the filter vector of the AndFilter.
        ///</summary>   
        public BaseFilter First
        {
            get
            {
                // This throws if no filters have been added.
                return (BaseFilter)mFilters[0];
            }
        }

        ///<summary>
        ///Provides read access only to the second filter of the filter vector of the AndFilter.
        ///</summary>  
        public BaseFilter Second
        {
            get
            {
                // This throws unless at least two filters have been added.
                return (BaseFilter)mFilters[1];
            }
        }

        ///<summary>
        ///The Valid method in this class assumes that all filters handed to it obey a common convention as to how this function works. It tests the supplied element with each filter in turn for validity. As soon as one filter returns false, false is returned; if all filters return true then true is returned from the Valid function.
        ///</summary>  
        public override bool Valid(DbElement ele)
        {
            // With no filters this returns true, so an empty AndFilter accepts every element.
            foreach (object obj in mFilters)
            {
                BaseFilter filt = (BaseFilter)obj;

                if (!filt.Valid(ele))
                {
                    return false;
                }
            }
            return true;
        }

        ///<summary>
        ///This method calls ScanBelow on each of its constituent filters dependant on the behaviour of AndFilter.
        ///</summary>  
        public override bool ScanBelow(DbElement ele)
        {
            // Descent is allowed only when every child allows it; an empty list allows it.
            foreach (object obj in mFilters)
            {
                BaseFilter filt = (BaseFilter)obj;

                if (!filt.ScanBelow(ele))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Provide an enumerator that can be used to return element from a databse which match the contraints of the filter.
        /// </summary>
        public override System.Collections.IEnumerator AlternativeEnumerator(Db db, out int priority)
        {
            priority = 0;
            System.Collections.IEnumerator ret = null;

            // The highest-priority child enumerator is used, and the rest of the conditions must
            // still be applied through Valid.
            foreach (BaseFilter filter in mFilters)
            {
                int nextPriority = 0;
                IEnumerator alt = filter.AlternativeEnumerator(db, out nextPriority);

                // A strict comparison keeps the earlier filter when priorities tie, and returns
                // null when every child reports 0.
                if (nextPriority > priority)
                {
                    priority = nextPriority;
                    ret = alt;
                }
            }
            return ret;
        }
    }
}
