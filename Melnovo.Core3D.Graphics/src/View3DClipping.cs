using System;
using System.Linq;
using Melnovo.Core.Database;
using Melnovo.Core.Utilities.Tracing;
using Melnovo.Core.Maths.Geometry;


// Create a wrapper class to encapulate the clipping functionality of the view
//  and offer the use of arrays of double as parameters

namespace Melnovo.Core3D.Graphics
{
    /// <summary>
    /// Non invasive methods that can be added to a View3D without modifying any
    /// existing code of the View3D.
    /// </summary>
    public class View3DClipping
    {
        /// <summary>
        /// Specifies a plane by the box face of the clipping box it will clip.
        /// </summary>
        public enum BoxFace
        {
            /// <summary>
            /// Values 1 to 6 double as the view plane indices of the box faces, so reordering or
            /// renumbering moves faces onto other planes.
            /// </summary>
            W = 1, // Axis -X On
            S = 2, // Axis -Y On
            D = 3, // Axis -Z On
            E = 4, // Axis +X On
            N = 5, // Axis +Y On
            U = 6  // Axis +Z On
        };

        /// <summary>
        /// The minimum valid graph window <see cref="BoxFace"/> numeric ID.
        /// </summary>
        public const int MINBOXFACEID = (int)View3DClipping.BoxFace.W;

        /// <summary>
        /// The maximum valid graph window <see cref="BoxFace"/> numeric ID.
        /// </summary>
        public const int MAXBOXFACEID = (int)View3DClipping.BoxFace.U;


        // indicates what planes to clear
        /// <summary>
        /// Specifies which clip planes are to be cleared.
        /// </summary>
        public enum Clear
        {
            BoxFaceOnly,
            NonBoxFaceOnly,
            All,
            AllIncluding3rdParty
        };

        /// <summary>
        /// Specifies whether a clip plane is to be active or not.
        /// </summary>
        /// <remarks>
        /// <p>
        /// If Default is passed, then the clip plane is set to active or not based on the current
        /// active state of the View3DClipping instance.
        /// </p>
        /// <p>
        /// Otherwise, if On or Off are passed, then the active state of the clip plane being set
        /// is <b>forced</b> to be on or off, effectively overriding the current active state
        /// of its corresponding View3DClipping.
        /// </p>
        /// </remarks>
        public enum Active
        {
            On,
            Off,
            Default
        };

        /// <summary>
        /// Action receiving the clip box data of a view.
        /// </summary>
        public delegate void ClippPlaneAction(bool capping, int capColour, double[] xyzlen, double[] pos, double[] ori);

        /*
         * View3DClipping.ClipPlaneID is an internal class used only to instantiate an object so that it can be compared using CompareTo to other instances of itself.
         */
        private class ClipPlaneId : IComparable
        {
            /// <summary>
            /// One instance per face is allocated statically so the same key object always maps to
            /// the same face.
            /// </summary>
            internal ClipPlaneId(View3DClipping.BoxFace boxFace)
            {
                this.PlaneBoxFace = boxFace;
            }

            internal View3DClipping.BoxFace PlaneBoxFace { get; private set; }

            // needed because used as key in the sorted list of clip planes
            public int CompareTo(object obj)
            {
                // A null or foreign-type key always sorts after this one, so box face keys and
                // user keys can share one sorted list.
                if (object.ReferenceEquals(null, obj))
                    return 1;
                else if (obj.GetType() != typeof(View3DClipping.ClipPlaneId))
                    return 1; // right hand side is less in sort order
                
                // otherwise RHS is definitely of same type; compare sort order numbers (1-6 ascending)
                return ((int)(this.PlaneBoxFace) - (int)(((View3DClipping.ClipPlaneId)obj).PlaneBoxFace));
            }
        }

        // orders keys so that a user key is never asked to compare itself with a box face key
        private class ClipPlaneKeyComparer : System.Collections.Generic.IComparer<IComparable>
        {
            public int Compare(IComparable x, IComparable y)
            {
                if (x is View3DClipping.ClipPlaneId)
                    return x.CompareTo(y);
                if (y is View3DClipping.ClipPlaneId)
                    return -y.CompareTo(x);
                return x.CompareTo(y);
            }
        }

        /* 
         * View3DClipping.View3DClipping.Cache is an internal class used to cache values returned from PML methods, 
         * the values are only valid while UseCache is set
         */
        private class Cache
        {
            /// <summary>
            /// Cached values are only trusted while UseCache is true; toggling UseCache in either
            /// direction discards them.
            /// </summary>
            bool useCache = false;

