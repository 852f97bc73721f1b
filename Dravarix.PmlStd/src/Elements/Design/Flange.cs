/*
 * Wraps a FLANGE element as a branch member, adding nothing beyond UnknownBranchMember.
 */
using Melnovo.Core.Database;
using Dravarix.PmlStd.Elements.Helper;
using Dravarix.PmlStd.Geometry;
using Dravarix.PmlStd.Utils;

namespace Dravarix.PmlStd.Elements.Design
{
    class Flange : UnknownBranchMember, IFlange
    {
        internal Flange(DbElement dbElement)
            : base(dbElement, DbElementTypeInstance.FLANGE)
        {
        }

    }
}
