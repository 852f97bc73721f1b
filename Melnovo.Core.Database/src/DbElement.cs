/*
 * Declares the abstract contract for a database element, with almost every operation left to a
 * subclass: navigation through owners and members, creation, copying, insertion and deletion,
 * typed attribute reads and writes, expression evaluation, rules, claims and session-based change
 * queries. Many reads come in pairs: a plain getter returns the value, and a GetValid or
 * EvaluateValid partner returns a bool and writes the value through a ref argument. Only the
 * ElementType property, the static lookup and Parse methods and the equality operators have
 * bodies. Each static method forwards to a protected abstract hook on the shared internalDbElement
 * instance, which a subclass must assign before any of them is called. Once null cases are
 * settled, the equality operators defer to the subclass's Equals.
 */
using System;

using Melnovo.Core.Geometry;
using Melnovo.Core.Utilities.Messaging;


namespace Melnovo.Core.Database
{
    /// <summary>
    /// Base class for all PDMS database elements;
    /// </summary>
    public abstract class DbElement : IComparable, IMessage
    {

        /// <summary>
        /// Holds a single instance shared by every subclass. It is used only as the receiver for
        /// the static GetElement and Parse methods, which call its protected hooks. The field
        /// starts null, so until a subclass assigns it, any static lookup throws
        /// NullReferenceException.
        /// </summary>
        protected static DbElement internalDbElement;

        #region public abstract methods of DbElement

        public abstract bool AtDefault(DbAttribute attributeName);

        public abstract void Claim();

        public abstract void ClaimHierarchy();

        /// <summary>
        /// Clone is typed to return DbElement rather than object, so callers need no cast on the
        /// result.
        /// </summary>
        public abstract DbElement Clone();

        /// <summary>
        /// CompareTo is required by IComparable. The parameter is typed Object, so an
        /// implementation can receive any object, including null, and must decide how to order it.
        /// </summary>
        public abstract int CompareTo(Object obj);

        public abstract void Copy(DbElement element);

        public abstract void CopyHierarchy(DbElement element, DbCopyOption option);

        public abstract void CopyLike(DbElement element);

        /// <summary>
        /// Unlike CreateFirst, CreateLast, CreateBefore and CreateAfter, this overload takes an
        /// explicit int position. The range of positions it accepts is set by the subclass.
        /// </summary>
        public abstract DbElement Create(int PositionInList, DbElementType elementType);

        public abstract DbElement CreateAfter(DbElementType elementType);

        public abstract DbElement CreateBefore(DbElementType elementType);

        /// <summary>
        /// Each of the four CreateCopyHierarchy methods takes the element to copy and a
        /// DbCopyOption and returns the new DbElement, so a caller can keep working on the result
        /// directly.
        /// </summary>
        public abstract DbElement CreateCopyHierarchyAfter(DbElement elementToCopy, DbCopyOption option);

        public abstract DbElement CreateCopyHierarchyAfterLast(DbElement elementToCopy, DbCopyOption option);

        public abstract DbElement CreateCopyHierarchyBefore(DbElement elementToCopy, DbCopyOption option);

        public abstract DbElement CreateCopyHierarchyBeforeFirst(DbElement elementToCopy, DbCopyOption option);

        public abstract DbElement CreateFirst(DbElementType elementType);

        public abstract DbElement CreateLast(DbElementType elementType);

        /// <summary>
        /// Delete has two overloads. This one returns nothing to the caller. The next returns a
        /// bool and hands back a PdmsMessage through an out parameter, which the implementation
        /// must assign on every normal return.
        /// </summary>
        public abstract void Delete();

        public abstract bool Delete(out PdmsMessage message);

        public abstract void DeleteRule(DbAttribute attributeName);

        /// <summary>
        /// Equals is declared abstract override, so every concrete subclass must supply its own.
        /// The == and != operators below rely on it whenever the left operand is non-null. The
        /// parameter is named type, but it receives any object.
        /// </summary>
        public override abstract bool Equals(Object type);

        /// <summary>
        /// Each Evaluate method has an EvaluateValid partner. The plain form returns the result
        /// directly. The Valid form returns a bool and writes the result into a ref argument, so
        /// the caller must initialise that variable before the call.
        /// </summary>
        public abstract string EvaluateAsString(DbExpression expression);

