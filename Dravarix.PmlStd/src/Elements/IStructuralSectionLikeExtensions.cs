/*
 * Adds line, distance and fitting helpers to ISectionLike that work only through its public
 * members.
 */
using System;
using Dravarix.PmlStd.Elements.Catalogue;
using Dravarix.PmlStd.Elements.Helper;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements
{
    #region using_directives

    #endregion

    public static class IStructuralSectionLikeExtensions
    {
        public static IUnboundedLine ToUnboundedLine(this ISectionLike section)
        {
            if (section == null) throw new ArgumentNullException("section");
            // The line runs through the start position along Direction; the end position is not
            // used.
            return section.StartPosition.ToUnboundedLine(section.Direction);
        }

        public static bool IsCloserToStart(this ISectionLike section, IPosition position)
        {
            if(section == null) throw new ArgumentNullException("section");
            if (position == null) throw new ArgumentNullException("position");

            // Ties go to the start: a point equally far from both ends counts as closer to the
            // start.
            return section.StartPosition.Distance(position) <= section.EndPosition.Distance(position);
        }

        public static IFittingLike CreateFittingAtSectionEnd(this ISectionLike section, ISpecificationComponent specification, ConnectionSide side)
        {
            // The specification is set first, and then position and orientation for the given
            // side; no null checks are made here.
            var fitting = section.CreateFittingLike();
            fitting.SpecificationComponent = specification;
            fitting.SetPosition(side);
            fitting.SetOrientation(side);
            return fitting;
        }
    }
}
