using System;

namespace Melnovo.ApplicationFramework.Presentation
{
    /// <summary>
    /// EventArgs for a command's events.
    /// </summary>
    public class CommandEventArgs : EventArgs { }
}
