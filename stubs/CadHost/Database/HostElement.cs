// Stand-in for the CAD host's database elements: an in-memory tree of elements whose attribute
// values are kept by attribute. Pseudo attributes are worked out by the delegates registered
// through DbPseudoAttribute.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Melnovo.Core.Database;
using Melnovo.Core.Geometry;
using Melnovo.Core.Utilities.Messaging;

namespace CadHost
{
    /// <summary>
    /// An element, or the null element (reference =0/0) that stands for no element.
    /// </summary>
    public partial class HostElement : DbElement
    {
        private static readonly HostElement nullElement = new HostElement();

        private readonly HostDb db;
        private readonly int number;
        private readonly HostElementType type;
        private readonly HostElement owner;
        private readonly List<HostElement> members = new List<HostElement>();
        private readonly Dictionary<DbAttribute, object> values = new Dictionary<DbAttribute, object>();
        private bool deleted;
        private DateTime lastModified = DateTime.Now;

        private HostElement()
        {
            type = new HostElementType("");
        }

        /// <summary>
        /// A new element of the database, not yet among its owner's members.
        /// </summary>
        internal HostElement(HostDb db, HostElementType type, HostElement owner)
        {
            this.db = db;
            this.type = type;
            this.owner = owner;
            number = db.Add(this);
        }

        internal static void Register()
        {
            internalDbElement = nullElement;
        }

        public override bool IsNull
        {
            get { return db == null; }
        }

        public override bool IsValid
        {
            get { return db != null && !deleted; }
        }

        public override int[] RefNo()
        {
            return new[] { db == null ? 0 : db.Number, number };
        }

        public override Db Db
        {
            get { return db; }
        }

        public override DbType DbType
        {
            get { return db == null ? DbType.Unknown : db.Type; }
        }

        public override bool Equals(object type)
        {
            var other = type as HostElement;
            return other != null && other.db == db && other.number == number && other.type.Equals(this.type);
        }

        public override int GetHashCode()
        {
            return (db == null ? 0 : db.Number << 24) ^ number;
        }

        /// <summary>
        /// The name; "/*" for a world; else the type and place among the owner's members of that
        /// type, e.g. "BOX 2 of EQUIPMENT /E1"; "=db/number" for the null or a deleted element.
        /// </summary>
        public override string ToString()
        {
            if (!IsValid)
            {
                return "=" + RefNo()[0] + "/" + number;
            }
            if (StoredName.Length > 0)
            {
                return StoredName;
            }
            if (owner == null)
            {
                return "/*";
            }
            if (IsTube)
            {
                return "ileave tube of " + GetElement(RefNo());
            }
            return type.Name + " " + (owner.members.Where(m => m.type.Equals(type)).ToList().IndexOf(this) + 1) + " of " + owner;
        }

        public override DbElementType GetActualType()
        {
            return type;
        }

        public override DbElementType GetElementType()
        {
            return type.BaseType;
        }

        #region Hierarchy

        public override DbElement Owner
        {
            get { return owner ?? nullElement; }
        }

        public override DbElement[] Members()
        {
            return Listed().ToArray();
        }

        public override DbElement[] Members(DbElementType type)
        {
            return Listed().Where(m => m.GetElementType().Equals(type)).ToArray();
        }

        public override DbElement FirstMember()
        {
            return Listed().FirstOrDefault() ?? nullElement;
        }

        public override DbElement FirstMember(DbElementType type)
        {
            return Listed().FirstOrDefault(m => m.GetElementType().Equals(type)) ?? nullElement;
        }

        public override DbElement LastMember()
        {
            return Listed().LastOrDefault() ?? nullElement;
        }

        public override DbElement Next()
        {
            return Siblings().Skip(1).FirstOrDefault() ?? nullElement;
        }

        public override DbElement Next(DbElementType type)
        {
            return Siblings().Skip(1).FirstOrDefault(m => m.GetElementType().Equals(type)) ?? nullElement;
        }

        public override DbElement Previous
        {
            get
            {
                List<HostElement> listed = owner == null ? new List<HostElement>() : owner.Listed().ToList();
                int index = listed.IndexOf(this);
                return index > 0 ? listed[index - 1] : nullElement;
            }
        }

        /// <summary>
        /// This element and the members after it in its owner.
        /// </summary>
        private IEnumerable<HostElement> Siblings()
        {
            return owner == null ? Enumerable.Empty<HostElement>() : owner.Listed().SkipWhile(m => !m.Equals(this));
        }

        /// <summary>
        /// True when the type is a member type of this element's type, is made in databases of
        /// this element's database type and is not one that only the host makes.
        /// </summary>
        public override bool IsCreatable(DbElementType elementType)
        {
            return IsValid && elementType != null && !elementType.IsPseudo && type.MemberTypes().Contains(elementType) && elementType.SupportsDbType(db.Type);
        }

        public override DbElement CreateFirst(DbElementType elementType)
        {
            return Create(this, 0, elementType);
        }

        public override DbElement CreateLast(DbElementType elementType)
        {
            return Create(this, members.Count, elementType);
        }

