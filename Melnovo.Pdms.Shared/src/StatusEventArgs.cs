/*
 * Event arguments carrying a status message, an error flag and an optional related object, all set
 * after construction.
 */
using System;
namespace Melnovo.Pdms.Shared
{
  internal class StatusEventArgs : EventArgs
  {
    object item = null;
    bool error = false;
    /// <summary>
    /// Message has no initializer, so it stays null until assigned.
    /// </summary>
    string message;
    internal StatusEventArgs()
    {}
    internal object Item
    {
      get =>item;
      set =>item = value;
    }
    internal bool Error
    {
      get =>error;
      set =>error = value;
    }
    internal string Message
    {
      get =>message;
      set =>message = value;
    }
  }
}
