using System;
using System.Collections;
using System.Collections.Generic;
using Melnovo.Core.Utilities.CommandLine;
using Melnovo.Core.PMLNet;

namespace Melnovo.Core3D.Graphics
{
    ///<summary>An API wrapper class which holds registered callback methods for events relating to the graphical representation of an object.</summary>
    /// <remarks>
    /// This class can be used to implement a custom forward event mechanism for an object. I.e. Events on view movement(s), a change in a Single Graphical Object etc.  
    /// 
    /// InteractionEvent Types:
    /// 1 - InteractionStartEvent, 
    /// 2 - InteractionStopEvent, 
    /// 3 - InteractionChangeEvent.
    /// </remarks>
    [PMLNetCallable]
    public class GFXInteractionEventManager
    {
        private PMLNetDelegate.PMLNetEventHandler pmlStartEvent;
        private PMLNetDelegate.PMLNetEventHandler pmlEndEvent;
        private PMLNetDelegate.PMLNetEventHandler pmlChangeEvent;

        /// <summary>
        /// Static and shared by every instance, keyed by the scripting language's numeric object
        /// token; entries are never removed.
        /// </summary>
        private static Dictionary<double, GFXInteractionEventManager> InteractionEventManagers = new Dictionary<double, GFXInteractionEventManager>();

        [PMLNetCallable]
        public GFXInteractionEventManager() { }

        [PMLNetCallable]
        public event PMLNetDelegate.PMLNetEventHandler InteractionStartEvent
        {
            add { pmlStartEvent += value; }
            remove { pmlStartEvent -= value; }
        }

        [PMLNetCallable]
        public event PMLNetDelegate.PMLNetEventHandler InteractionStopEvent
        {
            add { pmlEndEvent += value; }
            remove { pmlEndEvent -= value; }
        }

        [PMLNetCallable]
        public event PMLNetDelegate.PMLNetEventHandler InteractionChangeEvent
        {
            add { pmlChangeEvent += value; }
            remove { pmlChangeEvent -= value; }
        }

        /// <summary>
        /// Body is empty, so assigning one manager to another from the scripting side copies no
        /// handlers.
        /// </summary>
        [PMLNetCallable]
        public void Assign(GFXInteractionEventManager that) { }

        //////////////Public methods///////////////
        [PMLNetCallable]
        public void RaiseStartEvent()
        {
            RaisePMLEvent(pmlStartEvent);
        }

        [PMLNetCallable]
        public void RaiseStopEvent()
        {
            RaisePMLEvent(pmlEndEvent);
        }

        [PMLNetCallable]
        public void RaiseChangeEvent()
        {
            RaisePMLEvent(pmlChangeEvent);
        }

        /// <summary>
        /// Maps a graphics object token to this manager so events can be routed to it.
        /// </summary>
        [PMLNetCallable]
        public void AssociateGFXObject(double gfxObjectToken)
        {
            // The first manager registered for a token wins; later calls with the same token are
            // ignored.
            if (!InteractionEventManagers.ContainsKey(gfxObjectToken))
            {
                InteractionEventManagers[gfxObjectToken] = this;
            }
        }

        /// <summary>
        /// Returns null when no manager was associated with the token.
        /// </summary>
        public static GFXInteractionEventManager GetInteractionEventManager(double gfxObjectToken)
        {
            if (InteractionEventManagers.ContainsKey(gfxObjectToken))
            {
                return InteractionEventManagers[gfxObjectToken];
            }

            return null;
        }

        //////////////Private Methods///////////////
        private void RaisePMLEvent(PMLNetDelegate.PMLNetEventHandler pmlEvent)
        {
            // With no handlers subscribed, update mode is left untouched.
            if (pmlEvent != null)
            {
                // Handlers always get an empty argument list.
                ArrayList args = new ArrayList();
                //Disable core events
                Command.UpdateOn(false);
                try
                {
                    pmlEvent(args);
                }
                finally
                {
                    //enable core events
                    Command.UpdateOn(true);
                }
            }
        }
    }
}
