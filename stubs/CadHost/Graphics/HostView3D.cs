// Stand-in for the CAD host's 3D views: each view keeps its camera values, display switches and
// clip planes, and fires the view events when they change; the view manager keeps the views and
// tells the subscribers of View3DManager when a view is created, made current or deleted.
// Nothing is drawn: the host's renderer is not rebuilt.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Melnovo.Core.Database;
using Melnovo.Core3D.Graphics;

namespace CadHost
{
    /// <summary>
    /// The host's view manager.
    /// </summary>
    public class HostView3DManager : View3DManager
    {
        private readonly Dictionary<int, View3D> views = new Dictionary<int, View3D>();
        private View3D current;
        private int nextId;

        /// <summary>
        /// Registers the graphics of the host and opens its main view (id 0).
        /// </summary>
        internal static void Register()
        {
            HostDrawListManager.Register();
            HostColours.Register();
            HostUnits.Register();
            HostInteractionManager.Register();
            HostGFXPrimitiveManager.Register();
            var manager = new HostView3DManager();
            Instance = manager;
            manager.CreateView();
        }

        public override View3D CurrentView
        {
            get { return current; }
        }

        public override Dictionary<int, View3D> Views
        {
            get { return views; }
        }

        /// <summary>
        /// Nothing to attach: the stand-in tells the subscribers itself.
        /// </summary>
        protected override void attach()
        {
        }

        /// <summary>
        /// Opens a new view, as the host does for a new 3D window. The first view becomes current.
        /// </summary>
        public HostView3D CreateView()
        {
            var view = new HostView3D(nextId++);
            views.Add(view.ViewId, view);
            foreach (var subscriber in _subscribers.ToList()) subscriber.OnViewCreation(view);
            if (current == null)
            {
                MakeCurrent(view);
            }
            return view;
        }

        /// <summary>
        /// Makes a view the current one.
        /// </summary>
        public void MakeCurrent(View3D view)
        {
            foreach (var subscriber in _subscribers.ToList()) subscriber.OnCurrentViewChange(view);
            current = view;
        }

        /// <summary>
        /// Closes a view; when it was current, the first view left becomes current.
        /// </summary>
        public void DeleteView(View3D view)
        {
            foreach (var subscriber in _subscribers.ToList()) subscriber.OnViewDeletion(view);
            views.Remove(view.ViewId);
            if (current == view)
            {
                current = null;
                if (views.Count > 0)
                {
                    MakeCurrent(views.Values.First());
                }
            }
        }
    }

    /// <summary>
    /// A 3D view.
    /// </summary>
    public class HostView3D : View3D
    {
        /// <summary>
        /// The number of clip planes of a view: 1 to 6 are the box faces, the rest are free.
        /// </summary>
        public const int MaxClipPlanes = 12;

        private readonly int id;
        private readonly ClipPlane[] planes = Enumerable.Range(0, MaxClipPlanes + 1).Select(i => new ClipPlane()).ToArray();
        private bool clipping;
        private bool allOff = true;
        private bool boxCapping;
        private int boxCapColour;
        private double[] boxLengths = new double[3], boxPosition = new double[3], boxOrientation = new double[3];
        private double[] direction = { 0, 1, 0 }, thruPoint = new double[3], box3DLimits = new double[6], viewLimits = new double[6];
        private double bearing, elevation, radius, twist, range;
        private bool perspective;
        private DbElement lcs;
        private bool lcsGadget, lcsAxis, rulers, grid, mainWheel, ctrlWheel, editMode, commandLine;

        /// <summary>
        /// A clip plane: a point on it and its normal, which points to the side that is kept.
        /// An all-zero plane is deleted.
        /// </summary>
        private class ClipPlane
        {
            public double[] Point = new double[3], Normal = new double[3];
            public bool Active, Capping;
            public int CapColour;
        }

        internal HostView3D(int id)
        {
            this.id = id;
        }

        public override int ViewId
        {
            get { return id; }
        }

        /// <summary>
        /// Whether the renderer would cut the point away: clipping is on and the point lies on the
        /// far side of an active plane (box faces count unless the planes are all off).
        /// </summary>
        public bool Clips(double[] point)
        {
            for (int i = allOff ? View3DClipping.MAXBOXFACEID + 1 : 1; clipping && i <= MaxClipPlanes; i++)
            {
                var plane = planes[i];
                if (plane.Active && Enumerable.Range(0, 3).Sum(k => (point[k] - plane.Point[k]) * plane.Normal[k]) < 0)
                {
                    return true;
                }
            }
            return false;
        }

