/*
 * Wraps a PJOINT whose location is held on its owning PNODE: setting Position writes the node's
 * NPOS and zeroes the joint's own DELP. SetPosition takes that location from an explicit value or
 * from an end of the section referenced by CREF. Orientation is written in three ordered steps
 * through BANG and OPDI. Deleting the joint also deletes its owning node.
 */
namespace Dravarix.PmlStd.Elements.Design {
  using System;
  using System.Text;

  using Melnovo.Core.Database;

  using Dravarix.PmlStd.Elements.Catalogue;
  using Dravarix.PmlStd.Elements.Helper;
  using Dravarix.PmlStd.Geometry;

  /// <summary>
  /// A primary joint (PJOINT) attachting a section end to anotrher section/member
  /// </summary>
  internal class PrimaryJoint : CatalogueDefinedElement, IPrimaryJointLike {
    /// <summary>
    /// Initializes a new instance of <see cref="PrimaryJoint"/>
    /// </summary>
    /// <param name="dbElement">The db element</param>
    public PrimaryJoint(DbElement dbElement):
      base(dbElement, DbElementTypeInstance.PJOINT) { }

    /// <summary>
    /// Gets the owning node
    /// </summary>
    private IPrimaryNode Owner {
      get {
        // A direct cast, so an owner that does not implement IPrimaryNode throws
        // InvalidCastException.
        return (IPrimaryNode)base.Owner;
      }
    }

    /// <summary>
    /// The beta angle as defined by MELNOVO
    /// </summary>
    private double BetaAngle {
      get {
        return this.DbElement.GetDouble(DbAttributeInstance.BANG);
      }

      set {
        // Angles above 180 are shifted down by one turn, so 270 is stored as -90 while 180 stays
        // 180; a value above 540 is shifted only once.
        this.DbElement.SetAttribute(DbAttributeInstance.BANG, value > 180 ? value - 360 : value);
      }
    }

    /// <summary>
    /// The direction to be used for OP plane
    /// </summary>
    private IDirection OriginPlaneDirection {
      get {
        return this.DbElement.GetWorldDirection(DbAttributeInstance.OPDI);
      }

      set {
        this.DbElement.SetWorldDirection(DbAttributeInstance.OPDI, value);
      }
    }

    /// <inheritdoc/>
    public override IPosition Position {
      get {
        return this.DbElement.GetWorldPosition(DbAttributeInstance.POS);
      }

      set {
        // The location is moved through the owning node's NPOS, and DELP is zeroed alongside so no
        // offset from an earlier placement stays on the joint.
        this.Owner.Nposition = value;
        this.DeltaPosition = new Position(0, 0, 0);
      }
    }

    private IPosition DeltaPosition {
      set {
        this.DbElement.SetAttribute(DbAttributeInstance.DELP, value.ToPdmsPosition());
      }
    }

    /// <inheritdoc/>
    public void SetPosition(ConnectionSide side, IPosition finalPosition = null) {
      if (finalPosition != null) {
        this.Position = finalPosition;
      } else if ((side & (ConnectionSide.AtStart | ConnectionSide.Auto)) > 0) {
        this.Position = this.ConnectedStructualSection.StartPosition;
      } else if ((side & (ConnectionSide.AtEnd | ConnectionSide.Auto)) > 0) {
        this.Position = this.ConnectedStructualSection.EndPosition;
      } else {
        throw new ArgumentException(string.Format("Final Position needs to be specified for side {0}", side), "finalPosition");
      }
    }

    /// <inheritdoc/>
    public override IOrientation Orientation {
      get {
        return base.Orientation;
      }

      set {
        this.BetaAngle = 0; // We need to set this first or OpDi will not have the desired effect.
        this.OriginPlaneDirection = value.Z;
        // With BANG at zero and OPDI set to the new Z, the resulting Y is read back, and the
        // signed angle from it to the requested Y about the requested Z becomes the beta angle.
        this.BetaAngle = this.Orientation.Y.OrientedAngle(value.Y, value.Z);
      }
    }

    protected override void OnSpecificationComponentSet(ISpecificationComponentLike value) {
      this.GenericType = value?.CatRef?.GenericType ?? "";
    }

    public string GenericType {
      get {
        return this.DbElement.GetString(DbAttributeInstance.GTYP);
      }

      set {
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

    public IPLine PositioningLine {
      set {
      }
    }


    public IPLine JoiningLine {
      get {
        return this.ConnectedStructualSection.PLines[this.DbElement.GetString(DbAttributeInstance.JLIN)];
      }

      set {
        this.DbElement.SetAttribute(DbAttributeInstance.JLIN, value.Name);
      }
    }

    /// <summary>
    /// Gets/sets the JFREE flag
    /// </summary>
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
      IPrimaryNode owner = this.Owner;
      // The owner is captured first because Owner is reached through the joint's own element,
      // which base.Delete removes; the node is then deleted after the joint.
      base.Delete();
      owner.Delete();
    }
  }
}
