/*
 * Exercises the host's element database API: building a model and reading attributes back,
 * formatting lists of element types and attributes as text, commenting threads, opening projects
 * and the current-element event. Each test starts the host first, and each test that builds a
 * model uses its own site name. Global state that a test changes, such as event handlers, the open
 * project and environment variables, is restored in finally blocks.
 */
using System;
using System.IO;
using System.Linq;
using CadHost;
using Melnovo.Core.Database;
using Melnovo.Core.Geometry;
using Melnovo.Core.Utilities.Messaging;
using Xunit;

namespace Tests
{
    public class DatabaseTests
    {
        public DatabaseTests()
        {
            CadHost.Host.Start();
        }

        /// <summary>
        /// Adds a named site as the world's last member and returns a new zone inside it.
        /// </summary>
        private static DbElement NewZone(string siteName)
        {
            DbElement site = DbElement.GetElement("/*").CreateLast(DbElementTypeInstance.SITE);
            site.SetAttribute(DbAttributeInstance.NAME, siteName);
            return site.CreateLast(DbElementTypeInstance.ZONE);
        }

        // Element database through the host.
        [Fact]
        public void ModelBuiltThroughTheApiIsReadBackAndNavigated()
        {
            DbElement zone = NewZone("/DBSITE");
            DbElement equi = zone.CreateLast(DbElementTypeInstance.EQUIPMENT);
            DbElement box = equi.CreateLast(DbElementTypeInstance.BOX);
            box.SetAttribute(DbAttributeInstance.XLEN, 100.5);
            box.SetAttribute(DbAttributeInstance.YLEN, 200);
            box.SetAttribute(DbAttributeInstance.LOCK, true);
            // Number arrays and element arrays come back in the order given; DESP as text is
            // joined by single spaces.
            box.SetAttribute(DbAttributeInstance.DESP, new[] { 1.0, 2.0 });
            box.SetAttribute(DbAttributeInstance.DIAREF, new[] { equi, zone });
            equi.SetAttribute(DbAttributeInstance.DESC, "Pump");
            box.SetAttribute(DbAttributeInstance.POS, Position.Create(1, 2, 3));
            box.SetAttribute(DbAttributeInstance.ORI, Orientation.Create("Y is E and Z is U"));

            Assert.Equal(100.5, box.GetDouble(DbAttributeInstance.XLEN));
            Assert.Equal(200.0, box.GetDouble(DbAttributeInstance.YLEN));
            Assert.True(box.GetBool(DbAttributeInstance.LOCK));
            Assert.Equal(new[] { 1.0, 2.0 }, box.GetDoubleArray(DbAttributeInstance.DESP));
            Assert.Equal("1 2", box.GetAsString(DbAttributeInstance.DESP));
            Assert.Equal("Pump", equi.GetString(DbAttributeInstance.DESC));
            // Positions print as east, north and up parts; equipment whose POS was never set reads
            // as the origin.
            Assert.Equal("E 1 N 2 U 3", box.GetPosition(DbAttributeInstance.POS).ToString());
            Assert.Equal("Y is E and Z is U", box.GetAsString(DbAttributeInstance.ORI));
            Assert.Equal("E 0 N 0 U 0", equi.GetAsString(DbAttributeInstance.POS));
            Assert.Equal(new[] { equi, zone }, box.GetElementArray(DbAttributeInstance.DIAREF));
            // An unnamed element is described by its type and a 1-based number within its owner,
            // up to the first named owner.
            Assert.Equal("BOX 1 of EQUIPMENT 1 of ZONE 1 of /DBSITE", box.ToString());
            Assert.Equal(box, DbElement.GetElement(box.RefNo()));
            Assert.Equal(DbElementTypeInstance.BOX, box.ElementType);
            Assert.Equal(DbType.DESIGN, box.DbType);
            Assert.True(equi == box.Owner && box == equi.FirstMember() && box == equi.LastMember());
            DbElement ele;
            PdmsMessage error;
            Assert.True(DbElement.Parse("/DBSITE", out ele, out error));
            Assert.Equal(zone, ele.FirstMember(DbElementTypeInstance.ZONE));
            // '=' followed by the first two reference numbers, joined by '/', names the same
            // element.
            Assert.Equal(ele, DbElement.GetElement("=" + ele.RefNo()[0] + "/" + ele.RefNo()[1]));

            // Deleting the site removes its descendants: the box turns invalid, the name gives a
            // null element and the world no longer lists the site.
            ele.Delete();
            Assert.False(box.IsValid);
            Assert.True(DbElement.GetElement("/DBSITE").IsNull);
            Assert.DoesNotContain(ele, DbElement.GetElement("/*").Members());
        }

