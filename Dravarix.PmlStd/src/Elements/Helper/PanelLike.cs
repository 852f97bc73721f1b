/*
 * Base for panel elements that adds height and surface justification to the world position and
 * orientation from OrientedElement. Height tolerates elements that lack the attribute, and the
 * justification comes from the first panel loop below the element.
 */
using System.Linq;
using Dravarix.PmlStd.Elements;
using Dravarix.PmlStd.Elements.Design;
using Dravarix.PmlStd.Exceptions;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Helper
{
    #region using_directives

    #endregion

    internal abstract class PanelLike : OrientedElement, IPanelLike
    {
        public PanelLike(Melnovo.Core.Database.DbElement element, Melnovo.Core.Database.DbElementType expectedType)
            : base(element, expectedType)
        {
        }

        public double Height
        {
            get
            {
                try
                {
                    return DbElement.GetDouble(Melnovo.Core.Database.DbAttributeInstance.LOHE);
                }
                catch(Melnovo.Core.Utilities.Messaging.PdmsException pe)
                {
                    // An element without LOHE reports a height of 0; any other database error is
                    // rethrown unchanged.
                    if (pe.IsInvalidAttributeError())
                        return 0;
                    throw;
                }
            }
        }

        public string SurfaceJustification
        {
            // Only the first direct IPanelLoop member is used; with no loop, or with a loop whose
            // value is null, UBOT is returned.
            get { return this.GetDirectMembersWithType<IPanelLoop>().FirstOrDefault()?.SurfaceJustification ?? "UBOT"; }
        }
    }
}