            /// <summary>
            /// Resetting the cached values on every toggle means a batch never sees values left
            /// over from an earlier batch.
            /// </summary>
            public bool UseCache { get { return this.useCache; } set { this.clipping = null; this.capping = null; this.capColour = null; this.useCache = value; } }
            public bool? capping = null;
            public bool? clipping = null;
            public int? capColour = null;
        }

        #region Private Data

        private readonly View3D view; // no lazy loading here!
        
        /// <summary>
        /// Static, so the plane count read from the first view that asks is reused for every view.
        /// </summary>
        private static int? maxClipPlanes; // cached for all views once need to know it


        /// <summary>
        /// Maps each key object to the plane index it occupies; box face keys hold 1 to 6, user
        /// keys 7 and above.
        /// </summary>
        private readonly System.Collections.Generic.SortedList<IComparable, int> clipPlanes = new System.Collections.Generic.SortedList<IComparable, int>(new ClipPlaneKeyComparer());

        // SGL plane indices, ordered to assign sequential box face plane indices ordered 1,2,3, ..., 6
        // box face ordering is: W, S, D, E, N, U -- see View3DClipping.BoxFaces & View3DClipping.BoxFace
        private static readonly View3DClipping.ClipPlaneId[] boxFaces = 
            new View3DClipping.ClipPlaneId[]{
                new View3DClipping.ClipPlaneId(View3DClipping.BoxFace.W),
                new View3DClipping.ClipPlaneId(View3DClipping.BoxFace.S),
                new View3DClipping.ClipPlaneId(View3DClipping.BoxFace.D),
                new View3DClipping.ClipPlaneId(View3DClipping.BoxFace.E),
                new View3DClipping.ClipPlaneId(View3DClipping.BoxFace.N),
                new View3DClipping.ClipPlaneId(View3DClipping.BoxFace.U)
            };


        /// <summary>
        /// When false, changes pile up without a redraw until it is set back to true.
        /// </summary>
        private bool autoUpdateView = true;

        private readonly View3DClipping.Cache cache = new Cache();

        #endregion

        #region Construction

        internal View3DClipping(View3D view)
        {
            this.view = view;
        }

        /// <summary>
        /// If the id is not registered the view stays null, and most members below then dereference
        /// null.
        /// </summary>
        internal View3DClipping(int viewid)
        {
            View3D view;
            if (View3DManager.Instance.Views.TryGetValue(viewid, out view))
            {
                this.view = view;
            }
        }

        #endregion

        #region Public and Internal API Methods

        /// <summary>
        /// View associated with this View3DClipping.
        /// </summary>
        public View3D View { get { return this.view; } }

        /// <summary>
        /// Allow updating the associated View3D after each action.
        /// </summary>
        /// <remarks>
        /// If false then clipping methods such as <see cref="SetClipBoxPlanes(double[], View3DClipping.Active)"/> and 
        /// <see cref="SetClipPlaneForBoxFace(View3DClipping.BoxFace, double[], double[], View3DClipping.Active)"/> do 
        /// not automatically update the View3D (via a call to View3D.UpdateView()). Setting this property to true
        /// reincludes the automatic update.
        /// </remarks>
        public bool AutoUpdateView { get { return this.autoUpdateView; } set { this.autoUpdateView = value; UpdateViewIfRequired(); } }

        /// <summary>
        /// Indicates whether or not GL Capping is on or off for all clip planes of the View3D.
        /// </summary>
        public bool Capping {
            get
            {
                bool capping;
                int capColour;
               
                // May return cached values while a batch has UseCache set.
                GetCappingState(out capping, out capColour);

                return capping;
            }
            
            set
            {
                // Null leaves the colour as it is; only capping changes.
                SetCappingState(value, null);
                UpdateViewIfRequired();
            }
        }

        /// <summary>
        /// Determines the capping colour for all clip planes of a View3D.
        /// </summary>
        public int CapColour {
            get
            {
                bool capping;
                int capColour;
                
                GetCappingState(out capping, out capColour);

                return capColour;
            }
            set
            {
                // Null leaves capping as it is; only the colour changes.
                SetCappingState(null, value);
                UpdateViewIfRequired();
            }
        }

