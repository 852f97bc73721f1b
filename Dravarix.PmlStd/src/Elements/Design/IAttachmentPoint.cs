/*
 * Describes a branch member that connects to another element, finds the tubing before it and
 * decides whether it splits tubings. Tubing.LeavePoint passes over attachment points whose
 * BreaksTubings is false.
 */
namespace Dravarix.PmlStd.Elements.Design
{
    using Dravarix.PmlStd.Elements.Helper;

    public interface IAttachmentPoint
        : IBranchMember,
          ITubingCaster
    {
        IElement ConnectedElement { get; set; }
        ITubing TryGetPreviousTubing();
        ITubing GetPreviousTubing();

        bool BreaksTubings { get; set; }
    }
}
