/*
 * Gives typed read and write access to the attributes of one database element by name. The indexer
 * resolves a name to a DbAttribute, checks it and returns a BoundAttribute that pairs the store's
 * element with that attribute. Every getter and setter on that object then reads or writes the
 * database directly and keeps no cached value. IsValid answers the same question without throwing,
 * so callers can probe before indexing.
 */
namespace Dravarix.PmlStd.Attributes
{
    using Dravarix.PmlStd.Elements;
    using System.Linq;

    using Melnovo.Core.Database;

    public class AttributeStore : IAttributeStore
    {
        /// <summary>
        /// May be null or a null element; the indexer leaves that check to BoundAttribute's
        /// constructor, while IsValid returns false for it.
        /// </summary>
        private readonly DbElement Element;

        public AttributeStore(DbElement element)
        {
            this.Element = element;
        }

        public IBoundAttribute this[string attributeName]
        {
            get
            {
                if (string.IsNullOrEmpty(attributeName)) throw new System.ArgumentNullException(nameof(attributeName));
                var attribute = DbAttribute.GetDbAttribute(attributeName);

                // The IsValid extension also covers a null lookup result, so unknown names end
                // here as an ArgumentException.
                if (!attribute.IsValid())
                {
                    throw new System.ArgumentException("Invalid attribute " + attributeName, nameof(attributeName));
                }

                // Construction throws if the element is null or the attribute does not apply to
                // it, so indexing can still fail after the name check passes.
                return new BoundAttribute(this.Element, attribute);
            }
        }

        public bool IsValid(string attributeName)
        {
            if (string.IsNullOrEmpty(attributeName)) throw new System.ArgumentNullException(nameof(attributeName));

            // Unlike the indexer, a missing element yields false instead of an exception.
            if (this.Element == null || this.Element.IsNull)
            {
                return false;
            }

            var attribute = DbAttribute.GetDbAttribute(attributeName);
            // Checks every condition that the indexer and BoundAttribute's constructor check, so a
            // true result means indexing with the same name on this element will not throw.
            return attribute.IsValid()
                   && BoundAttribute.IsAttributeValid(this.Element, attribute);
        }

        private class BoundAttribute : IBoundAttribute
        {
            private readonly DbElement Element;
            private readonly DbAttribute Attribute;

            public BoundAttribute(DbElement element, DbAttribute attribute)
            {
                if (element == null || element.IsNull) throw new System.ArgumentNullException(nameof(element));
                if (attribute == null) throw new System.ArgumentNullException(nameof(element));
                if (!IsAttributeValid(element, attribute))
                {
                    throw new System.ArgumentException($"Element \"{element}\" does not have attribute \"{attribute}\".");
                }

                this.Element = element;
                this.Attribute = attribute;
            }

            public bool HasDefaultValue()
            {
                return Element.AtDefault(Attribute);
            }

            internal static bool IsAttributeValid(DbElement element, DbAttribute attribute)
            {
                // An attribute counts as present when it is pseudo, when the element supports it,
                // or when it is the REF attribute, which is accepted whatever the element's own
                // check says.
                return attribute.IsPseudo || element.IsAttributeValid(attribute) || attribute.Equals(DbAttributeInstance.REF);
            }

            public string StringValue
            {
                get
                {
                    return this.Element.GetAsString(this.Attribute);
                }

                set
                {
                    // Assigning null resets the attribute to its default instead of writing a null
                    // string.
                    if (value == null)
                    {
                        this.Element.SetAttributeDefault(this.Attribute);
                        return;
                    }

                    this.Element.SetAttribute(this.Attribute, value);
                }
            }

            public bool BooleanValue
            {
                get
                {
                    return this.Element.GetBool(this.Attribute);
                }

                set
                {
                    this.Element.SetAttribute(this.Attribute, value);
                }
            }

            public int IntegerValue
            {
                get
                {
                    return this.Element.GetInteger(this.Attribute);
                }
            }

            public int[] IntegerArrayValue
            {
                get
                {
                    return this.Element.GetIntegerArray(this.Attribute);
                }
            }

            public double DoubleValue
            {
                get
                {
                    return this.Element.GetDouble(this.Attribute);
                }
            }

            public double[] DoubleArrayValue
            {
                get
                {
                    return this.Element.GetDoubleArray(this.Attribute);
                }
            }

            public IElement ElementValue
            {
                get
                {
                    return this.Element.GetElement<IElement>(this.Attribute);
                }
                set
                {
                    this.Element.SetAttribute(this.Attribute, value);
                }
            }

            public System.Collections.Generic.IEnumerable<IElement> ElementArrayValue
            {
                get
                {
                    // The Select is lazy, so each enumeration reads the array again and creates
                    // new IElement wrappers.
                    return this.Element
                        .GetElementArray(this.Attribute)
                        .Select(element => ElementFactory.Create(element));
                }
                set
                {
                    // A null sequence is written as an empty array.
                    value = value ?? Enumerable.Empty<IElement>();

                    // Null entries are dropped and each remaining element is looked up by its
                    // RefNo; for example, [a, null, b] writes a two-element array of a and b.
                    var pdmsValue = value
                        .Where(element => element != null)
                        .Select(element => DbElement.GetElement(element.RefNo))
                        .ToArray();
                    this.Element.SetAttribute(this.Attribute, pdmsValue);
                }
            }
        }
    }
}
