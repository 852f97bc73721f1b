using System;

namespace Melnovo.Core.Utilities.Interrupt
{
  /// <summary>
  /// Lets a long walk of the database be stopped: the caller sets InterruptRequested and the walk
  /// throws an InterruptException at its next step.
  /// </summary>
  public class Interrupt
  {
    /// <summary>
    /// True once an interrupt has been asked for.
    /// </summary>
    public bool InterruptRequested { get; set; }
  }

  /// <summary>
  /// Thrown by a walk that stops because an interrupt was requested.
  /// </summary>
  public class InterruptException : Exception
  {
  }
}
