using System;
using System.Collections;
using Melnovo.Core.Database;
using Melnovo.Core.Utilities.Interrupt;
using Melnovo.Core.Utilities.Messaging;

namespace Melnovo.Core.Database.Filters
{
    /// <summary>
    /// The Base class from which all Filters must be derived
    /// </summary>
    public abstract class BaseFilter : System.ICloneable
    {
        /// <summary>
        /// This method must always be overidden in classes derived from BaseFilter.
        /// This method returns true if the element supplied is valid as far as this
        /// filter is concerned otherwise it must return false 
        /// </summary>
        public abstract bool Valid(DbElement element);

        /// <summary>
        /// This method must always be overidden in classes derived from BaseFilter.
        /// This method returns true if the member of element supplied has children
        /// which may require scanning otherwise it must return false 
        /// </summary>
        public abstract bool ScanBelow(DbElement element);

        /// <summary>
        /// As Valid, and when the element is not valid gives the reason in falseMessage. The
        /// default gives an empty message.
        /// </summary>
        public virtual bool Valid(DbElement element, out string falseMessage)
        {
            falseMessage = string.Empty;
            return Valid(element);
        }

        /// <summary>
        /// True when the last Valid call could not test the element. The default is false.
        /// </summary>
        public virtual bool ErrorOnValid
        {
            get { return false; }
        }

        /// <summary>
        /// The error of the last Valid call, or null when there was none.
        /// </summary>
        public virtual PdmsMessage GetError()
        {
            return null;
        }

        /// <summary>
        /// Sets the interrupt that stops a long test of the owners or of a list.
        /// </summary>
        public Interrupt Interrupt { get; set; }

        /// <summary>
        /// True once an interrupt has been asked for through the Interrupt property.
        /// </summary>
        protected bool InterruptRequested
        {
            get { return Interrupt != null && Interrupt.InterruptRequested; }
        }

        /// <summary>
        /// Clone method for copying objects of this type.
        /// </summary>
        /// <returns></returns>
        public abstract object Clone();

        /// <summary>
        /// This method provides the majority of the functionality of this filter class. 
        /// This method will test the element supplied and call the Valid method on this element to see if it is valid for the filter and if a valid element is not found we call successively Next on this element until one is found. 
        /// This is extremely useful for providing filters on an element with method which would otherwise just return NextMember.
        /// Example:
        ///        TypeFilter t = new TypeFilter();
        ///        DbElementType[] elements = { DbElementTypeInstance.SITE, DbElementTypeInstance.ZONE, DbElementTypeInstance.BOX, DbElementTypeInstance.TUBE & DbElementTypeInstance.INFINITE_TUBE };
        ///        t.Add (elements);
        ///        DbElement first = Next (Db.World.FirstMember (), t);
        /// </summary>
        public DbElement Next(DbElement element)
        {
            // The supplied element itself is never tested; the scan starts at its next sibling and
            // ends on a null element when nothing passes.
            DbElement ele = element.Next();

            // IsNull marks the end of the sibling chain, so it is checked before Valid is ever
            // given an element.
            while (!ele.IsNull && !Valid(ele))
            {
                ele = ele.Next();
            }

            return ele;
        }

        /// <summary>
        /// Similar to the Next method of this class this method returns the first member of element but again only if the member passes the Valid test. 
        /// Calls to FirstMember continue to call Next until an element is found which passes the Valid test.
        /// </summary>
        public DbElement FirstMember(DbElement element)
        {
            // The first member is tested before any Next call, so unlike Next it can return the
            // member it starts on.
            DbElement ele = element.FirstMember();

            while (!ele.IsNull && !Valid(ele))
            {
                ele = ele.Next();
            }

            return ele;
        }

        /// <summary>
        /// The Members method will apply the filter to all the members of the element ele returning an array of elements which pass the test. 
        /// This is a replacement for the very useful method GetElementArray on DbElement.
        /// </summary>
        public DbElement[] Members(DbElement ele)
        {
            // Every member is fetched up front, so ScanBelow plays no part here; only direct
            // members are tested.
            DbElement[] eles = ele.GetElementArray(DbAttributeInstance.MEMB);
            // The scratch array is sized for the worst case of every member passing, then trimmed
            // to j entries below.
            DbElement[] res = new DbElement[eles.Length];
            int j = 0;

            for (int i = 0; i < eles.Length; i++)
            {
                DbElement e = eles[i];
                if (Valid(e))
                {
                    res[j] = e;
                    j++;
                }
            }

            // An element with no passing members yields an empty array, never null.
            DbElement[] res2 = new DbElement[j];

            for (int i = 0; i < j; i++)
            {
                res2[i] = res[i];
            }

            return res2;
        }

        /// <summary>
        /// The Parent method applies the same idea to the Owner attribute of an element by scanning the parent elements until one is found which passes the Valid test.
        /// </summary>
        public DbElement Parent(DbElement element)
        {
            // The element itself is skipped; the walk climbs owners until one passes Valid or the
            // owner is null.
            DbElement par = element.Owner;

            while (!par.IsNull && !Valid(par))
            {
                par = par.Owner;
            }

            return par;
        }

        /// <summary>
        /// The == should provide a value equality operator. Classes derived from BaseFilter may override Equals to provide this functionality.
        /// </summary>
        public static bool operator ==(BaseFilter f1, BaseFilter f2)
        {
            // The casts to object keep these null checks from re-entering this operator and
            // recursing.
            if ((object)f1 != null)
            {
                if ((object)f2 != null)
                {
                    // Value equality depends on each derived class overriding Equals; without an
                    // override this is reference equality.
                    return f1.Equals(f2);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // Two null filters count as equal, and a null never equals a filter.
                if ((object)f2 == null)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// The != relational operator will test the value equality of the filters also.
        /// </summary>
        public static bool operator !=(BaseFilter f1, BaseFilter f2)
        {
            if ((object)f1 != null)
            {
                if ((object)f2 != null)
                {
                    return !f1.Equals(f2);
                }
                else
                {
                    return true;
                }
            }
            else
            {
                if ((object)f2 == null)
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// The default offers no faster lookup: priority 0 with a null enumerator tells callers to
        /// walk the hierarchy.
        /// </summary>
        public virtual IEnumerator AlternativeEnumerator(Db db, out int priority)
        {
            priority = 0;
            return null;
        }
    }
}
