/*
 * Wraps one Melnovo database element and checks its actual type when it is built. It exposes the
 * element's name, reference number, write state, hierarchy, descendant search, sibling creation,
 * design parameters and user attributes. Related elements are wrapped through ElementFactory. A
 * static CurrentElementChanged event passes on the database's current-element changes, and it is
 * attached to the database event only while it has subscribers. Equality, hashing and the text
 * form all come from the wrapped DbElement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnovo.Core.Database;
using Melnovo.Core.Database.Filters;
using System.Diagnostics.CodeAnalysis;
using Dravarix.PmlStd.Attributes;

namespace Dravarix.PmlStd.Elements
{
    [SuppressMessage("Melnovo", "ICC2000:UsePlacematchedStringName", Justification = "Functions are much closer to how PML behaves")]
    public abstract class Element : IElement
    {
        //Event
        private static EventHandler<CurrentElementEventArgs> CurrentElementChangedHandler;
        /// <summary>
        /// Serializes add and remove, so the emptiness check and the change to the delegate happen
        /// as one step.
        /// </summary>
        private static readonly object EventHandlerLock = new object();
        public static event EventHandler<CurrentElementEventArgs> CurrentElementChanged
        {
            add
            {
                lock (EventHandlerLock)
                {
                    // Hooks the database event only on the change from no subscribers to some, so
                    // the forwarder is registered once rather than once per subscriber.
                    if (CurrentElementChangedHandler == null)
                    {
                        Melnovo.Core.Database.CurrentElement.CurrentElementChanged += OnCurrentElementChanged;
                    }
                    CurrentElementChangedHandler += value;
                }
            }
            remove
            {
                lock (EventHandlerLock)
                {
                    CurrentElementChangedHandler -= value;
                    // When the last subscriber leaves, the database event is unhooked so the
                    // forwarder stops running with no one listening.
                    if (CurrentElementChangedHandler == null)
                    {
                        Melnovo.Core.Database.CurrentElement.CurrentElementChanged -= OnCurrentElementChanged;
                    }
                }
            }
        }
        private static void OnCurrentElementChanged(object sender, CurrentElementChangedEventArgs e)
        {
            // Copies the delegate to a local first, so a removal on another thread between the
            // null check and the call cannot null it mid-use.
            EventHandler<CurrentElementEventArgs> handler = CurrentElementChangedHandler;
            // If the database reports no element or an invalid one, subscribers get whatever the
            // CurrentElement getter returns instead.
            if (e.Element == null || !e.Element.IsValid)
            {
                if (handler != null)
                {
                    handler(sender, new CurrentElementEventArgs(CurrentElement));
                }
            }
            else
            {
                if (handler != null)
                {
                    handler(sender, new CurrentElementEventArgs(e.Element));
                }
            }
        }

        // Current
        public static IElement CurrentElement
        {
            get
            {
                DbElement current = Melnovo.Core.Database.CurrentElement.Element;
                if (current == null || !current.IsValid)
                {
                    return ElementFactory.CreateFromString("/*");
                }
                else
                {
                    return ElementFactory.Create(current);
                }
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                // Assigns the current element by looking up the wrapper's RefNo. A null value
                // throws before the database is touched.
                Melnovo.Core.Database.CurrentElement.Element = DbElement.GetElement(value.RefNo);
            }
        }

        /// <summary>
        /// The wrapped database element. It is assigned once in a constructor and every member
        /// reads through it.
        /// </summary>
        public readonly DbElement DbElement;

        /// <summary>
        /// Follows Owner links recursively until the owner is null and returns that topmost
        /// element. For a chain element → owner → root, it returns root.
        /// </summary>
        [Obsolete]
        internal static DbElement GetWorldOf(DbElement element)
        {
            if (!element.Owner.IsNull)
            {
                return GetWorldOf(element.Owner);
            }
            return element;
        }

        //Create element
        public Element(string name, DbElementType expectedType)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            // Looks the element up by name. An unknown name comes back null or as a null element
            // and is rejected just below.
            DbElement = DbElement.GetElement(name);

            if (DbElement == null || DbElement.IsNull)
            {
                throw new ArgumentException(string.Format("Element \"{0}\" does not exist.", name), "name");
            }

            // The actual type must equal expectedType exactly. Any other type throws, and the
            // message names the element by its NAMTYP string.
            if (!DbElement.GetActualType().Equals(expectedType))
            {
                throw new ArgumentException(string.Format("Expected element \"{0}\" to have type \"{1}\".", DbElement.GetString(DbAttributeInstance.NAMTYP), expectedType.Name));
            }
            // The attribute store is bound to the same database element as this wrapper.
            Attributes = new AttributeStore(DbElement);
        }

        public Element(DbElement dbElement, DbElementType expectedType)
        {
            // Checks run in order: null element, deleted or unavailable element, missing or
            // invalid expected type, then type mismatch. Only after all pass is anything assigned.
            if (dbElement == null || dbElement.IsNull)
            {
                throw new ArgumentNullException("element");
            }

            if (!dbElement.IsValid)
            {
                throw new ArgumentException("Element has been deleted or is unavailable.", "element");
            }

            if (expectedType == null || !expectedType.IsValid)
            {
                throw new ArgumentNullException("expectedType");
            }

            if (!dbElement.GetActualType().Equals(expectedType))
            {
                throw new ArgumentException(string.Format("Expected element \"{0}\" to have type \"{1}\".", dbElement.GetString(DbAttributeInstance.NAMTYP), expectedType.Name));
            }

            DbElement = dbElement;
            Attributes = new AttributeStore(DbElement);
        }

        // General properties
        public string Name
        {
            get { return DbElement.GetString(DbAttributeInstance.NAME); }
        }
        public string FullName
        {
            get { return DbElement.GetString(DbAttributeInstance.FLNM); }
        }
        public bool IsNamed
        {
            get { return DbElement.GetBool(DbAttributeInstance.ISNAME); }
        }
        public int[] RefNo
        {
            get { return DbElement.RefNo(); }
        }
        public string Type
        {
            get { return DbElement.GetActualType().Name; }
        }
        public string IconType
        {
            get { return DbElement.GetString(DbAttributeInstance.ICOTYP); }
        }
        public bool Lock
        {
            get { return DbElement.GetBool(DbAttributeInstance.LOCK); }
        }
        public bool IsValid
        {
            get { return DbElement.IsValid; }
        }
        public bool DbWritable
        {
            get { return DbElement.GetBool(DbAttributeInstance.DBWRIT); }
        }
        public bool Writable
        {
            // True only when the element is not locked and its database is writable. Either
            // condition alone makes it false.
            get { return (! Lock) && DbWritable; }
        }

        // Hierarchy
        public IElement Owner 
        {
            get { return ElementFactory.Create(DbElement.Owner); }
        }
        public IList<IElement> Members
        {
            // Drops members of type TUBING before wrapping, so Members can hold fewer items than
            // the database reports.
            get { return DbElement.Members().Where(member => !member.GetElementType().Equals(DbElementTypeInstance.TUBING)).Select(member => ElementFactory.Create(member)).ToList(); }
        }
        public IElement FirstMemberOrNull 
        {
            // When there are no members, FirstMember returns an element that is not valid. That
            // case is mapped to null.
            get { DbElement firstMember = DbElement.FirstMember(); return firstMember.IsValid ? ElementFactory.Create(firstMember) : null; }
        }
        public IEnumerable<IElement> FindDescendantsWithType(string type)
        {
            if (String.IsNullOrEmpty(type))
            {
                throw new ArgumentNullException("type");
            }
            // This wrapper is not an iterator, so its null-or-empty check throws at the call
            // itself.
            return FindDescendantsWithTypes(new[] { type });
        }
        public IEnumerable<IElement> FindDescendantsWithTypes(params string[] types)
        {
            // This is an iterator method, so the null check only runs when enumeration starts, not
            // at the call.
            if (types == null)
            {
                throw new ArgumentNullException("types");
            }
            TypeFilter typeFilter = new TypeFilter();
            foreach (string type in types)
            {
                // Unknown type names are skipped silently. For example, {"PIPE", "NOSUCH"}
                // searches only for the valid type.
                DbElementType dbtype = DbElementType.GetElementType(type);
                if (dbtype.IsValid)
                {
                    typeFilter.Add(dbtype);
                }
            }

            // If no name resolved to a valid type, the sequence is empty instead of an unfiltered
            // walk.
            if (typeFilter.types.Length == 0)
            {
                yield break;
            }

            // Walks the descendants of this element through the type filter, wrapping each match
            // lazily as it is yielded.
            DBElementCollection descendants = new DBElementCollection(DbElement, typeFilter);
            foreach (DbElement ele in descendants)
            {
                yield return ElementFactory.Create(ele);
            }
        }

        // Navigation
        public IElement CreateAfter(string type)
        {
            if (String.IsNullOrEmpty(type))
            {
                throw new ArgumentNullException("type");
            }

            DbElementType dbType = DbElementType.GetElementType(type);
            if (!dbType.IsValid)
            {
                throw new ArgumentException(string.Format("\"{0}\" is not a valid element type.", type), "type");
            }
            // Creatability is checked on the owner, because the new element becomes a sibling
            // placed after this one.
            if (!DbElement.Owner.IsCreatable(dbType))
            {
                throw new ArgumentException(string.Format("Cannot create a \"{0}\" element after {1}.", type, this));
            }

            return ElementFactory.Create(DbElement.CreateAfter(dbType));
        }
        public IElement NextOrNull
        {
            get { return ElementFactory.Create(DbElement.Next()); }
        }
        public IElement PreviousOrNull
        {
            get { return ElementFactory.Create(DbElement.Previous); }
        }

        // Design parameters
        public double[] DesignParameters
        {
            get { return DbElement.GetDoubleArray(DbAttributeInstance.DESP); }
            // A null or empty array is ignored and leaves DESP unchanged. No error is raised.
            set { if (value != null && value.Length != 0) DbElement.SetAttribute(DbAttributeInstance.DESP, value); }
        }

        // User attributes
        public IAttributeStore Attributes { get; private set; }

        // General methods

        public virtual void Delete()
        {
            DbElement.Delete();
        }

        public override bool Equals(object obj)
        {
            // Any object that is not an Element becomes null through "as" and compares unequal.
            return this.Equals(obj as Element);
        }

        public bool Equals(Element other)
        {
            if (other == null)
            {
                return false;
            }
            // Two wrappers are equal when they wrap equal database elements, whatever their
            // wrapper instances or subclasses.
            return this.DbElement.Equals(other.DbElement);
        }

        public override int GetHashCode()
        {
            // Uses the DbElement hash, so it matches Equals.
            return this.DbElement.GetHashCode();
        }

        public override string ToString()
        {
            // A valid element prints its full name. Otherwise it prints "=" and the first two
            // reference numbers, for example {123, 45} gives "=123/45".
            return IsValid ? DbElement.GetString(DbAttributeInstance.FLNM) : string.Format("={0}/{1}", RefNo[0], RefNo[1]);
        }
    }
}
