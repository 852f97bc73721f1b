#region

using System;
using Melnovo.Core.Geometry;

#endregion

namespace Melnovo.Core.Database
{
  /// <summary>
  /// An abstract class that allows you add pseudo attributes to PDMS. A Pseudo attribute is a attribute that
  /// appears to exist, but does not actually require any storage. When the value is needed it will be calculated.
  /// A pseudo attribute can only be defined on a test bed. Plugin teams can request additional pseudo attributes to be
  /// added to the default install.
  /// <P>Example use</P>
  /// <P>DbPseudoAttribute.AddGetBoolAttribute(new DbAttribute("CARTS"),new DbPseudoAttribute.GetBoolDelegate(Find::CartFlag));</P>
  /// <P>DbPseudoAttribute.AddGetPositionAttribute(new DbAttribute("POS"),new DbPseudoAttribute.GetPositionDelegate(Find::POS));</P>
  /// <P>DbPseudoAttribute.AddGetPositionAttribute(new DbAttribute("PO#"),new DbElementType("STWALL"),new DbPseudoAttribute.GetPositionDelegate(Find::POS));</P>
  /// <P>DbPseudoAttribute.AddSetPositionAttribute(new DbAttribute("POS"),new DbPseudoAttribute.SetPositionDelegate(Find::StorePOS));</P>
  /// <P>DbPseudoAttribute.RemoveGetDelegate()</P>
  /// <P>DbPseudoAttribute.RemoveSetDelegate()</P>
  /// </summary>
  public abstract class DbPseudoAttribute
  {

    /// <summary>
    /// Protected variable to give access to the internal pseudo methods
    /// </summary>
    protected static DbPseudoAttribute internalAbstractClass;

    #region Delegates

    /// <summary>
    /// Getter delegates receive the element being read, the attribute asked for and a qualifier
    /// carrying any extra arguments of the query. The qualifier may hold no values at all, so a
    /// getter must cope with null arrays in it.
    /// </summary>
    public delegate int GetIntDelegate(DbElement ele, DbAttribute att, DbQualifier qualifier);
    public delegate int[] GetIntArrayDelegate(DbElement ele, DbAttribute att, DbQualifier qualifier);
    public delegate double GetDoubleDelegate(DbElement ele, DbAttribute att, DbQualifier qualifier);
    public delegate double[] GetDoubleArrayDelegate(DbElement ele, DbAttribute att, DbQualifier qualifier);
    public delegate bool GetBoolDelegate(DbElement ele, DbAttribute att, DbQualifier qualifier);
    public delegate string GetStringDelegate(DbElement ele, DbAttribute att, DbQualifier qualifier);
    public delegate DbElement GetRefDelegate(DbElement ele, DbAttribute att, DbQualifier qualifier);
    public delegate DbElement[] GetRefArrayDelegate(DbElement ele, DbAttribute att, DbQualifier qualifier);
    public delegate Position GetPositionDelegate(DbElement ele, DbAttribute att, DbQualifier qualifier);
    public delegate Direction GetDirectionDelegate(DbElement ele, DbAttribute att, DbQualifier qualifier);
    public delegate Orientation GetOrientationDelegate(DbElement ele, DbAttribute att, DbQualifier qualifier);

    /// <summary>
    /// Setter delegates receive the element, the attribute and the new value only; unlike getters
    /// they take no qualifier.
    /// </summary>
    public delegate void SetIntDelegate(DbElement ele, DbAttribute att, int newval);
    public delegate void SetIntArrayDelegate(DbElement ele, DbAttribute att, int[] newval);
    public delegate void SetDoubleDelegate(DbElement ele, DbAttribute att, double newval);
    public delegate void SetDoubleArrayDelegate(DbElement ele, DbAttribute att, double[] newval);
    public delegate void SetBoolDelegate(DbElement ele, DbAttribute att, bool newval);
    public delegate void SetStringDelegate(DbElement ele, DbAttribute att, String newval);
    public delegate void SetRefDelegate(DbElement ele, DbAttribute att, DbElement newval);
    public delegate void SetRefArrayDelegate(DbElement ele, DbAttribute att, DbElement[] newval);
    public delegate void SetPositionDelegate(DbElement ele, DbAttribute att, Position pos);
    public delegate void SetDirectionDelegate(DbElement ele, DbAttribute att, Direction dir);
    public delegate void SetOrientationDelegate(DbElement ele, DbAttribute att, Orientation ori);

    #endregion