        public abstract bool EvaluateValidAsString(DbExpression expression, ref string exprResult);

        public abstract bool EvaluateBool(DbExpression expression);

        public abstract bool EvaluateValidBool(DbExpression expression, ref bool exprResult);

        /// <summary>
        /// The two EvaluateDouble overloads take the unit either as a DbAttributeUnit or as a
        /// DbDimension. Overload resolution picks between them by the static type of the argument.
        /// </summary>
        public abstract double EvaluateDouble(DbExpression expression, DbAttributeUnit units);

        public abstract bool EvaluateValidDouble(DbExpression expression, DbAttributeUnit units, ref double exprResult);

        public abstract double EvaluateDouble(DbExpression expression, DbDimension units);

        public abstract bool EvaluateValidDouble(DbExpression expression, DbDimension units, ref double exprResult);

        /// <summary>
        /// EvaluateDbDouble returns a DbDouble rather than a raw double. It has one overload with a
        /// required dimension and one without.
        /// </summary>
        public abstract DbDouble EvaluateDbDouble(DbExpression expression, DbDimension dimreq);

        public abstract bool EvaluateValidDbDouble(DbExpression expression, DbDimension dimreq, ref DbDouble exprResult);

        public abstract DbDouble EvaluateDbDouble(DbExpression expression);

        public abstract bool EvaluateValidDbDouble(DbExpression expression, ref DbDouble exprResult);

        public abstract DbElement EvaluateElement(DbExpression expression);

        public abstract bool EvaluateValidElement(DbExpression expression, ref DbElement exprResult);

        public abstract string EvaluateString(DbExpression expression);

        public abstract bool EvaluateValidString(DbExpression expression, ref string exprResult);

        public abstract Position EvaluatePosition(DbExpression expression);

        public abstract bool EvaluateValidPosition(DbExpression expression, ref Position exprResult);

        public abstract Direction EvaluateDirection(DbExpression expression);

        public abstract bool EvaluateValidDirection(DbExpression expression, ref Direction exprResult);

        public abstract Orientation EvaluateOrientation(DbExpression expression);

        public abstract bool EvaluateValidOrientation(DbExpression expression, ref Orientation exprResult);

        /// <summary>
        /// Rule operations here and further down (ExecuteRule, ExistRule, GetRule, SetRule,
        /// DeleteRule, PropagateRules, VerifyRule) are all keyed by a DbAttribute.
        /// </summary>
        public abstract void ExecuteAllRules();

        public abstract void ExecuteRule(DbAttribute attributeName);

        public abstract bool ExistRule(DbAttribute attributeName);

        /// <summary>
        /// FirstMember, LastMember, Member(int), Members and Next are methods returning DbElement
        /// values, while Owner and Previous are read-only properties.
        /// </summary>
        public abstract DbElement FirstMember();

        public abstract DbElement FirstMember(DbElementType elementType);

        /// <summary>
        /// GetAsString has overloads whose qualifier is a DbAttribute, a DbElementType, an int or a
        /// string. A call with the literal 3 binds to the int overload, and a call with "3" binds
        /// to the string one.
        /// </summary>
        public abstract string GetAsString(DbAttribute attributeName);

        public abstract bool GetValidAsString(DbAttribute attributeName, ref string attributeValue);

        public abstract string GetAsString(DbAttribute attributeName, DbAttribute qualifier);

        public abstract string GetAsString(DbAttribute attributeName, DbElementType qualifier);

        /// <summary>
        /// Unlike the int overload of GetAsStringArray further down, this int-qualifier overload is
        /// not marked obsolete.
        /// </summary>
        public abstract string GetAsString(DbAttribute attributeName, int qualifier);

        public abstract string GetAsString(DbAttribute attributeName, string qualifier);

        /// <summary>
        /// String[] and string[] are the same type in C#, so these two array getters differ only in
        /// the DbQualifier parameter.
        /// </summary>
        public abstract String[] GetAsStringArray(DbAttribute attributeName);

        public abstract string[] GetAsStringArray(DbAttribute attributeName, DbQualifier qualifier);

        public abstract DbAttribute GetAttribute(DbAttribute attributeName);

        public abstract bool GetValidAttribute(DbAttribute attributeName, ref DbAttribute attributeValue);

