// Stand-in for the CAD host's open MDB, its databases, the current project and the spatial map.
// The MDB holds the elements in memory; nothing is written to disk.
using System;
using System.Collections.Generic;
using System.Linq;
using Melnovo.Core;
using Melnovo.Core.Database;
using Melnovo.Core.Geometry;
using Melnovo.Core.Maths.Geometry;
using Melnovo.Core.Utilities.Messaging;

namespace CadHost
{
    /// <summary>
    /// The open MDB: its databases, the names of their elements and the changes since the last save.
    /// </summary>
    public class HostMdb : MDB
    {
        private readonly List<HostDb> dbs = new List<HostDb>();
        private readonly Dictionary<string, HostElement> names = new Dictionary<string, HostElement>();
        private readonly List<HostElement> created = new List<HostElement>();
        private readonly List<HostElement> modified = new List<HostElement>();
        private readonly List<HostElement> deleted = new List<HostElement>();

        /// <summary>
        /// An MDB with one database of each given type, numbered from 1.
        /// </summary>
        internal HostMdb(params DbType[] types)
        {
            Instance = this;
            foreach (DbType type in types)
            {
                dbs.Add(new HostDb(dbs.Count + 1, type));
            }
        }

        internal static HostMdb Instance { get; private set; }

        public override DbType DefaultType()
        {
            return DbType.DESIGN;
        }

        public override Db[] GetDBArray(DbType type)
        {
            return dbs.Where(db => db.Type == type).ToArray();
        }

        public override Db GetDB(int dbNumber)
        {
            return dbs.FirstOrDefault(db => db.Number == dbNumber);
        }

        public override Db GetFirstDB(DbType type)
        {
            return dbs.FirstOrDefault(db => db.Type == type);
        }

        /// <summary>
        /// The world of the first database of the type; the null element when there is none.
        /// </summary>
        public override DbElement GetFirstWorld(DbType type)
        {
            Db db = GetFirstDB(type);
            return db == null ? DbElement.GetElement() : db.World;
        }

        /// <summary>
        /// Saves the changes made since the last save. Each handler added with
        /// DbEvents.AddDBFileChangesAllowed may refuse it; the changing and changed handlers are
        /// told before and after.
        /// </summary>
        public override bool SaveWork(string comment)
        {
            var changes = new HostRawChanges(created, modified, deleted);
            if (!HostEvents.Changing(changes, DbEvents.operation.op_savework))
            {
                return false;
            }
            created.Clear();
            modified.Clear();
            deleted.Clear();
            HostEvents.Changed(changes, DbEvents.operation.op_savework);
            return true;
        }

        internal HostElement Find(int[] reference)
        {
            HostDb db = reference != null && reference.Length == 2 ? (HostDb)GetDB(reference[0]) : null;
            return db == null ? null : db.Find(reference[1]);
        }

        internal HostElement Find(string elementName)
        {
            HostElement element;
            return names.TryGetValue(elementName, out element) ? element : null;
        }

        /// <summary>
        /// Gives an element a name that no other element has; "" leaves it unnamed.
        /// </summary>
        internal void Rename(HostElement element, string oldName, string newName)
        {
            if (newName.Length > 0 && (!newName.StartsWith("/") || newName.Length == 1 || newName.Any(char.IsWhiteSpace)))
            {
                throw HostDatabase.Error(HostDatabase.BadName, "Name " + newName + " must be '/' followed by a word.");
            }
            HostElement other = Find(newName);
            if (other != null && other != element)
            {
                throw HostDatabase.Error(HostDatabase.BadName, "Name " + newName + " is already used by another element.");
            }
            names.Remove(oldName);
            if (newName.Length > 0)
            {
                names[newName] = element;
            }
        }

        internal void Created(HostElement element)
        {
            created.Add(element);
        }

        internal void Modified(HostElement element)
        {
            if (!created.Contains(element) && !modified.Contains(element))
            {
                modified.Add(element);
            }
        }