    #region Public Static methods
    /// <summary>
    /// Adds a new integer attribute to the system.
    /// </summary>
    /// <param name="att">attEX or DbAttribute.INTEGER_ARRAY for an array</param>
    /// <param name="plug">delegate to call to return this pseudo attribute</param>
    public static void AddGetIntAttribute(DbAttribute att, GetIntDelegate plug)
    {
      // Every static entry point forwards to internalAbstractClass. That field is only assigned
      // outside this class, so any call made before an implementation has set it throws
      // NullReferenceException.
      internalAbstractClass.InternalAddGetIntAttribute(att, plug);
    }

    /// <summary>
    /// Adds a new integer attribute to the system for a particular element type.
    /// </summary>
    /// <param name="att">DbAttribute</param>
    /// <param name="type">DbElement type that this delegate is valid for.</param>
    /// <param name="plug">delegate to use</param>
    public static void AddGetIntAttribute(DbAttribute att, DbElementType type, GetIntDelegate plug)
    {
      // The overloads that take a DbElementType register the delegate for that element type only.
      // The two-argument form registers it without naming a type.
      internalAbstractClass.InternalAddGetIntAttribute(att, type, plug);
    }

    /// <summary>
    /// Adds a new integer set attribute to the system for a particular element type.
    /// </summary>
    /// <param name="att">DbAttribute</param>
    /// <param name="type">DbElement type that this delegate is valid for.</param>
    /// <param name="plug">delegate to use</param>
    public static void AddSetIntAttribute(DbAttribute att, DbElementType type, SetIntDelegate plug)
    {
      // Setters can only be registered per element type; no overload without a type exists for any
      // setter.
      internalAbstractClass.InternalAddSetIntAttribute(att, type, plug);
    }

    /// <summary>
    /// Adds a new integer array attribute to the system.
    /// </summary>
    /// <param name="att">attEX or DbAttribute.INTEGER_ARRAY for an array</param>
    /// <param name="plug">delegate to call to return this pseudo attribute</param>
    public static void AddGetIntArrayAttribute(DbAttribute att, GetIntArrayDelegate plug)
    {
      // Array getters are registered separately from scalar getters, each with its own delegate
      // type. The attribute passed should therefore match the array form of the delegate.
      internalAbstractClass.InternalAddGetIntArrayAttribute(att, plug);
    }

    /// <summary>
    /// Adds a new integer array attribute to the system for a particular element type.
    /// </summary>
    /// <param name="att">attEX or DbAttribute.INTEGER_ARRAY for an array</param>
    /// <param name="type">DbElement type that this delegate is valid for.</param>
    /// <param name="plug">delegate to call to return this pseudo attribute</param>
    public static void AddGetIntArrayAttribute(DbAttribute att, DbElementType type, GetIntArrayDelegate plug)
    {
      internalAbstractClass.InternalAddGetIntArrayAttribute(att, type, plug);
    }

    /// <summary>
    /// Adds a new integer array set attribute to the system for a particular element type.
    /// </summary>
    /// <param name="att">DbAttribute</param>
    /// <param name="type">DbElement type that this delegate is valid for.</param>
    /// <param name="plug">delegate to use</param>
    public static void AddSetIntArrayAttribute(DbAttribute att, DbElementType type, SetIntArrayDelegate plug)
    {
      internalAbstractClass.InternalAddSetIntArrayAttribute(att, type, plug);
    }

    /// <summary>
    /// Adds a new double attribute to the system.
    /// </summary>
    /// <param name="att">attEX or DbAttribute.DOUBLE_ARRAY for an array</param>
    /// <param name="plug">delegate to call to return this pseudo attribute</param>
    public static void AddGetDoubleAttribute(DbAttribute att, GetDoubleDelegate plug)
    {
      // Double attributes follow the same pattern as the integer ones: a general getter, a getter
      // per element type and a setter per element type.
      internalAbstractClass.InternalAddGetDoubleAttribute(att, plug);
    }

    /// <summary>
    /// Adds a new double attribute to the system for a particular element type.
    /// </summary>
    /// <param name="att">attEX or DbAttribute.INTEGER_ARRAY for an array</param>
    /// <param name="type">DbElement type that this delegate is valid for.</param>
    /// <param name="plug">delegate to call to return this pseudo attribute</param>
    public static void AddGetDoubleAttribute(DbAttribute att, DbElementType type, GetDoubleDelegate plug)
    {
      internalAbstractClass.InternalAddGetDoubleAttribute(att, type, plug);
    }

