namespace Dravarix.PmlStd.Elements.Helper {
  /*
   * Represents a connection of a structural section to either: 
   *
   * Regular
   * - NoConnection
   * - RegularStart
   * - RegularEnd
   * - Regular (RegularStart + RegularEnd)
   *
   * Cross
   * - Cross
   *
   * Bracing
   * - BracingStart
   * - BracingEnd
   * - Bracing (BracingStart + BracingEnd)
   *
   * Cap
   * - CapStart
   * - CapEnd
   * - Cap (CapStart + CapEnd)
   */
  public enum ConnectionSide {
    /// <summary>
    /// Flags combine bitwise; test a single flag with (side &amp; flag) != 0.
    /// </summary>
    NoConnection = 0,
    RegularStart = (1 << 0),  // starts at 1
    RegularEnd = (1 << 1),    // 2 
    Regular = RegularStart | RegularEnd, // 3

    Cross = (1 << 2),         // 4

    BracingStart = (1 << 3),  // 8
    BracingEnd = (1 << 4),    // 16
    Bracing = BracingStart | BracingEnd, // 24

    CapStart = (1 << 5), // 32
    CapEnd = (1 << 6), // 64
    Cap = CapStart | CapEnd, // 96

    /// <summary>
    /// Any start side, 41; Start &amp; End is 0 because no flag is in both.
    /// </summary>
    Start = RegularStart | BracingStart | CapStart, // 1 | 8 | 32 = 41
    End = RegularEnd | BracingEnd | CapEnd, // 2 | 16 | 64 = 82
  }
}
