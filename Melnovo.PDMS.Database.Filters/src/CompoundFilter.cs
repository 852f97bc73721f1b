using System;
using System.Collections.Generic;
using Melnovo.Core.Database;

namespace Melnovo.Core.Database.Filters
{
    #region CompoundFilter

    /// <summary>
    /// A filter that encapsulates more than one filter.
    /// This object provides a combination of OrFilter in the show and skip sets
    /// with a singular OrFilter in the hide set.
    /// </summary>
    public class CompoundFilter : BaseFilter
    {
        /// <summary>
        /// An OrFilter of the filters used to show an element.
        /// </summary>
        private OrFilter m_show;

        /// <summary>
        /// An OrFilter of the filters used to skip an element.
        /// </summary>
        private OrFilter m_skip;

        /// <summary>
        /// An OrFilter of the filters used to hide an element.
        /// </summary>
        private OrFilter m_hide;

        /// <summary>
        /// A flag determining if everything should be shown (true) or if 
        /// only specific elements should be shown (false).
        /// </summary>
        private Boolean m_All;

        #region Constructors

        /// <summary>
        /// Creates a filter that matches all elements
        /// </summary>
        public CompoundFilter()
        {
            // A new filter has empty show, skip and hide sets and m_All set, so it matches every
            // element.
            m_show = new OrFilter();
            m_hide = new OrFilter();
            m_skip = new OrFilter();
            m_All = true;
        }
        #endregion
        #region Cloneable Methods

        /// <summary>
        /// Provides a copy of this filter.
        /// </summary>
        /// <returns>The copy of this filter, an independant object.</returns>
        public override object Clone()
        {
            CompoundFilter copy = new CompoundFilter();
            copy.m_show = (OrFilter)m_show.Clone();
            copy.m_skip = (OrFilter)m_skip.Clone();
            copy.m_hide = (OrFilter)m_hide.Clone();
            copy.m_All = m_All;
            return copy;
        }

        #endregion
        #region BaseFilter Members

        /// <summary>
        /// Evaluates whether it is valid for a given element to be a part of the 
        /// selection.
        /// 
        /// This is the main algorithm used that a given element has been selected 
        /// by this CompoundFilter.
        /// </summary>
        /// 
        /// <param name="ele">The element to test.</param>
        /// <returns>true if the element should be included, false otherwise.</returns>
        public override bool Valid(DbElement ele)
        {
            // Firstly, if the element passes the Hide Or filter, we should never consider it.
            if (m_hide.Valid(ele))
                return false;
            // Secondly, we should not consider any of the skip elements.
            if (m_skip.Valid(ele))
                return false;
            // Having performed the tests for the 'hide filters' and 'skip filters' tests
            // we match anything else given that we always match
            if (m_All)
                return true;

            // Hide and skip are tested before show, so they always win over show.
            return m_show.Valid(ele);
        }

        /// <summary>
        /// As per the Valid method.
        /// </summary>
        /// <param name="ele">The element to test.</param>
        /// <returns>True if elements below the given element may be valid.</returns>
        public override bool ScanBelow(DbElement ele)
        {
            // Skip is not checked here. A skipped element is excluded itself, but its descendants
            // are still scanned; hidden elements stop the descent.
            if (m_hide.Valid(ele))
                return false;
            if (m_All)
                return true;

            return m_show.ScanBelow(ele);
        }


        #endregion
        #region Show Filter Methods

        /// <summary>
        /// Add filt to the show set.
        /// </summary>
        /// <param name="filt">The filter to show.</param>
        public void AddShow(BaseFilter filt)
        {
            m_show.Add(filt);
            // Once a show filter is present, only elements matching a show filter are valid.
            m_All = false;
        }

        /// <summary>
        /// Remove filt from the show set.
        /// </summary>
        /// <param name="filt">The filter to remove.</param>
        public void RemoveShow(BaseFilter filt)
        {
            m_show.Remove(filt);
            // Removing the last show filter goes back to matching everything.
            m_All = m_show.filters.Length == 0;
        }

        /// <summary>
        /// The access method to the Show set's array of filters.
        /// </summary>
        /// <value>
        /// An array of filters in the show set.
        /// </value>
        public BaseFilter[] Shows
        {
            get { return m_show.filters; }
        }

        #endregion
        #region Skip Filter Methods

        /// <summary>
        /// Add filt to the skip set.
        /// </summary>
        /// <param name="filt">The filter to add.</param>
        public void AddSkip(BaseFilter filt)
        {
            // Unlike AddHide, duplicates are not removed here before adding.
            m_skip.Add(filt);
        }

        /// <summary>
        /// Test if an element is in the Skip set
        /// </summary>
        /// <param name="ele">The element to test.</param>
        /// <returns>True if we should skip.</returns>
        public bool TestSkip(DbElement ele)
        {
            return m_skip.Valid(ele);
        }

        /// <summary>
        /// Remove filt from the skip set.
        /// </summary>
        /// <param name="filt">The filter to remove.</param>
        public void RemoveSkip(BaseFilter filt)
        {
            m_skip.Remove(filt);
        }

        /// <summary>
        /// Access method to the array of filters in the skip set.
        /// </summary>
        /// <value>An array of BaseFilter objects in the skip set.</value>
        public BaseFilter[] Skips
        {
            get { return m_skip.filters; }
        }

        #endregion
        #region Hide Filter Methods

        /// <summary>
        /// Add filt to the hide set.
        /// </summary>
        /// <param name="filt">The filter to add.</param>
        public void AddHide(BaseFilter filt)
        {
            // The filter is removed first so repeated AddHide calls leave it in the hide set only
            // once.
            m_hide.Remove(filt);
            m_hide.Add(filt);
        }

        /// <summary>
        /// Remove filt from the hide set.
        /// </summary>
        /// <param name="filt">The filter to remove.</param>
        public void RemoveHide(BaseFilter filt)
        {
            m_hide.Remove(filt);
        }

        /// <summary>
        /// Access method to the array of filters in the hide set.
        /// </summary>
        /// <value>An array of BaseFilter objects in the hide set.</value>
        public BaseFilter[] Hides
        {
            get { return m_hide.filters; }
        }

        #endregion
        #region Object Members

        /// <summary>
        /// Compare two compound filters for equality.
        /// 
        /// Two filters are equal if they are of the same type and 
        /// contain exactly the same sets of filters. (identical cardinality)
        /// </summary>
        /// <param name="o">The object to compare against.</param>
        /// <returns>True if the objects are considered equal.</returns>
        public override bool Equals(Object o)
        {
            if (o.GetType() != typeof(CompoundFilter))
            {
                return false;
            }
            else
            {
                CompoundFilter c = (CompoundFilter)o;
                // These are operator comparisons between OrFilter objects. m_All is not compared,
                // so two filters that differ only in that flag compare as equal.
                if (m_show != c.m_show)
                    return false;
                if (m_skip != c.m_skip)
                    return false;
                if (m_hide != c.m_hide)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Returns a hashcode that refers to this filter.
        /// If two filters are equal then they must return the same hashcode.
        /// </summary>
        /// <returns>The hashcode for this filter.</returns>
        public override int GetHashCode()
        {
            // The hash combines the three set hashes with XOR. m_All is not included, which
            // matches Equals.
            return m_show.GetHashCode() ^ m_skip.GetHashCode() ^ m_hide.GetHashCode();
        }

        #endregion
    }

    #endregion
}
