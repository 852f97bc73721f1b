/*
 * Turns attribute names into wrappers over database attributes and lets callers attach computed
 * getters to pseudo user-defined attributes. GetAttribute checks the name. The nested wrapper then
 * resolves it through DbAttribute.GetDbAttribute and fails at once for unknown names. Each
 * RegisterPseudoAttribute overload adapts a handler that takes an IElement into the three-argument
 * delegate that DbPseudoAttribute expects.
 */
namespace Dravarix.PmlStd.Attributes
{
    using System;

    using Dravarix.PmlStd.Elements;

    using Melnovo.Core.Database;

    public class AttributeProvider : IAttributeProvider
    {
        public IAttribute GetAttribute(string name)
        {
            // Null and empty names are both rejected here, before any database lookup.
            if (String.IsNullOrEmpty(name)) throw new System.ArgumentNullException("name");
            return new Attribute(name);
        }

        private class Attribute : IAttribute
        {
            private readonly DbAttribute RealAttribute;

            public Attribute(string name)
            {
                this.RealAttribute = DbAttribute.GetDbAttribute(name);
                // A null lookup result means no attribute of that name exists, so construction
                // fails rather than leaving an unusable wrapper.
                if (this.RealAttribute == null)
                {
                    throw new ArgumentException("Attribute \"" + name + "\" does not exist.");
                }
            }

            public void RegisterPseudoAttribute(Func<IElement, string> handler)
            {
                if (handler == null)
                    throw new ArgumentNullException(nameof(handler));
                // Both flags are required: a pseudo attribute that is not a UDA, or a UDA that is
                // not pseudo, is refused.
                if (!this.RealAttribute.IsPseudo || !this.RealAttribute.IsUDA)
                {
                    throw new System.InvalidOperationException("Can only register handlers for pseudo UDAs.");
                }


                // The method group Invoke is passed below, so the wrapper converts to whatever
                // delegate type the registration call takes.
                Func<DbElement, DbAttribute, DbQualifier, string> pdmsHandler = CreatePdmsWrapperFor(handler);

                DbPseudoAttribute.AddGetStringAttribute(this.RealAttribute, pdmsHandler.Invoke);
            }

            public void RegisterPseudoAttribute(Func<IElement, double> handler)
            {
                if (handler == null)
                    throw new ArgumentNullException(nameof(handler));
                if (!this.RealAttribute.IsPseudo || !this.RealAttribute.IsUDA)
                {
                    throw new System.InvalidOperationException("Can only register handlers for pseudo UDAs.");
                }


                Func<DbElement, DbAttribute, DbQualifier, double> pdmsHandler = CreatePdmsWrapperFor(handler);

                DbPseudoAttribute.AddGetDoubleAttribute(this.RealAttribute, pdmsHandler.Invoke);
            }

            private static Func<DbElement, DbAttribute, DbQualifier, TResult> CreatePdmsWrapperFor<TResult>(Func<IElement, TResult> handler)
            {
                // The attribute and qualifier arguments are ignored, and each call wraps the
                // database element afresh through ElementFactory.Create before invoking the
                // handler.
                return (element, attribute, qualifier) => handler(ElementFactory.Create(element));
            }
        }
    }
}
