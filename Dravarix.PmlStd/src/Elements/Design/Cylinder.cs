/*
 * Wraps a CYLINDER element, passing its DIAM and HEIG attributes through as Diameter and Height
 * with no caching; placement comes from the OrientedElement base.
 */
using Melnovo.Core.Database;
using Dravarix.PmlStd.Elements.Helper;
using Dravarix.PmlStd.Geometry;
using Dravarix.PmlStd.Utils;

namespace Dravarix.PmlStd.Elements.Design
{
    class Cylinder : OrientedElement, ICylinder
    {
        /// <summary>
        /// Setters write the raw value unchecked, so zero or negative values reach the database
        /// unchanged.
        /// </summary>
        public double Diameter
        {
            get
            {
                return DbElement.GetDouble(DbAttributeInstance.DIAM);
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.DIAM, value);
            }
        }

        public double Height
        {
            get
            {
                return DbElement.GetDouble(DbAttributeInstance.HEIG);
            }
            set
            {
                DbElement.SetAttribute(DbAttributeInstance.HEIG, value);
            }
        }

        public Cylinder(DbElement dbElement)
            : base(dbElement, DbElementTypeInstance.CYLINDER)
        {
        }
    }
}
