using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using Melnovo.Core.Utilities;
using Melnovo.Core.Database;

namespace Melnovo.Core3D.Graphics
{
    /// <summary>
    /// A 3D view. Provides methods for browsing and manipulating the view.
    /// </summary>
    public abstract class View3D
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        protected View3D() { }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the view id.
        /// </summary>
        public abstract int ViewId
        {
            get;
        }

        /// <summary>
        /// Gets or sets the background colour index.
        /// </summary>
        public abstract int BackgroundColour
        {
            get;
            set;
        }

        #endregion

        #region BackgroundColour public methods

        /// <summary>
        /// Sets the background colour index.
        /// </summary>
        /// <remarks>
        /// Overwrites a previously set save/restore index 4.
        /// Closes any pop-up masks for the view.
        /// This function does not update the screen.
        /// </remarks>
        public abstract void SetBackgroundColourNoMapUpdate(int colourIndex);

        #endregion

        #region GetBitmap method

        /// <summary>
        /// Returns an image of the specified height and width bitmap for adding elements to MS Word document.
        /// </summary>
        /// <remarks>
        /// Only one copy of the bitmap can be known at any one time. 
        /// The returned bitmap will contain the same information as the current view on screen.
        /// The returned Bitmap should be disposed when no longer required using <see cref="System.Drawing.Bitmap.Dispose()"/>.
        /// </remarks>
        public abstract Bitmap GetBitmap(int width, int height);

        #endregion

        #region GetImageOfSegments method

        /// <summary>
        /// Returns an image of the Segments given in an array.
        /// </summary>
        /// <remarks>
        /// Only one copy of the bitmap can be known at any one time. 
        /// This function renders the view without drawing the graphics contained 
        /// within it so that only the model within the view is rendered.
        /// The returned Bitmap should be disposed when no longer required using <see cref="System.Drawing.Bitmap.Dispose()"/>.
        /// It is available from within PML using Document_UI_Object.GetImageOfSegments((elements1, elements2, elements3, ...) 
        /// or Document_UI_Object.ADD_IMAGE_OF_SEGMENTS(elements).
        /// </remarks>
        public abstract Bitmap GetImageOfSegments(int width, int height, params DbElement[] elements);

        #endregion

        #region SetCentreAndDir methods

        /// <summary>
        /// Sets the view eye position and view direction.
        /// </summary>
        /// <param name="centre">An array of three doubles. The first specifies the X coordinate of the eye, the second its Y coordinate
        /// and the third its Z coordinate.</param>
        /// <param name="dir">An array of three doubles. The first specifies the X direction of the view direction, the second specifies the Y direction
        /// and the third the Z direction. The absolute sum of the three values must be 1.0</param>
        /// <returns>True - succeded, false - failed.</returns>
        /// <remarks>
        /// <para>This method is only available in the new 'cad' mode.</para>
        /// <para>This function will update the screen and signal changes to the views Drafting 2D drawing elements.</para> 
        /// </remarks>
        public abstract bool SetCentreAndDir(double[] centre, double[] dir);

        /// <summary>
        /// Sets the view eye position and view direction.
        /// </summary>
        /// <param name="centre">An array of three doubles. The first specifies the X coordinate of the eye, the second its Y coordinate
        /// and the third its Z coordinate.</param>
        /// <param name="dir">An array of three doubles. The first specifies the X direction of the view direction, the second specifies the Y direction
        /// and the third the Z direction. The absolute sum of the three values must be 1.0</param>
        /// <returns>True - succeded, false - failed.</returns>
        /// <remarks>
        /// <para>This method is only available in the new 'cad' mode.</para>
        /// <para>This function will not update the screen but it will signal changes to the views Drafting 2D drawing elements.</para> 
        /// </remarks>
        public abstract bool SetCentreAndDirNoMapUpdate(double[] centre, double[] dir);

        #endregion

        #region Draw3DBox method

        /// <summary>
        /// Issues a view redraw by drawing the view 3D box again.
        /// </summary>
        /// <remarks>
        /// This may be used to fix the view to the change the view direction, limits, gadget
        /// Axis or LCS.  This method does not map the view to the window and so does not update the screen.
        /// <para>This method will signal changes to the views Drafting 2D drawing elements.</para>
        /// </remarks>
        public abstract void Draw3DBox();

        #endregion

        #region Get3DBoxLimits method

        /// <summary>
        /// Returns the 3D box limits of the view.
        /// </summary>
        /// <remarks>
        /// Function returns an array of six doubles (maxx, maxy, maxz, minx, miny, 
        /// minz). These values correspond to the limit of the current view. 
        /// </remarks>
        public abstract double[] Get3DBoxLimits();

        #endregion

        #region Set3DBoxLimits method

        /// <summary>
        /// Sets the view 3D box extents.
        /// </summary>
        /// <param name="limits">An arrays of six doubles (maxx, maxy, maxz, minx, miny, minz) describing the required limis of the view.</param>
        /// <returns>True - succeded, false - failed.</returns>
        /// <remarks>
        /// This function updates the screen and signal changes to the views Drafting 2D drawing elements.
        /// </remarks>
        public abstract bool Set3DBoxLimits(double[] limits);

        #endregion

        #region GetDrawlistLimits method

        /// <summary>
        /// Gets the drawlist limits of the view.
        /// </summary>
        /// <returns>Array of six doubles describing the limits (MaxX, MaxY, MaxZ, MinX MinY, MinZ).</returns>
        public abstract double[] GetDrawlistLimits();

        #endregion

        #region Direction methods

        /// <summary>
        /// Sets the view direction.
        /// </summary>
        /// <param name="dir">Array of three doubles representing the view cursor direction vector 
        /// where the absolute sum of the three elements is 1.0.</param>
        /// <remarks>
        /// This method fails if there is an attached LCS and the view is aligned to it.
        /// The "datum" for the view direction is the viewing eye (and not the viewing plane). 
        /// Specifying a new direction will therefore auto-zoom the view if the 
        /// auto-zoom viewing option is set. This function updates the screen.
        /// </remarks>
        public abstract bool SetDirection(double[] dir);

        /// <summary>
        /// Gets the view direction.
        /// </summary>
        /// <returns>An array of three doubles representing the view direction vector.</returns>
        public abstract double[] GetDirection();

        #endregion

        #region ThruPoint methods

        /// <summary>
        /// Sets the view thru point.
        /// </summary>
        /// <param name="point">An array of three doubles each of which describes the X, Y, and Z coordinate of the new position.</param>
        /// <remarks>
        /// This function updates the screen. 
        /// </remarks>
        public abstract bool SetThruPoint(double[] point);

        /// <summary>
        /// Gets the view thru point.
        /// </summary>
        /// <returns>An array of three doubles each of which describes the X, Y, and Z coordinate of the thru point.</returns>
        public abstract double[] GetThruPoint();

        #endregion

        #region Bearing methods

        /// <summary>
        /// Sets the view bearing.
        /// </summary>
        /// <param name="azimuth"> The azimuth angle in degrees, measured between the X and Y axes.</param>
        /// <remarks>This function updates the screen.</remarks>
        public abstract void SetBearing(double azimuth);

        /// <summary>
        /// Gets the view bearing.
        /// </summary>
        /// <returns> The azimuth angle in degrees, measured between the X and Y axes.</returns>
        public abstract double GetBearing();

        #endregion

        #region Elevation methods

        /// <summary>
        /// Sets the view elevation.
        /// </summary>
        /// <param name="elevation"> The elevation angle above the horizontal (XOY) plane in degrees.</param>
        /// <remarks>This function updates the screen.</remarks>
        public abstract void SetElevation(double elevation);

