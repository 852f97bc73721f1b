using System;
using Melnovo.Core.Database;

namespace Dravarix.PmlStd.Elements
{
    /// <summary>
    ///     Contains information about events which changed the current element.
    /// </summary>
    public class CurrentElementEventArgs : EventArgs
    {
        /// <summary>
        ///     Gets the current element of the moment when this EventArgs is generated.
        /// </summary>
        public static CurrentElementEventArgs Default
        {
            // Creates a new instance on every access, capturing whatever element is current at
            // that moment.
            get { return new CurrentElementEventArgs(Element.CurrentElement); }
        }

        /// <summary>
        ///     Gets the new current element as an Dravarix.PmlStd.Elements.IElement.
        /// </summary>
        public IElement CurrentElement { get; private set; }

        /// <inheritdoc />
        public CurrentElementEventArgs(DbElement currentElement)
            : this(ElementFactory.Create(currentElement))
        {
        }

        /// <inheritdoc />
        public CurrentElementEventArgs(IElement currentElement)
        {
            // Rejects null, so CurrentElement is never null on an instance.
            if (currentElement == null)
            {
                throw new ArgumentNullException("currentElement");
            }

            CurrentElement = currentElement;
        }
    }
}
