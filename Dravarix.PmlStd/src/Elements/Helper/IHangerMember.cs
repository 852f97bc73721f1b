/*
 * Hanger counterpart of IBranchMember: a routed element tied to its owning hanger, its
 * neighbouring members and a leave-rod specification component.
 */
using Dravarix.PmlStd.Elements.Catalogue;
using Dravarix.PmlStd.Elements.Design;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Helper {
  public interface IHangerMember : IRoutedElement {
    IHanger Owner { get; }

    IHangerMember NextOrNull { get; }
    IHangerMember PreviousOrNull { get; }

    ISpecificationComponent LeaveRodSpecificationComponent { get; set; }
  }
}
