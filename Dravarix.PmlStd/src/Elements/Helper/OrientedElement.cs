/*
 * Base for elements placed in the world through their POS and ORI attributes, converting between
 * world values and what is stored. Both properties are virtual so that subclasses can derive them
 * from other data.
 */
using Dravarix.PmlStd.Elements;
using Dravarix.PmlStd.Elements.Design;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Helper
{
    #region using_directives

    #endregion

    internal abstract class OrientedElement : Element
    {
        protected OrientedElement(Melnovo.Core.Database.DbElement element, Melnovo.Core.Database.DbElementType expectedType)
            : base(element, expectedType)
        {
        }

        protected OrientedElement(string name, Melnovo.Core.Database.DbElementType expectedType)
            : base(name, expectedType)
        {
        }

        /// <summary>
        /// Position of the element in the world
        /// </summary>
        public virtual IPosition Position
        {
            // Each access reads or writes the database directly in world coordinates, and no value
            // is held on the object.
            get { return DbElement.GetWorldPosition(Melnovo.Core.Database.DbAttributeInstance.POS); }
            set { DbElement.SetWorldPosition(Melnovo.Core.Database.DbAttributeInstance.POS, value); }
        }

        /// <summary>
        /// Orientation of the element in the world
        /// </summary>
        public virtual IOrientation Orientation
        {
            get { return DbElement.GetWorldOrientation(Melnovo.Core.Database.DbAttributeInstance.ORI); }
            set { DbElement.SetWorldOrientation(Melnovo.Core.Database.DbAttributeInstance.ORI, value); }
        }
    }
}
