// Stand-in for the CAD host's register of pseudo attributes: the delegates that work out an
// attribute's value, for every element type or for one.
using System;
using System.Collections.Generic;
using Melnovo.Core.Database;

namespace CadHost
{
    /// <summary>
    /// The pseudo-attribute delegates, by attribute and element type. The host adds its own
    /// computed attributes here too (see HostDatabase.Register).
    /// </summary>
    public class HostPseudoAttribute : DbPseudoAttribute
    {
        private static readonly Dictionary<long, Func<DbElement, DbAttribute, DbQualifier, object>> getters = new Dictionary<long, Func<DbElement, DbAttribute, DbQualifier, object>>();

        internal static void Register()
        {
            internalAbstractClass = new HostPseudoAttribute();
        }

        /// <summary>
        /// Registers how an attribute is worked out, for one element type or, with a null type, for all.
        /// </summary>
        internal static void Add(DbAttribute att, DbElementType type, Func<DbElement, DbAttribute, DbQualifier, object> getter)
        {
            getters[Key(att, type)] = getter;
        }

        /// <summary>
        /// The getter for the attribute on elements of the type: the type's own, else the one for
        /// all types; null when there is none.
        /// </summary>
        internal static Func<DbElement, DbAttribute, DbQualifier, object> Getter(DbAttribute att, DbElementType type)
        {
            Func<DbElement, DbAttribute, DbQualifier, object> getter = null;
            return att != null && (getters.TryGetValue(Key(att, type), out getter) || getters.TryGetValue(Key(att, null), out getter)) ? getter : null;
        }

        private static long Key(DbAttribute att, DbElementType type)
        {
            return ((long)att.GetHashCode() << 32) | (uint)(type == null ? 0 : type.GetHashCode());
        }

        /// <summary>
        /// In this stub, only double getters and the string getter for all types are stored. Every
        /// other kind throws NotSupportedException, where the host registers it.
        /// </summary>
        protected override void InternalAddGetIntAttribute(DbAttribute att, GetIntDelegate plug) { throw new NotSupportedException(); }
        protected override void InternalAddGetIntAttribute(DbAttribute att, DbElementType type, GetIntDelegate plug) { throw new NotSupportedException(); }
        protected override void InternalAddSetIntAttribute(DbAttribute att, DbElementType type, SetIntDelegate plug) { throw new NotSupportedException(); }
        protected override void InternalAddGetIntArrayAttribute(DbAttribute att, GetIntArrayDelegate plug) { throw new NotSupportedException(); }
        protected override void InternalAddGetIntArrayAttribute(DbAttribute att, DbElementType type, GetIntArrayDelegate plug) { throw new NotSupportedException(); }
        protected override void InternalAddSetIntArrayAttribute(DbAttribute att, DbElementType type, SetIntArrayDelegate plug) { throw new NotSupportedException(); }
        protected override void InternalAddGetDoubleAttribute(DbAttribute att, GetDoubleDelegate plug) { Add(att, null, (e, a, q) => plug(e, a, q)); }
        protected override void InternalAddGetDoubleAttribute(DbAttribute att, DbElementType type, GetDoubleDelegate plug) { Add(att, type, (e, a, q) => plug(e, a, q)); }
        protected override void InternalAddSetDoubleAttribute(DbAttribute att, DbElementType type, SetDoubleDelegate plug) { throw new NotSupportedException(); }
        protected override void InternalAddGetDoubleArrayAttribute(DbAttribute att, GetDoubleArrayDelegate plug) { throw new NotSupportedException(); }
        protected override void InternalAddGetDoubleArrayAttribute(DbAttribute att, DbElementType type, GetDoubleArrayDelegate plug) { throw new NotSupportedException(); }
        protected override void InternalAddSetDoubleArrayAttribute(DbAttribute att, DbElementType type, SetDoubleArrayDelegate plug) { throw new NotSupportedException(); }
        protected override void InternalAddGetBoolAttribute(DbAttribute att, GetBoolDelegate plug) { throw new NotSupportedException(); }
        protected override void InternalAddGetBoolAttribute(DbAttribute att, DbElementType type, GetBoolDelegate plug) { throw new NotSupportedException(); }
        protected override void InternalAddSetBoolAttribute(DbAttribute att, DbElementType type, SetBoolDelegate plug) { throw new NotSupportedException(); }
        protected override void InternalAddGetStringAttribute(DbAttribute att, GetStringDelegate plug) { Add(att, null, (e, a, q) => plug(e, a, q)); }
        protected override void InternalAddGetStringAttribute(DbAttribute att, DbElementType type, GetStringDelegate plug) { throw new NotSupportedException(); }
        protected override void InternalAddSetStringAttribute(DbAttribute att, DbElementType type, SetStringDelegate plug) { throw new NotSupportedException(); }
        protected override void InternalAddGetRefAttribute(DbAttribute att, GetRefDelegate plug) { throw new NotSupportedException(); }
        protected override void InternalAddGetRefAttribute(DbAttribute att, DbElementType type, GetRefDelegate plug) { throw new NotSupportedException(); }
        protected override void InternalAddSetRefAttribute(DbAttribute att, DbElementType type, SetRefDelegate plug) { throw new NotSupportedException(); }
        protected override void InternalAddGetRefArrayAttribute(DbAttribute att, GetRefArrayDelegate plug) { throw new NotSupportedException(); }
        protected override void InternalAddGetRefArrayAttribute(DbAttribute att, DbElementType type, GetRefArrayDelegate plug) { throw new NotSupportedException(); }
        protected override void InternalAddSetRefArrayAttribute(DbAttribute att, DbElementType type, SetRefArrayDelegate plug) { throw new NotSupportedException(); }
        protected override void InternalAddGetPositionAttribute(DbAttribute att, GetPositionDelegate plug) { throw new NotSupportedException(); }
        protected override void InternalAddGetPositionAttribute(DbAttribute att, DbElementType type, GetPositionDelegate plug) { throw new NotSupportedException(); }
        protected override void InternalAddSetPositionAttribute(DbAttribute att, DbElementType type, SetPositionDelegate plug) { throw new NotSupportedException(); }
        protected override void InternalAddGetDirectionAttribute(DbAttribute att, GetDirectionDelegate plug) { throw new NotSupportedException(); }
        protected override void InternalAddGetDirectionAttribute(DbAttribute att, DbElementType type, GetDirectionDelegate plug) { throw new NotSupportedException(); }
        protected override void InternalAddSetDirectionAttribute(DbAttribute att, DbElementType type, SetDirectionDelegate plug) { throw new NotSupportedException(); }
        protected override void InternalAddGetOrientationAttribute(DbAttribute att, GetOrientationDelegate plug) { throw new NotSupportedException(); }
        protected override void InternalAddGetOrientationAttribute(DbAttribute att, DbElementType type, GetOrientationDelegate plug) { throw new NotSupportedException(); }
        protected override void InternalAddSetOrientationAttribute(DbAttribute att, DbElementType type, SetOrientationDelegate plug) { throw new NotSupportedException(); }

        protected override void InternalRemoveGetDelegate(DbAttribute att, DbElementType type) { getters.Remove(Key(att, type)); }
        protected override void InternalRemoveGetDelegate(DbAttribute att) { getters.Remove(Key(att, null)); }
        protected override void InternalRemoveSetDelegate(DbAttribute att, DbElementType type) { throw new NotSupportedException(); }
    }
}
