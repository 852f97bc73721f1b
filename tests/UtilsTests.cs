/*
 * Tests the PmlStd utility extensions: fixed versus delegate-backed dynamic positions, conversion
 * between sequences and PML arrays indexed from 1.0, minimum and maximum selection where the first
 * equal key wins, and null-argument checks.
 */
using System;
using System.Collections.Generic;
using Dravarix.PmlStd.Geometry;
using Dravarix.PmlStd.Utils;
using Xunit;

namespace Tests
{
    public class UtilsTests
    {
        public UtilsTests()
        {
            // xUnit builds a new instance for each test, so the CAD host is started before every
            // test runs.
            CadHost.Host.Start();
        }

        [Fact]
        public void DynamicValuesAndPmlArraysWork()
        {
            IPosition current = new Position(1, 2, 3);
            var fixedPosition = new DynamicPosition(current);
            var followed = new Func<IPosition>(() => current).ToIDynamicPosition();
            // Reassigning the captured variable after both are built tells them apart: the fixed
            // position keeps Z 3, while the delegate-backed one re-reads and reports 6.
            current = new Position(4, 5, 6);

            Assert.Equal(3, fixedPosition.Z);
            Assert.Equal(6, followed.Z);
            var array = new[] { "a", "b", "c" }.ToPmlArray();
            Assert.Equal("a", array[1.0]);
            Assert.Equal("c", array[3.0]);
            Assert.Equal(new[] { "a", "b", "c" }, array.ToEnumerable<string>());
        }

        [Fact]
        public void MinimumAndMaximumKeepTheFirstOfEqualKeys()
        {
            var words = new[] { "bb", "a", "c", "dd" };

            // The keys are 2, 1, 1, 2, so ties between "a" and "c", and between "bb" and "dd", go
            // to the earlier element.
            Assert.Equal("a", words.MinimumBy(w => w.Length));
            Assert.Equal("bb", words.MaximumBy(w => w.Length));
            // When a default is supplied, an empty source returns it; without one, an empty source
            // throws.
            Assert.Equal("none", new string[0].MinimumBy(w => w.Length, "none"));
            Assert.Throws<InvalidOperationException>(() => new string[0].MaximumBy(w => w.Length));
        }

        [Fact]
        public void NullSourcesAreRejected()
        {
            Assert.Throws<ArgumentNullException>(() => ((IEnumerable<int>)null).ToPmlArray());
            Assert.Throws<ArgumentNullException>(() => ((System.Collections.Hashtable)null).ToEnumerable<int>());
            Assert.Throws<ArgumentNullException>(() => ((Func<IPosition>)null).ToIDynamicPosition());
        }
    }
}
