using System;

namespace Melnovo.ApplicationFramework.Presentation
{
    /// <summary>
    /// EventArgs for command context events.
    /// </summary>
    public class CommandContextEventArgs : EventArgs { }
}