        public abstract DbAttribute GetAttribute(DbAttribute attributeName, DbQualifier qualifier);

        public abstract bool GetValidAttribute(DbAttribute attributeName, DbQualifier qualifier, ref DbAttribute attributeValue);

        public abstract DbAttribute[] GetAttributeArray(DbAttribute attributeName);

        public abstract bool GetValidAttributeArray(DbAttribute attributeName, ref DbAttribute[] attributeValue);

        public abstract DbAttribute[] GetAttributeArray(DbAttribute attributeName, DbQualifier qualifier);

        public abstract bool GetValidAttributeArray(DbAttribute attributeName, DbQualifier qualifier, ref DbAttribute[] attributeValue);

        /// <summary>
        /// GetAttributes and GetAttributesWithRules take no arguments and return DbAttribute
        /// arrays. Each entry has the same type the typed getters take as attributeName.
        /// </summary>
        public abstract DbAttribute[] GetAttributes();

        public abstract DbAttribute[] GetAttributesWithRules();

        public abstract bool GetBool(DbAttribute attributeName);

        public abstract bool GetValidBool(DbAttribute attributeName, ref bool attributeValue);

        public abstract bool GetBool(DbAttribute attributeName, DbAttribute qualifier);

        public abstract bool GetBool(DbAttribute attributeName, DbQualifier qualifier);

        public abstract bool GetValidBool(DbAttribute attributeName, DbQualifier qualifier, ref bool attributeValue);

        public abstract bool[] GetBoolArray(DbAttribute attributeName);

        public abstract bool GetValidBoolArray(DbAttribute attributeName, ref bool[] attributeValue);

        public abstract bool[] GetBoolArray(DbAttribute attributeName, DbQualifier qualifier);

        public abstract bool GetValidBoolArray(DbAttribute attributeName, DbQualifier qualifier, ref bool[] attributeValue);

        public abstract DateTime GetDate(DbAttribute attributeName);

        public abstract bool GetValidDate(DbAttribute attributeName, ref DateTime attributeValue);

        /// <summary>
        /// Db and DbType are abstract read-only properties taking no arguments.
        /// </summary>
        public abstract Db Db { get; }

        public abstract DbType DbType { get; }

        /// <summary>
        /// GetDouble returns a plain double and GetDbDouble returns a DbDouble. Each has a Valid
        /// form that writes through a ref argument.
        /// </summary>
        public abstract double GetDouble(DbAttribute attributeName);

        public abstract DbDouble GetDbDouble(DbAttribute attributeName);

        public abstract bool GetValidDouble(DbAttribute attributeName, ref double dval);

        public abstract bool GetValidDbDouble(DbAttribute attributeName, ref DbDouble dval);

        public abstract double GetDouble(DbAttribute attributeName, DbQualifier qualifier);

        public abstract bool GetValidDouble(DbAttribute attributeName, DbQualifier qualifier, ref double dval);

        public abstract DbDouble GetDbDouble(DbAttribute attributeName, DbQualifier qualifier);

        public abstract bool GetValidDbDouble(DbAttribute attributeName, DbQualifier qualifier, ref DbDouble dval);

        public abstract double[] GetDoubleArray(DbAttribute attributeName);

        public abstract bool GetValidDoubleArray(DbAttribute attributeName, ref double[] dvals);

        public abstract DbDouble[] GetDbDoubleArray(DbAttribute attributeName);

        public abstract bool GetValidDbDoubleArray(DbAttribute attributeName, ref DbDouble[] dvals);

        public abstract double[] GetDoubleArray(DbAttribute attributeName, DbQualifier qualifier);

        public abstract bool GetValidDoubleArray(DbAttribute attributeName, DbQualifier qualifier, ref double[] dvals);

        public abstract DbDouble[] GetDbDoubleArray(DbAttribute attributeName, DbQualifier qualifier);

        public abstract bool GetValidDbDoubleArray(DbAttribute attributeName, DbQualifier qualifier, ref DbDouble[] dvals);

        /// <summary>
        /// The Valid forms of the reference getters are named GetValidRef and GetValidRefArray
        /// rather than GetValidElement, so they will not turn up in a search by that pattern.
        /// </summary>
        public abstract DbElement GetElement(DbAttribute attributeName);