        /// <summary>
        /// Indicates whether or not clipping is on or off for the View3D.
        /// </summary>
        public bool Clipping { 
            get
            {
                // Only reads from the cache inside a batch; otherwise the view is queried and the
                // cache refreshed.
                if (this.cache.UseCache && this.cache.clipping.HasValue)
                    return (bool)this.cache.clipping;

                this.cache.clipping = view.GetClipStatus();

                return (bool)this.cache.clipping;
            }
            
            set
            {
                PdmsTrace.OutputLine("set_Clipping " + value, TraceNumber.MCM_0024);
                System.Diagnostics.Trace.Flush();

                
                // Updated before the view call so cached reads in the same batch agree with the
                // new state.
                this.cache.clipping = value;
                view.SetClipStatus(value);
                UpdateViewIfRequired();
            }
        }

        /// <summary>
        /// Clear ClipPlanes from View according to <see cref="View3DClipping.Clear"/> type definition.
        /// </summary>
        public void ClearClipPlanes(View3DClipping.Clear whichPlanes)
        {
            PdmsTrace.OutputLine("ClearClipPlanes", TraceNumber.MCM_0024);
            
            switch (whichPlanes)
            {
                case Clear.BoxFaceOnly:
                    ClearClipBoxPlanes();
                    break;
                case Clear.NonBoxFaceOnly:
                    // Indices above 6 are user planes, so this keeps the box faces.
                    ClearClipPlanes((int sglIndex) => sglIndex > MAXBOXFACEID);
                    break;
                case Clear.All:
                    // Clipping is turned off before the planes are removed.
                    this.Clipping = false;
                    ClearClipPlanes((int sglIndex) => true);
                    break;
                // workarounds for bug - start
                case Clear.AllIncluding3rdParty:
                    {
                        // Resets every plane index from 1 to the maximum, including ones this
                        // instance never assigned, then forgets all its keys.
                        this.Clipping = false;

                        // so ClearClipBoxPlanes() does not clear same clip planes indices as third-party clip planes
                        for (int i = MINBOXFACEID; i <= MaxSGLClipPlanes; ++ i)
                        {
                            ViewDeleteClipPlane(i);
                        } 

                        clipPlanes.Clear();

                            UpdateViewIfRequired();
                    }
                    break;
                // workarounds for bug - end
            }
        }

        /// <summary>
        /// Clears only the clip planes used to clip a View3D to its clipping box.
        /// </summary>
        public void ClearClipBoxPlanes()
        {
            // Redraw is held back while the six faces are cleared and restored afterwards, which
            // redraws once if it was on.
            bool autoUpdate = this.AutoUpdateView;
            this.AutoUpdateView = false;

            foreach (BoxFace face in Enum.GetValues(typeof(BoxFace)))
                ClearClipPlaneForBoxFace(face);

            this.AutoUpdateView = autoUpdate;
        }

        /// <summary>
        /// Clears the clip plane associated with the User object.
        /// </summary>
        /// <remarks>
        /// If no clip plane is associated with the User object, then nothing
        /// is done.
        /// </remarks>
        public void ClearClipPlane<T>(T plane)
            where T : class, IComparable
        {
            int sglIndex;
            // An unknown key is ignored rather than treated as an error.
            if (!clipPlanes.TryGetValue(plane, out sglIndex))
                return;

            ClearClipPlane(sglIndex, plane);
        }

        /// <summary>
        /// Clears the clip plane for the specified <see cref="View3DClipping.BoxFace"/> of a View3D.
        /// </summary>
        public void ClearClipPlaneForBoxFace(BoxFace boxFace)
        {
            // If no key holds this face, the default pair has a null key, and the face plane is
            // still reset in the view.
            var clipPlane = clipPlanes.FirstOrDefault((pair) => pair.Value == (int)boxFace);
            
            ClearClipPlane((int)boxFace, clipPlane.Key);
        }


        /// <summary>
        /// Determines whether a clip plane is established for, and active for, a given user object.
        /// </summary>
        /// <returns>
        /// Returns true if the plane is established for the user (i.e. object is associated with a valid
        /// clip plane for the View3D) and it is currently active, otherwise false.
        /// </returns>
        public bool IsClipPlaneActive<T>(T plane)
            where T : class, IComparable
        {
            bool active;
            this.IsClipPlaneSet(plane, out active);

            return active;
        }