    /// <summary>
    /// Adds a new double set attribute to the system for a particular element type.
    /// </summary>
    /// <param name="att">DbAttribute</param>
    /// <param name="type">DbElement type that this delegate is valid for.</param>
    /// <param name="plug">delegate to use</param>
    public static void AddSetDoubleAttribute(DbAttribute att, DbElementType type, SetDoubleDelegate plug)
    {
      internalAbstractClass.InternalAddSetDoubleAttribute(att, type, plug);
    }

    /// <summary>
    /// Adds a new double array attribute to the system.
    /// </summary>
    /// <param name="att">attEX or DbAttribute.DOUBLE_ARRAY for an array</param>
    /// <param name="plug">delegate to call to return this pseudo attribute</param>
    public static void AddGetDoubleArrayAttribute(DbAttribute att, GetDoubleArrayDelegate plug)
    {
      internalAbstractClass.InternalAddGetDoubleArrayAttribute(att, plug);
    }

    /// <summary>
    /// Adds a new double array attribute to the system for a particular element type.
    /// </summary>
    /// <param name="att">attEX or DbAttribute.INTEGER_ARRAY for an array</param>
    /// <param name="type">DbElement type that this delegate is valid for.</param>
    /// <param name="plug">delegate to call to return this pseudo attribute</param>
    public static void AddGetDoubleArrayAttribute(DbAttribute att, DbElementType type, GetDoubleArrayDelegate plug)
    {
      internalAbstractClass.InternalAddGetDoubleArrayAttribute(att, type, plug);
    }

    /// <summary>
    /// Adds a new double array set attribute to the system for a particular element type.
    /// </summary>
    /// <param name="att">DbAttribute</param>
    /// <param name="type">DbElement type that this delegate is valid for.</param>
    /// <param name="plug">delegate to use</param>
    public static void AddSetDoubleArrayAttribute(DbAttribute att, DbElementType type, SetDoubleArrayDelegate plug)
    {
      internalAbstractClass.InternalAddSetDoubleArrayAttribute(att, type, plug);
    }

    /// <summary>
    /// Adds a new Boolean attribute to the system.
    /// </summary>
    /// <param name="att">attBOO</param>
    /// <param name="plug">delegate to call to return this pseudo attribute</param>
    public static void AddGetBoolAttribute(DbAttribute att, GetBoolDelegate plug)
    {
      // Boolean getters have no qualifier-specific behaviour here; the qualifier is passed
      // straight through to the delegate.
      internalAbstractClass.InternalAddGetBoolAttribute(att, plug);
    }

    /// <summary>
    /// Adds a new Boolean attribute to the system for a particular element type.
    /// </summary>
    /// <param name="att">attBOO</param>
    /// <param name="type">DbElement type that this delegate is valid for.</param>
    /// <param name="plug">delegate to call to return this pseudo attribute</param>
    public static void AddGetBoolAttribute(DbAttribute att, DbElementType type, GetBoolDelegate plug)
    {
      internalAbstractClass.InternalAddGetBoolAttribute(att, type, plug);
    }

    /// <summary>
    /// Adds a new Boolean set attribute to the system for a particular element type.
    /// </summary>
    /// <param name="att">DbAttribute</param>
    /// <param name="type">DbElement type that this delegate is valid for.</param>
    /// <param name="plug">delegate to use</param>
    public static void AddSetBoolAttribute(DbAttribute att, DbElementType type, SetBoolDelegate plug)
    {
      internalAbstractClass.InternalAddSetBoolAttribute(att, type, plug);
    }

    /// <summary>
    /// Adds a new string attribute to the system.
    /// </summary>
    /// <param name="att">attTXT</param>
    /// <param name="plug">delegate to call to return this pseudo attribute</param>
    public static void AddGetStringAttribute(DbAttribute att, GetStringDelegate plug)
    {
      internalAbstractClass.InternalAddGetStringAttribute(att, plug);
    }

    /// <summary>
    /// Adds a new string attribute to the system for a particular element type.
    /// </summary>
    /// <param name="att">attTXT</param>
    /// <param name="type">DbElement type that this delegate is valid for.</param>
    /// <param name="plug">delegate to call to return this pseudo attribute</param>
    public static void AddGetStringAttribute(DbAttribute att, DbElementType type, GetStringDelegate plug)
    {
      internalAbstractClass.InternalAddGetStringAttribute(att, type, plug);
    }