        public abstract bool GetValidRef(DbAttribute attributeName, ref DbElement attributeValue);

        /// <summary>
        /// GetBoundElement takes a type, with or without an int number. CreateBoundElement returns
        /// the new element. DeleteBoundElement has three overloads: no argument, a type, and a type
        /// plus a position.
        /// </summary>
        public abstract DbElement GetBoundElement(DbElementType typeName, int number);

        public abstract DbElement GetBoundElement(DbElementType typeName);

        public abstract DbElement[] GetBoundElements();

        public abstract DbElement[] GetBoundElements(DbElementType typeName);

        public abstract DbElement CreateBoundElement(DbElementType typeName);

        public abstract void DeleteBoundElement();

        public abstract void DeleteBoundElement(DbElementType typeName);

        public abstract void DeleteBoundElement(DbElementType typeName, int pos);

        public abstract DbElement GetElement(DbAttribute attributeName, DbElementType qualifier);

        public abstract DbElement GetElement(DbAttribute attributeName, DbQualifier qualifier);

        public abstract bool GetValidRef(DbAttribute attributeName, DbQualifier qualifier, ref DbElement attributeValue);

        public abstract DbElement GetElement(DbAttribute attributeName, string qualifier);

        public abstract DbElement[] GetElementArray(DbAttribute attributeName);

        public abstract bool GetValidRefArray(DbAttribute attributeName, ref DbElement[] attributeValue);

        public abstract DbElement[] GetElementArray(DbAttribute attributeName, DbElementType qualifier);

        public abstract DbElement[] GetElementArray(DbAttribute attributeName, DbQualifier qualifier);

        public abstract bool GetValidRefArray(DbAttribute attributeName, DbQualifier qualifier, ref DbElement[] attributeValue);

        /// <summary>
        /// GetElementType and GetActualType are separate abstract members, so a subclass may return
        /// different types from them. The ElementType property below uses only GetElementType.
        /// </summary>
        public abstract DbElementType GetElementType();

        public abstract DbElementType GetActualType();

        /// <summary>
        /// The element's type, as GetElementType returns it.
        /// </summary>
        public DbElementType ElementType
        {
            // The type is recomputed on each read by calling the abstract GetElementType, so it
            // always matches that method's current result.
            get { return GetElementType(); }
        }

        /// <summary>
        /// This overload reads a DbElementType held in the given attribute, which is distinct from
        /// the parameterless overload that reports this element's own type.
        /// </summary>
        public abstract DbElementType GetElementType(DbAttribute attributeName);

        public abstract bool GetValidElementType(DbAttribute attributeName, ref DbElementType attributeValue);

        public abstract DbElementType GetElementType(DbAttribute attributeName, DbQualifier qualifier);

        public abstract bool GetValidElementType(DbAttribute attributeName, DbQualifier qualifier, ref DbElementType attributeValue);

        public abstract DbElementType[] GetElementTypeArray(DbAttribute attributeName);

        public abstract bool GetValidElementTypeArray(DbAttribute attributeName, ref DbElementType[] attributeValue);

        public abstract DbElementType[] GetElementTypeArray(DbAttribute attributeName, DbQualifier qualifier);

        public abstract bool GetValidElementTypeArray(DbAttribute attributeName, DbQualifier qualifier, ref DbElementType[] attributeValue);

        public abstract PdmsMessage GetError();

        public abstract DbExpression GetExpression(DbAttribute attributeName);

        public abstract bool GetValidExpression(DbAttribute attributeName, ref DbExpression attributeValue);

        /// <summary>
        /// GetHashCode is paired with the abstract Equals. Because == defers to Equals, any
        /// subclass must return equal hash codes for elements that Equals treats as equal;
        /// otherwise hash-based collections will not find them.
        /// </summary>
        public abstract override int GetHashCode();

        public abstract int GetInteger(DbAttribute attributeName);

        public abstract bool GetValidInteger(DbAttribute attributeName, ref int intVal);

        public abstract int GetInteger(DbAttribute attributeName, DbAttribute qualifier);

        public abstract int GetInteger(DbAttribute attributeName, DbElementType qualifier);

        public abstract int GetInteger(DbAttribute attributeName, DbQualifier qualifier);