        /// <summary>
        /// Gets the view elevation.
        /// </summary>
        /// <returns> The elevation angle above the horizontal (XOY) plane in degrees.</returns>
        public abstract double GetElevation();

        #endregion

        #region Radius methods

        /// <summary>
        /// Sets the view radius.
        /// </summary>
        /// <remarks>This function updates the screen.</remarks>
        /// <param name="radius">The distance between the viewing window center and the viewing eye in either a 3D or 2D view.
        /// The units are those of the current pipework or structural space."</param>
        public abstract void SetRadius(double radius);

        /// <summary>
        /// Gets the view radius.
        /// </summary>
        /// <returns>The distance between the viewing window center and the viewing eye in either a 3D or 2D view.
        /// The units are those of the current pipework or structural space.</returns>
        public abstract double GetRadius();

        #endregion

        #region ExtraTwistDegrees methods

        /// <summary>
        /// Sets the view screen twist angle.
        /// </summary>
        /// <param name="extraTwistDegrees">The angle of screen twist to be set.</param>
        /// <remarks>This function updates the screen.</remarks>
        public abstract void SetExtraTwistDegrees(double extraTwistDegrees);

        /// <summary>
        /// Gets the view screen twist angle.
        /// </summary>
        /// <returns>The angle of screen twist to be set.</returns>
        public abstract double GetExtraTwistDegrees();

        #endregion

        #region GetFarNearClippingPlanes method

        /// <summary>
        /// Gets the far and near perspective clipping plane values.
        /// </summary>
        /// <remarks>This function updates the screen.
        /// Both values will 0.1m for perspective views or -1 for parallel views.
        /// </remarks>
        public abstract double[] GetFarNearClippingPlanes();

        #endregion

        #region Clipping properties and methods
        
        /// <summary>
        /// The protected abstract hooks are implemented by the concrete view. The internal wrappers
        /// below expose them inside this assembly without making them public.
        /// </summary>
        protected abstract int getMaxClipPlanes();

        /// <summary>
        /// Returns whatever the implementation reports. No range is enforced here.
        /// </summary>
        internal int GetMaxClipPlanes()
        {
            return getMaxClipPlanes();
        }

        protected abstract bool getClipPlanesAllOff();

        internal bool GetClipPlanesAllOff()
        {
            return getClipPlanesAllOff();
        }

        protected abstract void setClipPlanesAllOff(bool state);

        /// <summary>
        /// Forwards directly, with no event raised here.
        /// </summary>
        internal void SetClipPlanesAllOff(bool state)
        {
            setClipPlanesAllOff(state);
        }    
        
        protected abstract bool getClipStatus();

        internal bool GetClipStatus()
        {
            return getClipStatus();
        }

        protected abstract void setClipStatus(bool state);

        /// <summary>
        /// Forwards directly, with no event raised here.
        /// </summary>
        internal void SetClipStatus(bool state)
        {
            setClipStatus(state);
        }

        /// <summary>
        /// planeNo is passed through unchecked. Valid values depend on the implementation, and
        /// GetMaxClipPlanes gives the count.
        /// </summary>
        protected abstract void getClipPlaneData(int planeNo, out bool capping, out int capColour, out bool state, out double[] pos, out double[] normal);

        /// <summary>
        /// Pure pass-through. All out values come from the implementation.
        /// </summary>
        internal void GetClipPlaneData(int planeNo, out bool capping, out int capColour, out bool state, out double[] pos, out double[] normal)
        {
            getClipPlaneData(planeNo, out capping, out capColour, out state, out pos, out normal);
        }
        
        protected abstract void setClipPlane(int planeID, double[] point, double[] normal, bool clip);

        /// <summary>
        /// planeID is not validated here. The point and normal arrays are forwarded as given.
        /// </summary>
        internal void SetClipPlane(int planeID, double[] point, double[] normal, bool clip)
        {
            setClipPlane(planeID, point, normal, clip);
        }

        protected abstract void setClipPlaneData(int planeID, bool capping, int capColour);

        internal void SetClipPlaneData(int planeID, bool capping, int capColour)
        {
            setClipPlaneData(planeID, capping, capColour);
        }

        /// <summary>
        /// Short overload that reports only capping and colour. The longer overload below also
        /// returns size, position and orientation.
        /// </summary>
        protected abstract void getClipBoxData(out bool capping, out int capColour);

        internal void GetClipBoxData(out bool capping, out int capColour)
        {
            getClipBoxData(out capping, out capColour);
        }

        /// <summary>
        /// Full overload. xyzlen, pos and ori are arrays produced by the implementation.
        /// </summary>
        protected abstract void getClipBoxData(out bool capping, out int capColour, out double[] xyzlen, out double[] pos, out double[] ori);

        internal void GetClipBoxData(out bool capping, out int capColour, out double[] xyzlen, out double[] pos, out double[] ori)
        {
            getClipBoxData(out capping, out capColour, out xyzlen, out pos, out ori);
        }
        
        /// <summary>
        /// Changes capping and colour only, leaving the box geometry to the longer overload.
        /// </summary>
        protected abstract void setClipBoxData(bool capping, int capColour);

        internal void SetClipBoxData(bool capping, int capColour)
        {
            setClipBoxData(capping, capColour);
        }

        /// <summary>
        /// Sets capping, colour and geometry together in one call.
        /// </summary>
        protected abstract void setClipBoxData(bool capping, int capColour, double[] xyzlen, double[] pos, double[] ori);

        internal void SetClipBoxData(bool capping, int capColour, double[] xyzlen, double[] pos, double[] ori)
        {
            setClipBoxData(capping, capColour, xyzlen, pos, ori);
        }

        /// <summary>
        /// Stays null until Clipping is first read.
        /// </summary>
        private View3DClipping clipping = null;

        /// <summary>
        /// Returns the clipping within the View3D.
        /// </summary>
        /// <remarks>
        /// Get/Sets overall state of clipping for View. 
        /// Does not alter clipping plane or box settings.
        /// </remarks>
        public View3DClipping Clipping
        {
            // Created lazily on first access and then reused, so every caller gets the same
            // View3DClipping bound to this view.
            get
            {
                if (clipping == null)
                {
                    clipping = new View3DClipping(this);
                }
                return clipping;
            }
        }

        #endregion

        #region MapView methods

        /// <summary>
        /// Maps the view to the current window without redrawing the 3D view.
        /// </summary>
        /// <remarks>
        /// This is implicit in a number of functions but may be issued explicitly and 
        /// is useful to prevent the 3D view being redrawn following a window move. 
        /// This function will update the screen.
        /// </remarks>
        public abstract void MapView();

        /// <summary>
        /// Maps the view to the current window without redrawing the 3D view.
        /// </summary>
        /// <remarks>
        /// This is implicit in a number of functions but may be issued explicitly and 
        /// is useful to prevent the 3D view being redrawn following a window move. 
        /// This function will not update the screen.
        /// </remarks>
        public abstract void MapViewNoUpdate();

        #endregion

        #region UpdateView method

        /// <summary>
        /// Updates the view.
        /// </summary>
        /// <remarks>This maps the view and redraws .</remarks>
        public abstract void UpdateView();

        #endregion

        #region InvalidateView method

        /// <summary>
        /// Causes a view redraw to take place for one layer only.
        /// </summary>
        /// <param name="layer">The layer to be updated.</param>
        public abstract void InvalidateView(View3DLayer layer);

        #endregion

        #region MoveTo method

