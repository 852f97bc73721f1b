using System;
using Melnovo.Core.Database;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements
{
    /// <summary>
    ///     Contains utility methods to set the values of attributes of a DbElement to values which are relative to a world
    ///     coordinate system.
    /// </summary>
    internal static class DbElementExtensions
    {
        /// <summary>
        ///     Gets a position relative to the world for the specified <c>this._element</c> and <paramref name="attribute" />.
        /// </summary>
        /// <param name="attribute">The attribute to be queried.</param>
        /// <param name="element"> The element the query is performed on.</param>
        /// <returns>A position relative to the world.</returns>
        /// <exception cref="System.ArgumentNullException">
        ///     One or both of <paramref name="attribute" /> and
        ///     <c>this._element</c> is null.
        /// </exception>
        public static Geometry.IPosition GetWorldPosition(this DbElement element, DbAttribute attribute)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            if (attribute == null)
            {
                throw new ArgumentNullException("attribute");
            }

            // The attribute is stored relative to the owner, so it is converted to world
            // coordinates through the element's owner.
            return WorldTransformations.OwnerToWorld(element.GetPosition(attribute).ToIPosition(), element);
        }

        /// <summary>
        ///     Gets a position relative to the world for the specified <c>this._element</c> and <paramref name="attribute" />.
        /// </summary>
        /// <param name="attribute">The attribute to be queried.</param>
        /// <param name="qualifier">
        ///     A <see cref="DbQualifier">qualifier</see> which specifies the state in which to check; is not
        ///     allowed to have a <see cref="DbQualifier.wrtQualifier">wrt-qualifier</see>.
        /// </param>
        /// <param name="element"> The element the query is performed on.</param>
        /// <returns>A position relative to the world.</returns>
        /// <exception cref="System.ArgumentNullException">
        ///     One or more of <paramref name="attribute" /> and
        ///     <c>this._element</c> and <paramref name="qualifier" /> is null.
        /// </exception>
        /// <exception cref="System.ArgumentException">The given <paramref name="qualifier">qualifier</paramref> has a wrt-qualifier.</exception>
        public static Geometry.IPosition GetWorldPosition(
            this DbElement element, DbAttribute attribute, DbQualifier qualifier)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            if (attribute == null)
            {
                throw new ArgumentNullException("attribute");
            }

            if (qualifier == null)
            {
                throw new ArgumentNullException("qualifier");
            }

            // A wrt qualifier would change the reference frame the engine reports in, and
            // OwnerToWorld assumes an owner-relative value.
            if (qualifier.wrtQualifier != null)
            {
                throw new ArgumentException("Must not specify a wrt qualifier.", "qualifier");
            }

            return WorldTransformations.OwnerToWorld(element.GetPosition(attribute, qualifier).ToIPosition(), element);
        }

        /// <summary>
        ///     Sets a position relative to the world for the specified <c>this._element</c> and <paramref name="attribute" />.
        /// </summary>
        /// <param name="attribute">The attribute to be set.</param>
        /// <param name="worldPosition">Position <c>this._element</c>'s attribute is to be set to relative to the world.</param>
        /// <param name="element"> The element the query is performed on.</param>
        /// <exception cref="System.ArgumentNullException">
        ///     One or more of <paramref name="attribute" /> and
        ///     <c>this._element</c> and <paramref name="worldPosition" /> is null.
        /// </exception>
        public static void SetWorldPosition(
            this DbElement element, DbAttribute attribute, Geometry.IPosition worldPosition)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            if (attribute == null)
            {
                throw new ArgumentNullException("attribute");
            }

            if (worldPosition == null)
            {
                throw new ArgumentNullException("worldPosition");
            }

            // Converted to owner coordinates before storing, the reverse of GetWorldPosition. A
            // get after a set returns the same world value.
            element.SetAttribute(attribute, WorldTransformations.WorldToOwner(worldPosition, element).ToPdmsPosition());
        }

        /// <summary>
        ///     Gets a direction relative to the world for the specified <c>this._element</c> and
        ///     <paramref name="attribute" />.
        /// </summary>
        /// <param name="attribute">The attribute to be queried.</param>
        /// <param name="element"> The element the query is performed on.</param>
        /// <returns>A direction relative to the world.</returns>
        /// <exception cref="System.ArgumentNullException">
        ///     One or both of <paramref name="attribute" /> and
        ///     <c>this._element</c> is null.
        /// </exception>
        public static Geometry.IDirection GetWorldDirection(this DbElement element, DbAttribute attribute)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            if (attribute == null)
            {
                throw new ArgumentNullException("attribute");
            }

            return WorldTransformations.OwnerToWorld(element.GetDirection(attribute).ToIDirection(), element);
        }

        /// <summary>
        ///     Gets a direction relative to the world for the specified <c>this._element</c> and
        ///     <paramref name="attribute" />.
        /// </summary>
        /// <param name="attribute">The attribute to be queried.</param>
        /// <param name="qualifier">
        ///     A <see cref="DbQualifier">qualifier</see> which specifies the state in which to check; is not
        ///     allowed to have a <see cref="DbQualifier.wrtQualifier">wrt-qualifier</see>.
        /// </param>
        /// <param name="element"> The element the query is performed on.</param>
        /// <returns>A direction relative to the world.</returns>
        /// <exception cref="System.ArgumentNullException">
        ///     One or more of <paramref name="attribute" />, <paramref name="qualifier" />, and
        ///     <c>this._element</c> is null.
        /// </exception>
        /// <exception cref="System.ArgumentException">The given <paramref name="qualifier" /> has a wrt-qualifier.</exception>
        public static Geometry.IDirection GetWorldDirection(
            this DbElement element, DbAttribute attribute, DbQualifier qualifier)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            if (attribute == null)
            {
                throw new ArgumentNullException("attribute");
            }

            if (qualifier == null)
            {
                throw new ArgumentNullException("qualifier");
            }

            if (qualifier.wrtQualifier != null)
            {
                throw new ArgumentException("Must not specify a wrt qualifier.", "qualifier");
            }

            return WorldTransformations.OwnerToWorld(element.GetDirection(attribute, qualifier).ToIDirection(), element);
        }

        /// <summary>
        ///     Sets a direction relative to the world for the specified <c>this._element</c> and
        ///     <paramref name="attribute" />.
        /// </summary>
        /// <param name="attribute">The attribute to be set.</param>
        /// <param name="worldDirection">Direction <c>this._element</c>'s attribute is to be set to relative to the world.</param>
        /// <param name="element"> The element the query is performed on.</param>
        /// <exception cref="System.ArgumentNullException">
        ///     One or more of <paramref name="attribute" />, <paramref name="worldDirection" />, and
        ///     <c>this._element</c> is null.
        /// </exception>
        public static void SetWorldDirection(
            this DbElement element, DbAttribute attribute, Geometry.IDirection worldDirection)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            if (attribute == null)
            {
                throw new ArgumentNullException("attribute");
            }

            if (worldDirection == null)
            {
                throw new ArgumentNullException("worldDirection");
            }

            // Directions go through the same owner-to-world mapping as positions.
            element.SetAttribute(attribute, WorldTransformations.WorldToOwner(worldDirection, element).ToPdmsDirection());
        }

        /// <summary>
        ///     Gets an orientation relative to the world for the specified <c>this._element</c> and
        ///     <paramref name="attribute" />.
        /// </summary>
        /// <param name="attribute">The attribute to be queried.</param>
        /// <param name="element"> The element the query is performed on.</param>
        /// <returns>An orientation relative to the world.</returns>
        /// <exception cref="System.ArgumentNullException">
        ///     One or both of <paramref name="attribute" /> and
        ///     <c>this._element</c> is null.
        /// </exception>
        public static Geometry.IOrientation GetWorldOrientation(this DbElement element, DbAttribute attribute)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            if (attribute == null)
            {
                throw new ArgumentNullException("attribute");
            }

            return WorldTransformations.OwnerToWorld(element.GetOrientation(attribute).ToIOrientation(), element);
        }

        /// <summary>
        ///     Gets an orientation relative to the world for the specified <c>this._element</c> and
        ///     <paramref name="attribute" />.
        /// </summary>
        /// <param name="attribute">The attribute to be queried.</param>
        /// <param name="qualifier">
        ///     A <see cref="DbQualifier">qualifier</see> which specifies the state in which to check; is not
        ///     allowed to have a <see cref="DbQualifier.wrtQualifier">wrt-qualifier</see>.
        /// </param>
        /// <param name="element"> The element the query is performed on.</param>
        /// <returns>An orientation relative to the world.</returns>
        /// <exception cref="System.ArgumentNullException">
        ///     One or more of <paramref name="attribute" />, <paramref name="qualifier" />, and
        ///     <c>this._element</c> is null.
        /// </exception>
        /// <exception cref="System.ArgumentException">The given <paramref name="qualifier" /> has a wrt-qualifier</exception>
        public static Geometry.IOrientation GetWorldOrientation(
            this DbElement element, DbAttribute attribute, DbQualifier qualifier)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            if (attribute == null)
            {
                throw new ArgumentNullException("attribute");
            }

            if (qualifier == null)
            {
                throw new ArgumentNullException("qualifier");
            }

            if (qualifier.wrtQualifier != null)
            {
                throw new ArgumentException("Must not specify a wrt qualifier.", "qualifier");
            }

            return WorldTransformations.OwnerToWorld(element.GetOrientation(attribute, qualifier).ToIOrientation(), element);
        }

        /// <summary>
        ///     Sets an orientation relative to the world for the specified <c>this._element</c> and
        ///     <paramref name="attribute" />.
        /// </summary>
        /// <param name="attribute">The attribute to be set.</param>
        /// <param name="worldOrientation">
        ///     Orientation <c>this._element</c>'s attribute is to be set to relative to the world.
        /// </param>
        /// <param name="element"> The element the query is performed on.</param>
        /// <exception cref="System.ArgumentNullException">
        ///     One or more of <paramref name="attribute" />, <paramref name="worldOrientation" />, and
        ///     <c>this._element</c> is null.
        /// </exception>
        public static void SetWorldOrientation(
            this DbElement element, DbAttribute attribute, Geometry.IOrientation worldOrientation)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            if (attribute == null)
            {
                throw new ArgumentNullException("attribute");
            }

            if (worldOrientation == null)
            {
                throw new ArgumentNullException("worldOrientation");
            }

            // Written through the string round trip in ToPdmsOrientation, so that text format has
            // to stay parseable.
            element.SetAttribute(attribute, WorldTransformations.WorldToOwner(worldOrientation, element).ToPdmsOrientation());
        }

        /// <summary>
        ///     Gets an element from a specified <paramref name="attribute" />. The latter must be of element type, and is required
        ///     to be valid for the type of this element.
        /// </summary>
        /// <typeparam name="T">The expected element type, must be a supertype of the element type of the attribute.</typeparam>
        /// <param name="attribute">The attribute of element type to be queried.</param>
        /// <param name="element"> The element the query is performed on.</param>
        /// <returns>An element which is specified by the <paramref name="attribute" /> of this element.</returns>
        /// <exception cref="System.ArgumentNullException">
        ///     One or both of <paramref name="attribute" /> and
        ///     <c>this._element</c> is null.
        /// </exception>
        public static T GetElement<T>(this DbElement element, DbAttribute attribute) where T : IElement
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            if (attribute == null)
            {
                throw new ArgumentNullException("attribute");
            }

            // An attribute left at its default refers to no element, so default(T), null for
            // reference types, is returned instead of a wrapped element.
            if (element.AtDefault(attribute))
            {
                return default(T);
            }

            return ElementFactory.Create<T>(element.GetElement(attribute));
        }

        /// <summary>
        ///     Sets an element attribute to a specified element.
        /// </summary>
        /// <param name="attribute">The attribute of element type to be set.</param>
        /// <param name="value">The new element value of <paramref name="attribute" />.</param>
        /// <param name="element"> The element the query is performed on.</param>
        public static void SetAttribute(this DbElement element, DbAttribute attribute, IElement value)
        {
            if (value == null)
            {
                // A null value clears the reference by storing the engine's empty element,
                // matching GetElement's default check.
                element.SetAttribute(attribute, DbElement.GetElement());
            }
            else
            {
                element.SetAttribute(attribute, DbElement.GetElement(value.RefNo));
            }
        }
    }
}
