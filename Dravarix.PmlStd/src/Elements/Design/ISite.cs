namespace Dravarix.PmlStd.Elements.Design {
  /// <summary>
  /// Zones created under a site carry no spec reference.
  /// </summary>
  public interface ISite : IElement {
    /* 
     * In the DMS a zone is a member of a SITE.
     * A site does not have a spec reference its zones will be specification neutral.
     */
    IZone CreateZone();
  }
}