        /// <summary>
        /// Moves the view to a new position.
        /// </summary>
        /// <param name="moveMode">A <see cref="MoveToMode"/> value that indicates where the view should be positioned.</param>
        public abstract void MoveTo(MoveToMode moveMode);

        #endregion

        #region MouseMode properties

        /// <summary>
        /// Gets or sets the current middle mouse button state.
        /// </summary>
        /// <remarks>
        /// This function updates the screen.
        /// When querying the middle mouse mode, the AutoPan value can mean it is no longer
        /// being performed, so it is just reset to false.
        /// </remarks>
        public abstract MiddleMouseMode MouseMode
        {
            get;
            set;
        }

        #endregion

        #region PerspectiveMode properties

        /// <summary>
        /// Gets or sets the state of perspective mode.
        /// </summary>
        public abstract bool PerspectiveMode
        {
            get;
            set;
        }

        #endregion

        #region SetPerspectiveModeNoMapUpdate method

        /// <summary>
        /// Sets the view mode to be perspective or parallel.
        /// </summary>
        /// <param name="setModeToPerspective">
        /// Whether to set the view to perspective or parallel.
        /// </param>
        /// <remarks>
        /// Otherwise perspective view is set to parallel view
        /// This function does not signal changes to the views 
        /// Drafting 2D drawing elements.
        /// </remarks>
        public abstract void SetPerspectiveModeNoMapUpdate(bool setModeToPerspective);

        #endregion

        #region EyeMode properties

        /// <summary>
        /// Gets or sets the eye mode.
        /// </summary>
        /// <remarks>
        /// Eye mode defines whether drawing is done from the perspective of an eye
        /// positioned in the model space. It is used to simulate walk through.
        /// </remarks>
        public abstract bool EyeMode
        {
            get;
            set;
        }

        #endregion

        #region TooglePickThroughTranslucent properties

        /// <summary>
        /// Sets whether transldecent surface are pickable or not
        /// </summary>
        public abstract bool TooglePickThroughTranslucent
        {
            get;
            set;
        }

        #endregion

        #region ShadeMode properties

        /// <summary>
        /// Gets or sets the state of shade 3D viewing mode.
        /// </summary>
        /// <remarks>
        /// If shade mode is false, then the model will be displayed in wireframe with 
        /// hidden lines removed. If hidden line elimination is selected, then the state of the
        /// apparent shade viewing mode is returned rather than the adjustment - ie if Shade
        /// in hidden line mode is false and hidden line elimination is true, context Shade
        /// returns false.
        /// </remarks>
        public abstract bool ShadeMode
        {
            get;
            set;
        }

        #endregion

        #region SetShadeModeNoMapUpdate method

        /// <summary>
        /// Specifies whether shaded mode or wireframe to be used (no map).
        /// </summary>
        /// <param name="setModeToShaded">
        /// True to set shaded mode otherwise false to set wireframe mode.
        /// </param>
        /// <remarks>
        /// If set to shade, hidden line removal mode will be turned off.
        /// </remarks>
        /// <remarks>This function does not update the screen.</remarks>
        public abstract void SetShadeModeNoMapUpdate(bool setModeToShaded);

        #endregion

        #region LCS properties

        /// <summary>
        /// Gets or sets the LCS element for the view.
        /// </summary>
        public abstract DbElement LCS
        {
            get;
            set;
        }

        #endregion

        #region LCSGadget properties

        /// <summary>
        /// Gets or sets whether the LCS gadget is visible.
        /// </summary>
        public abstract bool LCSGadget
        {
            get;
            set;
        }

        #endregion

        #region Rulers properties

        /// <summary>
        /// Gets or sets whether the rulers are visible.
        /// </summary>
        public abstract bool Rulers
        {
            get;
            set;
        }

        #endregion

        #region Grid properties

        /// <summary>
        /// Gets or sets whether the superimposed grid is visible.
        /// </summary>
        public abstract bool Grid
        {
            get;
            set;
        }

        #endregion

        #region MainWheelVisibility properties

        /// <summary>
        /// Gets or sets whether the main wheel is visible.
        /// </summary>
        public abstract bool MainWheelVisibility
        {
            get;
            set;
        }

        #endregion

        #region CtrlWheelVisibility properties

        /// <summary>
        /// Gets or sets whether the ctrl wheel is visible.
        /// </summary>
        public abstract bool CtrlWheelVisibility
        {
            get;
            set;
        }

        #endregion

        #region EditMode properties

        /// <summary>
        /// Gets or sets whether EditMode is allowed.
        /// </summary>
        public abstract bool EditMode
        {
            get;
            set;
        }

        #endregion

        #region CommandLine properties

        /// <summary>
        /// Gets or sets whether the command line is visible.
        /// </summary>
        public abstract bool CommandLine
        {
            get;
            set;
        }

        #endregion

        #region LCSAxisVisibility properties

        /// <summary>
        /// Gets or sets whether the LCS Axis is visible.
        /// </summary>
        public abstract bool LCSAxisVisibility
        {
            get;
            set;
        }

        #endregion

        #region Get/SetWindow(Height/Width) method

        /// <summary>
        /// Returns the height of the window in which the view attribute is visible.
        /// </summary>
        /// <returns>The height of the window, expressed in screen dots.</returns>
        /// <remarks>Query the display attribute of an object</remarks>
        public abstract int GetWindowHeight();

        /// <summary>
        /// Returns the width of the window in which the view attribute is visible.
        /// </summary>
        /// <returns>The width of the window, expressed in screen dots.</returns>
        /// <remarks>Query the display attribute of an object</remarks>
        public abstract int GetWindowWidth();

        /// <summary>
        /// Sets the height of the window in which the view attribute is visible.
        /// </summary>
        /// <param name="height">The height of the window, expressed in screen dots.</param>
        /// <remarks>Sets the display attribute of an object</remarks>
        public abstract void SetWindowHeight(int height);

        /// <summary>
        /// Sets the width of the window in which the view attribute is visible.
        /// </summary>
        /// <param name="width">The width of the window, expressed in screen dots.</param>
        /// <remarks>Sets the display attribute of an object</remarks>
        public abstract void SetWindowWidth(int width);

        #endregion

        #region GetSGLView method

        /// <summary>
        /// Returns the handle of the Scene Graph view object that is attached to the view.
        /// </summary>
        /// <remarks>This object provides a method to render the contents of the 3D view to a
        /// window and to perform picking.
        /// for each 3d view will have its own window and its associated SG View object.</remarks>
        public abstract int GetSGLView();

        #endregion

        #region GetAttachedDrawList method

        /// <summary>
        /// Retrieves the attached view drawlist element handle.
        /// </summary>
        public abstract int GetAttachedDrawList();

        #endregion

        #region IsValid method

        /// <summary>
        /// Indicates whether the current instance refers to an existing 3D view.
        /// </summary>
        /// <returns><c>True</c> if the view is valid, <c>false</c> otherwise.</returns>
        public abstract bool IsValid();

        #endregion

        #region GetLimits method

        /// <summary>
        /// Returns the limits of the view.
        /// </summary>
        /// <remarks>
        /// Architecture limits are 3D Box. Drawlist limits are bounding box containing 
        /// all elements in the drawlist.
        /// </remarks>
        public abstract double[] GetLimits(LimitsType limitsType);

        #endregion

        #region SetViewLimits method

        /// <summary>
        /// Sets the view limits.
        /// </summary>
        /// <param name="limits">Extents of the view limits.</param>
        /// <remarks>
        /// The units are those of the current pipework or structural space.
        /// This function updates the screen.
        /// </remarks>
        public abstract bool SetViewLimits(double[] limits);

        #endregion

        #region GetRange method

