using System;
using System.Collections.Generic;
using System.Drawing;
using CadHost;
using Melnovo.Core3D.Graphics;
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
            return ((HostView3DManager)View3DManager.Instance).CreateView();
        }

        [Fact]
        public void ClipBoxFromLimitsKeepsTheInside()
        {
            var view = NewView();
            view.Clipping.Clipping = true;

            view.Clipping.SetClipBoxPlanes(new double[] { 0, 0, 0, 10, 20, 30 });

            Assert.False(view.Clips(new double[] { 5, 10, 15 }));
            Assert.True(view.Clips(new double[] { 5, 10, 31 }));
            Assert.True(view.Clips(new double[] { -1, 10, 15 }));
            Assert.True(view.Clips(new double[] { 5, 21, 15 }));
            Assert.True(view.Clipping.IsClipPlaneActiveForBoxFace(View3DClipping.BoxFace.U));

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

            Assert.True(clipping.SetClipPlane("below 5", new double[] { 0, 0, 5 }, new double[] { 0, 0, -1 }));
            Assert.True(clipping.IsClipPlaneActive("below 5"));
            Assert.True(view.Clips(new double[] { 0, 0, 6 }));

            clipping.SetClipPlaneActiveState("below 5", View3DClipping.Active.Off);
            bool active;
            Assert.True(clipping.IsClipPlaneSet("below 5", out active));
            Assert.False(active);
            Assert.False(view.Clips(new double[] { 0, 0, 6 }));

            clipping.ClearClipPlanes(View3DClipping.Clear.NonBoxFaceOnly);
            Assert.False(clipping.IsClipPlaneSet("below 5", out active));
        }

        [Fact]
        public void ClipPlaneIndicesOutOfRangeAreRefused()
        {
            var view = NewView();
            var clipping = view.Clipping;
            int free = HostView3D.MaxClipPlanes - View3DClipping.MAXBOXFACEID;
            for (int i = 0; i < free; i++)
            {
                Assert.True(clipping.SetClipPlane("plane " + i, new double[] { 0, 0, i }, new double[] { 0, 0, 1 }));
            }

            Assert.False(clipping.SetClipPlane("one too many", new double[] { 0, 0, 0 }, new double[] { 0, 0, 1 }));
            // A face outside W to U names no plane: clearing it leaves the view alone.
            clipping.ClearClipPlaneForBoxFace((View3DClipping.BoxFace)0);
            clipping.ClearClipPlaneForBoxFace((View3DClipping.BoxFace)(HostView3D.MaxClipPlanes + 1));
            Assert.True(clipping.IsClipPlaneSet("plane 0", out _));
        }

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
                view = NewView();
                ((HostView3DManager)View3DManager.Instance).DeleteView(view);
            }
            finally
            {
                View3DManager.RemoveView3DSubscriber(subscriber);
            }
            Assert.Equal(new[] { "created " + view.ViewId, "deleted " + view.ViewId }, subscriber.Seen);

            var other = NewView();
            view = NewView();
            var senders = new List<object>();
            int limits = 0;
            view.ViewGridChanged += (sender, args) => senders.Add(sender);
            View3D.FireEvent onLimits = () => limits++;
            View3D.LimitsChanged += onLimits;
            try
            {
                other.Grid = true;
                view.Grid = true;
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
        public void ColoursAreFoundByNameAndByHostIndex()
        {
            var blue = Colours.FindPdmsColour("Blue");
            Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), Colours.FindColor("colour_" + blue.Index).ToArgb());
            Assert.Equal(blue, Colours.FindPdmsColourByIndex(blue.Index));
            Assert.Equal(Color.FromArgb(255, 165, 0).ToArgb(), Colours.FindColor("ORANGE").ToArgb());
            Assert.Equal(SystemColors.Window, Colours.FindColor("systemcolor_window"));
            Assert.Equal(Color.Teal, Colours.FindColor("drawingcolor_Teal"));
        }

        [Fact]
        public void UnknownColoursGiveEmptyOrFail()
        {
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

            Assert.NotEqual(first.GetSGLID()[1], second.GetSGLID()[1]);
            Assert.Same(second, manager.GetPrimitive(view.ViewId, second.GetSGLID()));
            Assert.Equal(Tuple.Create(HostDrawListManager.MainDrawListId, first.GetSGLID()[0]), first.UniqueKey);

            manager.DeletePrimitive(second);

            Assert.Null(manager.GetPrimitive(view.ViewId, second.GetSGLID()));
            Assert.Same(first, manager.GetPrimitive(view.ViewId, first.GetSGLID()));
        }
    }
}
