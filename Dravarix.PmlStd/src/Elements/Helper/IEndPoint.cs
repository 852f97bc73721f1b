using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Helper {
  /// <summary>
  /// A PPOINT that may be user-positioned, reoriented or connected.
  /// </summary>
  public interface IEndPoint : IPPoint {
    /*
     * Returns true if this point has a user specific position.
     * Usually an indication that the point will not be derived from the owning element anymore.
     */
    bool IsPositioned { get; set; }

    /*
     * A user specific position can normally only be set by itself.
     * It relies on its associated element to provide the direction.
     *
     * The setter of direction allows this limitation to be broken:
     * - A branch member's Arrive point must have the same direction as the previous branch member's Leave point, but with its sign reversed.
     */

    IDirection Direction { get; set; }

    // The type of connection the other element should attach to. -- CONN
    string ConnectionType { get; set; }

    // Used by compact pipes.
    double NominalDiameter { get; set; }

    /*
     * If this PPOINT is being connected, provide the connection.
     */
    IElement ConnectedElement { get; set; }

    /*
     * Convenience method to connect with another IPPoint.
     */
    void ConnectTo(IPPoint pPoint);
  }
}