        public abstract bool GetValidInteger(DbAttribute attributeName, DbQualifier qualifier, ref int attributeValue);

        public abstract int GetInteger(DbAttribute attributeName, string qualifier);

        public abstract int[] GetIntegerArray(DbAttribute attributeName);

        public abstract bool GetValidIntegerArray(DbAttribute attributeName, ref int[] attributeValue);

        public abstract int[] GetIntegerArray(DbAttribute attributeName, DbAttribute qualifier);

        public abstract int[] GetIntegerArray(DbAttribute attributeName, DbQualifier qualifier);

        public abstract bool GetValidIntegerArray(DbAttribute attributeName, DbQualifier qualifier, ref int[] attributeValue);

        public abstract DbRule GetRule(DbAttribute attributeName);

        public abstract string GetString(DbAttribute attributeName);

        public abstract bool GetValidString(DbAttribute attributeName, ref string attributeValue);

        public abstract string GetString(DbAttribute attributeName, DbAttribute qualifier);

        public abstract string GetString(DbAttribute attributeName, DbQualifier qualifier);

        public abstract bool GetValidString(DbAttribute attributeName, DbQualifier qualifier, ref string attributeValue);

        public abstract string GetString(DbAttribute attributeName, string qualifier);

        public abstract Position GetPosition(DbAttribute attributeName);

        public abstract bool GetValidPosition(DbAttribute attributeName, ref Position attributeValue);

        public abstract Position GetPosition(DbAttribute attributeName, DbQualifier qualifier);

        public abstract bool GetValidPosition(DbAttribute attributeName, DbQualifier qualifier, ref Position attributeValue);

        /// <summary>
        /// GetPosition, GetDirection and GetOrientation each have an overload taking an int
        /// qualifier plus a DbElement wrt. This three-argument form is not marked obsolete, unlike
        /// the two-argument int overloads near the end.
        /// </summary>
        public abstract Position GetPosition(DbAttribute attributeName, int qualifier, DbElement wrt);

        public abstract Direction GetDirection(DbAttribute attributeName);

        public abstract bool GetValidDirection(DbAttribute attributeName, ref Direction attributeValue);

        public abstract Direction GetDirection(DbAttribute attributeName, DbQualifier qualifier);

        public abstract bool GetValidDirection(DbAttribute attributeName, DbQualifier qualifier, ref Direction attributeValue);

        public abstract Direction GetDirection(DbAttribute attributeName, int qualifier, DbElement wrt);

        public abstract Orientation GetOrientation(DbAttribute attributeName);

        public abstract bool GetValidOrientation(DbAttribute attributeName, ref Orientation attributeValue);

        public abstract Orientation GetOrientation(DbAttribute attributeName, DbQualifier qualifier);

        public abstract bool GetValidOrientation(DbAttribute attributeName, DbQualifier qualifier, ref Orientation attributeValue);

        public abstract Orientation GetOrientation(DbAttribute attributeName, int qualifier, DbElement wrt);

        public abstract DateTime GetDateTime(DbAttribute attributeName);

        public abstract bool GetValidDateTime(DbAttribute attributeName, ref DateTime attributeValue);

        /// <summary>
        /// GetParameterList has no Valid form and no qualifier overload. Its result type matches
        /// the SetAttribute overload that takes a ParameterList.
        /// </summary>
        public abstract ParameterList GetParameterList(DbAttribute attributeName);

        /// <summary>
        /// Each Insert method takes the reference element or the owner as its argument. The
        /// SecondaryList variants also take a group, and RemoveFromSecondaryList takes only the
        /// group.
        /// </summary>
        public abstract void InsertAfter(DbElement element);

        public abstract void InsertAfterLast(DbElement owner);

        public abstract void InsertBefore(DbElement element);

        public abstract void InsertBeforeFirst(DbElement owner);

        public abstract void InsertIntoSecondaryListAfter(DbElement element, DbElement group);

        public abstract void InsertIntoSecondaryListAfterLast(DbElement group);

        public abstract void InsertIntoSecondaryListBefore(DbElement element, DbElement group);

        public abstract void InsertIntoSecondaryListBeforeFirst(DbElement group);