        /// <summary>
        /// Determines if a clip plane is established for, and active for, a given user object. 
        /// </summary>
        /// <returns>
        /// Returns true if the plane is established for the user and  the plane active state for the plane
        /// can be determined. Set the active parameter to true or false from within the scope of this
        /// method to indicate whether the plane is currently active or inactive respectively.
        /// </returns>
        public bool IsClipPlaneSet<T>(T plane, out bool active)
            where T : class, IComparable
        {
            active = false;

            int sglIndex;
            if (!clipPlanes.TryGetValue(plane, out sglIndex))
                return false;
            
            return IsClipPlaneDefined(sglIndex, out active);
        }

        /// <summary>
        /// Determines whether the clip plane for the specified box face in the View3D is active.
        /// </summary>
        public bool IsClipPlaneActiveForBoxFace(BoxFace boxFace)
        {
            bool active;
            IsClipPlaneSetForBoxFace(boxFace, out active);
            
            return active;
        }

        /// <summary>
        /// Determines whether the clip plane for the specified box face in the View3D is defined and sets the active variable to the correct state.
        /// </summary>
        public bool IsClipPlaneSetForBoxFace(BoxFace boxFace, out bool active)
        {
            // With all planes off, the faces are judged from the clip box data; a volume of 0.1 or
            // less counts as undefined, e.g. lengths 1 x 1 x 0.05 give 0.05.
            if (view.GetClipPlanesAllOff())
            {
                bool capping;
                int capColour;
                Double[] xyzLen, boxPosition, boxOrientation;
                view.GetClipBoxData(out capping, out capColour, out xyzLen, out boxPosition, out boxOrientation);
                // Active then follows the global clipping state, not the plane.
                active = Clipping; //return true if clipping is on
                return (Math.Abs(xyzLen[0] * xyzLen[1] * xyzLen[2]) > 0.1); //true for all box faces (rather than test xyzLen[0] for W and E faces)
            }
            else
            {
                return IsClipPlaneDefined((int)boxFace, out active);
            }
        }

        /// <summary>
        /// Define clip planes between six specified based points to establish the rectangular boundaries of the view.
        /// </summary>
        public void SetClipBoxPlanes(
            double[] xyTop, 
            double[] xyBot, 
            double[] yzTop, 
            double[] yzBot, 
            double[] xzTop,
            double[] xzBot, 
            View3DClipping.Active state = View3DClipping.Active.Default)
        {
            // Passing null for rotation leaves the face normals axis-derived from the points.
            SetClipBoxPlanes(
                D3Point.Create(xyTop),
                D3Point.Create(xyBot),
                D3Point.Create(yzTop),
                D3Point.Create(yzBot),
                D3Point.Create(xzTop),
                D3Point.Create(xzBot),
                null,
                state);
        }

        /// <summary>
        /// Establishes the rectangular boundaries of the view to a bounding box defined by its min and max point limits X, Y and Z.
        /// </summary>
        public void SetClipBoxPlanes(double[] limits, View3DClipping.Active state = View3DClipping.Active.Default)
        {
            // get 6 points for the box passed
            var minPoint = D3Point.Create(limits[0], limits[1], limits[2]);
            // Limits are min X, Y, Z then max X, Y, Z; fewer than six values throws.
            var maxPoint = D3Point.Create(limits[3], limits[4], limits[5]);
            
            // Each face point is the centre of that face; e.g. limits 0,0,0,10,20,30 give a top
            // point of 5,10,30 and a bottom point of 5,10,0.
            SetClipBoxPlanes(
                D3Point.Create((maxPoint.X + minPoint.X) / 2, (maxPoint.Y + minPoint.Y) / 2, maxPoint.Z),
                D3Point.Create((maxPoint.X + minPoint.X) / 2, (maxPoint.Y + minPoint.Y) / 2, minPoint.Z),
                D3Point.Create(maxPoint.X, (maxPoint.Y + minPoint.Y) / 2, (maxPoint.Z + minPoint.Z) / 2),
                D3Point.Create(minPoint.X, (maxPoint.Y + minPoint.Y) / 2, (maxPoint.Z + minPoint.Z) / 2),
                D3Point.Create((maxPoint.X + minPoint.X) / 2, maxPoint.Y, (maxPoint.Z + minPoint.Z) / 2),
                D3Point.Create((maxPoint.X + minPoint.X) / 2, minPoint.Y, (maxPoint.Z + minPoint.Z) / 2),
                null,
                state);

        }

