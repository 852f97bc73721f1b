/*
 * Orders DbAttribute objects by a list of attribute fields through the non-generic IComparer. Each
 * field is a sort key with its own reverse flag. Keys are compared in the order they were added,
 * and the first key whose display strings differ decides.
 */
namespace Melnovo.Core.Database
{
    using System;
    using System.Collections;
    using System.Globalization;

    public class DbAttributeComparer : IComparer
    {
        /// <summary>
        /// Parallel lists: entry i of reverse_ is the flag for entry i of fields_, and the
        /// constructors and AddSubKey keep them in step.
        /// </summary>
        private ArrayList fields_ = new ArrayList();
        private ArrayList reverse_ = new ArrayList();

        public DbAttributeComparer(DbAttributeField field, Boolean reversed)
        {
            this.fields_.Add(field);
            this.reverse_.Add(reversed);
        }

        public DbAttributeComparer(DbAttributeField field)
        {
            this.fields_.Add(field);
            this.reverse_.Add(false);
        }

        public void AddSubKey(DbAttributeField field, Boolean reversed)
        {
            this.fields_.Add(field);
            this.reverse_.Add(reversed);
        }

        public void AddSubKey(DbAttributeField field)
        {
            this.AddSubKey(field, false);
        }

        int IComparer.Compare(object x, object y)
        {
            // If either argument is not a DbAttribute, the pair is reported equal rather than
            // raising an error.
            if (!(x is DbAttribute))
            {
                return 0;
            }
            if (!(y is DbAttribute))
            {
                return 0;
            }
            var keynum = this.fields_.Count;
            for (var i = 0; i != keynum; i += 1)
            {
                var field = (DbAttributeField)this.fields_[i];
                var reversed = (Boolean)this.reverse_[i];
                var ft = DbAttribute.AttributeFieldType(field);
                // hack - .net string comparison comparing e.g. / and - returns unexpected results, instead use alphabetic order
                var culture = new CultureInfo("en-GB");
                // Compares the GetAsString text case-sensitively under the en-GB culture; negating
                // the result for a reversed key flips the order for that key only.
                var sortVal = string.Compare(((DbAttribute)(x)).GetAsString(field), ((DbAttribute)(y)).GetAsString(field), false, culture);
                if (reversed)
                {
                    sortVal = -sortVal;
                }
                if (sortVal != 0)
                {
                    return sortVal;
                }
            }
            return 0;
        }
    }
}