        public override DbElement CreateBefore(DbElementType elementType)
        {
            return Create(owner ?? nullElement, owner == null ? 0 : owner.members.IndexOf(this), elementType);
        }

        public override DbElement CreateAfter(DbElementType elementType)
        {
            return Create(owner ?? nullElement, owner == null ? 0 : owner.members.IndexOf(this) + 1, elementType);
        }

        private static DbElement Create(HostElement owner, int index, DbElementType elementType)
        {
            if (!owner.IsCreatable(elementType))
            {
                throw HostDatabase.Error(HostDatabase.NotCreatable, "Cannot create " + elementType + " below " + owner + ".");
            }
            var element = new HostElement(owner.db, (HostElementType)elementType, owner);
            owner.members.Insert(index, element);
            HostMdb.Instance.Created(element);
            return element;
        }

        /// <summary>
        /// Deletes the element with everything below it. A world cannot be deleted.
        /// </summary>
        public override void Delete()
        {
            CheckValid();
            if (owner == null)
            {
                throw HostDatabase.Error(HostDatabase.NotDeletable, "Cannot delete " + this + ".");
            }
            owner.members.Remove(this);
            Drop();
        }

        private void Drop()
        {
            foreach (HostElement member in members)
            {
                member.Drop();
            }
            HostMdb.Instance.Rename(this, StoredName, "");
            deleted = true;
            HostMdb.Instance.Deleted(this);
        }

        #endregion

        #region Attributes

        /// <summary>
        /// The value of an attribute: from its pseudo-attribute delegate if one is registered
        /// (given an empty qualifier when the read has none), else the stored value or the
        /// attribute's default. An attribute that the element's type
        /// does not have throws error (2,201).
        /// </summary>
        private object Read(DbAttribute att, DbQualifier qualifier)
        {
            CheckValid();
            Func<DbElement, DbAttribute, DbQualifier, object> getter = HostPseudoAttribute.Getter(att, type);
            if (getter != null)
            {
                return getter(this, att, qualifier ?? new DbQualifier());
            }
            HostAttribute definition = Definition(att);
            if (definition.IsPseudo)
            {
                // A pseudo attribute that has no registered delegate throws NotSupportedException
                // in this stub, whereas the library works such attributes out itself.
                throw new NotSupportedException("The stand-in does not work out the pseudo attribute " + att.Name + ".");
            }
            object value;
            if (!values.TryGetValue(att, out value))
            {
                value = definition.Default();
            }
            return value is Array ? ((Array)value).Clone() : value;
        }

        private T Get<T>(DbAttribute att, DbQualifier qualifier = null)
        {
            object value = Read(att, qualifier);
            if (value is T)
            {
                return (T)value;
            }
            throw HostDatabase.Error(HostDatabase.WrongKind, "Attribute " + att.Name + " of " + this + " is not a " + typeof(T).Name + ".");
        }

        /// <summary>
        /// Keeps a value; a name must be unique.
        /// </summary>
        private void Write(DbAttribute att, object value)
        {
            CheckValid();
            HostAttribute definition = Definition(att);
            if (definition.IsPseudo)
            {
                throw HostDatabase.Error(HostDatabase.ReadOnly, "Attribute " + att.Name + " cannot be set.");
            }
            value = definition.Accept(value);
            if (att.Equals(DbAttributeInstance.NAME))
            {
                HostMdb.Instance.Rename(this, StoredName, (string)value);
            }
            values[att] = value;
            lastModified = DateTime.Now;
            HostMdb.Instance.Modified(this);
        }

        /// <summary>
        /// When the element was created or an attribute of it last set (LASTM).
        /// </summary>
        internal DateTime LastModified
        {
            get { return lastModified; }
        }

        /// <summary>
        /// A read for the GetValid members: false, with the value left as it was, when the read
        /// gives a database error.
        /// </summary>
        private static bool TryGet<T>(Func<T> read, ref T value)
        {
            try
            {
                value = read();
                return true;
            }
            catch (PdmsException)
            {
                return false;
            }
        }

        private string StoredName
        {
            get
            {
                object name;
                return values.TryGetValue(DbAttributeInstance.NAME, out name) ? (string)name : "";
            }
        }

        private HostAttribute Definition(DbAttribute att)
        {
            if (att == null || !att.IsValid || !type.IsAttributeValid(att))
            {
                throw HostDatabase.Error(HostDatabase.InvalidAttribute, "Attribute " + att + " is not valid for " + this + ".");
            }
            return (HostAttribute)att;
        }

        private void CheckValid()
        {
            if (!IsValid)
            {
                throw HostDatabase.Error(HostDatabase.InvalidElement, "Element " + this + " is not valid.");
            }
        }

        /// <summary>
        /// True when one of the element's stored references, or one of the given attributes, is
        /// the element.
        /// </summary>
        internal bool RefersTo(DbElement element, DbAttribute[] attributes)
        {
            return values.Any(v => (attributes == null || attributes.Contains(v.Key)) && (element.Equals(v.Value) || (v.Value is DbElement[] && ((DbElement[])v.Value).Contains(element))));
        }

