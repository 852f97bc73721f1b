/*
 * Tests PMLFormatManager, which moves unit formats, dimension formats and current units between
 * PML objects and the DbFormat and DbDoubleUnits tables, and also the selection change event and
 * the type descriptions. Dimensions and units are passed as PML objects whose ENUM member carries
 * the hash code of the database dimension or units, as Enum builds them. Format structures are
 * read back member by member through Member, which yields null for an unset member. Each format
 * test removes what it added, so the shared tables end as they began.
 */
using System;
using System.Linq;
using CadHost;
using Melnovo.Core.Database;
using Melnovo.Core.PMLNet;
using Melnovo.Core.Presentation;
using Melnovo.Core.Utilities.Messaging;
using Xunit;

namespace Tests
{
    public class PresentationTests
    {
        public PresentationTests()
        {
            Host.Start();
        }

        /// <summary>
        /// A PML object of the type whose ENUM method gives the number, as PML's units and dimensions do.
        /// </summary>
        private static PMLNetAny Enum(string type, double number)
        {
            // A temporary PML object of the named type, made without arguments.
            PMLNetAny any = PMLNetAny.newTemporary(type, null, 0);
            any.setMemberValue("ENUM", number);
            return any;
        }

        private static object Member(PMLNetAny any, string name)
        {
            object value = null;
            // getStructureMember returns false for a member that is not set, and null is given
            // then.
            return any.getStructureMember(name, ref value) ? value : null;
        }

        [Fact]
        public void UnitFormatsAreAddedReadAndRemovedFromPml()
        {
            var manager = new PMLFormatManager();
            DbDoubleDimension length = DbDoubleDimension.GetDimension("L");
            DbDoubleUnits inch = DbDoubleUnits.GetUnits("inches");
            // The hash codes are used as the ENUM numbers, which the manager maps back to the
            // dimension and units.
            PMLNetAny pmlLength = Enum("DIMENSION", length.GetHashCode()), pmlInch = Enum("UNIT", inch.GetHashCode());
            PMLNetAny format = PMLNetAny.newTemporary("FORMAT", null, 0);
            format.setStructureMember("UNITS", "INCH");
            format.setStructureMember("DP", 2.0);
            format.setStructureMember("LABEL", "L=");
            format.setStructureMember("ZEROS", true);

            manager.AddUnitFormat(pmlLength, pmlInch, format);
            DbFormat added = DbFormat.GetFormat(length, inch);
            Assert.Equal(inch, added.Units);
            Assert.Equal(2, added.DecimalPoints);
            Assert.Equal("L=", added.Label);
            Assert.True(added.Zeros);
            // Only the length-in-inches pair gains a format; length in MM has none.
            Assert.Null(DbFormat.GetFormat(length, DbDoubleUnits.GetUnits("MM")));

            PMLNetAny read = manager.GetUnitFormat(pmlLength, pmlInch);
            Assert.Equal("FORMAT", read.type());
            Assert.Equal("INCH", Member(read, "UNITS"));
            // DIMENSION is filled in on reading though it was never set, and FRACTION reads as
            // false.
            Assert.Equal("L", Member(read, "DIMENSION"));
            Assert.Equal(2.0, Member(read, "DP"));
            Assert.Equal(true, Member(read, "ZEROS"));
            Assert.Equal(false, Member(read, "FRACTION"));

            manager.RemoveUnitFormat(pmlLength, pmlInch);
            Assert.Null(DbFormat.GetFormat(length, inch));
            // After removal, GetUnitFormat still returns a FORMAT object, only without UNITS.
            Assert.Null(Member(manager.GetUnitFormat(pmlLength, pmlInch), "UNITS"));
        }

        [Fact]
        public void NextFormatNamesAGlobalFormatAndChainsAtMostTenDeep()
        {
            var manager = new PMLFormatManager();
            DbDoubleDimension bore = DbDoubleDimension.GetDimension("BORE");
            PMLNetAny pmlBore = Enum("DIMENSION", bore.GetHashCode());
            PMLNetAny distanceFmt = PMLNetAny.getGlobalVariable("!!distanceFmt");
            PMLNetAny format = PMLNetAny.newTemporary("FORMAT", null, 0);
            // Both the new format and !!distanceFmt name !!distanceFmt, a loop; the global is
            // reset in finally.
            format.setStructureMember("NEXTFORMAT", "!!distanceFmt");
            distanceFmt.setStructureMember("NEXTFORMAT", "!!distanceFmt");
            try
            {
                manager.AddDimensionFormat(pmlBore, format);
            }
            finally
            {
                distanceFmt.setStructureMember("NEXTFORMAT", "");
            }
            DbFormat next = DbFormat.GetFormat(bore).NextFormat;
            // The first link copies !!distanceFmt, with one decimal place.
            Assert.Equal(1, next.DecimalPoints);
            int chained = 0;
            for (; next != null; next = next.NextFormat)
            {
                chained++;
            }
            // The loop ends because the chain stops after ten links instead of repeating the
            // cycle.
            Assert.Equal(10, chained);

            format.setStructureMember("NEXTFORMAT", "!!noSuchFormat");
            manager.AddDimensionFormat(pmlBore, format);
            // An unknown global name gives no next format rather than failing.
            Assert.Null(DbFormat.GetFormat(bore).NextFormat);

            manager.RemoveDimensionFormat(pmlBore);
            Assert.Null(DbFormat.GetFormat(bore));
            Assert.Null(Member(manager.GetDimensionFormat(pmlBore), "DP"));
        }