        /// <summary>
        /// Establishes the rectangular boundaries of the view given a cuboid defined by its position, 
        /// lengths in x, y and z, and rotation around x,y and z axes.
        /// </summary>
        public void SetClipBoxPlanes(double[] position, double[] xyzlen, double[] xyzrotation, View3DClipping.Active state = View3DClipping.Active.Default)
        {
            // Each face point is half a length from the centre; e.g. position z 10 and length 4
            // put U at z 12 and D at z 8.
            var zplus = D3Point.Create(position[0], position[1], position[2] + xyzlen[2] / 2);                  // U clipplane (+z direction, generating normal 0 0 -1)
            var zminus = D3Point.Create(position[0], position[1], position[2] - xyzlen[2] / 2);                // D clipplane (-z direction, generating normal 0 0 +1)
            var xplus = D3Point.Create(position[0] + xyzlen[0] / 2, position[1], position[2]);                  // E clipplane (+x direction, generating normal -1 0 0)
            var xminus = D3Point.Create(position[0] - xyzlen[0] / 2, position[1], position[2]);                // W clipplane (-x direction, generating normal +1 0 0)
            var yplus = D3Point.Create(position[0], position[1] + xyzlen[1] / 2, position[2]);                  // N clipplane (+y direction, generating normal 0 -1 0)
            var yminus = D3Point.Create(position[0], position[1] - xyzlen[1] / 2, position[2]);                // S clipplane (-y direction, generating normal 0 +1 0)
            
            // The rotation turns the face points about the position and the face normals with them.
            SetClipBoxPlanes(zplus, zminus, xplus, xminus, yplus, yminus, xyzrotation, state);
        }

        /// <summary>
        /// Define clip planes for a user object.
        /// </summary>
        /// <returns>
        /// Returns true if a clip plane has been successfully created, otherwise false.
        /// </returns>
        /// <remarks>
        /// This method will create a clip plane. The user parameter can be anything
        /// that you deem appropriate making it unique to your requirements. The parameters
        /// point and normal specify the plane geometry. The active state parameter
        /// can be used to force the plane to be active or inactive when it is created.
        /// </remarks>
        public bool SetClipPlane<T>(T plane, double[] point, double[] normal, View3DClipping.Active state = View3DClipping.Active.Default)
            where T : class, IComparable
        {
            int sglPlaneIndex;
            // A key already registered reuses its index, so setting again moves the plane instead
            // of taking a new index.
            if (!clipPlanes.TryGetValue(plane, out sglPlaneIndex))
            {
                // Returns false when every index up to the view maximum is taken.
                if (!GetNextAvailablePlaneIndex(out sglPlaneIndex))
                {
                    // not set as all plane indices are already in use
                    return false;
                }
            }
            
            SetClipPlane(sglPlaneIndex, plane, point, normal, state);
            
            return true;
        }

        /// <summary>
        /// Defines the clip plane for one of the six box faces of a View3D.
        /// </summary>
        /// <remarks>
        /// This method will create a clip plane for the specified face plane used to set the limits to a user specified range.
        /// The point and normal parameters specify the plane geometry. The active state parameter
        /// can be used to force the plane to be active or inactive when it is created.
        /// </remarks>
        public void SetClipPlaneForBoxFace(View3DClipping.BoxFace boxFace, double[] point, double[] normal,
            View3DClipping.Active state = View3DClipping.Active.Default)
        {
            // Any value outside W to U is silently ignored.
            int id = (int)boxFace - MINBOXFACEID;           // for i.e. BoxFace.W .. BoxFace.U we want an index 0,1,2,3,4,5

            if (id < 0 || id >= boxFaces.Length)
                return;

            var plane = boxFaces[id];                       // obtain pre-allocated box face clip plane object to identify new clip plane created

            SetClipPlane(MINBOXFACEID + id, plane, point, normal, state);
        }

        /// <summary>
        /// Sets the active state of clip plane for user.
        /// </summary>
        public void SetClipPlaneActiveState<T>(T plane, View3DClipping.Active state)
            where T : class, IComparable
        {
            int sglIndex;
            if (!clipPlanes.TryGetValue(plane, out sglIndex))
                return;

            bool active;
            // Only planes that still have a non-zero normal are switched.
            if (!IsClipPlaneDefined(sglIndex, out active))
                return;

            PdmsTrace.OutputLine("SetClipPlaneActiveState idx " + sglIndex + ", state " + state, TraceNumber.MCM_0024);

            bool capping, planeActive;
            int capColour;
            double[] point, normal;
            // The existing point and normal are read back so only the active flag changes.
            view.GetClipPlaneData(sglIndex, out capping, out capColour, out planeActive, out point, out normal);
            view.SetClipPlane(sglIndex, point, normal, ActiveStateToBool(state, sglIndex));

            UpdateViewIfRequired();
        }

