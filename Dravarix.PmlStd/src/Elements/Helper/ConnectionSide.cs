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

    /// <summary>
    /// Sides of a section's face: Right and Top go with Start, Left and Bottom with End.
    /// </summary>
    Right = (1 << 7), // 128
    Top = (1 << 8), // 256
    Left = (1 << 9), // 512
    Bottom = (1 << 10), // 1024

    /// <summary>
    /// Interface connections free the joint (JFRE) and set neither end of the section.
    /// </summary>
    TopInterface = (1 << 11), // 2048
    BottomInterface = (1 << 12), // 4096
    LeftInterface = (1 << 13), // 8192
    RightInterface = (1 << 14), // 16384

    /// <summary>
    /// Joint positions: at the start or end of the connected section, or Auto (the start).
    /// </summary>
    AtStart = Start,
    AtEnd = End,
    Auto = (1 << 15), // 32768

    /// <summary>
    /// Fitting sides: Main, Alpha and Beta at the start of the positioning line, Branch and
    /// Delta at its end.
    /// </summary>
    Main = (1 << 16),
    Alpha = (1 << 17),
    Beta = (1 << 18),
    Branch = (1 << 19),
    Delta = (1 << 20),
  }
}