        /// <summary>
        /// These are the protected hooks behind the static GetElement overloads. Each static
        /// overload calls the hook with matching parameters on internalDbElement, not on the
        /// element the caller eventually receives.
        /// </summary>
        protected abstract DbElement internalGetElement();

        protected abstract DbElement internalGetElement(string name);

        protected abstract DbElement internalGetElement(int[] reference);

        protected abstract DbElement internalGetElement(int[] reference, DbElementType type);

        /// <summary>
        /// IsAttributeSetable and IsAttributeValid test a single attribute. IsCopyable takes a
        /// DbElement as Copy does, IsCreatable takes a DbElementType as the Create methods do, and
        /// IsInsertable takes an owner as InsertAfterLast does.
        /// </summary>
        public abstract bool IsAttributeSetable(DbAttribute attributeName);

        public abstract bool IsAttributeValid(DbAttribute attributeName);

        public abstract bool IsCopyable(DbElement elementToCopyFrom);

        public abstract bool IsCreatable(DbElementType elementType);

        /// <summary>
        /// IsDeleteable, IsDeleted, IsHierarchyDeleteable, IsNull and IsValid are abstract
        /// read-only bool properties. IsNull is separate from a C# null reference: the operators
        /// below test only references, so a non-null element whose IsNull is true still reaches
        /// Equals.
        /// </summary>
        public abstract bool IsDeleteable { get; }

        public abstract bool IsDeleted { get; }

        public abstract bool IsDescendant(DbElement element);

        public abstract bool IsHierarchyDeleteable { get; }

        public abstract bool IsInsertable(DbElement owner);

        public abstract bool IsNull { get; }

        public abstract bool IsValid { get; }

        public abstract DbElement LastMember();

        public abstract DbElement Member(int number);

        public abstract DbElement[] Members();

        public abstract DbElement[] Members(DbElementType type);

        public abstract DbElement Next();

        public abstract DbElement Next(DbElementType type);

        public abstract DbElement Owner { get; }

        /// <summary>
        /// This hook sits behind both static Parse overloads, and ce is the context element passed
        /// in. Because ele and error are out parameters, an implementation must assign both on
        /// every normal return path.
        /// </summary>
        protected abstract bool internalParse(string name, DbElement ce, out DbElement ele, out PdmsMessage error);

        public abstract DbElement Previous { get; }

        public abstract void PropagateRules(DbAttribute attributeName);

        /// <summary>
        /// RefNo returns an int array and DbNo returns a single int. The static GetElement
        /// overloads also accept an int array as the reference.
        /// </summary>
        public abstract int[] RefNo();

        public abstract int DbNo();

        public abstract void Release();

        public abstract void ReleaseHierarchy();

        public abstract void RemoveFromSecondaryList(DbElement group);

        /// <summary>
        /// SetAttribute is overloaded on the value type. A literal 2 binds to the int overload and
        /// 2.0 to the double one, while a bare null literal is ambiguous between the string and
        /// DbElement overloads unless it is cast.
        /// </summary>
        public abstract void SetAttribute(DbAttribute attributeName, bool[] val);

        public abstract void SetAttribute(DbAttribute attributeName, double[] val);

        public abstract void SetAttribute(DbAttribute attributeName, DbDouble[] val);

        public abstract void SetAttribute(DbAttribute attributeName, int[] val);

        public abstract void SetAttribute(DbAttribute attributeName, DbElement val);

        public abstract void SetAttribute(DbAttribute attributeName, bool value);

        public abstract void SetAttribute(DbAttribute attributeName, DateTime val);

        public abstract void SetAttribute(DbAttribute attributeName, DbElement[] value);

        public abstract void SetAttribute(DbAttribute attributeName, double value);

        public abstract void SetAttribute(DbAttribute attributeName, DbDouble value);

        public abstract void SetAttribute(DbAttribute attributeName, int value);

        public abstract void SetAttribute(DbAttribute attributeName, string val);

        public abstract void SetAttribute(DbAttribute attributeName, Position pos);

        public abstract void SetAttribute(DbAttribute attributeName, Direction dir);

        public abstract void SetAttribute(DbAttribute attributeName, Orientation ori);

        public abstract void SetAttribute(DbAttribute attributeName, ParameterList p);

        public abstract void SetAttribute(DbAttribute attributeName, DbExpression exp);

