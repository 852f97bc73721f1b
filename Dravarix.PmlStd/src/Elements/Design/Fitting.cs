namespace Dravarix.PmlStd.Elements.Design {
  using System;
  using System.Text;

  using Melnovo.Core.Database;

  using Dravarix.PmlStd.Elements.Catalogue;
  using Dravarix.PmlStd.Elements.Helper;
  using Dravarix.PmlStd.Geometry;

  /// <summary>
  /// A fitting (FITTING)
  /// </summary>
  internal class Fitting : CatalogueDefinedElement, IFittingLike {
    /// <summary>
    /// Initializes a new instance of <see cref="Fitting"/>
    /// </summary>
    /// <param name="dbElement">The database element</param>
    public Fitting(DbElement dbElement) :
      base(dbElement, DbElementTypeInstance.FITTING) { }

    /// <summary>
    /// The position of the fitting
    /// </summary>
    public override IPosition Position {
      get {
        // The position is derived from the positioning line: the point lying ZDIS along it from
        // its start.
        return this.PositioningLine.ToUnboundedLine().GetPosition(this.ZDistance);
      }

      set {
        // Only ZDIS is stored, so a value lying off the line is projected onto the line; the
        // position read back afterwards can differ from the one that was set.
        this.ZDistance = this.PositioningLine.ToUnboundedLine().DirectedDistance(value);
      }
    }

    /// <summary>
    /// The directed distance along <see cref="PositioningLine"/> to the <see cref="Position"/>
    /// </summary>
    public double ZDistance
    {
      get
      {
        return this.DbElement.GetDouble(DbAttributeInstance.ZDIS);
      }

      private set
      {
        this.DbElement.SetAttribute(DbAttributeInstance.ZDIS, value);
      }
    }

    /// <summary>
    /// Updates the generic type based on catalogue defined fitting
    /// </summary>
    /// <param name="value">Set catalogue-defined element</param>
    protected override void OnSpecificationComponentSet(ISpecificationComponentLike value)
    {
      // A null component or catalogue reference clears GTYP to an empty string.
      this.GenericType = value?.CatRef?.GenericType ?? "";
    }

    /// <summary>
    /// Gets the generic type from the db
    /// </summary>
    public string GenericType
    {
      get
      {
        return this.DbElement.GetString(DbAttributeInstance.GTYP);
      }

      set
      {
        this.DbElement.SetAttribute(DbAttributeInstance.GTYP, value);
      }
    }

    /// <summary>
    /// Gets the associated section/member
    /// </summary>
    public ISectionLike OwningSection {
      get {
        return ElementFactory.Create<ISectionLike>(this.DbElement.Owner);
      }
    }

    /// <summary>
    /// Gets/sets the positioning line.
    /// </summary>
    /// <remarks>Returns the 'exact PLINE' if no POSL is set. Assigns no POSL if set to null.</remarks>
    public IPLine PositioningLine {
      get {
        string name = this.DbElement.GetString(DbAttributeInstance.POSL);
        // An empty POSL falls back to the section's NA p-line, and gives null when there is no
        // owning section.
        if (name == string.Empty) {
          return OwningSection?.PLines.NA;
        }

        return this.OwningSection.PLines[name];
      }

      set {
        if (value == null) {
          // Storing an empty POSL means the getter will fall back to the NA line.
          this.DbElement.SetAttribute(DbAttributeInstance.POSL, "");
          return;
        }

        this.DbElement.SetAttribute(DbAttributeInstance.POSL, value.Name);
      }
    }

    /// <summary>
    /// Gets the local position
    /// </summary>
    public IPosition LocalPosition {
      get {
        return this.DbElement.GetPosition(DbAttributeInstance.DELP).ToIPosition();
      }

      set {
        this.DbElement.SetAttribute(DbAttributeInstance.DELP, value.ToPdmsPosition());
      }
    }

    /// <summary>
    /// Sets the orientation to normal
    /// </summary>
    public void SetNormalOrientation() {
      this.BetaAngle = 0;
    }

    /// <summary>
    /// Sets the orientation to inverted
    /// </summary>
    public void SetInvertedOrientation() {
      this.BetaAngle = 180;
    }

    /// <summary>
    /// Checks whether the orientation is normal
    /// </summary>
    /// <returns><c>true</c> if the orientation is normal, <c>false</c> if inverted</returns>
    public bool IsNormalOriented() {
      // Inverted is taken to mean any beta angle other than roughly 0, not only exactly 180.
      return Math.Abs(this.BetaAngle) < 0.1;
    }

    /// <summary>
    /// Checks whether the fitting is attached at the start of the <see cref="PositioningLine"/>
    /// </summary>
    /// <returns><c>true</c> if the fitting is attached at the start</returns>
    public bool IsAtStart() {
      return Math.Abs(this.ZDistance) < Constants.Epsilon;
    }

    /// <summary>
    /// Checks whether the fitting is attached at the end of the <see cref="PositioningLine"/>
    /// </summary>
    /// <returns><c>true</c> if the fitting is attached at the end</returns>
    public bool IsAtEnd() {
      // End means ZDIS equals the bounded length of the positioning line, within Epsilon.
      return Math.Abs(this.ZDistance - this.PositioningLine.ToBoundedLine().Length) < Constants.Epsilon;
    }

    /// <summary>
    /// Gets/sets the beta angle of the fitting.
    /// </summary>
    private double BetaAngle {
      get {
        return this.DbElement.GetDouble(DbAttributeInstance.BANG);
      }

      set {
        // Normalises angles above 180 into the range -180..180; for example, 270 is stored as -90.
        this.DbElement.SetAttribute(DbAttributeInstance.BANG, value > 180 ? value - 360 : value);
      }
    }
  }
}
