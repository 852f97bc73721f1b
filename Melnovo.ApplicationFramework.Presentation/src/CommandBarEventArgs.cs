using System;

namespace Melnovo.ApplicationFramework.Presentation
{
    /// <summary>
    /// EventArgs for command bar events.
    /// </summary>
    public class CommandBarEventArgs : EventArgs { }
}