        // Definitions, their lists, field texts and formats.
        [Fact]
        public void TypesFilteredByAFieldAreFormattedAsText()
        {
            var types = new DbElementTypeList();
            // Takes every type whose DBTP is the communications database; removing WORLD leaves
            // the two comment types, which are then sorted by name.
            types.AddAll(DbNounField.DBTP, (int)DbType.Communications);
            types.Remove(DbElementTypeInstance.WORLD);
            types.SortList(DbNounField.NAME);
            var format = new DbElementTypeFormat();
            format.AddItem(DbNounField.NAME, 8);
            format.AddItem(DbNounSpecialField.MEMBERTYPES);
            // The expected text puts the owner types at column 20 on both rows, after the 8-wide
            // name and the member types (none for CMTPOS).
            format.AddItem(20);
            format.AddItem(DbNounSpecialField.OWNERTYPES);
            var list = new DbElementTypeListFormat(format) { TextAtStart = "Types:\n", TextAtEnd = "end" };

            Assert.Equal("Types:\nCMTPOS              CMTTHR\nCMTTHR  CMTPOS      WORLD\nend", list.Format(types));
        }

        [Fact]
        public void SpecialFieldsOfTypesAndAttributes()
        {
            Assert.Equal("EQUIPMENT", DbElementTypeInstance.EQUIPMENT.GetAsString(DbNounSpecialField.INTERNALNAME));
            Assert.Equal("XLEN", DbAttributeInstance.XLEN.GetAsString(DbAttributeSpecialField.INTERNALNAME));
            // Ascendants run from the nearest possible owners up to WORLD; a box may sit under
            // equipment or under a structure.
            Assert.Equal("EQUIPMENT, STRUCTURE, ZONE, SITE, WORLD", DbElementTypeInstance.BOX.GetAsString(DbNounSpecialField.ASCENDANTTYPES));
            Assert.Equal("CMTTHR, WORLD", DbElementTypeInstance.CMTPOS.GetAsString(DbNounSpecialField.ASCENDANTTYPES, ", ", (int)DbType.Communications, ": "));
            Assert.Equal("Equipment", DbElementTypeInstance.EQUIPMENT.GetAsString(DbNounSpecialField.CAPITALISEDNAME));
            Assert.Equal("EQUI", DbElementTypeInstance.EQUIPMENT.GetAsString(DbNounSpecialField.SHORTNAME));
            Assert.Equal("TRUE", DbElementTypeInstance.TUBING.GetAsString(DbNounSpecialField.ISPSEUDO));
            // Each system attribute is joined to its description by the given ': '.
            Assert.Contains("XLEN: X length", DbElementTypeInstance.BOX.GetAsStringArray(DbNounSpecialField.SYSATTSANDDESC, 0, ": "));
        }

        [Fact]
        public void AttributeListsKeepKindsAndPseudoAttributes()
        {
            var atts = new DbAttributeList();
            // Selects attributes by TYPE; the true flag sorts descending, so PLOR comes before
            // ORI.
            atts.AddAll(DbAttributeField.TYPE, 9);
            atts.SortList(DbAttributeField.NAME, true);
            var format = new DbAttributeFormat();
            format.AddItem(DbAttributeField.NAME, 6);
            // Widths pad the name to 6 and the type size to 5; the last item is unpadded, and
            // every row ends in a newline.
            format.AddItem(DbAttributeSpecialField.TYPESIZE, 5);
            format.AddItem(DbAttributeField.DEFI);
            Assert.Equal("PLOR  ori  PSEUDO\nORI   ori  DDL\n", new DbAttributeListFormat(format).Format(atts));

            // Removing the pseudo attributes leaves ORI, and NAME is then appended, giving the
            // sizes ori and string(120).
            atts.RemoveAll(DbAttributeField.DEFI, (int)DbAttributeDefinition.PSEUDO);
            atts.Add(DbAttributeInstance.NAME);
            Assert.Equal(new[] { "ori", "string(120)" }, atts.Cast<DbAttribute>().Select(a => a.GetAsString(DbAttributeSpecialField.TYPESIZE)));
        }