        [Fact]
        public void OtherObjectsGiveTheDefaultFormatAndWrongValuesFail()
        {
            var manager = new PMLFormatManager();
            DbDoubleDimension length = DbDoubleDimension.GetDimension("L");
            PMLNetAny pmlLength = Enum("DIMENSION", length.GetHashCode());
            try
            {
                manager.AddDimensionFormat(pmlLength, Enum("UNIT", 4));
                // An object that is not a FORMAT gives the default format, and null gives one with
                // zero decimal places.
                Assert.Equal(DbFormat.Create(), DbFormat.GetFormat(length));
                manager.AddDimensionFormat(pmlLength, null);
                Assert.Equal(0, DbFormat.GetFormat(length).DecimalPoints);

                PMLNetAny format = PMLNetAny.newTemporary("FORMAT", null, 0);
                format.setStructureMember("DP", "2");
                // DP as a string is not converted: the cast fails.
                Assert.Throws<InvalidCastException>(() => manager.AddDimensionFormat(pmlLength, format));
                format.setStructureMember("DP", 2.0);
                // With a valid format, a DIMENSION numbered 99 fails with message 212.
                var e = Assert.ThrowsAny<PdmsException>(() => manager.AddDimensionFormat(Enum("DIMENSION", 99), format));
                Assert.Equal(212, e.Error.MessageNumber);
            }
            finally
            {
                manager.RemoveDimensionFormat(pmlLength);
            }
        }

        [Fact]
        public void CurrentUnitsGoBackToPmlAsTheirEnum()
        {
            var manager = new PMLFormatManager();
            PMLNetAny pmlLength = Enum("DIMENSION", DbDoubleDimension.GetDimension("L").GetHashCode());
            // Without current units a UNIT object still comes back, just with no ENUM.
            PMLNetAny none = manager.GetCurrentUnits(pmlLength);
            Assert.Equal("UNIT", none.type());
            Assert.Null(Member(none, "ENUM"));

            // ENUM 2.5 rounds to even: the units numbered 2.
            manager.AddCurrentUnits(pmlLength, Enum("UNIT", 2.5));
            // ENUM comes back as a double and is cast to int to look the units up.
            double current = (double)Member(manager.GetCurrentUnits(pmlLength), "ENUM");
            Assert.Equal(DbDoubleUnits.GetUnits("CM"), DbDoubleUnits.GetUnits((int)current));

            manager.RemoveCurrentUnits(pmlLength);
            Assert.Null(Member(manager.GetCurrentUnits(pmlLength), "ENUM"));
        }

        [Fact]
        public void ANewSelectionReachesSelectionChangedHandlers()
        {
            DbElement[] worlds = { MDB.CurrentMDB.GetFirstWorld(DbType.DESIGN), MDB.CurrentMDB.GetFirstWorld(DbType.Communications) };
            DbElement[] seen = null;
            int calls = 0;
            SelectionChangedEventHandler handler = (s, e) =>
            {
                calls++;
                seen = Selection.CurrentSelection.Members;
            };
            // The handler is subscribed only while Members is set, so the later
            // RaiseSelectionChanged must not reach it and calls stays 1.
            Selection.SelectionChanged += handler;
            try
            {
                Selection.CurrentSelection.Members = worlds;
            }
            finally
            {
                Selection.SelectionChanged -= handler;
            }
            Selection.RaiseSelectionChanged(this, new SelectionChangedEventArgs());

            Assert.Equal(1, calls);
            Assert.Equal(worlds, seen);
        }

        [Fact]
        public void DbTypesDisplayAndSortByTheirDescriptions()
        {
            // Sort orders by description: DESIGN, Communications, MASTER become Communications,
            // Design, Master.
            var displays = new[] { DbType.DESIGN, DbType.Communications, DbType.MASTER }.Select(t => new DbTypeDisplay(t)).ToList();
            displays.Sort();

            Assert.Equal(new[] { "Communications", "Design", "Master" }, displays.Select(d => d.Description));
            // The enum value's description is its readable name.
            Assert.Equal("Copy", EditMode.Copy.GetDescription());
        }
    }
}