    /// <summary>
    /// Adds a new string set attribute to the system for a particular element type.
    /// </summary>
    /// <param name="att">DbAttribute</param>
    /// <param name="type">DbElement type that this delegate is valid for.</param>
    /// <param name="plug">delegate to use</param>
    public static void AddSetStringAttribute(DbAttribute att, DbElementType type, SetStringDelegate plug)
    {
      internalAbstractClass.InternalAddSetStringAttribute(att, type, plug);
    }

    /// <summary>
    /// Adds a new reference attribute to the system.
    /// </summary>
    /// <param name="att">attTXT</param>
    /// <param name="plug">delegate to call to return this pseudo attribute</param>
    public static void AddGetRefAttribute(DbAttribute att, GetRefDelegate plug)
    {
      // The reference getter returns a single DbElement. A reference array uses the separate
      // GetRefArrayDelegate instead.
      internalAbstractClass.InternalAddGetRefAttribute(att, plug);
    }

    /// <summary>
    /// Adds a new reference attribute to the system for a particular element type.
    /// </summary>
    /// <param name="att">attTXT</param>
    /// <param name="type">DbElement type that this delegate is valid for.</param>
    /// <param name="plug">delegate to call to return this pseudo attribute</param>
    public static void AddGetRefAttribute(DbAttribute att, DbElementType type, GetRefDelegate plug)
    {
      internalAbstractClass.InternalAddGetRefAttribute(att, type, plug);
    }

    /// <summary>
    /// Registers a setter for a reference attribute on one element type. As with the other setters
    /// it takes the element, the attribute and the new DbElement value.
    /// </summary>
    public static void AddSetRefAttribute(DbAttribute att, DbElementType type, SetRefDelegate plug)
    {
      internalAbstractClass.InternalAddSetRefAttribute(att, type, plug);
    }

    /// <summary>
    /// Registers a reference array getter that is not limited to one element type.
    /// </summary>
    public static void AddGetRefArrayAttribute(DbAttribute att, GetRefArrayDelegate plug)
    {
      internalAbstractClass.InternalAddGetRefArrayAttribute(att, plug);
    }

    /// <summary>
    /// Adds a new reference array attribute to the system for a particular element type.
    /// </summary>
    /// <param name="att">DbAttribute</param>
    /// <param name="type">DbElement type that this delegate is valid for.</param>
    /// <param name="plug">delegate to call to return this pseudo attribute</param>
    public static void AddGetRefArrayAttribute(DbAttribute att, DbElementType type, GetRefArrayDelegate plug)
    {
      internalAbstractClass.InternalAddGetRefArrayAttribute(att, type, plug);
    }

    /// <summary>
    /// Adds a new reference array set attribute to the system for a particular element type.
    /// </summary>
    /// <param name="att">DbAttribute</param>
    /// <param name="type">DbElement type that this delegate is valid for.</param>
    /// <param name="plug">delegate to use</param>
    public static void AddSetRefArrayAttribute(DbAttribute att, DbElementType type, SetRefArrayDelegate plug)
    {
      internalAbstractClass.InternalAddSetRefArrayAttribute(att, type, plug);
    }

    /// <summary>
    /// Adds a new Position attribute to the system.
    /// </summary>
    /// <param name="att">attOri</param>
    /// <param name="plug">delegate to call to return this pseudo attribute</param>
    public static void AddGetPositionAttribute(DbAttribute att, GetPositionDelegate plug)
    {
      // Position, Direction and Orientation attributes use geometry types from
      // Melnovo.Core.Geometry for both the getter return value and the setter argument.
      internalAbstractClass.InternalAddGetPositionAttribute(att, plug);
    }

    /// <summary>
    /// Adds a new Position attribute to the system for a particular element type.
    /// </summary>
    /// <param name="att">attOri</param>
    /// <param name="type">DbElement type that this delegate is valid for.</param>
    /// <param name="plug">delegate to call to return this pseudo attribute</param>
    public static void AddGetPositionAttribute(DbAttribute att, DbElementType type, GetPositionDelegate plug)
    {
      internalAbstractClass.InternalAddGetPositionAttribute(att, type, plug);
    }

    /// <summary>
    /// Adds a new Position set attribute to the system for a particular element type.
    /// </summary>
    /// <param name="att">DbAttribute</param>
    /// <param name="type">DbElement type that this delegate is valid for.</param>
    /// <param name="plug">delegate to use</param>
    public static void AddSetPositionAttribute(DbAttribute att, DbElementType type, SetPositionDelegate plug)
    {
      internalAbstractClass.InternalAddSetPositionAttribute(att, type, plug);
    }