        [Fact]
        public void FieldFormatSortsMapsAndWrapsValues()
        {
            // Values are sorted, mapped, joined with '/' and bracketed only when non-empty, so
            // WORLD, which has no owners, formats as an empty string.
            var field = new DbFieldFormat { SortValues = true, ArraySeparator = "/", NonEmptyPrefix = "[", NonEmptySuffix = "]" };
            field.AddMapping("STRUCTURE", "STRU");
            Assert.Equal("[EQUIPMENT/STRU]", field.Format(DbElementTypeInstance.BOX, DbNounSpecialField.OWNERTYPES));
            Assert.Equal("", field.Format(DbElementTypeInstance.WORLD, DbNounSpecialField.OWNERTYPES));

            var types = new DbElementTypeList();
            types.Add(DbElementTypeInstance.BOX);
            types.Add(DbElementTypeInstance.CYLINDER);
            types.Add(DbElementTypeInstance.PYRAMID);
            var format = new DbElementTypeFormat();
            format.AddItem(DbNounSpecialField.SHORTNAME);
            // All three types share the VISI value TRUE, so a single 'TRUE: ' heading starts the
            // text; every item is followed by the separator, and BreakText follows every second
            // item.
            var list = new DbElementTypeListFormat(format, " ") { SplitField = DbNounField.VISI, IncludeSplitFieldName = true, TextAfterSplitFieldName = ": ", BreakCount = 2, BreakText = "| " };
            Assert.Equal("TRUE: BOX CYLI | PYRA ", list.Format(types));
        }

        // Qualifiers, commenting threads, database events and services.
        [Fact]
        public void ThreadsAttachedToAnElementAreFoundThroughBackReferences()
        {
            DbElement box = NewZone("/CMTSITE").CreateLast(DbElementTypeInstance.EQUIPMENT).CreateLast(DbElementTypeInstance.BOX);
            var commenting = new HostCommenting();
            DbElement thread = commenting.CreateNewThread();
            DbElement post = commenting.CreateNewPost(thread);
            // The first thread is attached to the box; the second thread only has a post whose
            // CELREF points at the box's owner.
            commenting.AttachThread(box, thread);
            DbElement other = commenting.CreateNewThread();
            commenting.CreateNewPost(other).SetAttribute(DbAttributeInstance.CELREF, box.Owner);

            // The box alone finds only its own thread; adding its owner finds the second thread as
            // well, in the order of the elements given.
            Assert.Equal(new[] { thread }, commenting.GetAllThreads(box));
            Assert.Equal(new[] { thread, other }, commenting.GetAllThreads(new[] { box, box.Owner }));
            Assert.Equal(post, commenting.GetAllPosts(thread)[0]);
            // The thread holds two posts although only one was created directly, and that one
            // comes first.
            Assert.Equal(2, commenting.GetAllPosts(thread).Length);
        }

        [Fact]
        public void OpenProjectOpensListedProjectsAndTellsTheHandlers()
        {
            string folder = Path.GetTempPath();
            // The lower-case code dbt is expected to find the DBT000 variable; an unknown code
            // gives null, and only the successful open raises PostOpenProject.
            Environment.SetEnvironmentVariable("DBT000", folder);
            int opened = 0;
            EventHandler handler = (s, e) => opened++;
            DatabaseService.PostOpenProject += handler;
            try
            {
                Assert.Null(DatabaseService.OpenProject("NOSUCHPROJECT", "SYSTEM", ""));
                Assert.Same(Project.CurrentProject, DatabaseService.OpenProject("dbt", "SYSTEM", ""));
                Assert.Equal(1, opened);
            }
            finally
            {
                // Unhooking the handler, closing the project and clearing the variable keep this
                // global state out of later tests.
                DatabaseService.PostOpenProject -= handler;
                Project.CurrentProject.Close();
                Environment.SetEnvironmentVariable("DBT000", null);
            }
        }

        [Fact]
        public void CurrentElementRaisesItsEventOnAChange()
        {
            DbElement zone = NewZone("/CURSITE");
            int raised = 0;
            // Adds 1 for the zone and 10 for any other element, so a wrong or an extra event shows
            // in the total.
            CurrentElementChangedEventHandler handler = (s, e) => raised += e.Element == zone ? 1 : 10;
            CurrentElement.CurrentElementChanged += handler;
            try
            {
                CurrentElement.Element = zone;
                // Setting the same element again through a new lookup raises no event, so raised
                // stays at 1.
                CurrentElement.Element = DbElement.GetElement(zone.RefNo());
            }
            finally
            {
                CurrentElement.CurrentElementChanged -= handler;
            }
            Assert.Equal(1, raised);
            Assert.Equal(zone, CurrentElement.Element);
        }
    }
}