        /// <summary>
        /// Sets the active state <param name="state"></param> of the specified box face <param name="boxFace"></param> in a View3D.
        /// </summary>
        public void SetClipPlaneForBoxFaceActiveState(BoxFace boxFace, View3DClipping.Active state)
        {
            PdmsTrace.OutputLine("SetClipPlaneForBoxFaceActiveState idx " + boxFace + ", state " + state, TraceNumber.MCM_0024); 

            bool active;
            // Box face indices equal the enum values, so no key lookup is needed here.
            if (!IsClipPlaneDefined((int)boxFace, out active))
                return;

            bool capping, planeActive;
            int capColour;
            double[] point, normal;
            view.GetClipPlaneData((int)boxFace, out capping, out capColour, out planeActive, out point, out normal);
            view.SetClipPlane((int)boxFace, point, normal, ActiveStateToBool(state, (int)boxFace));

            UpdateViewIfRequired();
        }

        /// <summary>
        /// Gets the current clip box position, rotation and dimension data.
        /// </summary>
        public void GetClipBoxData(out bool capping, out int capColour, out double[] xyzlen, out double[] pos, out double[] ori)
        {
            view.GetClipBoxData(out capping, out capColour, out xyzlen, out pos, out ori);
        }

        #endregion

        #region Private Methods

        private int MaxSGLClipPlanes
        {
            get
            {
                // Stays zero while no view exists, which makes every plane loop below run no
                // times.
                if (maxClipPlanes == null && view != null)
                {
                    maxClipPlanes = view.GetMaxClipPlanes();
                }

                return (maxClipPlanes != null) ? (int)maxClipPlanes : 0;

            }
        }

        private void UpdateViewIfRequired()
        {
            if (AutoUpdateView)
                view.UpdateView();
        }

        private bool UseCache { 
            set { cache.UseCache = value; } 
            get { return cache.UseCache; }
        }
        
        private void GetCappingState(out bool capping, out int capColour)
        {
            if (cache.UseCache && cache.capping.HasValue && cache.capColour.HasValue)
            {
                capping = (bool)cache.capping;
                capColour = (int)cache.capColour;
                
                return;
            }
            // Outside a batch the cache is still written, but reads ignore it until UseCache is
            // set.
            view.GetClipBoxData(out capping, out capColour);
            cache.capColour = capColour;
            cache.capping = capping;
        }

        // newState is a nullable - only set if != null
        private void SetCappingState(bool? newcapping, int? newcapColour)
        {
            PdmsTrace.OutputLine("SetCappingState" + newcapping, TraceNumber.MCM_0024); 

            bool capping;
            int capColour;
            // Current values are read first so a null argument keeps the existing setting.
            view.GetClipBoxData(out capping, out capColour);
            
            if (newcapping != null)
                capping = (bool)newcapping;

            if (newcapColour != null)
                capColour = (int)newcapColour;
            
            cache.capping = capping;
            cache.capColour = capColour;
            view.SetClipBoxData(capping, capColour);

            // start to configure the other planes (i.e. those not used for the view bounding volume
            // when the box face planes are all off).

            int planeIndexStart = (view.GetClipPlanesAllOff() 
                ? MAXBOXFACEID + 1 
                : MINBOXFACEID);

            for (int planeIndex = planeIndexStart; planeIndex <= MaxSGLClipPlanes; ++planeIndex)
            {
                bool active;
                Double[] pointVector, normalVector;
                
                // The capping and colour read here are thrown away unless the matching argument is
                // null.
                view.GetClipPlaneData(planeIndex, out capping, out capColour, out active, out pointVector, out normalVector);
                
                // setting newVal to null is an indication not to change in the current value
                if (newcapping != null)
                    capping = (bool)newcapping;

                if (newcapColour != null)
                    capColour = (int)newcapColour;
                
                view.SetClipPlaneData(planeIndex, capping, capColour);
            }
        }

        /// <summary>
        /// Default keeps a defined plane's current state; for an undefined plane it follows the
        /// global clipping state.
        /// </summary>
        private bool ActiveStateToBool(View3DClipping.Active state, int sglPlaneIndex)
        {
            bool active = false;
            switch (state)
            {
                case View3DClipping.Active.Default:
                    {
                        bool planeActive;
                        active = (IsClipPlaneDefined(sglPlaneIndex, out planeActive) ? planeActive : Clipping);
                    }
                    break;

                case View3DClipping.Active.On:
                    active = true;
                    break;

                case View3DClipping.Active.Off:
                    active = false;
                    break;
            };

            return active;
        }
        
