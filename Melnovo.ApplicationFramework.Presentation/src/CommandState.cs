/*
 * A flags enum of command states whose powers of two combine, for example Enabled | Checked is 9.
 */
using System;

namespace Melnovo.ApplicationFramework.Presentation
{
    [Flags]
    public enum CommandState
    {
        Enabled = 1,
        Disabled = 2,
        Hidden = 4,
        Checked = 8,
        Unchecked = 16
    }
}