        public override bool IsAttributeValid(DbAttribute attributeName)
        {
            return type.IsAttributeValid(attributeName);
        }

        /// <summary>
        /// True when the attribute is not stored; a worked-out one, when it has its default value.
        /// </summary>
        public override bool AtDefault(DbAttribute attributeName)
        {
            CheckValid();
            Func<DbElement, DbAttribute, DbQualifier, object> getter = HostPseudoAttribute.Getter(attributeName, type);
            if (getter != null)
            {
                return Equals(getter(this, attributeName, new DbQualifier()), ((HostAttribute)attributeName).Default());
            }
            Definition(attributeName);
            return !values.ContainsKey(attributeName);
        }

        public override void SetAttributeDefault(DbAttribute attributeName)
        {
            CheckValid();
            Definition(attributeName);
            if (attributeName.Equals(DbAttributeInstance.NAME))
            {
                HostMdb.Instance.Rename(this, StoredName, "");
            }
            values.Remove(attributeName);
            lastModified = DateTime.Now;
            HostMdb.Instance.Modified(this);
        }

        public override string GetAsString(DbAttribute attributeName)
        {
            return string.Join(" ", GetAsStringArray(attributeName));
        }

        /// <summary>
        /// Each value as text: numbers in the invariant culture, TRUE or FALSE, elements by name
        /// or place, "unset" for no element, geometry by its own text.
        /// </summary>
        public override String[] GetAsStringArray(DbAttribute attributeName)
        {
            object value = Read(attributeName, null);
            object[] items = value is Array ? ((Array)value).Cast<object>().ToArray() : new[] { value };
            return items.Select(v => v is bool ? ((bool)v ? "TRUE" : "FALSE") : v is DbElement && ((DbElement)v).IsNull ? "unset" : Convert.ToString(v, CultureInfo.InvariantCulture)).ToArray();
        }

        public override double GetDouble(DbAttribute attributeName) { return Get<double>(attributeName); }
        public override double GetDouble(DbAttribute attributeName, DbQualifier qualifier) { return Get<double>(attributeName, qualifier); }
        public override int GetInteger(DbAttribute attributeName) { return Get<int>(attributeName); }
        public override int GetInteger(DbAttribute attributeName, DbQualifier qualifier) { return Get<int>(attributeName, qualifier); }
        public override bool GetBool(DbAttribute attributeName) { return Get<bool>(attributeName); }
        public override string GetString(DbAttribute attributeName) { return Get<string>(attributeName); }
        public override string GetString(DbAttribute attributeName, DbQualifier qualifier) { return Get<string>(attributeName, qualifier); }
        public override Position GetPosition(DbAttribute attributeName) { return Get<Position>(attributeName); }
        public override Position GetPosition(DbAttribute attributeName, DbQualifier qualifier) { return Get<Position>(attributeName, qualifier); }
        public override Direction GetDirection(DbAttribute attributeName) { return Get<Direction>(attributeName); }
        public override Direction GetDirection(DbAttribute attributeName, DbQualifier qualifier) { return Get<Direction>(attributeName, qualifier); }
        public override Orientation GetOrientation(DbAttribute attributeName) { return Get<Orientation>(attributeName); }
        public override Orientation GetOrientation(DbAttribute attributeName, DbQualifier qualifier) { return Get<Orientation>(attributeName, qualifier); }
        public override DbElement GetElement(DbAttribute attributeName) { return Get<DbElement>(attributeName); }
        public override DbElement[] GetElementArray(DbAttribute attributeName) { return Get<DbElement[]>(attributeName); }
        public override double[] GetDoubleArray(DbAttribute attributeName) { return Get<double[]>(attributeName); }
        public override int[] GetIntegerArray(DbAttribute attributeName) { return Get<int[]>(attributeName); }
        public override bool[] GetBoolArray(DbAttribute attributeName) { return Get<bool[]>(attributeName); }
        public override bool GetValidAsString(DbAttribute attributeName, ref string attributeValue) { return TryGet(() => GetAsString(attributeName), ref attributeValue); }
        public override bool GetValidBool(DbAttribute attributeName, ref bool attributeValue) { return TryGet(() => GetBool(attributeName), ref attributeValue); }
        public override bool GetValidDouble(DbAttribute attributeName, ref double dval) { return TryGet(() => GetDouble(attributeName), ref dval); }
        public override bool GetValidRef(DbAttribute attributeName, ref DbElement attributeValue) { return TryGet(() => GetElement(attributeName), ref attributeValue); }
        public override bool GetValidInteger(DbAttribute attributeName, ref int intVal) { return TryGet(() => GetInteger(attributeName), ref intVal); }
        public override bool GetValidString(DbAttribute attributeName, ref string attributeValue) { return TryGet(() => GetString(attributeName), ref attributeValue); }
        public override DateTime GetDateTime(DbAttribute attributeName) { return Get<DateTime>(attributeName); }
        public override bool GetValidDateTime(DbAttribute attributeName, ref DateTime attributeValue) { return TryGet(() => GetDateTime(attributeName), ref attributeValue); }
        public override bool EvaluateBool(DbExpression expression) { return HostExpression.Evaluate<bool>(expression, this); }
        public override bool EvaluateValidBool(DbExpression expression, ref bool exprResult) { return TryGet(() => EvaluateBool(expression), ref exprResult); }
        /// <summary>
        /// The units argument is ignored in this stub, so the value comes back as the expression
        /// gives it; the library converts the result to the requested units.
        /// </summary>
        public override double EvaluateDouble(DbExpression expression, DbAttributeUnit units) { return HostExpression.Evaluate<double>(expression, this); }
        public override DbElement EvaluateElement(DbExpression expression) { return HostExpression.Evaluate<DbElement>(expression, this); }
        public override string EvaluateString(DbExpression expression) { return HostExpression.Evaluate<string>(expression, this); }
        public override PdmsMessage GetError() { return HostExpression.LastError; }