        internal void Deleted(HostElement element)
        {
            modified.Remove(element);
            if (!created.Remove(element))
            {
                deleted.Add(element);
            }
        }

        /// <summary>
        /// The elements whose reference attributes, or the given ones, refer to the element.
        /// </summary>
        internal DbElement[] ReferencesTo(DbElement element, DbAttribute[] attributes)
        {
            return dbs.SelectMany(db => db.Elements).Where(e => e.RefersTo(element, attributes)).ToArray();
        }

        public override string Name { get { throw new NotSupportedException(); } }
        public override Db[] GetDBArray() { throw new NotSupportedException(); }
        public override MDBSetup SetUp { get { throw new NotSupportedException(); } }
        public override DbElement MdbElement { get { throw new NotSupportedException(); } }
        public override PdmsMessage[] RetrieveErrors() { throw new NotSupportedException(); }
        public override PdmsMessage[] RetrieveWarnings() { throw new NotSupportedException(); }
        public override void Open(MDBSetup setup) { throw new NotSupportedException(); }
        public override void Close() { throw new NotSupportedException(); }
        public override Db[] GetDBArray(DbAttribute type) { throw new NotSupportedException(); }
        public override Db GetLastDB(DbType type) { throw new NotSupportedException(); }
        public override Db GetNextDB(Db database, DbType type) { throw new NotSupportedException(); }
        public override Db GetPreviousDB(Db database, DbType type) { throw new NotSupportedException(); }
        public override DbWriteMode WriteMode(DbType type) { throw new NotSupportedException(); }
        public override DbElement[] FindElements(DbType type, DbAttribute att, string key) { throw new NotSupportedException(); }
        public override DbElement[] FindElements(DbType type, string Name) { throw new NotSupportedException(); }
        public override DbElement FindElement(DbType type, string Name) { throw new NotSupportedException(); }
        public override DbElement FindOtherElement(DbType type, string Name) { throw new NotSupportedException(); }
        public override DbElement FindElement(string Name) { throw new NotSupportedException(); }
        public override DbElement[] FindElements(DbType type, DbAttribute att, int[] key) { throw new NotSupportedException(); }
        public override DbElement[] FindElements(DbType type, DbAttribute att, DbElement element) { throw new NotSupportedException(); }
        public override bool SaveWork(Db[] dbs, string comment) { throw new NotSupportedException(); }
        public override bool GetWork() { throw new NotSupportedException(); }
        public override bool GetWork(Db[] dbs) { throw new NotSupportedException(); }
        public override bool QuitWork() { throw new NotSupportedException(); }
        public override bool QuitWork(Db[] dbs) { throw new NotSupportedException(); }
        public override bool Claim(DbElement[] elements) { throw new NotSupportedException(); }
        public override bool Release(DbElement[] elements) { throw new NotSupportedException(); }
        public override bool ReleaseAll() { throw new NotSupportedException(); }
        public override bool ExtractClaim(DbElement[] elements) { throw new NotSupportedException(); }
        public override bool ExtractRelease(DbElement[] elements) { throw new NotSupportedException(); }
        public override bool Flush(DbElement[] elements, string comment) { throw new NotSupportedException(); }
        public override bool Issue(DbElement[] elements, string comment) { throw new NotSupportedException(); }
        public override bool Drop(DbElement[] elements, string comment) { throw new NotSupportedException(); }
        public override bool Refresh(Db[] dbs, string comment) { throw new NotSupportedException(); }
        public override bool Refresh(string comment) { throw new NotSupportedException(); }
        public override bool FullRefresh(Db[] dbs, string comment) { throw new NotSupportedException(); }
        public override bool FullRefresh(string comment) { throw new NotSupportedException(); }
        public override void GetMyClaims(out DbElement[] claimList) { throw new NotSupportedException(); }
        public override void GetClaimsOther(out DbElement[] claimList, out int[] users) { throw new NotSupportedException(); }
        public override void GetClaimsTo(out DbElement[] claimList) { throw new NotSupportedException(); }
        public override void GetClaimsFrom(out DbElement[] claimList, out int[] users) { throw new NotSupportedException(); }
        public override void GetClaimsDeleted(out DbElement[] claimList) { throw new NotSupportedException(); }
        public override void GetUserClaims(out int[] users) { throw new NotSupportedException(); }
        public override void UpdateClaimsToLatest() { throw new NotSupportedException(); }
    }

