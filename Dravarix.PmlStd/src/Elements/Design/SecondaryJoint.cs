/*
 * Wraps an SJOINT that sits under an SNODE, which in turn sits under the section the joint is
 * placed on. The joint's distance along its positioning line is stored in the owning node's ZDIS,
 * so Position and SetPosition both write through the node. Delete removes the node after the
 * joint. POSL names a p-line of that grandparent section, while JLIN names a p-line of the section
 * referenced by CREF.
 */
namespace Dravarix.PmlStd.Elements.Design {
  using System;
  using System.Text;

  using Melnovo.Core.Database;

  using Dravarix.PmlStd.Elements.Catalogue;
  using Dravarix.PmlStd.Elements.Helper;
  using Dravarix.PmlStd.Geometry;

  /// <summary>
  /// Joint element for a connection on PLINE (SJOINT)
  /// </summary>
  internal class SecondaryJoint
      : CatalogueDefinedElement, ISecondaryJointLike {
    /// <summary>
    /// Initializes a new instance of <see cref="SecondaryJoint"/>
    /// </summary>
    /// <param name="dbElement">The db element this wraps</param>
    public SecondaryJoint(DbElement dbElement) : 
      base(dbElement, DbElementTypeInstance.SJOINT) { }

    /// <summary>
    /// The owning node;
    /// </summary>
    internal ISecondaryNode Owner {
      get {
        return (ISecondaryNode)base.Owner;
      }
    }

    /// <inheritdoc/>
    public ISectionLike OwningSection {
      // Two levels up: the joint's owner is the node, and the node's owner is the section.
      get { return ElementFactory.Create<ISectionLike>(this.DbElement.Owner.Owner); }
    }

    public IPLine PositioningLine {
      get {
        return this.OwningSection.PLines[this.DbElement.GetString(DbAttributeInstance.POSL)];
      }

      set {
        this.DbElement.SetAttribute(DbAttributeInstance.POSL, value.Name);
      }
    }

    /// <inheritdoc/>
    public double BetaAngle {
      get {
        return this.DbElement.GetDouble(DbAttributeInstance.BANG);
      }

      set {
        // Angles above 180 are shifted down by 360, so 270 is stored as -90.
        this.DbElement.SetAttribute(DbAttributeInstance.BANG, value > 180 ? value - 360 : value);
      }
    }

    /// <inheritdoc/>
    public override IPosition Position {
      get {
        // Uses the unbounded form of the p-line, so the stored distance is not limited to the
        // line's length.
        return this.PositioningLine.ToUnboundedLine().GetPosition(this.ZDistance);
      }

      set {
        this.ZDistance = this.PositioningLine.ToUnboundedLine().DirectedDistance(value);
      }
    }

    private double ZDistance {
      get {
        return this.Owner.ZDistance;
      }

      set {
        this.Owner.ZDistance = value;
      }
    }

    /// <inheritdoc/>
    public void SetPosition(ConnectionSide side, IPosition finalPosition) {
      if (finalPosition != null) {
        // An explicit position is measured as a directed distance on the bounded p-line, and that
        // distance is stored on the node.
        this.Owner.ZDistance = this.PositioningLine.ToBoundedLine().DirectedDistance(finalPosition);
      } else if ((side & (ConnectionSide.AtStart|ConnectionSide.Auto)) > 0) {
        // Auto is tested here first, so it places the joint at distance 0, the line's start. An
        // end-only side stores the full length instead, for example 3000 on a 3000-long p-line.
        this.Owner.ZDistance = 0;
      } else if ((side & (ConnectionSide.AtEnd | ConnectionSide.Auto)) > 0) {
        this.Owner.ZDistance = this.PositioningLine.ToBoundedLine().Length;
      } else {
        throw new ArgumentException(string.Format("Final Position needs to be specified for side {0}", side), "finalPosition");
      }
    }

    protected override void OnSpecificationComponentSet(ISpecificationComponentLike value) {
      this.GenericType = value?.CatRef?.GenericType ?? "";
    }

    public string GenericType {
      get {
        return this.DbElement.GetString(DbAttributeInstance.GTYP);
      }

      private set {
        this.DbElement.SetAttribute(DbAttributeInstance.GTYP, value);
      }
    }

    public ISectionLike ConnectedStructualSection {
      get {
        return this.DbElement.GetElement<ISectionLike>(DbAttributeInstance.CREF);
      }

      set {
        this.DbElement.SetAttribute(DbAttributeInstance.CREF, value);
      }
    }

    /// <inheritdoc/>
    public IPLine JoiningLine {
      get {
        return this.ConnectedStructualSection.PLines[this.DbElement.GetString(DbAttributeInstance.JLIN)];
      }

      set {
        this.DbElement.SetAttribute(DbAttributeInstance.JLIN, value.Name);
      }
    }

    /// <inheritdoc/>
    public bool JFree {
      get {
        return this.DbElement.GetBool(DbAttributeInstance.JFRE);
      }

      set {
        this.DbElement.SetAttribute(DbAttributeInstance.JFRE, value);
      }
    }

    /// <inheritdoc/>
    public override void Delete() {
      // The owner is captured before base.Delete removes this joint's element, through which Owner
      // is reached, and the node is deleted afterwards.
      var owner = this.Owner;
      base.Delete();
      owner.Delete();
    }
  }
}