        /// <summary>
        /// SetAttributeDefault takes only the attribute. AtDefault, near the top, takes the same
        /// argument and returns a bool.
        /// </summary>
        public abstract void SetAttributeDefault(DbAttribute attributeName);

        public abstract void SetRule(DbAttribute attributeName, DbRule rule);

        public abstract void ChangeType(DbElementType elementType);

        /// <summary>
        /// ToString is declared abstract override, so every concrete subclass must provide it and
        /// the default inherited from object is not used.
        /// </summary>
        public override abstract string ToString();

        public abstract bool VerifyRule(DbAttribute attributeName);

        public abstract void PassObjectToCPP(int pos, PdmsMessage message);

        /// <summary>
        /// Each change query returns a bool and, as a separate result, writes a flag through an out
        /// parameter. The out value is assigned on every normal return, so callers should read
        /// both.
        /// </summary>
        public abstract bool HasElementChangedSince(DbSession session, out bool changed);

        /// <summary>
        /// The Between variants take two sessions where the Since variants take one. Otherwise they
        /// have the same shape.
        /// </summary>
        public abstract bool HasElementChangedBetween(DbSession session1, DbSession session2, out bool changed);

        public abstract bool HasAttributeChangedSince(DbSession session, DbAttribute attributeName, out bool changed);

        public abstract bool HasAttributeChangedBetween(DbSession session1, DbSession session2, DbAttribute attributeName, out bool changed);

        public abstract bool HasRuleChangedSince(DbSession session, DbAttribute attributeName, out bool changed);

        public abstract bool HasRuleChangedBetween(DbSession session1, DbSession session2, DbAttribute attributeName, out bool changed);

        public abstract bool RuleMasters(DbAttribute attributeName, out DbElement[] eles, out DbAttribute[] atts);

        /// <summary>
        /// AttributesChanged and RulesChanged return the affected attributes through an out array
        /// alongside the bool result.
        /// </summary>
        public abstract bool AttributesChangedSince(DbSession session, out DbAttribute[] atts);

        public abstract bool AttributesChangedBetween(DbSession session1, DbSession session2, out DbAttribute[] atts);

        public abstract bool RulesChangedSince(DbSession session, out DbAttribute[] atts);

        public abstract bool RulesChangedBetween(DbSession session1, DbSession session2, out DbAttribute[] atts);

        public abstract bool HasElementBeenCreatedSince(DbSession session, out bool created);

        public abstract bool HasElementBeenDeletedSince(DbSession session, out bool deleted);

        /* ***************************************************
           deprecated methods kept for backwards compatibility;
           use DbQualifiers instead as they are more type safe
           *************************************************** */

        [Obsolete("Use method that takes a DbQualifier for improved type safety.")]
        public abstract string[] GetAsStringArray(DbAttribute attributeName, int qualifier);

        /// <summary>
        /// Every int-qualifier overload in this block carries Obsolete with a message but without
        /// the error flag, so existing callers still build and only get a warning.
        /// </summary>
        [Obsolete("Use method that takes a DbQualifier for improved type safety.")]
        public abstract Direction GetDirection(DbAttribute attributeName, int qualifier);

        [Obsolete("Use method that takes a DbQualifier for improved type safety.")]
        public abstract Position GetPosition(DbAttribute attributeName, int qualifier);

        [Obsolete("Use method that takes a DbQualifier for improved type safety.")]
        public abstract Orientation GetOrientation(DbAttribute attributeName, int qualifier);

        [Obsolete("Use method that takes a DbQualifier for improved type safety.")]
        public abstract string GetString(DbAttribute attributeName, int qualifier);

        [Obsolete("Use method that takes a DbQualifier for improved type safety.")]
        public abstract bool GetBool(DbAttribute attributeName, int qualifier);

        [Obsolete("Use method that takes a DbQualifier for improved type safety.")]
        public abstract DbAttribute GetAttribute(DbAttribute attributeName, int qualifier);

        [Obsolete("Use method that takes a DbQualifier for improved type safety.")]
        public abstract DbAttribute[] GetAttributeArray(DbAttribute attributeName, int qualifier);

        [Obsolete("Use method that takes a DbQualifier for improved type safety.")]
        public abstract bool[] GetBoolArray(DbAttribute attributeName, int qualifier);

