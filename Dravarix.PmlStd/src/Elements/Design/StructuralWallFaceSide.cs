namespace Dravarix.PmlStd.Elements.Design {
  /*
   * Represents a structural wall face of a structural wall face.
   * 
   * Represents an index into the wall's plines.
   */
  enum StructuralWallFaceSide {
    /// <summary>
    /// Inside and Outside are used as indexes into the wall's PLINEs.
    /// </summary>
    Inside,
    Outside
  }
}
