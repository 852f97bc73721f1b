/*
 * Builds a small model under a fresh SITE in the constructor and checks, with xUnit, how filters,
 * DBElementCollection walks and ElementTreeNavigator pick elements from it. xUnit makes a new
 * instance for each test, so every test gets its own site, zones, equipment and primitives. It
 * also gets a distinct name prefix. Most assertions walk from the test's own site, so elements
 * from other tests' models never appear in the expected arrays. Several tests add elements or
 * attributes first and then assert on the changed model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnovo.Core.Database;
using Melnovo.Core.Database.Filters;
using Melnovo.Core.Geometry;
using Melnovo.Core.Utilities.Interrupt;
using Xunit;

namespace Tests
{
    public class FilterTests
    {
        /// <summary>
        /// Shared by all instances and pre-incremented in the constructor, so the first instance
        /// uses prefix F1, the next F2, and so on. This keeps element names unique in the one
        /// database.
        /// </summary>
        private static int models;

        // SITE / ZONE A (EQUI E1: BOX 10, CYLI; EQUI E2: BOX 2) and ZONE B (EQUI E3: BOX 7, CYLI).
        private readonly string id;
        private readonly DbElement site, zoneA, zoneB, e1, e2, e3, box10, cylA, box2, box7, cylB;

        public FilterTests()
        {
            CadHost.Host.Start();
            id = "F" + ++models;
            // Appended last under the world, so earlier tests' sites stay in place and only names
            // need to differ.
            site = DbElement.GetElement("/*").CreateLast(DbElementTypeInstance.SITE);
            site.SetAttribute(DbAttributeInstance.NAME, "/" + id);
            zoneA = Add(site, DbElementTypeInstance.ZONE, "ZA");
            zoneB = Add(site, DbElementTypeInstance.ZONE, "ZB");
            e1 = Add(zoneA, DbElementTypeInstance.EQUIPMENT, "E1");
            e2 = Add(zoneA, DbElementTypeInstance.EQUIPMENT, "E2");
            e3 = Add(zoneB, DbElementTypeInstance.EQUIPMENT, "E3");
            box10 = Box(e1, 10);
            cylA = Add(e1, DbElementTypeInstance.CYLINDER, null);
            box2 = Box(e2, 2);
            box7 = Box(e3, 7);
            cylB = Add(e3, DbElementTypeInstance.CYLINDER, null);
            // box10 is the only locked element, which the LOCK and expression tests rely on.
            box10.SetAttribute(DbAttributeInstance.LOCK, true);
        }

        private DbElement Add(DbElement owner, DbElementType type, string name)
        {
            DbElement ele = owner.CreateLast(type);
            // Boxes and cylinders stay unnamed. Named elements get names such as /F1E1, which the
            // HREF test builds again from id to refer to e1.
            if (name != null)
            {
                ele.SetAttribute(DbAttributeInstance.NAME, "/" + id + name);
            }
            return ele;
        }

        private DbElement Box(DbElement owner, double xlen)
        {
            DbElement box = Add(owner, DbElementTypeInstance.BOX, null);
            box.SetAttribute(DbAttributeInstance.XLEN, xlen);
            return box;
        }

        private static DbElement[] Walk(DBElementCollection collection)
        {
            // Enumeration happens here, so an interrupt raised by the collection surfaces from
            // this call.
            return collection.Cast<DbElement>().ToArray();
        }

        private DbElement[] Walk(BaseFilter filter)
        {
            // Expected arrays follow the walk's depth-first order: site, zoneA, e1, box10, cylA,
            // e2, box2, zoneB, e3, box7, cylB, less the rejected ones.
            return Walk(new DBElementCollection(site, filter));
        }

        private static BaseFilter Below(DbElement owner)
        {
            // Wraps a one-element list filter, which is why the description below reads "Below
            // List of 1 elements".
            return new BelowFilter(new DbElementListFilter(new[] { owner }));
        }

        // Test and combine elements.
        [Fact]
        public void TypeAndBelowFiltersCombineWithAndOr()
        {
            var boxesInA = new AndFilter(new TypeFilter(DbElementTypeInstance.BOX), Below(zoneA));
            var cylindersOrInB = new OrFilter();
            cylindersOrInB.Add(new TypeFilter(DbElementTypeInstance.CYLINDER));
            cylindersOrInB.Add(Below(zoneB));

            Assert.Equal(new[] { box10 }, boxesInA.Members(e1));
            Assert.Equal(box2, boxesInA.FirstMember(e2));
            // box2 also passes, yet Next after box10 is expected to be null, so Next does not move
            // on into e2's members.
            Assert.True(boxesInA.Next(box10).IsNull);
            Assert.Equal(new[] { box10, box2 }, Walk(boxesInA));
            // zoneB itself is not below zoneB, so it is missing. cylB passes both parts but
            // appears only once.
            Assert.Equal(new[] { cylA, e3, box7, cylB }, Walk(cylindersOrInB));
            // Walks up past e1 to the nearest owner the type filter accepts.
            Assert.Equal(zoneA, new TypeFilter(DbElementTypeInstance.ZONE).Parent(box10));
        }

        // Filters by the fields of an element's type.
        [Fact]
        public void FieldFiltersTellTypesApart()
        {
            DbElement linkSet = e1.CreateLast(DbElementTypeInstance.LNKSET);
            DbElement spools = zoneA.CreateLast(DbElementTypeInstance.PSLIST);
            DbElement subframe = zoneA.CreateLast(DbElementTypeInstance.STRUCTURE).CreateLast(DbElementTypeInstance.FRMWORK).CreateLast(DbElementTypeInstance.SBFRAMEWORK);
            DbElement[] elements = { box10, linkSet, spools, subframe };

            // Only linkSet's type has both VISI and SAVED set, so InvisibleFilter drops it alone.
            Assert.Equal(new[] { box10, spools, subframe }, elements.Where(new InvisibleFilter().Valid));
            Assert.Equal(new[] { box10, linkSet, subframe }, elements.Where(new AssemblyPlanningFilter().Valid));
            Assert.Equal(new[] { spools }, elements.Where(new FieldTrueFilter(DbNounField.ISFATTR).Valid));
            Assert.Equal(new[] { box10, linkSet, spools }, elements.Where(new FieldIntFilter(DbNounField.SYNO, 0).Valid));
        }

        // An attribute filter from text.
        [Fact]
        public void AttributeValueFilterSelectsByValue()
        {
            // Elements without XLEN, such as zones and cylinders, never match, so only the two
            // larger boxes qualify.
            Assert.Equal(new[] { box10, box7 }, Walk(new AttributeValueFilter("XLEN >= 5")));
            Assert.Equal(new[] { box2 }, Walk(new AttributeValueFilter("XLEN < 5")));
            Assert.Equal(new[] { box10, box2, box7 }, Walk(new AttributeValueFilter("XLEN != 3")));
            // The parser is expected to accept an operator with no space before the value.
            Assert.Equal(new[] { box10, box7 }, Walk(new AttributeValueFilter("XLEN >5")));
        }

        // Enumerate matches, the explorer tree, describe a filter.
        [Fact]
        public void CollectionNavigatorAndDescriptionWalkTheModel()
        {
            var containers = new TypeFilter(new[] { DbElementTypeInstance.ZONE, DbElementTypeInstance.EQUIPMENT });
            var collection = new DBElementCollection(zoneA, containers);
            Assert.Equal(new[] { zoneA, e1, e2 }, Walk(collection));
            // IncludeRoot is true by default, which is why zoneA led the previous walk.
            collection.IncludeRoot = false;
            Assert.Equal(new[] { e1, e2 }, Walk(collection));

            var shown = new CompoundFilter();
            shown.AddSkip(new TypeFilter(DbElementTypeInstance.ZONE));
            shown.AddHide(new TypeFilter(DbElementTypeInstance.CYLINDER));
            // The navigator keeps a reference to shown, so hides added later, as at 454, change
            // its results.
            var navigator = new ElementTreeNavigator(site, shown);
            // Skipped zones are descended into, so the equipment appear as direct members of site.
            Assert.Equal(new[] { e1, e2, e3 }, navigator.MembersInScan(site));
            Assert.Equal(new[] { box10 }, navigator.MembersInScan(e1));
            // The ceiling comes from the filter's Parent of e1, and the next accepted element
            // after e1 is e2.
            Assert.Equal(e2, navigator.NextInScan(e1));
            Assert.Equal(box10, navigator.FirstMemberInScan(e1));
            Assert.True(navigator.HasMembers(e2));
            // e3 holds cylB, but the hidden cylinder is not among the members in the scan.
            Assert.False(navigator.HasMember(e3, DbElementTypeInstance.CYLINDER));

            // A hidden member followed by its tube does not end the scan of a branch.
            DbElement branch = Add(zoneA, DbElementTypeInstance.PIPE, "P2").CreateLast(DbElementTypeInstance.BRANCH);
            DbElement flange = branch.CreateLast(DbElementTypeInstance.FLANGE);
            branch.CreateLast(DbElementTypeInstance.ATTACHMENT).SetAttribute(DbAttributeInstance.SPKBRK, true);
            DbElement lastFlange = branch.CreateLast(DbElementTypeInstance.FLANGE);
            shown.AddHide(new TypeFilter(new[] { DbElementTypeInstance.ATTACHMENT, DbElementTypeInstance.TUBING }));
            // The hidden attachment with SPKBRK set sits between the flanges, and the scan still
            // reaches lastFlange.
            Assert.Equal(new[] { flange, lastFlange }, navigator.MembersInScan(branch));

            Assert.Equal("Below type ZONE", new BelowType(DbElementTypeInstance.ZONE).ToString());
            Assert.Equal("Below List of 1 elements", Below(zoneA).ToString());
        }

        [Fact]
        public void BooleanTestsKeepTheirOperator()
        {
            var locked = BaseAttributeFilter.GetAttributeFilter(DbAttributeInstance.LOCK, FilterOperator.Equals, "true");
            var unlocked = BaseAttributeFilter.GetAttributeFilter(DbAttributeInstance.LOCK, FilterOperator.DoesNotEqual, "true");

            Assert.Equal(new[] { box10 }, Walk(new AndFilter(new TypeFilter(DbElementTypeInstance.BOX), locked)));
            Assert.Equal(new[] { box2, box7 }, Walk(new AndFilter(new TypeFilter(DbElementTypeInstance.BOX), unlocked)));
            // A boolean attribute with an ordering operator yields no filter, as does text that is
            // not a boolean value.
            Assert.Null(BaseAttributeFilter.GetAttributeFilter(DbAttributeInstance.LOCK, FilterOperator.GreaterThan, "true"));
            Assert.Null(BaseAttributeFilter.GetAttributeFilter(DbAttributeInstance.LOCK, FilterOperator.Equals, "LOCK AND"));
        }

        [Fact]
        public void AttributeFilterFactoryChoosesByTypeAndOperator()
        {
            e2.SetAttribute(DbAttributeInstance.DESC, "Feed pump");
            e3.SetAttribute(DbAttributeInstance.DESC, "Pump");
            DbElement[] equipment = { e1, e2, e3 };
            Func<DbAttribute, FilterOperator, string, DbElement[]> select = (att, op, text) =>
            {
                BaseFilter filter = BaseAttributeFilter.GetAttributeFilter(att, op, text);
                // Equipment, boxes and a cylinder are tested together, so each filter must also
                // reject elements whose type lacks the attribute.
                return equipment.Concat(new[] { box10, box2, box7, cylA }).Where(filter.Valid).ToArray();
            };

            // Inclusive at 2 and exclusive of 10: box2 (2) and box7 (7) pass, box10 does not. A
            // double space between bounds is tolerated.
            Assert.Equal(new[] { box2, box7 }, select(DbAttributeInstance.XLEN, FilterOperator.InRange, "2 8"));
            Assert.Equal(new[] { box2, box7 }, select(DbAttributeInstance.XLEN, FilterOperator.InRange, "2  8"));
            Assert.True(BaseAttributeFilter.GetAttributeFilter(DbAttributeInstance.XLEN, FilterOperator.GreaterThan, 5).Valid(box7));
            // Three bounds, a non-numeric value, or a text operator on a numeric attribute each
            // give null instead of a filter.
            Assert.Null(BaseAttributeFilter.GetAttributeFilter(DbAttributeInstance.XLEN, FilterOperator.InRange, "2 8 9"));
            Assert.Null(BaseAttributeFilter.GetAttributeFilter(DbAttributeInstance.XLEN, FilterOperator.GreaterThan, "ten"));
            Assert.Null(BaseAttributeFilter.GetAttributeFilter(DbAttributeInstance.XLEN, FilterOperator.StartsWith, "1"));
            Assert.Equal(new[] { e3 }, select(DbAttributeInstance.DESC, FilterOperator.StartsWith, "Pu"));
            Assert.Equal(new[] { e2, e3 }, select(DbAttributeInstance.DESC, FilterOperator.EndsWith, "ump"));
            // Case matters: "pump" matches e2's "Feed pump" but not e3's "Pump".
            Assert.Equal(new[] { e2 }, select(DbAttributeInstance.DESC, FilterOperator.Contains, "pump"));
            // The text is split into items, so "Pump" matches e3 exactly while e2's whole value
            // matches neither item.
            Assert.Equal(new[] { e3 }, select(DbAttributeInstance.DESC, FilterOperator.InList, "Feed Pump"));
            Assert.Equal(new[] { box2, box7 }, select(DbAttributeInstance.XLEN, FilterOperator.InList, "7 2"));
        }

        [Fact]
        public void ReferenceDateAndExpressionFilters()
        {
            DbElement branch = Add(zoneA, DbElementTypeInstance.PIPE, "P1").CreateLast(DbElementTypeInstance.BRANCH);
            DbElement unreferenced = branch.Owner.CreateLast(DbElementTypeInstance.BRANCH);
            branch.SetAttribute(DbAttributeInstance.HREF, e1);
            Assert.Equal(new[] { unreferenced }, Walk(new AttributeValueFilter("HREF = unset")));
            Assert.Equal(new[] { branch }, Walk(new AttributeValueFilter("HREF != unset")));
            Assert.True(BaseAttributeFilter.GetAttributeFilter(DbAttributeInstance.HREF, FilterOperator.Equals, "/" + id + "E1").Valid(branch));
            Assert.False(BaseAttributeFilter.GetAttributeFilter(DbAttributeInstance.HREF, FilterOperator.DoesNotEqual, "/" + id + "E1").Valid(branch));
            // A name that resolves to no element gives no filter.
            Assert.Null(BaseAttributeFilter.GetAttributeFilter(DbAttributeInstance.HREF, FilterOperator.Equals, "/" + id + "NONE"));

            // The sleeps put before strictly after every earlier change and strictly before e2's
            // edit, so only e2 has a later modification time.
            System.Threading.Thread.Sleep(20);
            DateTime before = DateTime.Now;
            System.Threading.Thread.Sleep(20);
            e2.SetAttribute(DbAttributeInstance.DESC, "changed");
            // Round-trip "o" format, so the filter gets the full timestamp text.
            var changed = BaseAttributeFilter.GetAttributeFilter(DbAttributeInstance.LASTM, FilterOperator.GreaterThan, before.ToString("o"));
            Assert.Equal(new[] { e2 }, Walk(changed));
            Assert.Null(BaseAttributeFilter.GetAttributeFilter(DbAttributeInstance.LASTM, FilterOperator.Equals, "not a date"));

            var expression = new ExpressionFilter(DbExpression.Parse("XLEN * 2 GT 10 AND NOT LOCK"));
            // box10 gives 20 > 10 but is locked, box2 gives 4, and box7 gives 14 and is unlocked,
            // so only box7 passes.
            Assert.Equal(new[] { box7 }, Walk(new AndFilter(new TypeFilter(DbElementTypeInstance.BOX), expression)));
            // cylA has no XLEN, so evaluation fails. It returns false and records an error,
            // checked below by its message number.
            Assert.False(expression.Valid(cylA));
            Assert.True(expression.ErrorOnValid);
            Assert.Equal(201, expression.GetError().MessageNumber);
        }

        [Fact]
        public void CompoundFilterHidesSkipsAndShows()
        {
            var compound = new CompoundFilter();
            var hidden = new TypeFilter(DbElementTypeInstance.CYLINDER);
            compound.AddHide(hidden);
            compound.AddSkip(new TypeFilter(DbElementTypeInstance.EQUIPMENT));
            string message;

            Assert.False(compound.Valid(cylA, out message));
            Assert.Equal(cylA + " is hidden by " + hidden, message);
            // Skipped elements are rejected like hidden ones but with a different message.
            Assert.False(compound.Valid(e1, out message));
            Assert.StartsWith(e1 + " is skipped by ", message);
            Assert.True(compound.TestSkip(e1));
            // A skip still lets the scan go below e1, while a hide stops descent into cylA.
            Assert.True(compound.ScanBelow(e1));
            Assert.False(compound.ScanBelow(cylA));
            Assert.True(compound.Valid(box10, out message));

            compound.AddShow(new TypeFilter(DbElementTypeInstance.BOX));
            // With a show filter only boxes come back, even though their owners are skipped.
            Assert.Equal(new[] { box10, box2, box7 }, Walk(compound));
            compound.RemoveShow(compound.Shows[0]);
            // Without the show, zones and site return, equipment stay skipped and cylinders stay
            // hidden.
            Assert.Equal(new[] { site, zoneA, box10, box2, zoneB, box7 }, Walk(compound));
        }

        [Fact]
        public void EquipmentPresetShowsThePathAndHidesSets()
        {
            DbElement linkSet = e1.CreateLast(DbElementTypeInstance.LNKSET);
            var navigator = new ElementTreeNavigator(site, new EquipmentFilter());

            Assert.Equal(new[] { zoneA, zoneB }, navigator.MembersInScan(site));
            Assert.Equal(new[] { e1, e2 }, navigator.MembersInScan(zoneA));
            Assert.Equal(new[] { box10, cylA }, navigator.MembersInScan(e1));
            // The link set added under e1 is hidden by the preset.
            Assert.DoesNotContain(linkSet, navigator.MembersInScan(e1));
            Assert.Equal("Equipment", new EquipmentFilter().ToString());
        }

        // Elements in a limits box, wholly or in part, and the filter's description.
        [Fact]
        public void InLimitsBoxFilterTakesTheElementsInTheBox()
        {
            // Moving e2 far away leaves only e2 and its box near the limits box, away from the
            // other elements.
            e2.SetAttribute(DbAttributeInstance.POS, Position.Create(-1e6, 0, 0));
            box2.SetAttribute(DbAttributeInstance.YLEN, 2.0);
            box2.SetAttribute(DbAttributeInstance.ZLEN, 2.0);
            LimitsBox limits = LimitsBox.Create(Position.Create(-1e6 - 1.5, -1.5, -1.5), Position.Create(-1e6 + 1.5, 1.5, 1.5));

            var wholly = new InLimitsBoxFilter(limits, true);
            var inPart = new InLimitsBoxFilter(limits, new[] { DbElementTypeInstance.BOX }, false);

            Assert.Equal(new[] { e2, box2 }, Walk(wholly));
            // The part-in filter is limited to BOX, so e2 is not reported.
            Assert.Equal(new[] { box2 }, Walk(inPart));
            Assert.False(wholly.Valid(box10));
            Assert.Equal("In limits box " + limits.Minimum + " to " + limits.Maximum + ", completely within True", wholly.ToString());
        }

        [Fact]
        public void InterruptStopsFiltersAndWalks()
        {
            // The interrupt is requested before any call, so the first check throws.
            var interrupt = new Interrupt { InterruptRequested = true };
            var below = Below(zoneA);
            below.Interrupt = interrupt;
            Assert.Throws<InterruptException>(() => below.Valid(box10));

            var collection = new DBElementCollection(site, new TrueFilter()) { Interrupt = interrupt };
            Assert.Throws<InterruptException>(() => Walk(collection));
        }

        [Fact]
        public void WorldAndDatabaseWalksCoverEveryWorldMember()
        {
            DbElement world = DbElement.GetElement("/*");
            var sites = new TypeFilter(DbElementTypeInstance.SITE);
            Assert.Contains(site, Walk(new DBElementCollection(world, sites)));
            // The constructor without a root walks all world members, so this test's site is found
            // too.
            Assert.Contains(site, Walk(new DBElementCollection(sites)));
        }
    }
}