        private ClipPlane Plane(int planeNo)
        {
            if (planeNo < 1 || planeNo > MaxClipPlanes)
            {
                throw HostMessage.Error(0, 1, "Clip plane " + planeNo + " is not in 1 to " + MaxClipPlanes);
            }
            return planes[planeNo];
        }

        protected override int getMaxClipPlanes()
        {
            return MaxClipPlanes;
        }

        protected override bool getClipPlanesAllOff()
        {
            return allOff;
        }

        protected override void setClipPlanesAllOff(bool state)
        {
            allOff = state;
        }

        protected override bool getClipStatus()
        {
            return clipping;
        }

        protected override void setClipStatus(bool state)
        {
            clipping = state;
        }

        protected override void getClipPlaneData(int planeNo, out bool capping, out int capColour, out bool state, out double[] pos, out double[] normal)
        {
            var plane = Plane(planeNo);
            capping = plane.Capping;
            capColour = plane.CapColour;
            state = plane.Active;
            pos = (double[])plane.Point.Clone();
            normal = (double[])plane.Normal.Clone();
        }

        protected override void setClipPlane(int planeID, double[] point, double[] normal, bool clip)
        {
            var plane = Plane(planeID);
            plane.Point = (double[])point.Clone();
            plane.Normal = (double[])normal.Clone();
            plane.Active = clip;
        }

        protected override void setClipPlaneData(int planeID, bool capping, int capColour)
        {
            var plane = Plane(planeID);
            plane.Capping = capping;
            plane.CapColour = capColour;
        }

        protected override void getClipBoxData(out bool capping, out int capColour)
        {
            capping = boxCapping;
            capColour = boxCapColour;
        }

        protected override void getClipBoxData(out bool capping, out int capColour, out double[] xyzlen, out double[] pos, out double[] ori)
        {
            getClipBoxData(out capping, out capColour);
            xyzlen = (double[])boxLengths.Clone();
            pos = (double[])boxPosition.Clone();
            ori = (double[])boxOrientation.Clone();
        }

        protected override void setClipBoxData(bool capping, int capColour)
        {
            boxCapping = capping;
            boxCapColour = capColour;
        }

        protected override void setClipBoxData(bool capping, int capColour, double[] xyzlen, double[] pos, double[] ori)
        {
            setClipBoxData(capping, capColour);
            boxLengths = (double[])xyzlen.Clone();
            boxPosition = (double[])pos.Clone();
            boxOrientation = (double[])ori.Clone();
        }

        /// <summary>
        /// Nothing to redraw: no renderer stands behind the view.
        /// </summary>
        public override void UpdateView()
        {
        }

        private void Transformed()
        {
            FireTransformationChangedEvent();
            FireViewTransformationChangedEvent(id);
        }

        private void LimitsSet()
        {
            FireLimitsChangedEvent();
            FireViewLimitsChangedEvent(id);
        }

        public override bool SetCentreAndDir(double[] centre, double[] dir)
        {
            thruPoint = (double[])centre.Clone();
            direction = (double[])dir.Clone();
            Transformed();
            return true;
        }

        public override bool SetCentreAndDirNoMapUpdate(double[] centre, double[] dir)
        {
            return SetCentreAndDir(centre, dir);
        }

        public override bool SetDirection(double[] dir)
        {
            direction = (double[])dir.Clone();
            Transformed();
            return true;
        }

        public override double[] GetDirection()
        {
            return (double[])direction.Clone();
        }

        public override bool SetThruPoint(double[] point)
        {
            thruPoint = (double[])point.Clone();
            Transformed();
            return true;
        }

        public override double[] GetThruPoint()
        {
            return (double[])thruPoint.Clone();
        }

        public override void SetBearing(double azimuth) { bearing = azimuth; Transformed(); }
        public override double GetBearing() { return bearing; }
        public override void SetElevation(double elevation) { this.elevation = elevation; Transformed(); }
        public override double GetElevation() { return elevation; }
        public override void SetRadius(double radius) { this.radius = radius; Transformed(); }
        public override double GetRadius() { return radius; }
        public override void SetExtraTwistDegrees(double extraTwistDegrees) { twist = extraTwistDegrees; Transformed(); }
        public override double GetExtraTwistDegrees() { return twist; }
        public override void SetRange(double range) { this.range = range; LimitsSet(); }
        public override double GetRange() { return range; }

        public override bool PerspectiveMode { get { return perspective; } set { perspective = value; Transformed(); } }

        public override void SetPerspectiveModeNoMapUpdate(bool setModeToPerspective)
        {
            PerspectiveMode = setModeToPerspective;
        }