        private void ClearClipPlane(int sglPlaneIndex, IComparable obj)
        {
            PdmsTrace.OutputLine("ClearClipPlane idx " + sglPlaneIndex, TraceNumber.MCM_0024);

            if (view == null)
                return;

            // remove any reference held within instance for object
            if (obj != null && clipPlanes.ContainsKey(obj))
            {
                clipPlanes.Remove(obj);
            }

            // An index outside 1 to the view maximum names no plane of the view.
            if (sglPlaneIndex <= 0 || sglPlaneIndex > MaxSGLClipPlanes)
            {
                return;
            }

            ViewDeleteClipPlane(sglPlaneIndex);
            
            UpdateViewIfRequired();
        }

        private void ClearClipPlanes(Func<int, bool> clearThisPlaneIndex)
        {
            // Redraw and caching are held off for the whole batch and restored afterwards.
            bool autoUpdate = AutoUpdateView;
            AutoUpdateView = false;
            UseCache = true;

            // because we're modifying clipPlanes values indexed by objs that called SetClipPlane(...)
            var allPlanes = clipPlanes.ToList();

            foreach (var planeIndexObjPair in allPlanes)
            {
                var sglIndex = planeIndexObjPair.Value;
                if (clearThisPlaneIndex(sglIndex))
                {
                    var obj = planeIndexObjPair.Key;

                    ClearClipPlane(sglIndex, obj);
                }
            }

            UseCache = false;
            AutoUpdateView = autoUpdate;
        }


        private void SetClipPlane(int sglPlaneIndex, IComparable obj, double[] point, double[] normal,
            View3DClipping.Active state)
        {
            PdmsTrace.OutputLine("SetClipPlane idx " + sglPlaneIndex + ", state " + state, TraceNumber.MCM_0024); 

            if (view == null)
                return;
            
            // store association between obj and its 'slot' in the view sgl clip
            clipPlanes[obj] = sglPlaneIndex;
            
            // The active state is worked out before the new plane is written, so Default sees the
            // previous state of this index.
            bool activate = ActiveStateToBool(state, sglPlaneIndex);

            view.SetClipPlane(sglPlaneIndex, point, normal, activate);

            bool capping;
            int capColour;
            // New planes take the current capping and colour so they match the rest.
            GetCappingState(out capping, out capColour);
            view.SetClipPlaneData(sglPlaneIndex, capping, capColour);

            UpdateViewIfRequired();
        }

        private bool GetNextAvailablePlaneIndex(out int sglPlaneIndex)
        {
            // take the index after the highest one in use, but never one of the box face planes (default to 7)

            int[] planeIndices = clipPlanes.Values.ToArray();

            // Gaps left by cleared planes are never reused; only the index above the highest in
            // use is taken.
            int max = planeIndices.Length == 0 ? 0 : planeIndices.Max();

            sglPlaneIndex = max + 1;

            // User planes start at 7 so they never take a box face index.
            if (sglPlaneIndex <= MAXBOXFACEID)
                sglPlaneIndex = MAXBOXFACEID + 1;
       
            return sglPlaneIndex <= MaxSGLClipPlanes;
        }

        private bool IsClipPlaneDefined(int sglPlaneIndex, out bool active)
        {
            active = false;

            bool capping;
            int capColour;
            double[] pointVector, normalVector;
            bool planeActive;
            view.GetClipPlaneData(sglPlaneIndex, out capping, out capColour, out planeActive, out pointVector, out normalVector);

            
            var normal = D3Vector.Create(normalVector);
            // A zero normal is how a deleted plane is recognised, since deletion writes zero
            // vectors.
            if (normal.IsZero())
                return false;

            active = planeActive;

            return true;
        }