    /// <summary>
    /// Adds a new Direction attribute to the system.
    /// </summary>
    /// <param name="att">attOri</param>
    /// <param name="plug">delegate to call to return this pseudo attribute</param>
    public static void AddGetDirectionAttribute(DbAttribute att, GetDirectionDelegate plug)
    {
      internalAbstractClass.InternalAddGetDirectionAttribute(att, plug);
    }

    /// <summary>
    /// Adds a new Direction attribute to the system for a particular element type.
    /// </summary>
    /// <param name="att">attOri</param>
    /// <param name="type">DbElement type that this delegate is valid for.</param>
    /// <param name="plug">delegate to call to return this pseudo attribute</param>
    public static void AddGetDirectionAttribute(DbAttribute att, DbElementType type, GetDirectionDelegate plug)
    {
      internalAbstractClass.InternalAddGetDirectionAttribute(att, type, plug);
    }

    /// <summary>
    /// Adds a new Direction set attribute to the system for a particular element type.
    /// </summary>
    /// <param name="att">DbAttribute</param>
    /// <param name="type">DbElement type that this delegate is valid for.</param>
    /// <param name="plug">delegate to use</param>
    public static void AddSetDirectionAttribute(DbAttribute att, DbElementType type, SetDirectionDelegate plug)
    {
      internalAbstractClass.InternalAddSetDirectionAttribute(att, type, plug);
    }

    /// <summary>
    /// Adds a new Orientation attribute to the system.
    /// </summary>
    /// <param name="att">attOri</param>
    /// <param name="plug">delegate to call to return this pseudo attribute</param>
    public static void AddGetOrientationAttribute(DbAttribute att, GetOrientationDelegate plug)
    {
      internalAbstractClass.InternalAddGetOrientationAttribute(att, plug);
    }

    /// <summary>
    /// Adds a new Orientation attribute to the system for a particular element type.
    /// </summary>
    /// <param name="att">attOri</param>
    /// <param name="type">DbElement type that this delegate is valid for.</param>
    /// <param name="plug">delegate to call to return this pseudo attribute</param>
    public static void AddGetOrientationAttribute(DbAttribute att, DbElementType type, GetOrientationDelegate plug)
    {
      internalAbstractClass.InternalAddGetOrientationAttribute(att, type, plug);
    }

    /// <summary>
    /// Adds a new Orientation set attribute to the system for a particular element type.
    /// </summary>
    /// <param name="att">DbAttribute</param>
    /// <param name="type">DbElement type that this delegate is valid for.</param>
    /// <param name="plug">delegate to use</param>
    public static void AddSetOrientationAttribute(DbAttribute att, DbElementType type, SetOrientationDelegate plug)
    {
      internalAbstractClass.InternalAddSetOrientationAttribute(att, type, plug);
    }

    /// <summary>
    /// Removes the pseudo attribute delegate.
    /// </summary>
    /// <param name="att">defined pseudo attribute.</param>
    /// <param name="type">element type to use</param>
    public static void RemoveGetDelegate(DbAttribute att, DbElementType type)
    {
      // Removal mirrors registration: getters can be removed per element type or for the attribute
      // as a whole.
      internalAbstractClass.InternalRemoveGetDelegate(att, type);
    }

    /// <summary>
    /// Removes the pseudo attribute delegate.
    /// </summary>
    /// <param name="att">defined pseudo attribute.</param>
    public static void RemoveGetDelegate(DbAttribute att)
    {
      // This overload takes no element type and matches getters registered through the
      // two-argument overloads.
      internalAbstractClass.InternalRemoveGetDelegate(att);
    }

    /// <summary>
    /// Removes the pseudo attribute delegate.
    /// </summary>
    /// <param name="att">defined pseudo attribute.</param>
    /// <param name="type">element type to use</param>
    public static void RemoveSetDelegate(DbAttribute att, DbElementType type)
    {
      // Setters can be removed only per element type, because they can only be added per element
      // type.
      internalAbstractClass.InternalRemoveSetDelegate(att, type);
    }

    #endregion

