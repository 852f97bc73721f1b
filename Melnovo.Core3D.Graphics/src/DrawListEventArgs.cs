/*
 * Event data for a draw-list change, holding the kind of change and the id of the draw list. The
 * DrawList property looks the list up by id through DrawListManager.Instance each time it is read.
 */
using System;
using Melnovo.Core.Database;
using Melnovo.Core.Utilities;

namespace Melnovo.Core3D.Graphics
{
    public class DrawListEventArgs : EventArgs
    {
        private DrawListChange _eventType;
        private int _drawListId;

        public DrawListEventArgs(DrawListChange eventType, int drawlist)
        {
            this._eventType = eventType;
            this._drawListId = drawlist;
        }

        public DrawListChange EventType
        {
            get { return _eventType; }
        }

        public DrawList DrawList
        {
            // The list is looked up anew on every read, so the result depends on the manager at
            // that moment.
            get { return DrawListManager.Instance.getDrawList(_drawListId); }
        }
    }
}
