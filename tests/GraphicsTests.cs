/*
 * xUnit tests of the 3D graphics layer, run after the constructor starts the host. They cover clip
 * boxes and clip planes on views, view and draw-list events, primitive visibility, colour lookup,
 * graphics primitives and interaction-event managers. NewView makes a new view through the host's
 * view manager, and NewEquipment builds a site, zone and equipment holding a box and a cylinder,
 * so each test works on its own view or elements. Static event handlers and the shared current
 * draw list are restored in finally blocks so they do not leak into later tests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using CadHost;
using Dravarix.PmlStd.Graphics;
using Melnovo.Core.Database;
using Melnovo.Core.PMLNet;
using Melnovo.Core3D.Graphics;
using DrawList = Melnovo.Core3D.Graphics.DrawList;
using Xunit;

namespace Tests
{
    public class GraphicsTests
    {
        public GraphicsTests()
        {
            Host.Start();
        }

        private static HostView3D NewView()
        {
            // The cast requires the view manager instance to be the host's manager; each call
            // gives a further view with its own ViewId.
            return ((HostView3DManager)View3DManager.Instance).CreateView();
        }

        // A zone holding equipment with a box and a cylinder.
        private static DbElement NewEquipment(string siteName)
        {
            DbElement site = DbElement.GetElement("/*").CreateLast(DbElementTypeInstance.SITE);
            site.SetAttribute(DbAttributeInstance.NAME, siteName);
            DbElement equi = site.CreateLast(DbElementTypeInstance.ZONE).CreateLast(DbElementTypeInstance.EQUIPMENT);
            // The box is created first and the cylinder last, which later tests pick out with
            // FirstMember and LastMember.
            equi.CreateLast(DbElementTypeInstance.BOX);
            equi.CreateLast(DbElementTypeInstance.CYLINDER);
            return equi;
        }

        [Fact]
        public void ClipBoxFromLimitsKeepsTheInside()
        {
            var view = NewView();
            view.Clipping.Clipping = true;

            // The checks read the six values as minimum x, y, z then maximum x, y, z, so the kept
            // box is 0..10, 0..20, 0..30, and (5,10,31) falls outside past z = 30.
            view.Clipping.SetClipBoxPlanes(new double[] { 0, 0, 0, 10, 20, 30 });

            Assert.False(view.Clips(new double[] { 5, 10, 15 }));
            Assert.True(view.Clips(new double[] { 5, 10, 31 }));
            Assert.True(view.Clips(new double[] { -1, 10, 15 }));
            Assert.True(view.Clips(new double[] { 5, 21, 15 }));
            Assert.True(view.Clipping.IsClipPlaneActiveForBoxFace(View3DClipping.BoxFace.U));

            // Clearing drops the box planes, so the same point is no longer clipped.
            view.Clipping.ClearClipBoxPlanes();

            bool active;
            Assert.False(view.Clipping.IsClipPlaneSetForBoxFace(View3DClipping.BoxFace.U, out active));
            Assert.False(view.Clips(new double[] { 5, 10, 31 }));
        }

        [Fact]
        public void ClipBoxFromPositionTurnsWithItsRotation()
        {
            var view = NewView();
            view.Clipping.Clipping = true;

            // 10 long in x, turned 90 degrees about z: it now runs along y.
            view.Clipping.SetClipBoxPlanes(new double[] { 0, 0, 0 }, new double[] { 10, 2, 2 }, new double[] { 0, 0, 90 });

            // The checks treat the position as the box centre: after the turn the box covers y
            // from -5 to 5 and x and z from -1 to 1, so (4,0,0) and (0,6,0) lie outside.
            Assert.False(view.Clips(new double[] { 0, 4, 0 }));
            Assert.False(view.Clips(new double[] { 0.5, -4, 0.5 }));
            Assert.True(view.Clips(new double[] { 4, 0, 0 }));
            Assert.True(view.Clips(new double[] { 0, 6, 0 }));
        }

        [Fact]
        public void ClipPlanesAreAddedSwitchedAndCleared()
        {
            var view = NewView();
            var clipping = view.Clipping;
            clipping.Clipping = true;

            // The normal points down, and (0,0,6), on the other side, is clipped, so the kept side
            // is the one the normal points to.
            Assert.True(clipping.SetClipPlane("below 5", new double[] { 0, 0, 5 }, new double[] { 0, 0, -1 }));
            Assert.True(clipping.IsClipPlaneActive("below 5"));
            Assert.True(view.Clips(new double[] { 0, 0, 6 }));

            // Turning a plane off keeps it set but inactive, so nothing is clipped.
            clipping.SetClipPlaneActiveState("below 5", View3DClipping.Active.Off);
            bool active;
            Assert.True(clipping.IsClipPlaneSet("below 5", out active));
            Assert.False(active);
            Assert.False(view.Clips(new double[] { 0, 0, 6 }));
            // Setting the box planes leaves the named plane in place.
            clipping.SetClipBoxPlanes(new double[] { 0, 0, 0 }, new double[] { 10, 2, 2 }, new double[] { 0, 0, 0 });
            Assert.True(clipping.IsClipPlaneSet("below 5", out active));

            // NonBoxFaceOnly clears the named planes and leaves the box faces.
            clipping.ClearClipPlanes(View3DClipping.Clear.NonBoxFaceOnly);
            Assert.False(clipping.IsClipPlaneSet("below 5", out active));
        }

        [Fact]
        public void ClipPlaneIndicesOutOfRangeAreRefused()
        {
            var view = NewView();
            var clipping = view.Clipping;
            // Box faces reserve MAXBOXFACEID of the view's MaxClipPlanes slots, so only the rest
            // can take named planes, and the next one is refused.
            int free = HostView3D.MaxClipPlanes - View3DClipping.MAXBOXFACEID;
            for (int i = 0; i < free; i++)
            {
                Assert.True(clipping.SetClipPlane("plane " + i, new double[] { 0, 0, i }, new double[] { 0, 0, 1 }));
            }

            Assert.False(clipping.SetClipPlane("one too many", new double[] { 0, 0, 0 }, new double[] { 0, 0, 1 }));
            // A face outside W to U names no plane: clearing it leaves the view alone.
            clipping.ClearClipPlaneForBoxFace((View3DClipping.BoxFace)0);
            clipping.ClearClipPlaneForBoxFace((View3DClipping.BoxFace)(HostView3D.MaxClipPlanes + 1));
            // The out-of-range clears above must not have removed any named plane.
            Assert.True(clipping.IsClipPlaneSet("plane 0", out _));
        }

        /// <summary>
        /// Records each event with its view id as text, so the order can be compared as a list.
        /// </summary>
        private class Subscriber : View3DEventSubscriber
        {
            public readonly List<string> Seen = new List<string>();
            public void OnViewCreation(View3D v) { Seen.Add("created " + v.ViewId); }
            public void OnViewDeletion(View3D v) { Seen.Add("deleted " + v.ViewId); }
            public void OnCurrentViewChange(View3D v) { Seen.Add("current " + v.ViewId); }
        }

        [Fact]
        public void ViewEventsReachTheirSubscribers()
        {
            var subscriber = new Subscriber();
            View3DManager.AddView3DSubscriber(subscriber);
            HostView3D view;
            try
            {
                // Deleting inside try means the subscriber is removed even if either call throws;
                // no current-view change is expected from these two calls.
                view = NewView();
                ((HostView3DManager)View3DManager.Instance).DeleteView(view);
            }
            finally
            {
                View3DManager.RemoveView3DSubscriber(subscriber);
            }
            Assert.Equal(new[] { "created " + view.ViewId, "deleted " + view.ViewId }, subscriber.Seen);

            // Both views exist before the handlers are attached, so creating them is not counted.
            var other = NewView();
            view = NewView();
            var senders = new List<object>();
            int limits = 0;
            view.ViewGridChanged += (sender, args) => senders.Add(sender);
            View3D.FireEvent onLimits = () => limits++;
            View3D.LimitsChanged += onLimits;
            try
            {
                // ViewGridChanged is per view: other's grid change must not reach view's handler,
                // so senders holds only view.
                other.Grid = true;
                view.Grid = true;
                // LimitsChanged is static, and this single SetViewLimits call should fire it
                // exactly once.
                view.SetViewLimits(new double[] { 10, 10, 10, 0, 0, 0 });
            }
            finally
            {
                View3D.LimitsChanged -= onLimits;
            }
            Assert.Equal(new object[] { view }, senders);
            Assert.Equal(1, limits);
        }

        [Fact]
        public void StartPopupGetsTheElementAndMayCancel()
        {
            DbElement equi = NewEquipment("/POPUPSITE");
            DbElement seen = null;
            View3D.FireEvent2 handler = (element, args) => { seen = element; args.Cancel = true; };
            View3D.StartPopup += handler;
            try
            {
                // The element is passed as the two parts of its reference number, and the call
                // returns true when a handler set Cancel.
                Assert.True(View3D.FireStartPopupEvent(equi.RefNo()[0], equi.RefNo()[1]));
            }
            finally
            {
                View3D.StartPopup -= handler;
            }
            Assert.Equal(equi, seen);
            // With the handler removed nobody cancels, so the same call returns false.
            Assert.False(View3D.FireStartPopupEvent(equi.RefNo()[0], equi.RefNo()[1]));
        }

        [Fact]
        public void PrimitivesBelowATypeAreHiddenInTheCurrentView()
        {
            DbElement equi = NewEquipment("/HIDESITE");
            DrawList drawList = DrawListManager.Instance.CurrentDrawList;
            drawList.Add(equi);
            try
            {
                // Only the primitives of BOX elements are hidden: the box member itself stays
                // visible and the cylinder's primitive is untouched.
                View3DManager.ShowHidePrimitivesBelowType(DbElementTypeInstance.BOX, false);

                DrawListMember box = drawList.GetDrawListMember(equi.FirstMember());
                DrawListMember cylinder = drawList.GetDrawListMember(equi.LastMember());
                Assert.False(box.Primitives.Single().Visibility);
                Assert.True(box.Visibility);
                Assert.True(cylinder.Primitives.Single().Visibility);
            }
            finally
            {
                // Emptying the current draw list in finally keeps these elements out of later
                // tests.
                drawList.RemoveAll();
            }
        }

        [Fact]
        public void DrawListWatchGetsTheChangeTypeAndTheMembers()
        {
            DbElement equi = NewEquipment("/WATCHSITE");
            DrawList drawList = DrawListManager.Instance.CurrentDrawList;
            var types = new List<DrawListChangeType>();
            EventHandler<DrawListChangedEventArgs> handler = (sender, e) => types.Add(e.Type);
            Dravarix.PmlStd.Graphics.DrawList.Changed += handler;
            try
            {
                // Adding two elements in one call is expected to raise one Members change, and the
                // visibility change one Visual change.
                drawList.AddOnly(new[] { equi, equi.LastMember() });
                drawList.SetVisibility(new[] { equi }, false);
            }
            finally
            {
                Dravarix.PmlStd.Graphics.DrawList.Changed -= handler;
            }
            // RemoveAll runs after the handler is detached, so its change does not appear in
            // types.
            drawList.RemoveAll();

            Assert.Equal(new[] { DrawListChangeType.Members, DrawListChangeType.Visual }, types.ToArray());
            Assert.Empty(Dravarix.PmlStd.Graphics.DrawList.Members);
            drawList.AddOnly(equi.LastMember());
            // Members reports element types as upper-case text.
            Assert.Equal(new[] { "CYLINDER" }, Dravarix.PmlStd.Graphics.DrawList.Members.Select(e => e.Type));
            drawList.RemoveAll();
        }

        [Fact]
        public void ColoursAreFoundByNameAndByHostIndex()
        {
            var blue = Colours.FindPdmsColour("Blue");
            // Colours are compared through ToArgb because Color equality also compares names, so a
            // FromArgb colour is not equal to a named one with the same value.
            Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), Colours.FindColor("colour_" + blue.Index).ToArgb());
            Assert.Equal(blue, Colours.FindPdmsColourByIndex(blue.Index));
            // Prefixes choose the lookup: "colour_" plus an index, "systemcolor_" and
            // "drawingcolor_" names, or a bare name.
            Assert.Equal(Color.FromArgb(255, 165, 0).ToArgb(), Colours.FindColor("ORANGE").ToArgb());
            Assert.Equal(SystemColors.Window, Colours.FindColor("systemcolor_window"));
            Assert.Equal(Color.Teal, Colours.FindColor("drawingcolor_Teal"));
        }

        [Fact]
        public void UnknownColoursGiveEmptyOrFail()
        {
            // An unknown bare name gives Color.Empty and an unknown index gives null, while an
            // unknown system colour name throws instead.
            Assert.Equal(Color.Empty, Colours.FindColor("nosuchcolour"));
            Assert.Null(Colours.FindPdmsColourByIndex(999));
            Assert.Throws<ArgumentException>(() => Colours.FindColor("systemcolor_nosuchcolour"));
        }

        [Fact]
        public void GfxBoxesAreCreatedFoundAndDeleted()
        {
            var manager = GFXPrimitiveManager.Instance;
            var view = View3DManager.Instance.CurrentView;

            var first = (GFXBox)manager.CreatePrimitive(GFXPrimitiveTypes.BOX, view);
            var second = (GFXBox)manager.CreatePrimitive(GFXPrimitiveTypes.BOX, view);

            // Two boxes in one view get different second id parts, and a lookup by view id and
            // that id gives back the same object.
            Assert.NotEqual(first.GetSGLID()[1], second.GetSGLID()[1]);
            Assert.Same(second, manager.GetPrimitive(view.ViewId, second.GetSGLID()));
            // UniqueKey pairs the main draw list id with the first id part.
            Assert.Equal(Tuple.Create(HostDrawListManager.MainDrawListId, first.GetSGLID()[0]), first.UniqueKey);

            manager.DeletePrimitive(second);

            // Deleting one box must leave the other box findable.
            Assert.Null(manager.GetPrimitive(view.ViewId, second.GetSGLID()));
            Assert.Same(first, manager.GetPrimitive(view.ViewId, first.GetSGLID()));
        }
    
        [Fact]
        public void InteractionEventsReachTheManagerOfTheirObject()
        {
            var classes = new ArrayList();
            // Registering the assembly lists the one class it exposes, by its full name in upper
            // case.
            PMLNetEngine.RegisterAssembly("Graphics for PML", typeof(GFXInteractionEventManager).Assembly, classes);
            Assert.Equal(new object[] { typeof(GFXInteractionEventManager).FullName.ToUpperInvariant() }, classes.ToArray());

            var first = new GFXInteractionEventManager();
            var seen = new List<string>();
            first.InteractionStartEvent += args => seen.Add("start " + args.Count);
            first.InteractionChangeEvent += args => seen.Add("change " + args.Count);
            first.AssociateGFXObject(42);
            // A second manager that associates with the same object 42 does not replace the first,
            // which the lookup below still returns.
            new GFXInteractionEventManager().AssociateGFXObject(42);

            GFXInteractionEventManager manager = GFXInteractionEventManager.GetInteractionEventManager(42);
            // Only change is expected in seen, with a count of 0: the stop event has no handler
            // here and start is never raised.
            manager.RaiseChangeEvent();
            manager.RaiseStopEvent();

            Assert.Same(first, manager);
            // An object that was never associated has no manager.
            Assert.Null(GFXInteractionEventManager.GetInteractionEventManager(43));
            Assert.Equal(new[] { "change 0" }, seen);
        }
    }
}