        public override bool GetValidRefArray(DbAttribute attributeName, DbQualifier qualifier, ref DbElement[] attributeValue) { return TryGet(() => Get<DbElement[]>(attributeName, qualifier), ref attributeValue); }

        public override void SetAttribute(DbAttribute attributeName, double value) { Write(attributeName, value); }
        public override void SetAttribute(DbAttribute attributeName, int value) { Write(attributeName, value); }
        public override void SetAttribute(DbAttribute attributeName, bool value) { Write(attributeName, value); }
        public override void SetAttribute(DbAttribute attributeName, string val) { Write(attributeName, val); }
        public override void SetAttribute(DbAttribute attributeName, Position pos) { Write(attributeName, pos); }
        public override void SetAttribute(DbAttribute attributeName, Direction dir) { Write(attributeName, dir); }
        public override void SetAttribute(DbAttribute attributeName, Orientation ori) { Write(attributeName, ori); }
        public override void SetAttribute(DbAttribute attributeName, DbElement val) { Write(attributeName, val ?? nullElement); }
        public override void SetAttribute(DbAttribute attributeName, double[] val) { Write(attributeName, val); }
        public override void SetAttribute(DbAttribute attributeName, int[] val) { Write(attributeName, val); }
        public override void SetAttribute(DbAttribute attributeName, bool[] val) { Write(attributeName, val); }
        public override void SetAttribute(DbAttribute attributeName, DbElement[] value) { Write(attributeName, value); }

        #endregion

        #region Lookup by name and reference

        protected override DbElement internalGetElement()
        {
            return nullElement;
        }

        protected override DbElement internalGetElement(int[] reference)
        {
            return HostMdb.Instance.Find(reference) ?? nullElement;
        }

        /// <summary>
        /// The element of a name ("/NAME"), a world ("/*") or a reference ("=db/number"); the null
        /// element when there is none.
        /// </summary>
        protected override DbElement internalGetElement(string name)
        {
            return Find(name, MDB.CurrentMDB.GetFirstWorld(MDB.CurrentMDB.DefaultType()));
        }

        protected override bool internalParse(string name, DbElement ce, out DbElement ele, out PdmsMessage error)
        {
            ele = Find(name, ce);
            error = ele.IsNull ? new HostMessage(2, HostDatabase.NotFound, "No element " + name + ".") : null;
            return !ele.IsNull;
        }

        /// <summary>
        /// Finds a name; "/*" is the world of the given element's database.
        /// </summary>
        private static DbElement Find(string name, DbElement ce)
        {
            name = name.Trim();
            if (name.StartsWith(TubeOf, StringComparison.OrdinalIgnoreCase))
            {
                return Tube(Find(name.Substring(TubeOf.Length), ce));
            }
            if (name == "/*")
            {
                return ce.IsValid ? ((HostElement)ce).db.World : nullElement;
            }
            string[] parts = name.Split('=', '/');
            int db, element;
            if (name.StartsWith("=") && parts.Length == 3 && int.TryParse(parts[1], out db) && int.TryParse(parts[2], out element))
            {
                return GetElement(new[] { db, element });
            }
            return HostMdb.Instance.Find(name) ?? nullElement;
        }

        #endregion

        #region Members that no job calls

