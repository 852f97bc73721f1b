/*
 * Wraps an SNODE, which stores the Z distance used by its secondary joint and creates SJOINT
 * children under itself. Position reads the stored POS, which is in the owner's coordinates, and
 * converts it to world coordinates.
 */
namespace Dravarix.PmlStd.Elements.Design {
  using Melnovo.Core.Database;

  using Dravarix.PmlStd.Elements.Helper;
  using Dravarix.PmlStd.Geometry;

  internal class SecondaryNode
      : Element, ISecondaryNode {
    /// <summary>
    /// Initializes a new instance of <see cref="SecondaryNode"/>
    /// </summary>
    /// <param name="dbElement"></param>
    public SecondaryNode(DbElement dbElement) :
      base(dbElement, DbElementTypeInstance.SNODE){ }

    /// <inheritdoc/>
    public IPosition Position
    {
      get {
        // The owner's database element is looked up by reference number so that OwnerToWorld can
        // apply its placement to the local POS.
        var ownerElement = DbElement.GetElement(this.Owner.RefNo);
        return this.DbElement.GetPosition(DbAttributeInstance.POS).ToIPosition().OwnerToWorld(ownerElement);
      }
    }

    /// <inheritdoc/>
    public double ZDistance
    {
      get { return this.DbElement.GetDouble(DbAttributeInstance.ZDIS); }
      set { this.DbElement.SetAttribute(DbAttributeInstance.ZDIS, value); }
    }

    /// <inheritdoc/>
    public ISecondaryJointLike CreateSecondaryJoint() {
      return ElementFactory.Create<ISecondaryJointLike>(this.DbElement.CreateLast(DbElementTypeInstance.SJOINT));
    }
  }
}
