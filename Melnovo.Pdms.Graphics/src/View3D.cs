using System.Drawing;
using Melnovo.Pdms.Graphics;
using Melnovo.Pdms.Database;

namespace Melnovo.Pdms.Graphics
{
    /// <summary>
    /// Explicit values keep each member's number fixed if members are reordered or added.
    /// </summary>
    public enum MoveToMode
    {
        CE = 0,
        DRAWLIST = 1,
        SELECTION = 2,
        PICK = 3,
        CENTRE = 4
    }

    /// <summary>
    /// Explicit values keep each mode's number fixed; the getter and setter of MouseMode exchange
    /// these members.
    /// </summary>
    public enum MiddleMouseMode
    {
        ZOOMRECT = 0, // rectangular zoom
        ZOOM = 1, // zoom moving the mouse up and down
        PAN = 2, // pans the model
        ROTATE = 3, // rotate the view
        WALK = 4
    }

    /// <summary>
    /// Events are static, so a subscriber hears every view, not one instance, and stays referenced
    /// until it unsubscribes.
    /// </summary>
    public abstract class View3D
    {
        #region Events
        /// <summary>
        /// Shared by all four static events; they carry no sender or arguments, so handlers must
        /// query View3DManager.Instance.CurrentView for state.
        /// </summary>
        public delegate void FireEvent();

        /// <summary>
        /// Event used to indicate when the cursor enters the view.
        /// </summary>
        public static event FireEvent Entered = null;

        /// <summary>
        /// Method used to fire a Entered event. Should only be called from within the application.
        /// </summary>
        public static void FireEnteredEvent()
        {
            // The handler list is read once for the null check and again for the call, so a
            // handler removed in between can leave nothing to invoke; handlers run on the caller's
            // thread, and an exception from one stops the rest.
            if (null != Entered) Entered();
        }

        /// <summary>
        /// Event used to indicate when the cursor leaves the view.
        /// </summary>
        public static event FireEvent Left = null;

        /// <summary>
        /// Method used to fire a Left event. Should only be called from within the application.
        /// </summary>
        public static void FireLeftEvent()
        {
            if (null != Left) Left();
        }

        /// <summary>
        /// Event used to inidicate what the extent of the view has changed.
        /// </summary>
        public static event FireEvent LimitsChanged = null;

        /// <summary>
        /// Method used to fire a LimitsChanged event. Should only be called from within the application.
        /// </summary>
        public static void FireLimitsChangedEvent()
        {
            if (null != LimitsChanged) LimitsChanged();
        }

        /// <summary>
        /// Event fired when when the 3DView transformation changed
        /// </summary>
        public static event FireEvent TransformationChanged = null;

        /// <summary>
        /// Method used to fire a same named event. Should only be called from within the application.
        /// </summary>
        public static void FireTransformationChangedEvent()
        {
            if (null != TransformationChanged) TransformationChanged();
        }

        #endregion

        public abstract int ViewId { get; }

        public abstract int BackgroundColour { get; set; }

        /// <summary>
        /// Captures a bitmap of the current View.
        /// </summary>
        /// <param name="width">The image width.</param>
        /// <param name="height">The image height.</param>
        /// <returns>The created image with the specified size.</returns>
        public abstract Bitmap GetBitmap(int width, int height);

        /// <summary>
        /// Uses the specified position and direction to get the view onto the model.
        /// </summary>
        /// <param name="centre">The new position of the camera.</param>
        /// <param name="dir">the new direction of the camera.</param>
        public abstract bool SetCentreAndDir(double[] centre, double[] dir);

        public abstract void Draw3DBox();

        public abstract double[] Get3DBoxLimits();

        public abstract bool Set3DBoxLimits(double[] limits);
            
        public abstract double[] GetDrawlistLimits();

        /// <summary>
        /// Returns false when the direction is not applied.
        /// </summary>
        public abstract bool SetDirection(double[] dir);

        public abstract double[] GetDirection();

        public abstract bool SetThruPoint(double[] point);

        public abstract double[] GetThruPoint();

        /// <summary>
        /// The parameter is called azimuth while the getter is GetBearing; both name the same
        /// camera bearing.
        /// </summary>
        public abstract void SetBearing(double azimuth);

        public abstract double GetBearing();

        public abstract void SetElevation(double elevation);

        public abstract double GetElevation();

        public abstract void SetRadius(double radius);

        public abstract double GetRadius();

        public abstract void MapView();

        public abstract void MoveTo(MoveToMode moveMode);

        public abstract MiddleMouseMode MouseMode { get; set; }

        public abstract bool PerspectiveMode { get; set; }

        public abstract bool EyeMode { get; set; }
    }

    public abstract class GraphicsManager
    {
        /// <summary>
        /// Redraws the entire View.
        /// </summary>
        /// <param name="v">The View.</param>
        public abstract void RedrawHandle(View3D v);
    }

    public abstract class View3DManager
    {
        /// <summary>
        /// A plain public static field with no initialiser: it stays null until assigned, and any
        /// code may replace it.
        /// </summary>
        public static View3DManager Instance;

        public abstract View3D CurrentView { get; }
    }

    public abstract class InteractionManager
    {
        /// <summary>
        /// A plain public static field with no initialiser: it stays null until assigned, and any
        /// code may replace it.
        /// </summary>
        public static InteractionManager Instance;

        public abstract GraphicsManager Graphics { get; }
    }
}