        [Obsolete("Use method that takes a DbQualifier for improved type safety.")]
        public abstract double GetDouble(DbAttribute attributeName, int qualifier);

        [Obsolete("Use method that takes a DbQualifier for improved type safety.")]
        public abstract double[] GetDoubleArray(DbAttribute attributeName, int qualifier);

        [Obsolete("Use method that takes a DbQualifier for improved type safety.")]
        public abstract DbElement GetElement(DbAttribute attributeName, int qualifier);

        [Obsolete("Use method that takes a DbQualifier for improved type safety.")]
        public abstract DbElement[] GetElementArray(DbAttribute attributeName, int qualifier);

        [Obsolete("Use method that takes a DbQualifier for improved type safety.")]
        public abstract DbElementType[] GetElementTypeArray(DbAttribute attributeName, int qualifier);

        [Obsolete("Use method that takes a DbQualifier for improved type safety.")]
        public abstract DbElementType GetElementType(DbAttribute attributeName, int qualifier);

        /// <summary>
        /// A literal qualifier such as 5 still resolves to this int overload over the DbAttribute,
        /// DbElementType, DbQualifier and string ones, and so draws the obsolete warning.
        /// </summary>
        [Obsolete("Use method that takes a DbQualifier for improved type safety.")]
        public abstract int GetInteger(DbAttribute attributeName, int qualifier);

        [Obsolete("Use method that takes a DbQualifier for improved type safety.")]
        public abstract int[] GetIntegerArray(DbAttribute attributeName, int qualifier);

        /* ************************************************
           end of deprecated methods
           ************************************************* */

        #endregion

        #region static members of DbElement

        public static DbElement GetElement()
        {
            // This overload forwards to the parameterless hook on internalDbElement, so it works
            // only after a subclass has set that field.
            return internalDbElement.internalGetElement();
        }

        public static DbElement GetElement(int[] reference)
        {
            // The reference array is passed to the hook unchanged, so how it treats a null or
            // empty array is decided there.
            return internalDbElement.internalGetElement(reference);
        }

        public static DbElement GetElement(string name)
        {
            // The name is passed unchanged, so null or empty names are handled, or not, by the
            // hook.
            return internalDbElement.internalGetElement(name);
        }

        public static DbElement GetElement(int[] reference, DbElementType type)
        {
            // This overload is the same as the reference lookup, but it also passes the expected
            // type to the hook.
            return internalDbElement.internalGetElement(reference, type);
        }

        /// <summary>
        /// ReferenceEquals is used rather than ==, so this check does not re-enter the operator and
        /// recurse. null == null gives true, and null == x gives false without calling anything.
        /// </summary>
        public static bool operator ==(DbElement left, DbElement right)
        {
            // left is null
            if (ReferenceEquals(left, null))
                // are we comparing null with null?
                return (ReferenceEquals(right, null));
            // For a non-null left operand the virtual Equals decides, so x == null returns
            // whatever x.Equals(null) returns in the subclass.
            return (left.Equals(right));
        }

        /// <summary>
        /// This mirrors ==: null != null gives false, and null != x gives true, again without
        /// calling Equals.
        /// </summary>
        public static bool operator !=(DbElement left, DbElement right)
        {
            // left is null
            if (ReferenceEquals(left, null))
                // are we comparing null with null?
                return (!ReferenceEquals(right, null));
            // It negates Equals, so for the same operands != always returns the opposite of ==.
            return !(left.Equals(right));
        }

        public static bool Parse(string name, out DbElement ele, out PdmsMessage error)
        {
            // The context element is looked up on each call: the first world for CurrentMDB's
            // DefaultType(). The result therefore follows whichever MDB is current at call time.
            DbElement firstWorld = MDB.CurrentMDB.GetFirstWorld(MDB.CurrentMDB.DefaultType());
            // This delegates to the overload below, so both Parse paths reach the same hook.
            return (Parse(name, firstWorld, out ele, out error));
        }

        public static bool Parse(string name, DbElement ce, out DbElement ele, out PdmsMessage error)
        {
            // The out parameters pass straight through to the hook, which must assign both before
            // returning.
            return (internalDbElement.internalParse(name, ce, out ele, out error));
        }
        #endregion
    }
}
