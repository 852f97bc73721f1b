namespace Dravarix.PmlStd.Elements.Design {
  using Melnovo.Core.Database;

  using Dravarix.PmlStd.Elements.Helper;
  using Dravarix.PmlStd.Geometry;

  /// <summary>
  /// A pnode (PNODE) owner a Primary Joint
  /// </summary>
  internal class PrimaryNode : Element, IPrimaryNode {
    /// <summary>
    /// Initializes a new instance of <see cref="PrimaryNode"/>
    /// </summary>
    /// <param name="dbElement"></param>
    public PrimaryNode(DbElement dbElement) :
      base(dbElement, DbElementTypeInstance.PNODE) { }

    /// <inheritdoc/>
    public IPosition Nposition
    {
      get {
        // NPOS is read and written in world coordinates.
        return this.DbElement.GetWorldPosition(DbAttributeInstance.NPOS);
      }

      set {
        this.DbElement.SetWorldPosition(DbAttributeInstance.NPOS, value);
      }
    }

    /// <inheritdoc/>
    public IPrimaryJointLike CreatePrimaryJoint() {
      // Appends the new PJOINT as the last member of this node.
      return ElementFactory.Create<IPrimaryJointLike>(this.DbElement.CreateLast(DbElementTypeInstance.PJOINT));
    }
  }
}
