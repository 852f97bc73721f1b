/*
 * Converts an element to an IWall. An existing wall is returned as is, a box or panel-like element
 * gets a new wrapper, and anything else, including null, gives null.
 */
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Walls
{
    public static class WallExtensions
    {
        /// <summary>
        /// Returns this element as a wall if it is a wall.
        /// </summary>
        public static IWall AsWall(this IElement element)
        {
            // Checked first, so an element that already implements IWall keeps its own
            // implementation.
            if (element is IWall)
            {
                return (IWall)element;
            }
            if (element is Dravarix.PmlStd.Elements.Design.IBox)
            {
                return new BoxWall((Dravarix.PmlStd.Elements.Design.IBox)element);
            }
            if (element is Dravarix.PmlStd.Elements.Helper.IPanelLike)
            {
                return new PanelWall((Dravarix.PmlStd.Elements.Helper.IPanelLike)element);
            }
            return null;
        }
    }
}