    #region Protected abstract methods
    /// <summary>
    /// Each public static method has a matching protected abstract method here. Adding a new value
    /// kind means adding a delegate, a static wrapper and an abstract method, and every
    /// implementation must then override it.
    /// </summary>
    protected abstract void InternalAddGetIntAttribute(DbAttribute att, GetIntDelegate plug);
    protected abstract void InternalAddGetIntAttribute(DbAttribute att, DbElementType type, GetIntDelegate plug);
    protected abstract void InternalAddSetIntAttribute(DbAttribute att, DbElementType type, SetIntDelegate plug);
    protected abstract void InternalAddGetIntArrayAttribute(DbAttribute att, GetIntArrayDelegate plug);
    protected abstract void InternalAddGetIntArrayAttribute(DbAttribute att, DbElementType type, GetIntArrayDelegate plug);
    protected abstract void InternalAddSetIntArrayAttribute(DbAttribute att, DbElementType type, SetIntArrayDelegate plug);

    protected abstract void InternalAddGetDoubleAttribute(DbAttribute att, GetDoubleDelegate plug);
    protected abstract void InternalAddGetDoubleAttribute(DbAttribute att, DbElementType type, GetDoubleDelegate plug);
    protected abstract void InternalAddSetDoubleAttribute(DbAttribute att, DbElementType type, SetDoubleDelegate plug);
    protected abstract void InternalAddGetDoubleArrayAttribute(DbAttribute att, GetDoubleArrayDelegate plug);
    protected abstract void InternalAddGetDoubleArrayAttribute(DbAttribute att, DbElementType type, GetDoubleArrayDelegate plug);
    protected abstract void InternalAddSetDoubleArrayAttribute(DbAttribute att, DbElementType type, SetDoubleArrayDelegate plug);
    protected abstract void InternalAddGetBoolAttribute(DbAttribute att, GetBoolDelegate plug);
    protected abstract void InternalAddGetBoolAttribute(DbAttribute att, DbElementType type, GetBoolDelegate plug);
    protected abstract void InternalAddSetBoolAttribute(DbAttribute att, DbElementType type, SetBoolDelegate plug);
    protected abstract void InternalAddGetStringAttribute(DbAttribute att, GetStringDelegate plug);
    protected abstract void InternalAddGetStringAttribute(DbAttribute att, DbElementType type, GetStringDelegate plug);
    protected abstract void InternalAddSetStringAttribute(DbAttribute att, DbElementType type, SetStringDelegate plug);
    protected abstract void InternalAddGetRefAttribute(DbAttribute att, GetRefDelegate plug);
    protected abstract void InternalAddGetRefAttribute(DbAttribute att, DbElementType type, GetRefDelegate plug);
    protected abstract void InternalAddSetRefAttribute(DbAttribute att, DbElementType type, SetRefDelegate plug);
    protected abstract void InternalAddGetRefArrayAttribute(DbAttribute att, GetRefArrayDelegate plug);
    protected abstract void InternalAddGetRefArrayAttribute(DbAttribute att, DbElementType type, GetRefArrayDelegate plug);
    protected abstract void InternalAddSetRefArrayAttribute(DbAttribute att, DbElementType type, SetRefArrayDelegate plug);
    protected abstract void InternalAddGetPositionAttribute(DbAttribute att, GetPositionDelegate plug);
    protected abstract void InternalAddGetPositionAttribute(DbAttribute att, DbElementType type, GetPositionDelegate plug);
    protected abstract void InternalAddSetPositionAttribute(DbAttribute att, DbElementType type, SetPositionDelegate plug);
    protected abstract void InternalAddGetDirectionAttribute(DbAttribute att, GetDirectionDelegate plug);
    protected abstract void InternalAddGetDirectionAttribute(DbAttribute att, DbElementType type, GetDirectionDelegate plug);
    protected abstract void InternalAddSetDirectionAttribute(DbAttribute att, DbElementType type, SetDirectionDelegate plug);
    protected abstract void InternalAddGetOrientationAttribute(DbAttribute att, GetOrientationDelegate plug);
    protected abstract void InternalAddGetOrientationAttribute(DbAttribute att, DbElementType type, GetOrientationDelegate plug);
    protected abstract void InternalAddSetOrientationAttribute(DbAttribute att, DbElementType type, SetOrientationDelegate plug);
    /// <summary>
    /// Removal is split by getter and setter, so removing a getter does not remove the setter
    /// registered for the same attribute, and the reverse also holds.
    /// </summary>
    protected abstract void InternalRemoveGetDelegate(DbAttribute att, DbElementType type);
    protected abstract void InternalRemoveGetDelegate(DbAttribute att);
    protected abstract void InternalRemoveSetDelegate(DbAttribute att, DbElementType type); 
    #endregion


  }
}
