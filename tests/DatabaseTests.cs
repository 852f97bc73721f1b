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

        private static DbElement NewZone(string siteName)
        {
            DbElement site = DbElement.GetElement("/*").CreateLast(DbElementTypeInstance.SITE);
            site.SetAttribute(DbAttributeInstance.NAME, siteName);
            return site.CreateLast(DbElementTypeInstance.ZONE);
        }

        private static PdmsException Error(int number, Action action)
        {
            var e = Assert.ThrowsAny<PdmsException>(action);
            Assert.Equal(2, e.Error.ModuleNumber);
            Assert.Equal(number, e.Error.MessageNumber);
            return e;
        }

        // Job 13: element database through the host.
        [Fact]
        public void ModelBuiltThroughTheApiIsReadBackAndNavigated()
        {
            DbElement zone = NewZone("/J13SITE");
            DbElement equi = zone.CreateLast(DbElementTypeInstance.EQUIPMENT);
            DbElement box = equi.CreateLast(DbElementTypeInstance.BOX);
            box.SetAttribute(DbAttributeInstance.XLEN, 100.5);
            box.SetAttribute(DbAttributeInstance.YLEN, 200);
            box.SetAttribute(DbAttributeInstance.LOCK, true);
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
            Assert.Equal("E 1 N 2 U 3", box.GetPosition(DbAttributeInstance.POS).ToString());
            Assert.Equal("Y is E and Z is U", box.GetAsString(DbAttributeInstance.ORI));
            Assert.Equal("E 0 N 0 U 0", equi.GetAsString(DbAttributeInstance.POS));
            Assert.Equal(new[] { equi, zone }, box.GetElementArray(DbAttributeInstance.DIAREF));
            Assert.Equal("BOX 1 of EQUIPMENT 1 of ZONE 1 of /J13SITE", box.ToString());
            Assert.Equal(box, DbElement.GetElement(box.RefNo()));
            Assert.Equal(DbElementTypeInstance.BOX, box.ElementType);
            Assert.Equal(DbType.DESIGN, box.DbType);
            Assert.True(equi == box.Owner && box == equi.FirstMember() && box == equi.LastMember());
            DbElement ele;
            PdmsMessage error;
            Assert.True(DbElement.Parse("/J13SITE", out ele, out error));
            Assert.Equal(zone, ele.FirstMember(DbElementTypeInstance.ZONE));
            Assert.Equal(ele, DbElement.GetElement("=" + ele.RefNo()[0] + "/" + ele.RefNo()[1]));

            ele.Delete();
            Assert.False(box.IsValid);
            Assert.True(DbElement.GetElement("/J13SITE").IsNull);
            Assert.DoesNotContain(ele, DbElement.GetElement("/*").Members());
        }

        [Fact]
        public void AttributesFollowTheirTypeAndKind()
        {
            DbElement box = NewZone("/ATTSITE").CreateLast(DbElementTypeInstance.EQUIPMENT).CreateLast(DbElementTypeInstance.BOX);

            Error(201, () => box.GetDouble(DbAttributeInstance.DIAM));
            Error(201, () => box.SetAttribute(DbAttributeInstance.DIAM, 5.0));
            Error(201, () => box.GetString(DbAttributeInstance.AREA));
            Error(202, () => box.SetAttribute(DbAttributeInstance.XLEN, "long"));
            Error(202, () => box.GetString(DbAttributeInstance.XLEN));
            Error(202, () => box.SetAttribute(DbAttributeInstance.POS, Direction.Create("N")));
            Error(208, () => box.SetAttribute(DbAttributeInstance.FLNM, "/X"));

            Assert.True(box.AtDefault(DbAttributeInstance.ZLEN));
            Assert.Equal(0.0, box.GetDouble(DbAttributeInstance.ZLEN));
            box.SetAttribute(DbAttributeInstance.ZLEN, 0.0);
            Assert.False(box.AtDefault(DbAttributeInstance.ZLEN));
            box.SetAttributeDefault(DbAttributeInstance.ZLEN);
            Assert.True(box.AtDefault(DbAttributeInstance.ZLEN));

            double[] desp = { 1.0 };
            box.SetAttribute(DbAttributeInstance.DESP, desp);
            desp[0] = 9.0;
            box.GetDoubleArray(DbAttributeInstance.DESP)[0] = 8.0;
            Assert.Equal(new[] { 1.0 }, box.GetDoubleArray(DbAttributeInstance.DESP));
        }

        [Fact]
        public void UnknownNamesAndTheNullElement()
        {
            DbElement ele;
            PdmsMessage error;
            Assert.True(DbElement.GetElement("/NOSUCHNAME").IsNull);
            Assert.False(DbElement.Parse("/NOSUCHNAME", out ele, out error));
            Assert.Equal(206, error.MessageNumber);
            Assert.NotNull(DbElementType.GetElementType("NOSUCHTYPE"));
            Assert.False(DbElementType.GetElementType("NOSUCHTYPE").IsValid);
            Assert.Equal(DbElementTypeInstance.EQUIPMENT, DbElementType.GetElementType("equi"));
            Assert.Null(DbAttribute.GetDbAttribute("NOSUCH"));

            DbElement nul = DbElement.GetElement();
            Assert.True(nul.IsNull && !nul.IsValid);
            Assert.Equal(nul, DbElement.GetElement(new[] { 0, 0 }));
            Assert.Equal(nul, DbElement.GetElement("/*").Owner);
            Assert.True(nul.Owner.IsNull && nul.Next().IsNull && nul.FirstMember().IsNull);
            Error(204, () => nul.GetString(DbAttributeInstance.NAME));
            Error(207, () => DbElement.GetElement("/*").Delete());
        }

        [Fact]
        public void CreationFollowsTheHierarchyAndDatabaseTypes()
        {
            DbElement world = DbElement.GetElement("/*");
            DbElement zone = NewZone("/CRESITE");
            DbElement branch = zone.CreateLast(DbElementTypeInstance.PIPE).CreateLast(DbElementTypeInstance.BRANCH);

            Assert.False(world.IsCreatable(DbElementTypeInstance.ZONE));
            Error(203, () => world.CreateLast(DbElementTypeInstance.ZONE));
            Assert.False(branch.IsCreatable(DbElementTypeInstance.TUBING));
            Assert.False(world.IsCreatable(DbElementTypeInstance.CMTTHR));
            Assert.True(MDB.CurrentMDB.GetFirstWorld(DbType.Communications).IsCreatable(DbElementTypeInstance.CMTTHR));

            DbElement flange = branch.CreateLast(DbElementTypeInstance.FLANGE);
            DbElement first = flange.CreateBefore(DbElementTypeInstance.ATTACHMENT);
            DbElement last = flange.CreateAfter(DbElementTypeInstance.ATTACHMENT);
            Assert.Equal(new[] { first, flange, last }, branch.Members());
            Assert.Equal(new[] { first, last }, branch.Members(DbElementTypeInstance.ATTACHMENT));
            Assert.Equal(last, first.Next(DbElementTypeInstance.ATTACHMENT));
            Assert.Equal(first, flange.Previous);
            Assert.True(last.Next().IsNull && first.Previous.IsNull);
            Assert.Equal("ATTACHMENT 2 of BRANCH 1 of PIPE 1 of ZONE 1 of /CRESITE", last.ToString());
        }

        [Fact]
        public void NamesAreUniqueAndFreedAgain()
        {
            DbElement zone = NewZone("/NAMSITE");
            zone.SetAttribute(DbAttributeInstance.NAME, "/NAMZONE");
            DbElement other = zone.Owner.CreateLast(DbElementTypeInstance.ZONE);

            Error(205, () => other.SetAttribute(DbAttributeInstance.NAME, "/NAMZONE"));
            Error(205, () => other.SetAttribute(DbAttributeInstance.NAME, "NAMZONE"));
            zone.SetAttributeDefault(DbAttributeInstance.NAME);
            Assert.True(DbElement.GetElement("/NAMZONE").IsNull);
            other.SetAttribute(DbAttributeInstance.NAME, "/NAMZONE");
            Assert.Equal(other, DbElement.GetElement("/NAMZONE"));
            other.Delete();
            zone.SetAttribute(DbAttributeInstance.NAME, "/NAMZONE");
            Assert.Equal(zone, DbElement.GetElement("/NAMZONE"));
        }

        [Fact]
        public void PseudoAttributeDelegatesGiveTheValues()
        {
            DbElement sctn = NewZone("/PSESITE").CreateLast(DbElementTypeInstance.STRUCTURE).CreateLast(DbElementTypeInstance.FRMWORK).CreateLast(DbElementTypeInstance.SCTN);
            sctn.SetAttribute(DbAttributeInstance.DESC, "stored");

            DbPseudoAttribute.AddGetDoubleAttribute(DbAttributeInstance.TCTL, DbElementTypeInstance.SCTN, (e, a, q) => 1.5 + q.intQualifier());
            DbPseudoAttribute.AddGetStringAttribute(DbAttributeInstance.DESC, (e, a, q) => "worked out for " + e);
            try
            {
                var qualifier = new DbQualifier();
                qualifier.Add(7.9);
                Assert.Equal(1.5, sctn.GetDouble(DbAttributeInstance.TCTL));
                Assert.Equal(8.5, sctn.GetDouble(DbAttributeInstance.TCTL, qualifier));
                Assert.Equal("worked out for " + sctn, sctn.GetString(DbAttributeInstance.DESC));
            }
            finally
            {
                DbPseudoAttribute.RemoveGetDelegate(DbAttributeInstance.TCTL, DbElementTypeInstance.SCTN);
                DbPseudoAttribute.RemoveGetDelegate(DbAttributeInstance.DESC);
            }
            Assert.Equal("stored", sctn.GetString(DbAttributeInstance.DESC));
        }

        // Job 14: definitions, their lists, field texts and formats.
        [Fact]
        public void TypesFilteredByAFieldAreFormattedAsText()
        {
            var types = new DbElementTypeList();
            types.AddAll(DbNounField.DBTP, (int)DbType.Communications);
            types.Remove(DbElementTypeInstance.WORLD);
            types.SortList(DbNounField.NAME);
            var format = new DbElementTypeFormat();
            format.AddItem(DbNounField.NAME, 8);
            format.AddItem(DbNounSpecialField.MEMBERTYPES);
            format.AddItem(20);
            format.AddItem(DbNounSpecialField.OWNERTYPES);
            var list = new DbElementTypeListFormat(format) { TextAtStart = "Types:\n", TextAtEnd = "end" };

            Assert.Equal("Types:\nCMTPOS              CMTTHR\nCMTTHR  CMTPOS      WORLD\nend", list.Format(types));
        }

        [Fact]
        public void HashValuesNameTypesAndAttributes()
        {
            Assert.Equal((int)DbAttributeField.NAME, DbAttributeInstance.NAME.GetHashCode());
            Assert.Equal("SECOND", DbAttribute.HashValueToString((int)DbNounField.SECOND));
            Assert.Equal("EQUIPMENT", DbElementTypeInstance.EQUIPMENT.GetAsString(DbNounSpecialField.INTERNALNAME));
            Assert.Equal("XLEN", DbAttributeInstance.XLEN.GetAsString(DbAttributeSpecialField.INTERNALNAME));
            Assert.Equal(DbElementTypeInstance.EQUIPMENT, DbElementType.GetElementType(DbElementTypeInstance.EQUIPMENT.GetHashCode()));
            Assert.Equal(DbAttributeInstance.XLEN, DbAttribute.GetDbAttribute(DbAttributeInstance.XLEN.HashValue));
        }

        [Fact]
        public void HierarchyFieldsOfTypes()
        {
            Assert.Equal("EQUIPMENT, STRUCTURE, ZONE, SITE, WORLD", DbElementTypeInstance.BOX.GetAsString(DbNounSpecialField.ASCENDANTTYPES));
            Assert.Equal("CMTTHR, WORLD", DbElementTypeInstance.CMTPOS.GetAsString(DbNounSpecialField.ASCENDANTTYPES, ", ", (int)DbType.Communications, ": "));
            Assert.Contains(DbElementTypeInstance.FLANGE, DbElementTypeInstance.PIPE.DescendantTypes());
            Assert.True(DbElementTypeInstance.EQUIPMENT.IsPrimaryList && DbElementTypeInstance.EQUIPMENT.IsPrimary);
            Assert.False(DbElementTypeInstance.BOX.IsPrimaryList || DbElementTypeInstance.BOX.IsPrimary);
            Assert.Equal("Equipment", DbElementTypeInstance.EQUIPMENT.GetAsString(DbNounSpecialField.CAPITALISEDNAME));
            Assert.Equal("EQUI", DbElementTypeInstance.EQUIPMENT.GetAsString(DbNounSpecialField.SHORTNAME));
            Assert.Equal("TRUE", DbElementTypeInstance.TUBING.GetAsString(DbNounSpecialField.ISPSEUDO));
            Assert.Contains("XLEN: X length", DbElementTypeInstance.BOX.GetAsStringArray(DbNounSpecialField.SYSATTSANDDESC, 0, ": "));
        }

        [Fact]
        public void AttributeListsKeepKindsAndPseudoAttributes()
        {
            var atts = new DbAttributeList();
            atts.AddAll(DbAttributeField.TYPE, 9);
            atts.SortList(DbAttributeField.NAME, true);
            var format = new DbAttributeFormat();
            format.AddItem(DbAttributeField.NAME, 6);
            format.AddItem(DbAttributeSpecialField.TYPESIZE, 5);
            format.AddItem(DbAttributeField.DEFI);
            Assert.Equal("PLOR  ori  PSEUDO\nORI   ori  DDL\n", new DbAttributeListFormat(format).Format(atts));

            atts.RemoveAll(DbAttributeField.DEFI, (int)DbAttributeDefinition.PSEUDO);
            atts.Add(DbAttributeInstance.NAME);
            Assert.Equal(new[] { "ori", "string(120)" }, atts.Cast<DbAttribute>().Select(a => a.GetAsString(DbAttributeSpecialField.TYPESIZE)));
        }

        [Fact]
        public void FieldFormatSortsMapsAndWrapsValues()
        {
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
            var list = new DbElementTypeListFormat(format, " ") { SplitField = DbNounField.VISI, IncludeSplitFieldName = true, TextAfterSplitFieldName = ": ", BreakCount = 2, BreakText = "| " };
            Assert.Equal("TRUE: BOX CYLI | PYRA ", list.Format(types));
        }

        // Job 15: qualifiers, commenting threads, database events and services.
        [Fact]
        public void ThreadsAttachedToAnElementAreFoundThroughBackReferences()
        {
            DbElement box = NewZone("/CMTSITE").CreateLast(DbElementTypeInstance.EQUIPMENT).CreateLast(DbElementTypeInstance.BOX);
            var commenting = new HostCommenting();
            DbElement thread = commenting.CreateNewThread();
            DbElement post = commenting.CreateNewPost(thread);
            Assert.True(commenting.AttachThread(box, thread));
            DbElement other = commenting.CreateNewThread();
            commenting.CreateNewPost(other).SetAttribute(DbAttributeInstance.CELREF, box.Owner);

            Assert.Equal(new[] { thread }, commenting.GetAllThreads(box));
            Assert.Equal(new[] { thread, other }, commenting.GetAllThreads(new[] { box, box.Owner }));
            Assert.Equal(post, commenting.GetAllPosts(thread)[0]);
            Assert.Equal(2, commenting.GetAllPosts(thread).Length);

            Assert.True(commenting.DetachThread(box, thread));
            Assert.Empty(commenting.GetAllThreads(box));
            Assert.False(commenting.AttachThread(box, box));
            Assert.Equal(204, commenting.LastError.MessageNumber);
        }

        private static bool refuseSave;
        private static DbRawChanges saved;

        [Fact]
        public void SaveWorkTellsTheHandlersAndCanBeRefused()
        {
            DbEvents.AddDBFileChangesAllowed((changes, op) => !refuseSave);
            DbEvents.AddDBFileChangedEventHandler((changes, op) => saved = changes);
            DbElement zone = NewZone("/SAVSITE");
            MDB.CurrentMDB.SaveWork("before");
            zone.Owner.SetAttribute(DbAttributeInstance.DESC, "changed");
            DbElement equi = zone.CreateLast(DbElementTypeInstance.EQUIPMENT);
            DbElement box = equi.CreateLast(DbElementTypeInstance.BOX);
            box.SetAttribute(DbAttributeInstance.XLEN, 1.0);
            saved = null;

            refuseSave = true;
            Assert.False(MDB.CurrentMDB.SaveWork("refused"));
            refuseSave = false;
            Assert.Null(saved);
            Assert.True(MDB.CurrentMDB.SaveWork("saved"));

            Assert.True(saved.isModified(zone.Owner) && !saved.isModified(zone) && !saved.isModified(box));
            Assert.True(saved.isTopLevelCreate(equi) && !saved.isTopLevelCreate(box));
            Assert.Equal(equi, saved.NextCreation());
            Assert.Equal(box, saved.NextCreation());
            Assert.Null(saved.NextCreation());
            saved.Reset();
            Assert.Equal(equi, saved.NextCreation());

            equi.Delete();
            Assert.True(MDB.CurrentMDB.SaveWork("deleted"));
            Assert.True(saved.isTopLevelDelete(equi) && saved.isDeleted(box) && !saved.isTopLevelDelete(box));
            Assert.Null(saved.NextModification());
        }

        [Fact]
        public void OpenProjectOpensListedProjectsAndTellsTheHandlers()
        {
            string folder = Path.GetTempPath();
            Environment.SetEnvironmentVariable("DBT000", folder);
            int opened = 0;
            EventHandler handler = (s, e) => opened++;
            DatabaseService.PostOpenProject += handler;
            try
            {
                Assert.Null(DatabaseService.OpenProject("NOSUCHPROJECT", "SYSTEM", ""));
                Assert.False(Project.CurrentProject.IsLoggedIn());
                Assert.Same(Project.CurrentProject, DatabaseService.OpenProject("dbt", "SYSTEM", ""));
                Assert.Equal("DBT", Project.CurrentProject.Name);
                Assert.True(Project.CurrentProject.IsLoggedIn());
                Assert.Equal(1, opened);
                Assert.Equal(DbType.Communications, Project.CurrentProject.CommunicationsDB.Type);
                Assert.Throws<ProjectError>(() => Project.CurrentProject.MiscellaneousDB);
            }
            finally
            {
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
            CurrentElementChangedEventHandler handler = (s, e) => raised += e.Element == zone ? 1 : 10;
            CurrentElement.CurrentElementChanged += handler;
            try
            {
                CurrentElement.Element = zone;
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
