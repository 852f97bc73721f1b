// Stand-in for the CAD host's implied tubes: the TUBING elements that the host lists among a
// branch's members, one after the branch's head and one after each member that breaks tubes.
// A tube has the reference and the times of the element that casts it.
using System.Collections.Generic;
using Melnovo.Core.Database;

namespace CadHost
{
    public partial class HostElement
    {
        private const string TubeOf = "ileave tube of ";

        /// <summary>
        /// The tube cast by a branch or one of its members.
        /// </summary>
        private HostElement(HostElement caster)
        {
            db = caster.db;
            number = caster.number;
            type = (HostElementType)DbElementTypeInstance.TUBING;
            owner = caster.type.Equals(DbElementTypeInstance.BRANCH) ? caster : caster.owner;
            lastModified = caster.lastModified;
        }

        private bool IsTube
        {
            get { return type.Equals(DbElementTypeInstance.TUBING); }
        }

        /// <summary>
        /// The tube that leaves a branch's head or a member of a branch; the null element for
        /// anything else.
        /// </summary>
        private static DbElement Tube(DbElement caster)
        {
            var element = caster as HostElement;
            bool branch = element != null && element.IsValid && element.type.Equals(DbElementTypeInstance.BRANCH);
            bool member = element != null && element.IsValid && element.owner != null && element.owner.type.Equals(DbElementTypeInstance.BRANCH) && CastsTube(element);
            return branch || member ? new HostElement(element) : nullElement;
        }

        /// <summary>
        /// False for an attachment that does not break tubes (SPKBRK) and for a tube; true for
        /// any other member.
        /// </summary>
        internal static bool CastsTube(DbElement member)
        {
            DbElementType memberType = member.GetActualType();
            return !memberType.Equals(DbElementTypeInstance.TUBING) && !(memberType.Equals(DbElementTypeInstance.ATTACHMENT) && !member.GetBool(DbAttributeInstance.SPKBRK));
        }

        /// <summary>
        /// The members as the host lists them: for a branch, each tube after its caster.
        /// </summary>
        private List<HostElement> Listed()
        {
            if (!type.Equals(DbElementTypeInstance.BRANCH))
            {
                return members;
            }
            var listed = new List<HostElement> { new HostElement(this) };
            foreach (HostElement member in members)
            {
                listed.Add(member);
                if (CastsTube(member))
                {
                    listed.Add(new HostElement(member));
                }
            }
            return listed;
        }
    }
}
