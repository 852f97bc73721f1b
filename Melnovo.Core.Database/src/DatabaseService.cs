/*
 * Gives static entry points over the shared Project.CurrentProject and a set of process-wide
 * static events. Each query method reopens CurrentProject on the requested name only when its Name
 * differs, then asks that one shared object for the answer. A call can therefore move
 * CurrentProject to another project as a side effect. The Raise methods let other code fire the
 * events, and each one checks for subscribers first, so raising an event with none attached does
 * nothing.
 */
namespace Melnovo.Core.Database
{
    using System;

    public abstract class DatabaseService
    {
        /// <summary>
        /// Returns the shared CurrentProject itself when Open reports success, and null when Open
        /// returns false, so callers must test for null before use.
        /// </summary>
        public static Project OpenProject(string name, string username, string password)
        {
            if (Project.CurrentProject.Open(name, username, password)) {
                return Project.CurrentProject;
            }
            return null;
        }

        /// <summary>
        /// Opens by name only, without credentials, and the result of Open is not consulted; the
        /// question is then put to whatever CurrentProject holds.
        /// </summary>
        public static bool IsPasswordProtected(string projName)
        {
            if (Project.CurrentProject.Name != projName) Project.CurrentProject.Open(projName);
            return Project.CurrentProject.IsPasswordProtected();
        }

        public static bool IsAuthenticatedUserProject(string projName)
        {
            if (Project.CurrentProject.Name != projName) Project.CurrentProject.Open(projName);
            return Project.CurrentProject.IsAuthenticatedUserProject();
        }

        /// <summary>
        /// Asking about a different project leaves that project current afterwards, and later calls
        /// through CurrentProject will see it.
        /// </summary>
        public static bool IsPrimarySystemDb(string projName)
        {
            if (Project.CurrentProject.Name != projName) Project.CurrentProject.Open(projName);
            return Project.CurrentProject.SystemDB.IsPrimary;
        }

        /// <summary>
        /// Returns the array straight from GetUserData; when the name already matches, nothing is
        /// reopened, so repeated calls for one project go straight to the query.
        /// </summary>
        public static string[] ProjectUserData(string projName)
        {
            if (Project.CurrentProject.Name != projName) Project.CurrentProject.Open(projName);
            return Project.CurrentProject.GetUserData();
        }

        public static string[] ProjectMdbData(string projName)
        {
            if (Project.CurrentProject.Name != projName) Project.CurrentProject.Open(projName);
            return Project.CurrentProject.GetMdbData();
        }

        /// <summary>
        /// A static event is shared by every subscriber in the process, and a handler attached here
        /// stays attached, keeping its target reachable, until it is removed.
        /// </summary>
        public static event EventHandler MDBClosed;
        /// <summary>
        /// The null test skips the call when no handler is attached, because invoking a null
        /// delegate would throw NullReferenceException.
        /// </summary>
        public static void RaiseMDBClosed(Object sender, EventArgs e)
        {
            if (MDBClosed != null) {
                MDBClosed(sender, e);
            }
        }

        public static event EventHandler MDBOpened;
        public static void RaiseMDBOpened(Object sender, EventArgs e)
        {
            if (MDBOpened != null) {
                MDBOpened(sender, e);
            }
        }

        public static event EventHandler MDBClosing;
        public static void RaiseMDBClosing(Object sender, EventArgs e)
        {
            if (MDBClosing != null) {
                MDBClosing(sender, e);
            }
        }

        /// <summary>
        /// These events carry database-specific argument types, and each Raise method passes sender
        /// and arguments unchanged to the handlers in subscription order.
        /// </summary>
        public static event DbChangesEventHandler Changes;
        public static void RaiseChanges(Object sender, DbChangesEventArgs e)
        {
            if (Changes != null) {
                Changes(sender, e);
            }
        }

        public static event DbClaimEventHandler Claim;
        public static void RaiseClaim(Object sender, DbClaimEventArgs e)
        {
            if (Claim != null) {
                Claim(sender, e);
            }
        }

        /// <summary>
        /// Pre and Post events are raised by separate calls, so their ordering around the work is
        /// left to whoever calls RaisePreGetWork and RaisePostGetWork.
        /// </summary>
        public static event DbGetWorkEventHandler PreGetWork;
        public static void RaisePreGetWork(Object sender, DbGetWorkChangesEventArgs e)
        {
            if (PreGetWork != null) {
                PreGetWork(sender, e);
            }
        }

        public static event DbGetWorkEventHandler PostGetWork;
        public static void RaisePostGetWork(Object sender, DbGetWorkChangesEventArgs e)
        {
            if (PostGetWork != null) {
                PostGetWork(sender, e);
            }
        }

        public static event DbUndoEventHandler PreRedo;
        public static void RaisePreRedo(Object sender, DbUndoChangesEventArgs e)
        {
            if (PreRedo != null) {
                PreRedo(sender, e);
            }
        }

        public static event DbUndoEventHandler PostRedo;
        public static void RaisePostRedo(Object sender, DbUndoChangesEventArgs e)
        {
            if (PostRedo != null) {
                PostRedo(sender, e);
            }
        }

        public static event DbUndoEventHandler PreUndo;
        public static void RaisePreUndo(Object sender, DbUndoChangesEventArgs e)
        {
            if (PreUndo != null) {
                PreUndo(sender, e);
            }
        }

        public static event DbUndoEventHandler PostUndo;
        public static void RaisePostUndo(Object sender, DbUndoChangesEventArgs e)
        {
            if (PostUndo != null) {
                PostUndo(sender, e);
            }
        }

        public static event DbClaimEventHandler Release;
        public static void RaiseRelease(Object sender, DbClaimEventArgs e)
        {
            if (Release != null) {
                Release(sender, e);
            }
        }

        public static event EventHandler PostOpenProject;
        public static void RaisePostOpenProject(Object sender, EventArgs e)
        {
            if (PostOpenProject != null) {
                PostOpenProject(sender, e);
            }
        }
    }
}
