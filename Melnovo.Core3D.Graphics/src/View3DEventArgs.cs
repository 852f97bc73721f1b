/*
 * Declares an event argument type for views that adds no data to EventArgs.
 */
using Melnovo.Core.Utilities.Tracing;
using System;

namespace Melnovo.Core3D.Graphics
{
    public class View3DEventArgs : EventArgs
    {

    }
}