    /// <summary>
    /// A database of the MDB, with its world and the elements made in it.
    /// </summary>
    public class HostDb : Db
    {
        private readonly int number;
        private readonly DbType type;
        private readonly HostElement world;
        private readonly Dictionary<int, HostElement> elements = new Dictionary<int, HostElement>();

        internal HostDb(int number, DbType type)
        {
            this.number = number;
            this.type = type;
            world = new HostElement(this, (HostElementType)DbElementType.GetElementType("WORLD"), null);
        }

        /// <summary>
        /// Numbers a new element of this database, the world first.
        /// </summary>
        internal int Add(HostElement element)
        {
            elements.Add(elements.Count + 1, element);
            return elements.Count;
        }

        internal HostElement Find(int elementNumber)
        {
            HostElement element;
            return elements.TryGetValue(elementNumber, out element) ? element : null;
        }

        internal IEnumerable<HostElement> Elements
        {
            get { return elements.Values.Where(e => e.IsValid); }
        }

        public override int Number
        {
            get { return number; }
        }

        public override DbType Type
        {
            get { return type; }
        }

        public override DbElement World
        {
            get { return world; }
        }

        public override DbElement[] WorldMembers()
        {
            return world.Members();
        }

        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj);
        }

        public override int GetHashCode()
        {
            return number;
        }

        public override string Name { get { throw new NotSupportedException(); } }
        public override DbElement DbItem { get { throw new NotSupportedException(); } }
        public override int ExtractNumber { get { throw new NotSupportedException(); } }
        public override bool IsExtract { get { throw new NotSupportedException(); } }
        public override bool IsWorking { get { throw new NotSupportedException(); } }
        public override bool IsVariant { get { throw new NotSupportedException(); } }
        public override bool IsPrimary { get { throw new NotSupportedException(); } }
        public override PdmsMessage ExtractBase(out int extbase, out int sessbase) { throw new NotSupportedException(); }
        public override PdmsMessage Flush(string inputString) { throw new NotSupportedException(); }
        public override PdmsMessage Issue(string inputString) { throw new NotSupportedException(); }
        public override PdmsMessage Drop(string inputString) { throw new NotSupportedException(); }
        public override PdmsMessage Release() { throw new NotSupportedException(); }
        public override PdmsMessage ExtractRelease() { throw new NotSupportedException(); }
        public override bool IsReadOnly { get { throw new NotSupportedException(); } }
        public override DbElement FindElement(string Name, DbAttribute attributeName) { throw new NotSupportedException(); }
        public override bool ElementExists(string name, DbAttribute attributeName) { throw new NotSupportedException(); }
        public override DbSession SessionBeforeDate(DateTime date) { throw new NotSupportedException(); }
        public override DbSession Session(int sessionNumber) { throw new NotSupportedException(); }
        public override DbSession Session(int extractNumber, int sessionNumber) { throw new NotSupportedException(); }
        public override DbSession CurrentSession { get { throw new NotSupportedException(); } }
        public override bool HasChangedThisSession { get { throw new NotSupportedException(); } }
        public override DbSession LatestSessionOnDb { get { throw new NotSupportedException(); } }
        public override bool SwitchToOldSession(int extractNumber, int sessionNumber, bool bSuppressCacheClear) { throw new NotSupportedException(); }
        public override bool SwitchToOldSession(DbSession oldSession) { throw new NotSupportedException(); }
        public override bool SwitchBackSession(bool bSuppressCacheClear) { throw new NotSupportedException(); }
        public override bool SwitchToLatestSession(bool bSuppressCacheClear) { throw new NotSupportedException(); }
        public override bool IsSwitched() { throw new NotSupportedException(); }
        public override PdmsMessage ElementsInsertedSince(DbSession PrevSess, out DbElement[] eles) { throw new NotSupportedException(); }
        public override PdmsMessage ElementsChangedSince(DbSession PrevSess, out DbElement[] eles) { throw new NotSupportedException(); }
        public override PdmsMessage ElementsDeletedSince(DbSession PrevSess, out DbElement[] eles) { throw new NotSupportedException(); }
        public override PdmsMessage ElementsInsertedBetween(DbSession Sess1, DbSession Sess2, out DbElement[] eles) { throw new NotSupportedException(); }
        public override PdmsMessage ElementsChangedBetween(DbSession Sess1, DbSession Sess2, out DbElement[] eles) { throw new NotSupportedException(); }
        public override PdmsMessage ElementsDeletedBetween(DbSession Sess1, DbSession Sess2, out DbElement[] eles) { throw new NotSupportedException(); }
    }

    /// <summary>
    /// The current project: one of those that PdmsApplication.ProjectList finds, opened for a user.
    /// Its databases are the MDB's; no passwords are kept.
    /// </summary>
    public class HostProject : Project
    {
        private string name;
        private string user;

        /// <summary>
        /// Opens a listed project for the user and raises DatabaseService.PostOpenProject.
        /// </summary>
        public override bool Open(string name, string username, string password)
        {
            string found = PdmsApplication.ProjectList().Values.Cast<string>().FirstOrDefault(p => string.Equals(p, name, StringComparison.OrdinalIgnoreCase));
            if (found == null)
            {
                return false;
            }
            this.name = found;
            user = username;
            DatabaseService.RaisePostOpenProject(this, EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// Opens the project for the user logged in to this computer.
        /// </summary>
        public override bool Open(string name)
        {
            return Open(name, Environment.UserName.ToUpperInvariant(), null);
        }

        public override void Close()
        {
            name = null;
            user = null;
        }

        public override string Name
        {
            get { return name ?? ""; }
        }

        /// <summary>
        /// "Null Element" while no project is open, as Project.IsLoggedIn expects.
        /// </summary>
        public override string UserName
        {
            get { return user ?? "Null Element"; }
        }

        public override bool IsOpen() { throw new NotSupportedException(); }
        public override bool Login(string username, string password) { throw new NotSupportedException(); }
        public override bool IsPasswordProtected() { throw new NotSupportedException(); }
        public override bool IsAuthenticatedUserProject() { throw new NotSupportedException(); }
        public override string[] GetUserData() { throw new NotSupportedException(); }
        public override string[] GetMdbData() { throw new NotSupportedException(); }
        public override bool IsGlobal { get { throw new NotSupportedException(); } }
        public override Db SystemDB { get { throw new NotSupportedException(); } }
        public override Db GlobalDB { get { throw new NotSupportedException(); } }
        public override DbProjectType Type { get { throw new NotSupportedException(); } }
    }

    /// <summary>
    /// The spatial map of the elements, through which InLimitsBoxFilter finds its elements.
    /// </summary>
    public class HostSpatial : Spatial
    {
        /// <summary>
        /// The design elements whose extent lies in the box (wholly, or in part when bFully is false).
        /// </summary>
        public override DbElement[] ElementsInBox(LimitsBox rbox, bool bFully)
        {
            return ElementsInBox(rbox, null, bFully);
        }

        /// <summary>
        /// The design elements of the given types (any type when null) whose extent lies in the box.
        /// </summary>
        public override DbElement[] ElementsInBox(LimitsBox rbox, DbElementType[] types, bool bFully)
        {
            double[] box = { rbox.Minimum.X, rbox.Minimum.Y, rbox.Minimum.Z, rbox.Maximum.X, rbox.Maximum.Y, rbox.Maximum.Z };
            var found = new List<DbElement>();
            foreach (DbElement member in MDB.CurrentMDB.GetFirstWorld(DbType.DESIGN).Members())
            {
                Collect(member, box, types, bFully, found);
            }
            return found.ToArray();
        }

        /// <summary>
        /// Adds the element and its descendants that lie in the box; gives the element's extent
        /// (min x, y, z, max x, y, z): a box's or cylinder's corners, its members' extents, else its origin.
        /// </summary>
        private static double[] Collect(DbElement element, double[] box, DbElementType[] types, bool fully, List<DbElement> found)
        {
            D3Transform world = D3Transform.Create(element.GetDoubleArray(DbAttributeInstance.WTRANS));
            double[] half = null;
            if (element.GetActualType() == DbElementTypeInstance.BOX)
            {
                half = new[] { element.GetDouble(DbAttributeInstance.XLEN) / 2, element.GetDouble(DbAttributeInstance.YLEN) / 2, element.GetDouble(DbAttributeInstance.ZLEN) / 2 };
            }
            else if (element.GetActualType() == DbElementTypeInstance.CYLINDER)
            {
                double r = element.GetDouble(DbAttributeInstance.DIAM) / 2;
                half = new[] { r, r, element.GetDouble(DbAttributeInstance.HEIG) / 2 };
            }
            double[] extent = null;
            for (int corner = 0; half != null && corner < 8; corner++)
            {
                extent = Grow(extent, Point(world, (corner & 1) == 0 ? -half[0] : half[0], (corner & 2) == 0 ? -half[1] : half[1], (corner & 4) == 0 ? -half[2] : half[2]));
            }
            // The implied tubes of a branch are not stored elements, so they are not in the map.
            foreach (DbElement member in element.Members().Where(m => m.GetActualType() != DbElementTypeInstance.TUBING))
            {
                double[] inner = Collect(member, box, types, fully, found);
                extent = Grow(Grow(extent, inner.Take(3).ToArray()), inner.Skip(3).ToArray());
            }
            extent = extent ?? Grow(null, Point(world, 0, 0, 0));
            bool inside = Enumerable.Range(0, 3).All(i => fully ? extent[i] >= box[i] && extent[3 + i] <= box[3 + i] : extent[3 + i] >= box[i] && extent[i] <= box[3 + i]);
            if (inside && (types == null || types.Contains(element.GetActualType())))
            {
                found.Insert(0, element);
            }
            return extent;
        }

        /// <summary>
        /// A point of the element's own axes in the world.
        /// </summary>
        private static double[] Point(D3Transform world, double x, double y, double z)
        {
            D3Point point = world.Multiply(D3Point.Create(x, y, z));
            return new[] { point.X, point.Y, point.Z };
        }

        private static double[] Grow(double[] extent, double[] point)
        {
            extent = extent ?? new[] { point[0], point[1], point[2], point[0], point[1], point[2] };
            for (int i = 0; i < 3; i++)
            {
                extent[i] = Math.Min(extent[i], point[i]);
                extent[3 + i] = Math.Max(extent[3 + i], point[i]);
            }
            return extent;
        }

        public override DbElement[] ElementsInElementExact(DbElement ele, bool bFully) { throw new NotSupportedException(); }
        public override DbElement[] ElementsInElementExact(DbElement ele, DbElementType[] types, bool bFully) { throw new NotSupportedException(); }
        public override DbElement[] ElementsInElementBox(DbElement ele, bool bFully) { throw new NotSupportedException(); }
        public override DbElement[] ElementsInElementBox(DbElement ele, DbElementType[] types, bool bFully) { throw new NotSupportedException(); }
        public override bool ElementInElementExact(DbElement ele1, DbElement ele2, bool bFully) { throw new NotSupportedException(); }
        public override bool ElementInBox(DbElement ele, LimitsBox rbox) { throw new NotSupportedException(); }
        public override bool ElementInElementBox(DbElement ele1, DbElement ele2) { throw new NotSupportedException(); }
        public override bool LimitsBox(DbElement ele, out LimitsBox rbox) { throw new NotSupportedException(); }
    }
}