        public override bool Set3DBoxLimits(double[] limits)
        {
            box3DLimits = (double[])limits.Clone();
            LimitsSet();
            return true;
        }

        public override double[] Get3DBoxLimits()
        {
            return (double[])box3DLimits.Clone();
        }

        public override bool SetViewLimits(double[] limits)
        {
            viewLimits = (double[])limits.Clone();
            LimitsSet();
            return true;
        }

        /// <summary>
        /// The view limits or the 3D box limits; the draw list limits need the elements' geometry.
        /// </summary>
        public override double[] GetLimits(LimitsType limitsType)
        {
            switch (limitsType)
            {
                case LimitsType.VIEW:
                    return (double[])viewLimits.Clone();
                case LimitsType._3DBOX:
                    return Get3DBoxLimits();
                default:
                    throw new NotSupportedException();
            }
        }

        public override DbElement LCS { get { return lcs; } set { lcs = value; FireLCSChangedEvent(); FireViewLCSChangedEvent(id); } }

        public override bool LCSGadget { get { return lcsGadget; } set { lcsGadget = value; FireLCSGadgetChangedEvent(); FireViewLCSGadgetChangedEvent(id); } }

        public override bool LCSAxisVisibility { get { return lcsAxis; } set { lcsAxis = value; FireLCSAxisChangedEvent(); FireViewLCSAxisChangedEvent(id); } }

        public override bool Rulers { get { return rulers; } set { rulers = value; FireRulersChangedEvent(); FireViewRulersChangedEvent(id); } }

        public override bool Grid { get { return grid; } set { grid = value; FireGridChangedEvent(); FireViewGridChangedEvent(id); } }

        public override bool MainWheelVisibility { get { return mainWheel; } set { mainWheel = value; FireMainWheelChangedEvent(); FireViewMainWheelChangedEvent(id); } }

        public override bool CtrlWheelVisibility { get { return ctrlWheel; } set { ctrlWheel = value; FireCtrlWheelChangedEvent(); FireViewCtrlWheelChangedEvent(id); } }

        public override bool EditMode { get { return editMode; } set { editMode = value; FireAllowEditModeChangedEvent(); FireViewAllowEditModeChangedEvent(id); } }

        public override bool CommandLine { get { return commandLine; } set { commandLine = value; FireCommandLineChangedEvent(); FireViewCommandLineChangedEvent(id); } }

        public override int BackgroundColour { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override void SetBackgroundColourNoMapUpdate(int colourIndex) { throw new NotSupportedException(); }
        public override Bitmap GetBitmap(int width, int height) { throw new NotSupportedException(); }
        public override Bitmap GetImageOfSegments(int width, int height, params DbElement[] elements) { throw new NotSupportedException(); }
        public override void Draw3DBox() { throw new NotSupportedException(); }
        public override double[] GetDrawlistLimits() { throw new NotSupportedException(); }
        public override double[] GetFarNearClippingPlanes() { throw new NotSupportedException(); }
        public override void MapView() { throw new NotSupportedException(); }
        public override void MapViewNoUpdate() { throw new NotSupportedException(); }
        public override void InvalidateView(View3DLayer layer) { throw new NotSupportedException(); }
        public override void MoveTo(MoveToMode moveMode) { throw new NotSupportedException(); }
        public override MiddleMouseMode MouseMode { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override bool EyeMode { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override bool TooglePickThroughTranslucent { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override bool ShadeMode { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override void SetShadeModeNoMapUpdate(bool setModeToShaded) { throw new NotSupportedException(); }
        public override int GetWindowHeight() { throw new NotSupportedException(); }
        public override int GetWindowWidth() { throw new NotSupportedException(); }
        public override void SetWindowHeight(int height) { throw new NotSupportedException(); }
        public override void SetWindowWidth(int width) { throw new NotSupportedException(); }
        public override int GetSGLView() { throw new NotSupportedException(); }
        public override int GetAttachedDrawList() { throw new NotSupportedException(); }
        public override bool IsValid() { throw new NotSupportedException(); }
        public override float GetReflection() { throw new NotSupportedException(); }
        public override void SetReflection(float reflection) { throw new NotSupportedException(); }
        public override int GetShadows() { throw new NotSupportedException(); }
        public override void SetShadows(int shadows) { throw new NotSupportedException(); }
        public override int GetEnhancedEdges() { throw new NotSupportedException(); }
        public override void SetEnhancedEdges(int edges) { throw new NotSupportedException(); }
        public override void SetLaserQuality(int quality) { throw new NotSupportedException(); }
    }
}
