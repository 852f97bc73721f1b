namespace Dravarix.PmlStd.Elements.Design {
  using System;

  using Melnovo.Core.Database;

  using Dravarix.PmlStd.Elements.Catalogue;
  using Dravarix.PmlStd.Elements.Helper;

  /// <summary>
  /// An AttachmentPoint (ATTACHMENT)
  /// </summary>
  internal class AttachmentPoint
      : UnknownBranchMember, IAttachmentPoint {
    internal AttachmentPoint(DbElement dbElement) : base(dbElement, DbElementTypeInstance.ATTACHMENT) { }

    /// <summary>
    /// Gets or sets the element connected to this ATTACHMENT
    /// </summary>
    public IElement ConnectedElement {
      get { return this.DbElement.GetElement<IElement>(DbAttributeInstance.CREF); }
      set { this.DbElement.SetAttribute(DbAttributeInstance.CREF, value); }
    }

    /// <summary>
    /// Gets or sets whether the ATTACHMENT breaks a TUBING
    /// </summary>
    public bool BreaksTubings {
      get { return this.DbElement.GetBool(DbAttributeInstance.SPKBRK); }
      set { this.DbElement.SetAttribute(DbAttributeInstance.SPKBRK, value); }
    }
    
    /// <summary>
    /// Tries to get the owning tubing of this ATTACHMENT
    /// </summary>
    /// <returns>The tubing if found, else null</returns>
    public ITubing TryGetPreviousTubing() {
      // Walks backwards through the preceding members, looking for the nearest TUBING before this
      // ATTACHMENT.
      var current = this.DbElement;
      do {
        current = current.Previous;
        // This type test runs before the loop condition, so the element Previous returns is always
        // inspected, including when the walk wraps round to this element.
        if (current.GetElementType() == DbElementTypeInstance.TUBING) {
          return ElementFactory.Create<ITubing>(current);
        }
      }
      while (current != DbElement.GetElement());

      return null;
    }

    /// <summary>
    /// Gets the owning tubing of this ATTACHMENT
    /// </summary>
    /// <returns>A tubing</returns>
    /// <exception cref="InvalidOperationException">Tubing not found</exception>
    public ITubing GetPreviousTubing() {
      var previousTubing = this.TryGetPreviousTubing();
      if (previousTubing == null) {
        throw new InvalidOperationException("No tubing found");
      }

      return previousTubing;
    }
  }
}