        private void SetClipBoxPlanes(D3Point xyTop, D3Point xyBot, D3Point yzTop, D3Point yzBot, D3Point xzTop,
            D3Point xzBot, double[] xyzrotation, View3DClipping.Active state)
        {
            bool autoUpdate = AutoUpdateView;
            AutoUpdateView = false;

            // The box faces must be enabled or the new planes would not cut the model.
            view.SetClipPlanesAllOff(false);

            // Each normal points from a face toward the opposite face, so the kept side is inside
            // the box.
            var normalU = xyBot - xyTop; // clip U face normal
            var normalD = xyTop - xyBot; // clip D face normal

            var normalE = yzBot - yzTop; // clip E face normal
            var normalW = yzTop - yzBot; // clip W face normal

            var normalN = xzBot - xzTop; // clip N face normal
            var normalS = xzTop - xzBot; // clip S face normal


            if (!object.ReferenceEquals(xyzrotation, null))
            {
                // rotate the face normals by the euler rotations about x, y and z

                var rotMatrix = D3Matrix.Create();
                // Starting from identity means only the given rotations are applied.
                rotMatrix.BeIdentity();
                rotMatrix.RotateBy(xyzrotation[0], xyzrotation[1], xyzrotation[2]);

                // the face points turn about the box centre, half way between the U and D points
                var centre = D3Point.Create((xyTop.X + xyBot.X) / 2, (xyTop.Y + xyBot.Y) / 2, (xyTop.Z + xyBot.Z) / 2);
                xyTop = RotateAbout(rotMatrix, centre, xyTop);
                xyBot = RotateAbout(rotMatrix, centre, xyBot);
                yzTop = RotateAbout(rotMatrix, centre, yzTop);
                yzBot = RotateAbout(rotMatrix, centre, yzBot);
                xzTop = RotateAbout(rotMatrix, centre, xzTop);
                xzBot = RotateAbout(rotMatrix, centre, xzBot);

                normalU = rotMatrix.Multiply(normalU);
                normalD = rotMatrix.Multiply(normalD);
                normalE = rotMatrix.Multiply(normalE);
                normalW = rotMatrix.Multiply(normalW);
                normalN = rotMatrix.Multiply(normalN);
                normalS = rotMatrix.Multiply(normalS);
            }

            // cache values during the setting of all 6 box faces
            UseCache = true;

            // define clip planes for the six faces for the box (clip the z-axis first)
            SetClipPlaneForBoxFace(BoxFace.U, xyTop, normalU, state); // clip plane U (the top plane, above the box)
            SetClipPlaneForBoxFace(BoxFace.D, xyBot, normalD, state); // clip plane D (the bottom plane, below the box)

            // (now the x,y plane, normals to the xy-plane)
            SetClipPlaneForBoxFace(BoxFace.E, yzTop, normalE, state); // clip plane E (east, off the +ve X-axis)
            SetClipPlaneForBoxFace(BoxFace.W, yzBot, normalW, state); // clip plane W (west, off the -ve X-axis)

            // (then the x,z plane, normals to the xz-plane)
            SetClipPlaneForBoxFace(BoxFace.N, xzTop, normalN, state); // clip plane N (north, off the +ve Y-axis)
            SetClipPlaneForBoxFace(BoxFace.S, xzBot, normalS, state); // clip plane S (south, off the -ve Y-axis)

            UseCache = false;

            AutoUpdateView = autoUpdate;
        }

        private static D3Point RotateAbout(D3Matrix rotMatrix, D3Point centre, D3Point point)
        {
            var offset = rotMatrix.Multiply(point - centre);

            return D3Point.Create(centre.X + offset.X, centre.Y + offset.Y, centre.Z + offset.Z);
        }

        private void SetClipPlaneForBoxFace(View3DClipping.BoxFace boxFace, D3Point point, D3Vector normal, View3DClipping.Active state)
        {
            var doublePoint = new[] { point.X, point.Y, point.Z };
            var doubleVector = new[] { normal.X, normal.Y, normal.Z };

            SetClipPlaneForBoxFace(boxFace, doublePoint, doubleVector, state);
        }



        private void ViewDeleteClipPlane(int sglPlaneIndex)
        {
            // Zero point and normal mark the plane as undefined for IsClipPlaneDefined.
            double[] pointCoords = {0, 0, 0}, normalCoords = {0, 0, 0};

            // without calling this the other 4 values are uninitialised!
            view.SetClipPlane(sglPlaneIndex, pointCoords, normalCoords, false);

            // effectively clears the clip plane (as SetClipPlanesAllOff(false) must be set not to cut the model)
            view.SetClipPlaneData(sglPlaneIndex, false, 0);
        }

        /// <summary>
        /// Turn all clip planes off if parameter is true, turn on if false (with the exception of the 6 box clip planes) .
        /// </summary>
        public void SetClipPlanesAllOff(bool allOff)
        {
            // Passes straight to the view; no redraw is made here.
            view.SetClipPlanesAllOff(allOff);
        }

        #endregion
    }
}