        /// <summary>
        /// Returns the range of the view.
        /// </summary>
        /// <remarks>
        /// This corresponds to the current zoom factor.
        /// The units are those of the current pipework or structural space.
        /// </remarks>
        public abstract double GetRange();

        #endregion

        #region SetRange method

        /// <summary>
        /// Sets the range of the view.
        /// </summary>
        /// <param name="range">The new view range to be set.</param>
        /// <remarks>
        /// This function updates the screen.
        /// </remarks>
        public abstract void SetRange(double range);

        #endregion

        #region Get/SetRefection methods

        /// <summary>
        /// Returns the reflection level of the view.
        /// </summary>
        /// <remarks>
        /// Valid settings to this method are 0.0 to 100.0.
        /// </remarks>
        public abstract float GetReflection();

        /// <summary>
        /// Sets the reflection level of the view.        
        /// </summary>
        /// <remarks>
        /// Valid settings to this method are 0.0 to 100.0.
        /// This function redraws the 3D view.
        /// </remarks>
        public abstract void SetReflection(float reflection);

        #endregion

        #region Get/SetShadows methods

        /// <summary>
        /// Returns the shadow level of the view.
        /// </summary>
        /// <remarks>
        /// Valid settings to this method are 0 to 4.
        /// </remarks>
        public abstract int GetShadows();

        /// <summary>
        /// Sets the shadow level of the view.
        /// </summary>
        /// <remarks>
        /// Valid settings to this method are 0 to 4.
        /// This function redraws the 3D view.
        /// </remarks>
        public abstract void SetShadows(int shadows);

        #endregion

        #region Get/SetEnhancedEdges methods

        /// <summary>
        /// Returns the enhanced edges level of the view.
        /// </summary>
        /// <remarks>
        /// Valid settings to this method are 0 to 100.
        /// </remarks>
        public abstract int GetEnhancedEdges();

        /// <summary>
        /// Sets the enhanced edges level of the view.        
        /// </summary>
        /// <remarks>
        /// Valid settings to this method are 0 to 100.
        /// This function redraws the 3D view.
        /// </remarks>
        public abstract void SetEnhancedEdges(int edges);

        #endregion

        #region SetLaserQuality method

        /// <summary>
        /// Sets the laser quality of the view.
        /// </summary>
        /// <param name="quality">The required laser quality which must be between 1 and 10.</param>
        /// <remarks>
        /// This function redraws the 3D view.
        /// </remarks>
        public abstract void SetLaserQuality(int quality);

        #endregion

        #region View3D events

        /// <summary>
        /// An event handler used for view 3D events.
        /// </summary>
        public delegate void FireEvent();

        /// <summary>
        /// Popup handler type. Setting args.Cancel asks the caller of FireStartPopupEvent to
        /// suppress the popup.
        /// </summary>
        public delegate void FireEvent2(DbElement contextElement, CancelEventArgs args);

