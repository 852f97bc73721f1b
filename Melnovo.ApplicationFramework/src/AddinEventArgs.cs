/*
 * Carries the add-in that an add-in manager event refers to.
 */
using System;

namespace Melnovo.ApplicationFramework
{
    public class AddinEventArgs : EventArgs
    {
        public AddinEventArgs(Addin addin)
        {
            Addin = addin;
        }
        public Addin Addin { get; private set; }
    }
}