        /// <summary>
        /// Each member from here to the end of the class throws NotSupportedException in this stub,
        /// whereas the library's element implements them; a call to any of them fails at run time
        /// here.
        /// </summary>
        public override void Claim() { throw new NotSupportedException(); }
        public override void ClaimHierarchy() { throw new NotSupportedException(); }
        public override DbElement Clone() { throw new NotSupportedException(); }
        public override int CompareTo(Object obj) { throw new NotSupportedException(); }
        public override void Copy(DbElement element) { throw new NotSupportedException(); }
        public override void CopyHierarchy(DbElement element, DbCopyOption option) { throw new NotSupportedException(); }
        public override void CopyLike(DbElement element) { throw new NotSupportedException(); }
        public override DbElement Create(int PositionInList, DbElementType elementType) { throw new NotSupportedException(); }
        public override DbElement CreateCopyHierarchyAfter(DbElement elementToCopy, DbCopyOption option) { throw new NotSupportedException(); }
        public override DbElement CreateCopyHierarchyAfterLast(DbElement elementToCopy, DbCopyOption option) { throw new NotSupportedException(); }
        public override DbElement CreateCopyHierarchyBefore(DbElement elementToCopy, DbCopyOption option) { throw new NotSupportedException(); }
        public override DbElement CreateCopyHierarchyBeforeFirst(DbElement elementToCopy, DbCopyOption option) { throw new NotSupportedException(); }
        public override bool Delete(out PdmsMessage message) { throw new NotSupportedException(); }
        public override void DeleteRule(DbAttribute attributeName) { throw new NotSupportedException(); }
        public override string EvaluateAsString(DbExpression expression) { throw new NotSupportedException(); }
        public override bool EvaluateValidAsString(DbExpression expression, ref string exprResult) { throw new NotSupportedException(); }
        public override bool EvaluateValidDouble(DbExpression expression, DbAttributeUnit units, ref double exprResult) { throw new NotSupportedException(); }
        public override double EvaluateDouble(DbExpression expression, DbDimension units) { throw new NotSupportedException(); }
        public override bool EvaluateValidDouble(DbExpression expression, DbDimension units, ref double exprResult) { throw new NotSupportedException(); }
        public override DbDouble EvaluateDbDouble(DbExpression expression, DbDimension dimreq) { throw new NotSupportedException(); }
        public override bool EvaluateValidDbDouble(DbExpression expression, DbDimension dimreq, ref DbDouble exprResult) { throw new NotSupportedException(); }
        public override DbDouble EvaluateDbDouble(DbExpression expression) { throw new NotSupportedException(); }
        public override bool EvaluateValidDbDouble(DbExpression expression, ref DbDouble exprResult) { throw new NotSupportedException(); }
        public override bool EvaluateValidElement(DbExpression expression, ref DbElement exprResult) { throw new NotSupportedException(); }
        public override bool EvaluateValidString(DbExpression expression, ref string exprResult) { throw new NotSupportedException(); }
        public override Position EvaluatePosition(DbExpression expression) { throw new NotSupportedException(); }
        public override bool EvaluateValidPosition(DbExpression expression, ref Position exprResult) { throw new NotSupportedException(); }
        public override Direction EvaluateDirection(DbExpression expression) { throw new NotSupportedException(); }
        public override bool EvaluateValidDirection(DbExpression expression, ref Direction exprResult) { throw new NotSupportedException(); }
        public override Orientation EvaluateOrientation(DbExpression expression) { throw new NotSupportedException(); }
        public override bool EvaluateValidOrientation(DbExpression expression, ref Orientation exprResult) { throw new NotSupportedException(); }
        public override void ExecuteAllRules() { throw new NotSupportedException(); }
        public override void ExecuteRule(DbAttribute attributeName) { throw new NotSupportedException(); }
        public override bool ExistRule(DbAttribute attributeName) { throw new NotSupportedException(); }
        public override string GetAsString(DbAttribute attributeName, DbAttribute qualifier) { throw new NotSupportedException(); }
        public override string GetAsString(DbAttribute attributeName, DbElementType qualifier) { throw new NotSupportedException(); }
        public override string GetAsString(DbAttribute attributeName, int qualifier) { throw new NotSupportedException(); }
        public override string GetAsString(DbAttribute attributeName, string qualifier) { throw new NotSupportedException(); }
        public override string[] GetAsStringArray(DbAttribute attributeName, DbQualifier qualifier) { throw new NotSupportedException(); }
        public override DbAttribute GetAttribute(DbAttribute attributeName) { throw new NotSupportedException(); }
        public override bool GetValidAttribute(DbAttribute attributeName, ref DbAttribute attributeValue) { throw new NotSupportedException(); }
        public override DbAttribute GetAttribute(DbAttribute attributeName, DbQualifier qualifier) { throw new NotSupportedException(); }
        public override bool GetValidAttribute(DbAttribute attributeName, DbQualifier qualifier, ref DbAttribute attributeValue) { throw new NotSupportedException(); }
        public override DbAttribute[] GetAttributeArray(DbAttribute attributeName) { throw new NotSupportedException(); }
        public override bool GetValidAttributeArray(DbAttribute attributeName, ref DbAttribute[] attributeValue) { throw new NotSupportedException(); }
        public override DbAttribute[] GetAttributeArray(DbAttribute attributeName, DbQualifier qualifier) { throw new NotSupportedException(); }
        public override bool GetValidAttributeArray(DbAttribute attributeName, DbQualifier qualifier, ref DbAttribute[] attributeValue) { throw new NotSupportedException(); }
        public override DbAttribute[] GetAttributes() { throw new NotSupportedException(); }
        public override DbAttribute[] GetAttributesWithRules() { throw new NotSupportedException(); }
        public override bool GetBool(DbAttribute attributeName, DbAttribute qualifier) { throw new NotSupportedException(); }
        public override bool GetBool(DbAttribute attributeName, DbQualifier qualifier) { throw new NotSupportedException(); }
        public override bool GetValidBool(DbAttribute attributeName, DbQualifier qualifier, ref bool attributeValue) { throw new NotSupportedException(); }
        public override bool GetValidBoolArray(DbAttribute attributeName, ref bool[] attributeValue) { throw new NotSupportedException(); }
        public override bool[] GetBoolArray(DbAttribute attributeName, DbQualifier qualifier) { throw new NotSupportedException(); }
        public override bool GetValidBoolArray(DbAttribute attributeName, DbQualifier qualifier, ref bool[] attributeValue) { throw new NotSupportedException(); }
        public override DateTime GetDate(DbAttribute attributeName) { throw new NotSupportedException(); }
        public override bool GetValidDate(DbAttribute attributeName, ref DateTime attributeValue) { throw new NotSupportedException(); }
        public override DbDouble GetDbDouble(DbAttribute attributeName) { throw new NotSupportedException(); }
        public override bool GetValidDbDouble(DbAttribute attributeName, ref DbDouble dval) { throw new NotSupportedException(); }
        public override bool GetValidDouble(DbAttribute attributeName, DbQualifier qualifier, ref double dval) { throw new NotSupportedException(); }
        public override DbDouble GetDbDouble(DbAttribute attributeName, DbQualifier qualifier) { throw new NotSupportedException(); }
        public override bool GetValidDbDouble(DbAttribute attributeName, DbQualifier qualifier, ref DbDouble dval) { throw new NotSupportedException(); }
        public override bool GetValidDoubleArray(DbAttribute attributeName, ref double[] dvals) { throw new NotSupportedException(); }
        public override DbDouble[] GetDbDoubleArray(DbAttribute attributeName) { throw new NotSupportedException(); }
        public override bool GetValidDbDoubleArray(DbAttribute attributeName, ref DbDouble[] dvals) { throw new NotSupportedException(); }
        public override double[] GetDoubleArray(DbAttribute attributeName, DbQualifier qualifier) { throw new NotSupportedException(); }
        public override bool GetValidDoubleArray(DbAttribute attributeName, DbQualifier qualifier, ref double[] dvals) { throw new NotSupportedException(); }
        public override DbDouble[] GetDbDoubleArray(DbAttribute attributeName, DbQualifier qualifier) { throw new NotSupportedException(); }
        public override bool GetValidDbDoubleArray(DbAttribute attributeName, DbQualifier qualifier, ref DbDouble[] dvals) { throw new NotSupportedException(); }
        public override DbElement GetBoundElement(DbElementType typeName, int number) { throw new NotSupportedException(); }
        public override DbElement GetBoundElement(DbElementType typeName) { throw new NotSupportedException(); }
        public override DbElement[] GetBoundElements() { throw new NotSupportedException(); }
        public override DbElement[] GetBoundElements(DbElementType typeName) { throw new NotSupportedException(); }
        public override DbElement CreateBoundElement(DbElementType typeName) { throw new NotSupportedException(); }
        public override void DeleteBoundElement() { throw new NotSupportedException(); }
        public override void DeleteBoundElement(DbElementType typeName) { throw new NotSupportedException(); }
        public override void DeleteBoundElement(DbElementType typeName, int pos) { throw new NotSupportedException(); }
        public override DbElement GetElement(DbAttribute attributeName, DbElementType qualifier) { throw new NotSupportedException(); }
        public override DbElement GetElement(DbAttribute attributeName, DbQualifier qualifier) { throw new NotSupportedException(); }
        public override bool GetValidRef(DbAttribute attributeName, DbQualifier qualifier, ref DbElement attributeValue) { throw new NotSupportedException(); }
        public override DbElement GetElement(DbAttribute attributeName, string qualifier) { throw new NotSupportedException(); }
        public override bool GetValidRefArray(DbAttribute attributeName, ref DbElement[] attributeValue) { throw new NotSupportedException(); }
        public override DbElement[] GetElementArray(DbAttribute attributeName, DbElementType qualifier) { throw new NotSupportedException(); }
        public override DbElement[] GetElementArray(DbAttribute attributeName, DbQualifier qualifier) { throw new NotSupportedException(); }
        public override DbElementType GetElementType(DbAttribute attributeName) { throw new NotSupportedException(); }
        public override bool GetValidElementType(DbAttribute attributeName, ref DbElementType attributeValue) { throw new NotSupportedException(); }
        public override DbElementType GetElementType(DbAttribute attributeName, DbQualifier qualifier) { throw new NotSupportedException(); }
        public override bool GetValidElementType(DbAttribute attributeName, DbQualifier qualifier, ref DbElementType attributeValue) { throw new NotSupportedException(); }
        public override DbElementType[] GetElementTypeArray(DbAttribute attributeName) { throw new NotSupportedException(); }
        public override bool GetValidElementTypeArray(DbAttribute attributeName, ref DbElementType[] attributeValue) { throw new NotSupportedException(); }
        public override DbElementType[] GetElementTypeArray(DbAttribute attributeName, DbQualifier qualifier) { throw new NotSupportedException(); }
        public override bool GetValidElementTypeArray(DbAttribute attributeName, DbQualifier qualifier, ref DbElementType[] attributeValue) { throw new NotSupportedException(); }
        public override DbExpression GetExpression(DbAttribute attributeName) { throw new NotSupportedException(); }
        public override bool GetValidExpression(DbAttribute attributeName, ref DbExpression attributeValue) { throw new NotSupportedException(); }
        public override int GetInteger(DbAttribute attributeName, DbAttribute qualifier) { throw new NotSupportedException(); }
        public override int GetInteger(DbAttribute attributeName, DbElementType qualifier) { throw new NotSupportedException(); }
        public override bool GetValidInteger(DbAttribute attributeName, DbQualifier qualifier, ref int attributeValue) { throw new NotSupportedException(); }
        public override int GetInteger(DbAttribute attributeName, string qualifier) { throw new NotSupportedException(); }
        public override bool GetValidIntegerArray(DbAttribute attributeName, ref int[] attributeValue) { throw new NotSupportedException(); }
        public override int[] GetIntegerArray(DbAttribute attributeName, DbAttribute qualifier) { throw new NotSupportedException(); }
        public override int[] GetIntegerArray(DbAttribute attributeName, DbQualifier qualifier) { throw new NotSupportedException(); }
        public override bool GetValidIntegerArray(DbAttribute attributeName, DbQualifier qualifier, ref int[] attributeValue) { throw new NotSupportedException(); }
        public override DbRule GetRule(DbAttribute attributeName) { throw new NotSupportedException(); }
        public override string GetString(DbAttribute attributeName, DbAttribute qualifier) { throw new NotSupportedException(); }
        public override bool GetValidString(DbAttribute attributeName, DbQualifier qualifier, ref string attributeValue) { throw new NotSupportedException(); }
        public override string GetString(DbAttribute attributeName, string qualifier) { throw new NotSupportedException(); }
        public override bool GetValidPosition(DbAttribute attributeName, ref Position attributeValue) { throw new NotSupportedException(); }
        public override bool GetValidPosition(DbAttribute attributeName, DbQualifier qualifier, ref Position attributeValue) { throw new NotSupportedException(); }
        public override Position GetPosition(DbAttribute attributeName, int qualifier, DbElement wrt) { throw new NotSupportedException(); }
        public override bool GetValidDirection(DbAttribute attributeName, ref Direction attributeValue) { throw new NotSupportedException(); }
        public override bool GetValidDirection(DbAttribute attributeName, DbQualifier qualifier, ref Direction attributeValue) { throw new NotSupportedException(); }
        public override Direction GetDirection(DbAttribute attributeName, int qualifier, DbElement wrt) { throw new NotSupportedException(); }
        public override bool GetValidOrientation(DbAttribute attributeName, ref Orientation attributeValue) { throw new NotSupportedException(); }
        public override bool GetValidOrientation(DbAttribute attributeName, DbQualifier qualifier, ref Orientation attributeValue) { throw new NotSupportedException(); }
        public override Orientation GetOrientation(DbAttribute attributeName, int qualifier, DbElement wrt) { throw new NotSupportedException(); }
        public override ParameterList GetParameterList(DbAttribute attributeName) { throw new NotSupportedException(); }
        public override void InsertAfter(DbElement element) { throw new NotSupportedException(); }
        public override void InsertAfterLast(DbElement owner) { throw new NotSupportedException(); }
        public override void InsertBefore(DbElement element) { throw new NotSupportedException(); }
        public override void InsertBeforeFirst(DbElement owner) { throw new NotSupportedException(); }
        public override void InsertIntoSecondaryListAfter(DbElement element, DbElement group) { throw new NotSupportedException(); }
        public override void InsertIntoSecondaryListAfterLast(DbElement group) { throw new NotSupportedException(); }
        public override void InsertIntoSecondaryListBefore(DbElement element, DbElement group) { throw new NotSupportedException(); }
        public override void InsertIntoSecondaryListBeforeFirst(DbElement group) { throw new NotSupportedException(); }
        protected override DbElement internalGetElement(int[] reference, DbElementType type) { throw new NotSupportedException(); }
        public override bool IsAttributeSetable(DbAttribute attributeName) { throw new NotSupportedException(); }
        public override bool IsCopyable(DbElement elementToCopyFrom) { throw new NotSupportedException(); }
        public override bool IsDeleteable { get { throw new NotSupportedException(); } }
        /// <summary>
        /// IsDeleted throws in this stub, unlike the library, which reports whether the element has
        /// been deleted; here a deleted element shows only through IsValid being false.
        /// </summary>
        public override bool IsDeleted { get { throw new NotSupportedException(); } }
        public override bool IsDescendant(DbElement element) { throw new NotSupportedException(); }
        public override bool IsHierarchyDeleteable { get { throw new NotSupportedException(); } }
        public override bool IsInsertable(DbElement owner) { throw new NotSupportedException(); }
        public override DbElement Member(int number) { throw new NotSupportedException(); }
        public override void PropagateRules(DbAttribute attributeName) { throw new NotSupportedException(); }
        public override int DbNo() { throw new NotSupportedException(); }
        public override void Release() { throw new NotSupportedException(); }
        public override void ReleaseHierarchy() { throw new NotSupportedException(); }
        public override void RemoveFromSecondaryList(DbElement group) { throw new NotSupportedException(); }
        public override void SetAttribute(DbAttribute attributeName, DbDouble[] val) { throw new NotSupportedException(); }
        public override void SetAttribute(DbAttribute attributeName, DateTime val) { throw new NotSupportedException(); }
        public override void SetAttribute(DbAttribute attributeName, DbDouble value) { throw new NotSupportedException(); }
        public override void SetAttribute(DbAttribute attributeName, ParameterList p) { throw new NotSupportedException(); }
        public override void SetAttribute(DbAttribute attributeName, DbExpression exp) { throw new NotSupportedException(); }
        public override void SetRule(DbAttribute attributeName, DbRule rule) { throw new NotSupportedException(); }
        public override void ChangeType(DbElementType elementType) { throw new NotSupportedException(); }
        public override bool VerifyRule(DbAttribute attributeName) { throw new NotSupportedException(); }
        public override void PassObjectToCPP(int pos, PdmsMessage message) { throw new NotSupportedException(); }
        public override bool HasElementChangedSince(DbSession session, out bool changed) { throw new NotSupportedException(); }
        public override bool HasElementChangedBetween(DbSession session1, DbSession session2, out bool changed) { throw new NotSupportedException(); }
        public override bool HasAttributeChangedSince(DbSession session, DbAttribute attributeName, out bool changed) { throw new NotSupportedException(); }
        public override bool HasAttributeChangedBetween(DbSession session1, DbSession session2, DbAttribute attributeName, out bool changed) { throw new NotSupportedException(); }
        public override bool HasRuleChangedSince(DbSession session, DbAttribute attributeName, out bool changed) { throw new NotSupportedException(); }
        public override bool HasRuleChangedBetween(DbSession session1, DbSession session2, DbAttribute attributeName, out bool changed) { throw new NotSupportedException(); }
        public override bool RuleMasters(DbAttribute attributeName, out DbElement[] eles, out DbAttribute[] atts) { throw new NotSupportedException(); }
        public override bool AttributesChangedSince(DbSession session, out DbAttribute[] atts) { throw new NotSupportedException(); }
        public override bool AttributesChangedBetween(DbSession session1, DbSession session2, out DbAttribute[] atts) { throw new NotSupportedException(); }
        public override bool RulesChangedSince(DbSession session, out DbAttribute[] atts) { throw new NotSupportedException(); }
        public override bool RulesChangedBetween(DbSession session1, DbSession session2, out DbAttribute[] atts) { throw new NotSupportedException(); }
        public override bool HasElementBeenCreatedSince(DbSession session, out bool created) { throw new NotSupportedException(); }
        public override bool HasElementBeenDeletedSince(DbSession session, out bool deleted) { throw new NotSupportedException(); }
        [Obsolete] public override string[] GetAsStringArray(DbAttribute attributeName, int qualifier) { throw new NotSupportedException(); }
        [Obsolete] public override Direction GetDirection(DbAttribute attributeName, int qualifier) { throw new NotSupportedException(); }
        [Obsolete] public override Position GetPosition(DbAttribute attributeName, int qualifier) { throw new NotSupportedException(); }
        [Obsolete] public override Orientation GetOrientation(DbAttribute attributeName, int qualifier) { throw new NotSupportedException(); }
        [Obsolete] public override string GetString(DbAttribute attributeName, int qualifier) { throw new NotSupportedException(); }
        [Obsolete] public override bool GetBool(DbAttribute attributeName, int qualifier) { throw new NotSupportedException(); }
        [Obsolete] public override DbAttribute GetAttribute(DbAttribute attributeName, int qualifier) { throw new NotSupportedException(); }
        [Obsolete] public override DbAttribute[] GetAttributeArray(DbAttribute attributeName, int qualifier) { throw new NotSupportedException(); }
        [Obsolete] public override bool[] GetBoolArray(DbAttribute attributeName, int qualifier) { throw new NotSupportedException(); }
        [Obsolete] public override double GetDouble(DbAttribute attributeName, int qualifier) { throw new NotSupportedException(); }
        [Obsolete] public override double[] GetDoubleArray(DbAttribute attributeName, int qualifier) { throw new NotSupportedException(); }
        [Obsolete] public override DbElement GetElement(DbAttribute attributeName, int qualifier) { throw new NotSupportedException(); }
        [Obsolete] public override DbElement[] GetElementArray(DbAttribute attributeName, int qualifier) { throw new NotSupportedException(); }
        [Obsolete] public override DbElementType[] GetElementTypeArray(DbAttribute attributeName, int qualifier) { throw new NotSupportedException(); }
        [Obsolete] public override DbElementType GetElementType(DbAttribute attributeName, int qualifier) { throw new NotSupportedException(); }
        [Obsolete] public override int GetInteger(DbAttribute attributeName, int qualifier) { throw new NotSupportedException(); }
        [Obsolete] public override int[] GetIntegerArray(DbAttribute attributeName, int qualifier) { throw new NotSupportedException(); }

        #endregion
    }
}