        /// <summary>
        /// An event fired when the cursor enters the View3D region.
        /// </summary>
        public static event FireEvent Entered
        {
            add
            {
                FireEvent oldEventHandler;
                FireEvent combinedEventHandler;

                // Lock-free subscribe. Delegates are immutable, so Combine builds a new invocation
                // list. CompareExchange stores that list only if the field still holds the
                // snapshot read above. If another thread changed the field in between, the loop
                // rereads it and retries, so no concurrent add or remove is lost.
                do
                {
                    oldEventHandler = enteredHandler;
                    combinedEventHandler = (FireEvent)FireEvent.Combine(oldEventHandler, value);
                }
                // CompareExchange returns the value it found. A mismatch with the snapshot means
                // the store did not happen.
                while (System.Threading.Interlocked.CompareExchange <FireEvent>(
                    ref enteredHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
            remove
            {
                FireEvent oldEventHandler;
                FireEvent combinedEventHandler;

                // Lock-free unsubscribe, using the same retry pattern as add. Remove drops the
                // last occurrence of the handler. An unknown handler leaves the list unchanged.
                // Removing the only handler leaves the field null, which is what the fire methods
                // test for.
                do
                {
                    oldEventHandler = enteredHandler;
                    combinedEventHandler = (FireEvent)FireEvent.Remove(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireEvent>(
                    ref enteredHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
        }

        /// <summary>
        /// Raises Entered for all subscribers, whichever view the cursor entered. Does nothing when
        /// there are no subscribers.
        /// </summary>
        public static void FireEnteredEvent()
        {
            if (enteredHandler != null) { enteredHandler(); };
        }

        /// <summary>
        /// An event fired when the cursor leaves the View3D region.
        /// </summary>
        public static event FireEvent Left
        {
            add
            {
                FireEvent oldEventHandler;
                FireEvent combinedEventHandler;

                do
                {
                    oldEventHandler = leftHandler;
                    combinedEventHandler = (FireEvent)FireEvent.Combine(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireEvent>(
                    ref leftHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
            remove
            {
                FireEvent oldEventHandler;
                FireEvent combinedEventHandler;

                do
                {
                    oldEventHandler = leftHandler;
                    combinedEventHandler = (FireEvent)FireEvent.Remove(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireEvent>(
                    ref leftHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
        }

        /// <summary>
        /// Raises Left for all subscribers across every view. Does nothing without subscribers.
        /// </summary>
        public static void FireLeftEvent()
        {
            if (leftHandler != null) { leftHandler(); };
        }

        /// <summary>
        /// An event fired when the view limits have changed.
        /// </summary>
        public static event FireEvent LimitsChanged
        {
            add
            {
                FireEvent oldEventHandler;
                FireEvent combinedEventHandler;

                do
                {
                    oldEventHandler = limitsChangedHandler;
                    combinedEventHandler = (FireEvent)FireEvent.Combine(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireEvent>(
                    ref limitsChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
            remove
            {
                FireEvent oldEventHandler;
                FireEvent combinedEventHandler;

                do
                {
                    oldEventHandler = limitsChangedHandler;
                    combinedEventHandler = (FireEvent)FireEvent.Remove(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireEvent>(
                    ref limitsChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
        }

        /// <summary>
        /// Raises LimitsChanged for all subscribers across every view. Does nothing without
        /// subscribers.
        /// </summary>
        public static void FireLimitsChangedEvent()
        {
            if (limitsChangedHandler != null) { limitsChangedHandler(); };
        }

        /// <summary>
        /// An event fired when the view transformation has changed.
        /// </summary>
        public static event FireEvent TransformationChanged
        {
            add
            {
                FireEvent oldEventHandler;
                FireEvent combinedEventHandler;

                do
                {
                    oldEventHandler = transformationChangedHandler;
                    combinedEventHandler = (FireEvent)FireEvent.Combine(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireEvent>(
                    ref transformationChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
            remove
            {
                FireEvent oldEventHandler;
                FireEvent combinedEventHandler;

                do
                {
                    oldEventHandler = transformationChangedHandler;
                    combinedEventHandler = (FireEvent)FireEvent.Remove(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireEvent>(
                    ref transformationChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
        }

        /// <summary>
        /// Raises TransformationChanged for all subscribers across every view. Does nothing without
        /// subscribers.
        /// </summary>
        public static void FireTransformationChangedEvent()
        {
            if (transformationChangedHandler != null) { transformationChangedHandler(); };
        }

        /// <summary>
        /// An event fired when the LCS has changed.
        /// </summary>
        public static event FireEvent LCSChanged
        {
            add
            {
                FireEvent oldEventHandler;
                FireEvent combinedEventHandler;

                do
                {
                    oldEventHandler = lcsChangedHandler;
                    combinedEventHandler = (FireEvent)FireEvent.Combine(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireEvent>(
                    ref lcsChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
            remove
            {
                FireEvent oldEventHandler;
                FireEvent combinedEventHandler;

                do
                {
                    oldEventHandler = lcsChangedHandler;
                    combinedEventHandler = (FireEvent)FireEvent.Remove(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireEvent>(
                    ref lcsChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
        }

        /// <summary>
        /// Raises LCSChanged for all subscribers across every view. Does nothing without
        /// subscribers.
        /// </summary>
        public static void FireLCSChangedEvent()
        {
            if (lcsChangedHandler != null) { lcsChangedHandler(); };
        }

        /// <summary>
        /// An event fired when the LCS gadget has changed.
        /// </summary>
        public static event FireEvent LCSGadgetChanged
        {
            add
            {
                FireEvent oldEventHandler;
                FireEvent combinedEventHandler;

                do
                {
                    oldEventHandler = lcsGadgetChangedHandler;
                    combinedEventHandler = (FireEvent)FireEvent.Combine(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireEvent>(
                    ref lcsGadgetChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
            remove
            {
                FireEvent oldEventHandler;
                FireEvent combinedEventHandler;

                do
                {
                    oldEventHandler = lcsGadgetChangedHandler;
                    combinedEventHandler = (FireEvent)FireEvent.Remove(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireEvent>(
                    ref lcsGadgetChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
        }

        /// <summary>
        /// Raises LCSGadgetChanged for all subscribers across every view. Does nothing without
        /// subscribers.
        /// </summary>
        public static void FireLCSGadgetChangedEvent()
        {
            if (lcsGadgetChangedHandler != null) { lcsGadgetChangedHandler(); };
        }

        /// <summary>
        /// An event fired when the LCS axis has changed.
        /// </summary>
        public static event FireEvent LCSAxisChanged
        {
            add
            {
                FireEvent oldEventHandler;
                FireEvent combinedEventHandler;

                do
                {
                    oldEventHandler = lcsAxisChangedHandler;
                    combinedEventHandler = (FireEvent)FireEvent.Combine(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireEvent>(
                    ref lcsAxisChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
            remove
            {
                FireEvent oldEventHandler;
                FireEvent combinedEventHandler;

                do
                {
                    oldEventHandler = lcsAxisChangedHandler;
                    combinedEventHandler = (FireEvent)FireEvent.Remove(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireEvent>(
                    ref lcsAxisChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
        }

        /// <summary>
        /// Raises LCSAxisChanged for all subscribers across every view. Does nothing without
        /// subscribers.
        /// </summary>
        public static void FireLCSAxisChangedEvent()
        {
            if (lcsAxisChangedHandler != null) { lcsAxisChangedHandler(); };
        }

        /// <summary>
        /// An event fired when the rulers are changed.
        /// </summary>
        public static event FireEvent RulersChanged
        {
            add
            {
                FireEvent oldEventHandler;
                FireEvent combinedEventHandler;

                do
                {
                    oldEventHandler = rulersChangedHandler;
                    combinedEventHandler = (FireEvent)FireEvent.Combine(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireEvent>(
                    ref rulersChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
            remove
            {
                FireEvent oldEventHandler;
                FireEvent combinedEventHandler;

                do
                {
                    oldEventHandler = rulersChangedHandler;
                    combinedEventHandler = (FireEvent)FireEvent.Remove(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireEvent>(
                    ref rulersChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
        }

        /// <summary>
        /// Raises RulersChanged for all subscribers across every view. Does nothing without
        /// subscribers.
        /// </summary>
        public static void FireRulersChangedEvent()
        {
            if (rulersChangedHandler != null) { rulersChangedHandler(); };
        }

        /// <summary>
        /// An event fired when the grid is changed.
        /// </summary>
        public static event FireEvent GridChanged
        {
            add
            {
                FireEvent oldEventHandler;
                FireEvent combinedEventHandler;

                do
                {
                    oldEventHandler = gridChangedHandler;
                    combinedEventHandler = (FireEvent)FireEvent.Combine(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireEvent>(
                    ref gridChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
            remove
            {
                FireEvent oldEventHandler;
                FireEvent combinedEventHandler;

                do
                {
                    oldEventHandler = gridChangedHandler;
                    combinedEventHandler = (FireEvent)FireEvent.Remove(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireEvent>(
                    ref gridChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
        }

        /// <summary>
        /// Raises GridChanged for all subscribers across every view. Does nothing without
        /// subscribers.
        /// </summary>
        public static void FireGridChangedEvent()
        {
            if (gridChangedHandler != null) { gridChangedHandler(); };
        }

        /// <summary>
        /// An event fired when the main wheel is changed.
        /// </summary>
        public static event FireEvent MainWheelChanged
        {
            add
            {
                FireEvent oldEventHandler;
                FireEvent combinedEventHandler;

                do
                {
                    oldEventHandler = mainWheelChangedHandler;
                    combinedEventHandler = (FireEvent)FireEvent.Combine(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireEvent>(
                    ref mainWheelChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
            remove
            {
                FireEvent oldEventHandler;
                FireEvent combinedEventHandler;

                do
                {
                    oldEventHandler = mainWheelChangedHandler;
                    combinedEventHandler = (FireEvent)FireEvent.Remove(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireEvent>(
                    ref mainWheelChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
        }

        /// <summary>
        /// Raises MainWheelChanged for all subscribers across every view. Does nothing without
        /// subscribers.
        /// </summary>
        public static void FireMainWheelChangedEvent()
        {
            if (mainWheelChangedHandler != null) { mainWheelChangedHandler(); };
        }

        /// <summary>
        /// An event fired when the control wheel is changed.
        /// </summary>
        public static event FireEvent CtrlWheelChanged
        {
            add
            {
                FireEvent oldEventHandler;
                FireEvent combinedEventHandler;

                do
                {
                    oldEventHandler = ctrlWheelChangedHandler;
                    combinedEventHandler = (FireEvent)FireEvent.Combine(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireEvent>(
                    ref ctrlWheelChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
            remove
            {
                FireEvent oldEventHandler;
                FireEvent combinedEventHandler;

                do
                {
                    oldEventHandler = ctrlWheelChangedHandler;
                    combinedEventHandler = (FireEvent)FireEvent.Remove(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireEvent>(
                    ref ctrlWheelChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
        }

        /// <summary>
        /// Raises CtrlWheelChanged for all subscribers across every view. Does nothing without
        /// subscribers.
        /// </summary>
        public static void FireCtrlWheelChangedEvent()
        {
            if (ctrlWheelChangedHandler != null) { ctrlWheelChangedHandler(); };
        }

        /// <summary>
        /// An event fired when the AllowEditModeChanged mode has changed.
        /// </summary>
        public static event FireEvent AllowEditModeChanged
        {
            add
            {
                FireEvent oldEventHandler;
                FireEvent combinedEventHandler;

                do
                {
                    oldEventHandler = allowEditModeChangedHandler;
                    combinedEventHandler = (FireEvent)FireEvent.Combine(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireEvent>(
                    ref allowEditModeChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
            remove
            {
                FireEvent oldEventHandler;
                FireEvent combinedEventHandler;

                do
                {
                    oldEventHandler = allowEditModeChangedHandler;
                    combinedEventHandler = (FireEvent)FireEvent.Remove(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireEvent>(
                    ref allowEditModeChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
        }

        /// <summary>
        /// Raises AllowEditModeChanged for all subscribers across every view. Does nothing without
        /// subscribers.
        /// </summary>
        public static void FireAllowEditModeChangedEvent()
        {
            if (allowEditModeChangedHandler != null) { allowEditModeChangedHandler(); };
        }

        /// <summary>
        /// An event fired when the command line has changed.
        /// </summary>
        public static event FireEvent CommandLineChanged
        {
            add
            {
                FireEvent oldEventHandler;
                FireEvent combinedEventHandler;

                do
                {
                    oldEventHandler = commandLineChangedHandler;
                    combinedEventHandler = (FireEvent)FireEvent.Combine(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireEvent>(
                    ref commandLineChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
            remove
            {
                FireEvent oldEventHandler;
                FireEvent combinedEventHandler;

                do
                {
                    oldEventHandler = commandLineChangedHandler;
                    combinedEventHandler = (FireEvent)FireEvent.Remove(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireEvent>(
                    ref commandLineChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
        }

        /// <summary>
        /// Raises CommandLineChanged for all subscribers across every view. Does nothing without
        /// subscribers.
        /// </summary>
        public static void FireCommandLineChangedEvent()
        {
            if (commandLineChangedHandler != null) { commandLineChangedHandler(); };
        }

        /// <summary>
        /// An event fired when start of popup.
        /// </summary>
        public static event FireEvent2 StartPopup
        {
            // Same lock-free add/remove pattern, typed for FireEvent2.
            add
            {
                FireEvent2 oldEventHandler;
                FireEvent2 combinedEventHandler;

                do
                {
                    oldEventHandler = startPopupHandler;
                    combinedEventHandler = (FireEvent2)FireEvent2.Combine(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireEvent2>(
                    ref startPopupHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
            remove
            {
                FireEvent2 oldEventHandler;
                FireEvent2 combinedEventHandler;

                do
                {
                    oldEventHandler = startPopupHandler;
                    combinedEventHandler = (FireEvent2)FireEvent2.Remove(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireEvent2>(
                    ref startPopupHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
        }

        /// <summary>
        /// Builds the context element from the two-part reference and gives all popup subscribers
        /// one shared CancelEventArgs. Returns true when the popup should be cancelled. With no
        /// subscribers, Cancel keeps its default of false. Every handler sees the same args object,
        /// so a later handler can overwrite the Cancel value an earlier one set. Only the value
        /// left after the last handler runs is returned.
        /// </summary>
        public static bool FireStartPopupEvent(int eleRefPart1, int eleRefPart2)
        {
            // The two ints are passed to DbElement.GetElement as one two-element reference, in
            // this order.
            DbElement contextElement = DbElement.GetElement(new int[] { eleRefPart1, eleRefPart2 });
            CancelEventArgs args = new CancelEventArgs();

            // Handlers run synchronously on the calling thread, so Cancel is final once this line
            // returns.
            if (startPopupHandler != null) { startPopupHandler(contextElement, args); };

            // Example: if one handler sets Cancel to true and none resets it, this returns true.
            return args.Cancel;
        }

        #region FireViewEvent

        /// <summary>
        /// An event handler used for view events.
        /// </summary>
        /// <param name="sender">The object firing the event.</param>
        /// <param name="args">A <see cref="View3DEventArgs"/> object containing the event data.</param>
        public delegate void FireViewEvent(Object sender, View3DEventArgs args); 

        #endregion

        /// <summary>
        /// An event fired when the cursor enters the View3D region.
        /// </summary>
        public event FireViewEvent ViewEntered
        {
            // Instance event with the same lock-free add/remove pattern as the static events. The
            // handler field belongs to this view, so subscriptions on one view never fire for
            // another.
            add
            {
                FireViewEvent oldEventHandler;
                FireViewEvent combinedEventHandler;

                do
                {
                    oldEventHandler = viewEnteredHandler;
                    combinedEventHandler = (FireViewEvent)FireViewEvent.Combine(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireViewEvent>(
                    ref viewEnteredHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
            remove
            {
                FireViewEvent oldEventHandler;
                FireViewEvent combinedEventHandler;

                do
                {
                    oldEventHandler = viewEnteredHandler;
                    combinedEventHandler = (FireViewEvent)FireViewEvent.Remove(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireViewEvent>(
                    ref viewEnteredHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
        }

        /// <summary>
        /// Per-view counterpart of Entered. The id is looked up in the manager's view table, and an
        /// id that is not registered is ignored without error. Handlers receive the view as sender
        /// and null as args, so they must not dereference args.
        /// </summary>
        public static void FireViewEnteredEvent(int viewId)
        {
            // The key is checked first so that an unknown id returns quietly instead of making the
            // indexer throw.
            if (Graphics.View3DManager.Instance.Views.ContainsKey(viewId))
            {
                View3D view = Graphics.View3DManager.Instance.Views[viewId];

                // Only subscribers of this particular view instance are called. Subscribers of the
                // static Entered event are not called here.
                if (view.viewEnteredHandler != null) { view.viewEnteredHandler(view, null); };
            }
        }

        /// <summary>
        /// An event fired when the cursor leaves the View3D region.
        /// </summary>
        public event FireViewEvent ViewLeft
        {
            add
            {
                FireViewEvent oldEventHandler;
                FireViewEvent combinedEventHandler;

                do
                {
                    oldEventHandler = viewLeftHandler;
                    combinedEventHandler = (FireViewEvent)FireViewEvent.Combine(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireViewEvent>(
                    ref viewLeftHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
            remove
            {
                FireViewEvent oldEventHandler;
                FireViewEvent combinedEventHandler;

                do
                {
                    oldEventHandler = viewLeftHandler;
                    combinedEventHandler = (FireViewEvent)FireViewEvent.Remove(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireViewEvent>(
                    ref viewLeftHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
        }

        /// <summary>
        /// Raises ViewLeft on the registered view with this id. Unknown ids are ignored, and args
        /// is passed as null.
        /// </summary>
        public static void FireViewLeftEvent(int viewId)
        {
            if (View3DManager.Instance.Views.ContainsKey(viewId))
            {
                View3D view = Graphics.View3DManager.Instance.Views[viewId];

                if (view.viewLeftHandler != null) { view.viewLeftHandler(view, null); };
            }
        }

        /// <summary>
        /// An event fired when the view limits have changed.
        /// </summary>
        public event FireViewEvent ViewLimitsChanged
        {
            add
            {
                FireViewEvent oldEventHandler;
                FireViewEvent combinedEventHandler;

                do
                {
                    oldEventHandler = viewLimitsChangedHandler;
                    combinedEventHandler = (FireViewEvent)FireViewEvent.Combine(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireViewEvent>(
                    ref viewLimitsChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
            remove
            {
                FireViewEvent oldEventHandler;
                FireViewEvent combinedEventHandler;

                do
                {
                    oldEventHandler = viewLimitsChangedHandler;
                    combinedEventHandler = (FireViewEvent)FireViewEvent.Remove(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireViewEvent>(
                    ref viewLimitsChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
        }

        /// <summary>
        /// Raises ViewLimitsChanged on the registered view with this id. Unknown ids are ignored,
        /// and args is passed as null.
        /// </summary>
        public static void FireViewLimitsChangedEvent(int viewId)
        {
            if (View3DManager.Instance.Views.ContainsKey(viewId))
            {
                View3D view = Graphics.View3DManager.Instance.Views[viewId];

                if (view.viewLimitsChangedHandler != null) { view.viewLimitsChangedHandler(view, null); };
            }
        }

        /// <summary>
        /// An event fired when the view transformation has changed.
        /// </summary>
        public event FireViewEvent ViewTransformationChanged
        {
            add
            {
                FireViewEvent oldEventHandler;
                FireViewEvent combinedEventHandler;

                do
                {
                    oldEventHandler = viewTransformationChangedHandler;
                    combinedEventHandler = (FireViewEvent)FireViewEvent.Combine(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireViewEvent>(
                    ref viewTransformationChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
            remove
            {
                FireViewEvent oldEventHandler;
                FireViewEvent combinedEventHandler;

                do
                {
                    oldEventHandler = viewTransformationChangedHandler;
                    combinedEventHandler = (FireViewEvent)FireViewEvent.Remove(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireViewEvent>(
                    ref viewTransformationChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
        }

        /// <summary>
        /// Raises ViewTransformationChanged on the registered view with this id. Unknown ids are
        /// ignored, and args is passed as null.
        /// </summary>
        public static void FireViewTransformationChangedEvent(int viewId)
        {
            if (View3DManager.Instance.Views.ContainsKey(viewId))
            {
                View3D view = Graphics.View3DManager.Instance.Views[viewId];

                if (view.viewTransformationChangedHandler != null) { view.viewTransformationChangedHandler(view, null); };
            }
        }

        /// <summary>
        /// An event fired when the LCS has changed.
        /// </summary>
        public event FireViewEvent ViewLCSChanged
        {
            add
            {
                FireViewEvent oldEventHandler;
                FireViewEvent combinedEventHandler;

                do
                {
                    oldEventHandler = viewLCSChangedHandler;
                    combinedEventHandler = (FireViewEvent)FireViewEvent.Combine(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireViewEvent>(
                    ref viewLCSChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
            remove
            {
                FireViewEvent oldEventHandler;
                FireViewEvent combinedEventHandler;

                do
                {
                    oldEventHandler = viewLCSChangedHandler;
                    combinedEventHandler = (FireViewEvent)FireViewEvent.Remove(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireViewEvent>(
                    ref viewLCSChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
        }

        /// <summary>
        /// Raises ViewLCSChanged on the registered view with this id. Unknown ids are ignored, and
        /// args is passed as null.
        /// </summary>
        public static void FireViewLCSChangedEvent(int viewId)
        {
            if (View3DManager.Instance.Views.ContainsKey(viewId))
            {
                View3D view = Graphics.View3DManager.Instance.Views[viewId];

                if (view.viewLCSChangedHandler != null) { view.viewLCSChangedHandler(view, null); };
            }
        }

        /// <summary>
        /// An event fired when the LCS gadget has changed.
        /// </summary>
        public event FireViewEvent ViewLCSGadgetChanged
        {
            add
            {
                FireViewEvent oldEventHandler;
                FireViewEvent combinedEventHandler;

                do
                {
                    oldEventHandler = viewLCSGadgetChangedHandler;
                    combinedEventHandler = (FireViewEvent)FireViewEvent.Combine(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireViewEvent>(
                    ref viewLCSGadgetChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
            remove
            {
                FireViewEvent oldEventHandler;
                FireViewEvent combinedEventHandler;

                do
                {
                    oldEventHandler = viewLCSGadgetChangedHandler;
                    combinedEventHandler = (FireViewEvent)FireViewEvent.Remove(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireViewEvent>(
                    ref viewLCSGadgetChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
        }

        /// <summary>
        /// Raises ViewLCSGadgetChanged on the registered view with this id. Unknown ids are
        /// ignored, and args is passed as null.
        /// </summary>
        public static void FireViewLCSGadgetChangedEvent(int viewId)
        {
            if (View3DManager.Instance.Views.ContainsKey(viewId))
            {
                View3D view = Graphics.View3DManager.Instance.Views[viewId];

                if (view.viewLCSGadgetChangedHandler != null) { view.viewLCSGadgetChangedHandler(view, null); };
            }
        }

        /// <summary>
        /// An event fired when the LCS axis has changed.
        /// </summary>
        public event FireViewEvent ViewLCSAxisChanged
        {
            add
            {
                FireViewEvent oldEventHandler;
                FireViewEvent combinedEventHandler;

                do
                {
                    oldEventHandler = viewLCSAxisChangedHandler;
                    combinedEventHandler = (FireViewEvent)FireViewEvent.Combine(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireViewEvent>(
                    ref viewLCSAxisChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
            remove
            {
                FireViewEvent oldEventHandler;
                FireViewEvent combinedEventHandler;

                do
                {
                    oldEventHandler = viewLCSAxisChangedHandler;
                    combinedEventHandler = (FireViewEvent)FireViewEvent.Remove(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireViewEvent>(
                    ref viewLCSAxisChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
        }

        /// <summary>
        /// Raises ViewLCSAxisChanged on the registered view with this id. Unknown ids are ignored,
        /// and args is passed as null.
        /// </summary>
        public static void FireViewLCSAxisChangedEvent(int viewId)
        {
            if (View3DManager.Instance.Views.ContainsKey(viewId))
            {
                View3D view = Graphics.View3DManager.Instance.Views[viewId];

                if (view.viewLCSAxisChangedHandler != null) { view.viewLCSAxisChangedHandler(view, null); };
            }
        }

        /// <summary>
        /// An event fired when the rulers are changed.
        /// </summary>
        public event FireViewEvent ViewRulersChanged
        {
            add
            {
                FireViewEvent oldEventHandler;
                FireViewEvent combinedEventHandler;

                do
                {
                    oldEventHandler = viewRulersChangedHandler;
                    combinedEventHandler = (FireViewEvent)FireViewEvent.Combine(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireViewEvent>(
                    ref viewRulersChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
            remove
            {
                FireViewEvent oldEventHandler;
                FireViewEvent combinedEventHandler;

                do
                {
                    oldEventHandler = viewRulersChangedHandler;
                    combinedEventHandler = (FireViewEvent)FireViewEvent.Remove(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireViewEvent>(
                    ref viewRulersChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
        }

        /// <summary>
        /// Raises ViewRulersChanged on the registered view with this id. Unknown ids are ignored,
        /// and args is passed as null.
        /// </summary>
        public static void FireViewRulersChangedEvent(int viewId)
        {
            if (View3DManager.Instance.Views.ContainsKey(viewId))
            {
                View3D view = Graphics.View3DManager.Instance.Views[viewId];

                if (view.viewRulersChangedHandler != null) { view.viewRulersChangedHandler(view, null); };
            }
        }

        /// <summary>
        /// An event fired when the grid is changed.
        /// </summary>
        public event FireViewEvent ViewGridChanged
        {
            add
            {
                FireViewEvent oldEventHandler;
                FireViewEvent combinedEventHandler;

                do
                {
                    oldEventHandler = viewGridChangedHandler;
                    combinedEventHandler = (FireViewEvent)FireViewEvent.Combine(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireViewEvent>(
                    ref viewGridChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
            remove
            {
                FireViewEvent oldEventHandler;
                FireViewEvent combinedEventHandler;

                do
                {
                    oldEventHandler = viewGridChangedHandler;
                    combinedEventHandler = (FireViewEvent)FireViewEvent.Remove(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireViewEvent>(
                    ref viewGridChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
        }

        /// <summary>
        /// Raises ViewGridChanged on the registered view with this id. Unknown ids are ignored, and
        /// args is passed as null.
        /// </summary>
        public static void FireViewGridChangedEvent(int viewId)
        {
            if (View3DManager.Instance.Views.ContainsKey(viewId))
            {
                View3D view = Graphics.View3DManager.Instance.Views[viewId];

                if (view.viewGridChangedHandler != null) { view.viewGridChangedHandler(view, null); };
            }
        }

        /// <summary>
        /// An event fired when the main wheel is changed.
        /// </summary>
        public event FireViewEvent ViewMainWheelChanged
        {
            add
            {
                FireViewEvent oldEventHandler;
                FireViewEvent combinedEventHandler;

                do
                {
                    oldEventHandler = viewMainWheelChangedHandler;
                    combinedEventHandler = (FireViewEvent)FireViewEvent.Combine(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireViewEvent>(
                    ref viewMainWheelChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
            remove
            {
                FireViewEvent oldEventHandler;
                FireViewEvent combinedEventHandler;

                do
                {
                    oldEventHandler = viewMainWheelChangedHandler;
                    combinedEventHandler = (FireViewEvent)FireViewEvent.Remove(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireViewEvent>(
                    ref viewMainWheelChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
        }

        /// <summary>
        /// Raises ViewMainWheelChanged on the registered view with this id. Unknown ids are
        /// ignored, and args is passed as null.
        /// </summary>
        public static void FireViewMainWheelChangedEvent(int viewId)
        {
            if (View3DManager.Instance.Views.ContainsKey(viewId))
            {
                View3D view = Graphics.View3DManager.Instance.Views[viewId];

                if (view.viewMainWheelChangedHandler != null) { view.viewMainWheelChangedHandler(view, null); };
            }
        }

        /// <summary>
        /// An event fired when the control wheel is changed.
        /// </summary>
        public event FireViewEvent ViewCtrlWheelChanged
        {
            add
            {
                FireViewEvent oldEventHandler;
                FireViewEvent combinedEventHandler;

                do
                {
                    oldEventHandler = viewCtrlWheelChangedHandler;
                    combinedEventHandler = (FireViewEvent)FireViewEvent.Combine(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireViewEvent>(
                    ref viewCtrlWheelChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
            remove
            {
                FireViewEvent oldEventHandler;
                FireViewEvent combinedEventHandler;

                do
                {
                    oldEventHandler = viewCtrlWheelChangedHandler;
                    combinedEventHandler = (FireViewEvent)FireViewEvent.Remove(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireViewEvent>(
                    ref viewCtrlWheelChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
        }

        /// <summary>
        /// Raises ViewCtrlWheelChanged on the registered view with this id. Unknown ids are
        /// ignored, and args is passed as null.
        /// </summary>
        public static void FireViewCtrlWheelChangedEvent(int viewId)
        {
            if (View3DManager.Instance.Views.ContainsKey(viewId))
            {
                View3D view = Graphics.View3DManager.Instance.Views[viewId];

                if (view.viewCtrlWheelChangedHandler != null) { view.viewCtrlWheelChangedHandler(view, null); };
            }
        }

        /// <summary>
        /// An event fired when the AllowEditModeChanged mode has changed.
        /// </summary>
        public event FireViewEvent ViewAllowEditModeChanged
        {
            add
            {
                FireViewEvent oldEventHandler;
                FireViewEvent combinedEventHandler;

                do
                {
                    oldEventHandler = viewAllowEditModeChangedHandler;
                    combinedEventHandler = (FireViewEvent)FireViewEvent.Combine(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireViewEvent>(
                    ref viewAllowEditModeChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
            remove
            {
                FireViewEvent oldEventHandler;
                FireViewEvent combinedEventHandler;

                do
                {
                    oldEventHandler = viewAllowEditModeChangedHandler;
                    combinedEventHandler = (FireViewEvent)FireViewEvent.Remove(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireViewEvent>(
                    ref viewAllowEditModeChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
        }

        /// <summary>
        /// Raises ViewAllowEditModeChanged on the registered view with this id. Unknown ids are
        /// ignored, and args is passed as null.
        /// </summary>
        public static void FireViewAllowEditModeChangedEvent(int viewId)
        {
            if (View3DManager.Instance.Views.ContainsKey(viewId))
            {
                View3D view = Graphics.View3DManager.Instance.Views[viewId];

                if (view.viewAllowEditModeChangedHandler != null) { view.viewAllowEditModeChangedHandler(view, null); };
            }
        }

        /// <summary>
        /// An event fired when the command line has changed.
        /// </summary>
        public event FireViewEvent ViewCommandLineChanged
        {
            add
            {
                FireViewEvent oldEventHandler;
                FireViewEvent combinedEventHandler;

                do
                {
                    oldEventHandler = viewCommandLineChangedHandler;
                    combinedEventHandler = (FireViewEvent)FireViewEvent.Combine(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireViewEvent>(
                    ref viewCommandLineChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
            remove
            {
                FireViewEvent oldEventHandler;
                FireViewEvent combinedEventHandler;

                do
                {
                    oldEventHandler = viewCommandLineChangedHandler;
                    combinedEventHandler = (FireViewEvent)FireViewEvent.Remove(oldEventHandler, value);
                }
                while (System.Threading.Interlocked.CompareExchange<FireViewEvent>(
                    ref viewCommandLineChangedHandler, combinedEventHandler, oldEventHandler) != oldEventHandler);
            }
        }

        /// <summary>
        /// Raises ViewCommandLineChanged on the registered view with this id. Unknown ids are
        /// ignored, and args is passed as null.
        /// </summary>
        public static void FireViewCommandLineChangedEvent(int viewId)
        {
            if (View3DManager.Instance.Views.ContainsKey(viewId))
            {
                View3D view = Graphics.View3DManager.Instance.Views[viewId];

                if (view.viewCommandLineChangedHandler != null) { view.viewCommandLineChangedHandler(view, null); };
            }
        }

        #region Event field for View3D

        /// <summary>
        /// Static handler lists are shared by every View3D instance and start null, meaning no
        /// subscribers. They change only through the CompareExchange loops in the event accessors.
        /// </summary>
        private static FireEvent enteredHandler = null;
        private static FireEvent leftHandler = null;
        private static FireEvent limitsChangedHandler = null;
        private static FireEvent transformationChangedHandler = null;
        private static FireEvent lcsChangedHandler = null;
        private static FireEvent lcsGadgetChangedHandler = null;
        private static FireEvent lcsAxisChangedHandler = null;
        private static FireEvent rulersChangedHandler = null;
        private static FireEvent gridChangedHandler = null;
        private static FireEvent mainWheelChangedHandler = null;
        private static FireEvent ctrlWheelChangedHandler = null;
        private static FireEvent allowEditModeChangedHandler = null;
        private static FireEvent commandLineChangedHandler = null;
        private static FireEvent2 startPopupHandler = null;

        #endregion

        #region Event field for View3DView

        /// <summary>
        /// Per-instance handler lists, null until something subscribes. They are reached from the
        /// static FireView methods through the manager's view table.
        /// </summary>
        private FireViewEvent viewEnteredHandler = null;
        private FireViewEvent viewLeftHandler = null;
        private FireViewEvent viewLimitsChangedHandler = null;
        private FireViewEvent viewTransformationChangedHandler = null;
        private FireViewEvent viewLCSChangedHandler = null;
        private FireViewEvent viewLCSGadgetChangedHandler = null;
        private FireViewEvent viewLCSAxisChangedHandler = null;
        private FireViewEvent viewRulersChangedHandler = null;
        private FireViewEvent viewGridChangedHandler = null;
        private FireViewEvent viewMainWheelChangedHandler = null;
        private FireViewEvent viewCtrlWheelChangedHandler = null;
        private FireViewEvent viewAllowEditModeChangedHandler = null;
        private FireViewEvent viewCommandLineChangedHandler = null;

        #endregion

        #endregion
    }
}
