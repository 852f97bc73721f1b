/*
 * Runs the typed element layer against host models: wrapping each element kind, navigation and
 * editing, refused lookups, world placement through owners, walls and their faces, branches with
 * implied tubes, sections with joints, specifications with their catalogue, and pseudo attributes.
 * Small helpers build owner chains, and Specification builds one catalogue and specification that
 * several tests share. Results are read either through the wrappers or, via Of, straight from the
 * host element. Positions are compared by distance within 1e-6.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dravarix.PmlStd.Attributes;
using Dravarix.PmlStd.Elements;
using Dravarix.PmlStd.Elements.Catalogue;
using Dravarix.PmlStd.Elements.Design;
using Dravarix.PmlStd.Elements.Helper;
using Dravarix.PmlStd.Elements.Walls;
using Dravarix.PmlStd.Geometry;
using Melnovo.Core.Database;
using Xunit;
using HostDirection = Melnovo.Core.Geometry.Direction;
using HostOrientation = Melnovo.Core.Geometry.Orientation;
using HostPosition = Melnovo.Core.Geometry.Position;

namespace Tests
{
    /// <summary>
    /// The typed elements and their pseudo attributes (Dravarix.PmlStd's Elements/ and Attributes/), on models
    /// that the tests build through the database API.
    /// </summary>
    public class ElementsTests
    {
        public ElementsTests()
        {
            // Starts the host before each test; every test builds under its own site name
            // (/ELSITE1 and on).
            CadHost.Host.Start();
        }

        /// <summary>
        /// Creates the element as the owner's last member and sets NAME only when a name is passed,
        /// so unnamed elements keep their derived names.
        /// </summary>
        private static DbElement New(DbElement owner, DbElementType type, string name = null)
        {
            DbElement element = owner.CreateLast(type);
            if (name != null)
            {
                element.SetAttribute(DbAttributeInstance.NAME, name);
            }
            return element;
        }

        private static DbElement Zone(string siteName)
        {
            // Returns a zone inside a new site with the given name, under the world.
            return New(New(DbElement.GetElement("/*"), DbElementTypeInstance.SITE, siteName), DbElementTypeInstance.ZONE);
        }

        private static DbElement Of(IElement element)
        {
            // Looks up the wrapper's reference number in the host, so a test can read or set
            // attributes the wrapper does not expose.
            return DbElement.GetElement(element.RefNo);
        }

        private static void AssertPosition(double x, double y, double z, IPosition actual)
        {
            // Compares by distance rather than axis by axis, so rounding in transforms is
            // tolerated; the message shows both positions.
            Assert.True(new Position(x, y, z).Distance(actual) < 1e-6, "expected " + new Position(x, y, z) + ", got " + actual);
        }

        /// <summary>
        /// The catalogue and specification the tests share: a flange (two p-points) and a profile
        /// (p-lines NA and TOS, properties DEPT and WIDT), each in specification /ELSPEC.
        /// </summary>
        private static DbElement Specification()
        {
            DbElement spec = DbElement.GetElement("/ELSPEC");
            // Reused when an earlier call has built it, so every caller gets the same components
            // and FirstMember stays the flange component.
            if (spec.IsValid)
            {
                return spec;
            }
            DbElement world = DbElement.GetElement("/*");
            DbElement category = New(New(world, DbElementTypeInstance.SECTION), DbElementTypeInstance.STCATEGORY);
            DbElement points = New(category, DbElementTypeInstance.PTSET);
            foreach (int number in new[] { 1, 2 })
            {
                // P-point 1 sits 50 below the origin facing down with FBD, and p-point 2 sits 50
                // above facing up with BWD; both have bore 100 and OD 114.3, and they lie 100
                // apart.
                DbElement point = New(points, DbElementTypeInstance.PTPOS);
                point.SetAttribute(DbAttributeInstance.NUMB, number);
                point.SetAttribute(DbAttributeInstance.PZ, number == 1 ? -50.0 : 50.0);
                point.SetAttribute(DbAttributeInstance.PTDI, HostDirection.Create(number == 1 ? "D" : "U"));
                point.SetAttribute(DbAttributeInstance.PBOR, 100.0);
                point.SetAttribute(DbAttributeInstance.PCON, number == 1 ? "FBD" : "BWD");
                point.SetAttribute(DbAttributeInstance.OD, 114.3);
            }
            DbElement flange = New(category, DbElementTypeInstance.SCOMPONENT);
            flange.SetAttribute(DbAttributeInstance.GTYP, "FLAN");
            flange.SetAttribute(DbAttributeInstance.PTRE, points);

            DbElement lines = New(category, DbElementTypeInstance.PTSSET);
            foreach (string key in new[] { "NA", "TOS" })
            {
                // NA lies at PY 0 and TOS at PY 100, both with axis N; the section tests find TOS
                // offset by 100 from the section's line.
                DbElement line = New(lines, DbElementTypeInstance.PLINE);
                line.SetAttribute(DbAttributeInstance.PKEY, key);
                line.SetAttribute(DbAttributeInstance.PY, key == "NA" ? 0.0 : 100.0);
                line.SetAttribute(DbAttributeInstance.PLAX, HostDirection.Create("N"));
            }
            DbElement properties = New(category, DbElementTypeInstance.DTSET);
            foreach (string key in new[] { "DEPT", "WIDT" })
            {
                // DEPT 200 and WIDT 180 are the values the section and specification tests read
                // back as Depth and as the WIDT property.
                DbElement property = New(properties, DbElementTypeInstance.DATA);
                property.SetAttribute(DbAttributeInstance.DKEY, key);
                property.SetAttribute(DbAttributeInstance.DPRO, key == "DEPT" ? 200.0 : 180.0);
            }
            DbElement profile = New(category, DbElementTypeInstance.SPRFILE);
            profile.SetAttribute(DbAttributeInstance.GTYP, "BEAM");
            profile.SetAttribute(DbAttributeInstance.PSTR, lines);
            profile.SetAttribute(DbAttributeInstance.DTRE, properties);

            // The flange component is created first, so it is the specification's first member and
            // the one that branch flanges reference.
            spec = New(world, DbElementTypeInstance.SPECIFICATION, "/ELSPEC");
            New(spec, DbElementTypeInstance.SPCOMPONENT, "/ELSPEC/FLANGE").SetAttribute(DbAttributeInstance.CATR, flange);
            DbElement beam = New(spec, DbElementTypeInstance.SPCOMPONENT, "/ELSPEC/BEAM");
            beam.SetAttribute(DbAttributeInstance.CATR, profile);
            beam.SetAttribute(DbAttributeInstance.COMM, "HEA 200");
            return spec;
        }

        // Typed wrappers, generic element access, current element.
        [Fact]
        public void FactoryWrapsEachKindAndElementsNavigate()
        {
            DbElement zone = Zone("/ELSITE1");
            DbElement equi = New(zone, DbElementTypeInstance.EQUIPMENT, "/ELEQUI1");
            DbElement box = New(equi, DbElementTypeInstance.BOX);
            DbElement branch = New(New(zone, DbElementTypeInstance.PIPE), DbElementTypeInstance.BRANCH);
            DbElement flange = New(branch, DbElementTypeInstance.FLANGE);
            DbElement frmw = New(New(zone, DbElementTypeInstance.STRUCTURE), DbElementTypeInstance.FRMWORK);
            // Maps each element to the interface its wrapper must implement; Specification()
            // returns the same element on every call here.
            var kinds = new Dictionary<DbElement, Type>
            {
                { DbElement.GetElement("/*"), typeof(IDesignWorld) }, { zone.Owner, typeof(ISite) }, { zone, typeof(IZone) },
                { box, typeof(IBox) }, { New(equi, DbElementTypeInstance.CYLINDER), typeof(ICylinder) }, { New(equi, DbElementTypeInstance.PYRAMID), typeof(IPyramid) },
                { branch.Owner, typeof(IPipe) }, { branch, typeof(IBranch) }, { flange, typeof(IFlange) }, { New(branch, DbElementTypeInstance.ATTACHMENT), typeof(IAttachmentPoint) },
                { frmw.Owner, typeof(IStructure) }, { frmw, typeof(IFramework) }, { New(frmw, DbElementTypeInstance.SCTN), typeof(IStructuralSection) },
                { New(frmw, DbElementTypeInstance.FLOOR), typeof(IFloor) }, { Specification(), typeof(ICatalogueSpecification) },
                { Specification().FirstMember(), typeof(ISpecificationComponent) }, { Specification().FirstMember().GetElement(DbAttributeInstance.CATR), typeof(ICatalogueComponent) },
            };
            foreach (var kind in kinds)
            {
                Assert.IsAssignableFrom(kind.Value, ElementFactory.Create(kind.Key));
            }
            // A kind with no typed wrapper still gets wrapped and keeps its type name.
            IElement unknown = ElementFactory.Create(New(zone, DbElementTypeInstance.BOUNDARY));
            Assert.Equal("BOUNDARY", unknown.Type);

            IBox wrapped = ElementFactory.Create<IBox>(box);
            // An unnamed box's full name counts it within its named owner.
            Assert.Equal("BOX 1 of /ELEQUI1", wrapped.FullName);
            Assert.False(wrapped.IsNamed);
            Assert.Equal(ElementFactory.CreateFromString("/ELEQUI1"), wrapped.Owner);
            Assert.True(wrapped.Writable);
            // Setting LOCK through the wrapper's attributes is expected to make the element no
            // longer writable.
            wrapped.Attributes["LOCK"].BooleanValue = true;
            Assert.False(wrapped.Writable);
            // Members come in creation order; FindDescendantsWithType finds the box but not the
            // cylinder or the pyramid created under the same equipment.
            Assert.Equal(new[] { "FLANGE", "ATTACHMENT" }, ElementFactory.Create(branch).Members.Select(m => m.Type));
            Assert.Equal(new[] { box }, ElementFactory.Create(zone).FindDescendantsWithType("BOX").Select(Of));

            // CreateAfter inserts directly after the box, so the new element is the box's next
            // one; deleting it makes its wrapper invalid.
            IElement after = wrapped.CreateAfter("CYLINDER");
            Assert.Equal(after, wrapped.NextOrNull);
            after.Delete();
            Assert.False(after.IsValid);

            var seen = new List<IElement>();
            // Only the change made while subscribed is recorded; the later change still takes
            // effect, and a fresh wrapper of the zone compares equal to the current element.
            EventHandler<CurrentElementEventArgs> handler = (sender, e) => seen.Add(e.CurrentElement);
            Element.CurrentElementChanged += handler;
            Element.CurrentElement = wrapped;
            Element.CurrentElementChanged -= handler;
            Element.CurrentElement = ElementFactory.Create(zone);
            Assert.Equal(new IElement[] { wrapped }, seen);
            Assert.Equal(ElementFactory.Create(zone), Element.CurrentElement);
        }

        // Lookups that find nothing, wrong types and attributes an element does not have.
        [Fact]
        public void UnknownNamesWrongTypesAndMissingAttributesAreRefused()
        {
            DbElement zone = Zone("/ELSITE2");
            DbElement cylinder = New(New(zone, DbElementTypeInstance.EQUIPMENT), DbElementTypeInstance.CYLINDER);
            IElement wrapped = ElementFactory.Create(cylinder);

            // A missing name gives false or null from the factory, while constructing a
            // specification from it throws; a zone is refused as a specification as well.
            Assert.False(ElementFactory.Exists("/ELNOTHERE"));
            Assert.Null(ElementFactory.CreateFromString("/ELNOTHERE"));
            Assert.Throws<ArgumentException>(() => new CatalogueSpecification("/ELNOTHERE"));
            Assert.Throws<ArgumentException>(() => new CatalogueSpecification(zone));
            // A typed Create with the wrong interface throws InvalidCastException; the attribute
            // indexer throws both for an unknown name and for XLEN, which a cylinder lacks, while
            // IsValid answers false instead of throwing.
            Assert.Throws<InvalidCastException>(() => ElementFactory.Create<IBox>(cylinder));
            Assert.Throws<ArgumentException>(() => wrapped.Attributes["NOSUCH"]);
            Assert.Throws<ArgumentException>(() => wrapped.Attributes["XLEN"]);
            Assert.False(wrapped.Attributes.IsValid("XLEN"));
            // CreateAfter refuses an unknown type and a type that cannot follow a cylinder.
            Assert.Throws<ArgumentException>(() => wrapped.CreateAfter("NOSUCH"));
            Assert.Throws<ArgumentException>(() => wrapped.CreateAfter("ZONE"));
            // A panel has no loop height: LOHE gives error (2,201), which reads as height 0.
            Assert.Equal(0, ElementFactory.Create<IPanel>(New(New(New(zone, DbElementTypeInstance.STRUCTURE), DbElementTypeInstance.FRMWORK), DbElementTypeInstance.PANEL)).Height);
        }

        // World positions and orientations through the owners' WTRANS.
        [Fact]
        public void BoxPlacementIsReadAndWrittenInWorldAxes()
        {
            DbElement equi = New(Zone("/ELSITE3"), DbElementTypeInstance.EQUIPMENT);
            // With Y as W and Z as U, the equipment's X points north, so the box's local (100, 0,
            // 50) lands 100 north of (1000, 2000, 0).
            equi.SetAttribute(DbAttributeInstance.POS, HostPosition.Create(1000, 2000, 0));
            equi.SetAttribute(DbAttributeInstance.ORI, HostOrientation.Create("Y is W and Z is U"));
            var box = ElementFactory.Create<IBox>(New(equi, DbElementTypeInstance.BOX));
            Of(box).SetAttribute(DbAttributeInstance.POS, HostPosition.Create(100, 0, 50));

            AssertPosition(1000, 2100, 50, box.Position);
            Assert.True(box.Orientation.IsAlmostSame(OrientationFactory.CreateWithYZ(Direction.West, Direction.Up), 1e-6));

            // Going back: world (900, 2000, 0) is 100 west of the equipment, and west is the
            // equipment's Y, so the local POS becomes E 0 N 100 U 0; world east is the equipment's
            // minus Y, hence Y is S.
            box.Position = new Position(900, 2000, 0);
            box.Orientation = OrientationFactory.CreateWithYZ(Direction.East, Direction.Up);
            Assert.Equal("E 0 N 100 U 0", Of(box).GetPosition(DbAttributeInstance.POS).ToString());
            Assert.Equal("Y is S and Z is U", Of(box).GetOrientation(DbAttributeInstance.ORI).ToString());
            AssertPosition(900, 2000, 0, box.Position);
        }

        // A box as a wall, its faces and picking.
        [Fact]
        public void BoxWallFindsTheNearestFaceAndThePickedOne()
        {
            DbElement equi = New(Zone("/ELSITE4"), DbElementTypeInstance.EQUIPMENT);
            equi.SetAttribute(DbAttributeInstance.POS, HostPosition.Create(0, 0, 1000));
            var box = ElementFactory.Create<IBox>(New(equi, DbElementTypeInstance.BOX));
            // Half extents are 100, 50 and 25 about the equipment's origin (0, 0, 1000).
            box.XLength = 200;
            box.YLength = 100;
            box.ZLength = 50;
            IWall wall = box.AsWall();

            // (130, 10, 1000) lies 30 outside the east face at x = 100, so that face is nearest
            // and the point drops onto it at (100, 10, 1000).
            IWallFace nearest = wall.FindNearestFace(new Position(130, 10, 1000));
            Assert.True(nearest.Plane.NormalDirection.IsAlmostSame(Direction.East, 1e-6));
            AssertPosition(100, 10, 1000, nearest.GetNearestPointTo(new Position(130, 10, 1000)));
            Assert.True(wall.FindFaceWithNormalDirection(Direction.Up).Plane.NormalDirection.IsAlmostSame(Direction.Up, 1e-6));
            // A line heading north from y = -500 at height 1010 enters through the south face at y
            // = -50.
            PickedWallFace picked = wall.Intersection(new UnboundedLine(new Position(0, -500, 1010), Direction.North), Direction.North);
            AssertPosition(0, -50, 1010, picked.Position);
            // Equipment is not a wall, so AsWall gives null.
            Assert.Null(ElementFactory.Create(equi).AsWall());
        }

        // The inside and outside faces of a straight wall, from its p-lines.
        [Fact]
        public void StraightWallFacesHoldTheirPointsAndBringOthersOntoThem()
        {
            DbElement world = DbElement.GetElement("/*");
            DbElement category = New(New(world, DbElementTypeInstance.SECTION), DbElementTypeInstance.STCATEGORY);
            DbElement lines = New(category, DbElementTypeInstance.PTSSET);
            foreach (string key in new[] { "IBOW", "ITOW", "OBOW", "OTOW" })
            {
                DbElement line = New(lines, DbElementTypeInstance.PLINE);
                line.SetAttribute(DbAttributeInstance.PKEY, key);
                line.SetAttribute(DbAttributeInstance.PX, key[0] == 'I' ? 100.0 : -100.0);
                line.SetAttribute(DbAttributeInstance.PY, key[1] == 'T' ? 3000.0 : 0.0);
                line.SetAttribute(DbAttributeInstance.PLAX, HostDirection.Create(key[0] == 'I' ? "E" : "W"));
            }
            DbElement profile = New(category, DbElementTypeInstance.SPRFILE);
            profile.SetAttribute(DbAttributeInstance.PSTR, lines);
            DbElement component = New(New(world, DbElementTypeInstance.SPECIFICATION), DbElementTypeInstance.SPCOMPONENT);
            component.SetAttribute(DbAttributeInstance.CATR, profile);
            // The wall runs 8000 east from the origin; the asserts show its faces at y = 100 and y
            // = -100, from z = 0 up to 3000.
            DbElement stwall = New(New(New(Zone("/ELSITE12"), DbElementTypeInstance.STRUCTURE), DbElementTypeInstance.FRMWORK), DbElementTypeInstance.STWALL);
            stwall.SetAttribute(DbAttributeInstance.SPRE, component);
            stwall.SetAttribute(DbAttributeInstance.POSS, HostPosition.Create(0, 0, 0));
            stwall.SetAttribute(DbAttributeInstance.POSE, HostPosition.Create(8000, 0, 0));
            IWall wall = ElementFactory.Create(stwall).AsWall();

            // Points already on a face, one on each side, are expected to lie within that face's
            // bounds and to come back unchanged as their own nearest point.
            foreach (var point in new[] { new Position(4000, 100, 1500), new Position(2000, -100, 1000) })
            {
                IWallFace face = wall.FindNearestFace(point);
                Assert.True(face.Contains(face.Plane.NearestOffsetTo(point)), point + " on " + face);
                AssertPosition(point.X, point.Y, point.Z, face.GetNearestPointTo(point));
            }
            // Points beyond the wall's ends or height are clamped to the face's edges: (9000, 300,
            // 4000) goes to the top far corner (8000, 100, 3000), and (-500, -300, -10) goes to
            // (0, -100, 0).
            AssertPosition(8000, 100, 3000, wall.FindNearestFace(new Position(9000, 300, 4000)).GetNearestPointTo(new Position(9000, 300, 4000)));
            AssertPosition(0, -100, 0, wall.FindNearestFace(new Position(-500, -300, -10)).GetNearestPointTo(new Position(-500, -300, -10)));
        }

        /// <summary>
        /// Builds a branch named siteName + "/B", with its head at the origin pointing down (bore
        /// 100, FBD) and its tail at (0, 0, 1000); both flanges use the first component, the second
        /// is reversed (ARRI 2, LEAV 1) and placed at z = 900.
        /// </summary>
        private static DbElement Branch(string siteName, out DbElement first, out DbElement second)
        {
            DbElement spec = Specification();
            DbElement branch = New(New(Zone(siteName), DbElementTypeInstance.PIPE), DbElementTypeInstance.BRANCH, siteName + "/B");
            branch.SetAttribute(DbAttributeInstance.HPOS, HostPosition.Create(0, 0, 0));
            branch.SetAttribute(DbAttributeInstance.HDIR, HostDirection.Create("D"));
            branch.SetAttribute(DbAttributeInstance.HBOR, 100.0);
            branch.SetAttribute(DbAttributeInstance.HCON, "FBD");
            branch.SetAttribute(DbAttributeInstance.LHEA, true);
            branch.SetAttribute(DbAttributeInstance.TPOS, HostPosition.Create(0, 0, 1000));
            first = New(branch, DbElementTypeInstance.FLANGE);
            second = New(branch, DbElementTypeInstance.FLANGE);
            foreach (DbElement flange in new[] { first, second })
            {
                flange.SetAttribute(DbAttributeInstance.SPRE, spec.FirstMember());
                flange.SetAttribute(DbAttributeInstance.ARRI, flange == first ? 1 : 2);
                flange.SetAttribute(DbAttributeInstance.LEAV, flange == first ? 2 : 1);
            }
            second.SetAttribute(DbAttributeInstance.POS, HostPosition.Create(0, 0, 900));
            return branch;
        }

        // Branch ends, members' arrive and leave points, implied tubes.
        [Fact]
        public void BranchEndsMembersAndTubesAreWorkedOut()
        {
            DbElement first;
            DbElement second;
            var branch = ElementFactory.Create<IBranch>(Branch("/ELSITE5", out first, out second));
            var flange = ElementFactory.Create<IBranchMember>(first);

            AssertPosition(0, 0, 0, branch.Head.Position);
            AssertPosition(0, 0, 1000, branch.Tail.Position);
            // The flange arrives at the head, facing opposite to the head's down direction;
            // p-point 2 is 100 from p-point 1, so the flange leaves at (0, 0, -100) with the
            // catalogue's OD.
            flange.ConnectToPrevious();
            AssertPosition(0, 0, 0, flange.ArrivePoint.Position);
            Assert.True(flange.ArrivePoint.Direction.IsAlmostSame(Direction.Up, 1e-6));
            AssertPosition(0, 0, -100, flange.LeavePoint.Position);
            Assert.Equal(114.3, flange.LeavePoint.OutsideDiameter);

            // The implied tube runs from that leave point to the second flange's arrival at its
            // p-point 2, 900 + 50 = 950, so its length is 950 - (-100) = 1050.
            ITubing tube = flange.GetNextTubing();
            AssertPosition(0, 0, -100, tube.ArrivePoint.Position);
            AssertPosition(0, 0, 950, tube.LeavePoint.Position);
            Assert.Equal(1050, tube.Length, 6);
            Assert.Equal(ElementFactory.Create(second), tube.NextOrNull);
            // The flange sits on the head, so the branch's own tube has zero length; the text
            // 'ileave tube of' followed by the branch name resolves to that tube.
            Assert.Equal(0, branch.GetNextTubing().Length, 6);
            Assert.Equal(branch.GetNextTubing(), ElementFactory.CreateFromString("ileave tube of /ELSITE5/B"));

            // The attachment is placed on the tube's axis, before the second flange; a point off
            // the axis is refused.
            IAttachmentPoint attachment = tube.CreateAttachmentAt(new Position(0, 0, 300));
            AssertPosition(0, 0, 300, attachment.Position);
            Assert.Equal(tube, attachment.GetPreviousTubing());
            Assert.Equal(ElementFactory.Create(second), attachment.NextOrNull);
            Assert.Throws<ArgumentException>(() => tube.CreateAttachmentAt(new Position(10, 0, 300)));
        }

        // A member whose ends fit neither end of what it follows is not connected.
        [Fact]
        public void ConnectingToAnIncompatibleEndFails()
        {
            DbElement first;
            DbElement second;
            // Head connection SCR matches neither FBD nor BWD on the flange's p-points, and then
            // both flanges refuse to connect.
            Branch("/ELSITE6", out first, out second).SetAttribute(DbAttributeInstance.HCON, "SCR");

            var error = Assert.Throws<InvalidOperationException>(() => ElementFactory.Create<IBranchMember>(first).ConnectToPrevious());
            Assert.Contains("Incompatible connection types", error.Message);
            Assert.Throws<InvalidOperationException>(() => ElementFactory.Create<IBranchMember>(second).ConnectToPrevious());
        }

        // A section's ends, axes, p-lines and properties, and a joint at its start.
        [Fact]
        public void SectionAndItsJointArePlacedInTheWorld()
        {
            DbElement frmw = New(New(Zone("/ELSITE7"), DbElementTypeInstance.STRUCTURE), DbElementTypeInstance.FRMWORK);
            // The framework is raised to z = 500, and the section is placed by its world start,
            // its world end and a Y direction of north.
            frmw.SetAttribute(DbAttributeInstance.POS, HostPosition.Create(0, 0, 500));
            var section = ElementFactory.Create<IStructuralSection>(New(frmw, DbElementTypeInstance.SCTN));
            section.SetPosition(new Position(1000, 0, 500), new Position(5000, 0, 500), Direction.North);
            section.SpecificationComponent = ElementFactory.CreateFromString<ISpecificationComponent>("/ELSPEC/BEAM");

            AssertPosition(1000, 0, 500, section.StartPosition);
            AssertPosition(5000, 0, 500, section.EndPosition);
            // From 1000 to 5000 along east the cut length is 4000; Depth 200 and generic type BEAM
            // come from the catalogue profile.
            Assert.Equal(4000, section.TrueCutLength, 6);
            Assert.True(section.Orientation.Y.IsAlmostSame(Direction.North, 1e-6));
            Assert.Equal("BEAM", section.GenericType);
            Assert.Equal(200, section.Depth);
            Assert.Equal(new[] { "NA", "TOS" }, section.PLines.Select(p => p.Name));
            // TOS lies at PY 100 from NA, along the section's Y (north), so its end is at (5000,
            // 100, 500).
            AssertPosition(5000, 100, 500, section.PLines["TOS"].End);

            // A joint made for the regular start and placed at the start sits at the section's
            // start; Cross is refused as a position.
            IPrimaryJointLike joint = section.CreatePrimaryJointLike(ConnectionSide.RegularStart);
            joint.SetPosition(ConnectionSide.AtStart);
            AssertPosition(1000, 0, 500, joint.Position);
            Assert.Equal(section, joint.ConnectedStructualSection);
            Assert.Equal(joint, section.JointStart);
            Assert.Throws<ArgumentException>(() => joint.SetPosition(ConnectionSide.Cross));
        }

        // The generic section that a framework creates, and a joint on its end datum.
        [Fact]
        public void GenericSectionJointStandsOnItsEndDatum()
        {
            var frmw = ElementFactory.Create<IFramework>(New(New(Zone("/ELSITE9"), DbElementTypeInstance.STRUCTURE), DbElementTypeInstance.FRMWORK));
            // Y points up here, so TOS's offset of 100 lies above the line and its end is at (0,
            // 4000, 1100); a new generic section has no joints yet.
            ISectionLike section = frmw.CreateSection(new Position(0, 0, 1000), new Position(0, 4000, 1000), Direction.Up);
            section.SpecificationComponent = ElementFactory.CreateFromString<ISpecificationComponent>("/ELSPEC/BEAM");

            Assert.Equal(4000, section.TrueCutLength, 6);
            Assert.Null(section.JointStart);
            Assert.Null(section.JointEnd);
            AssertPosition(0, 4000, 1100, section.PLines["TOS"].End);
            // A joint at the regular end joins on NA, the p-line at PY 0, and sits at the
            // section's end.
            IPrimaryJointLike joint = section.CreatePrimaryJointLike(ConnectionSide.RegularEnd);
            joint.SetPosition(ConnectionSide.RegularEnd);
            AssertPosition(0, 4000, 1000, joint.Position);
            Assert.Equal("NA", joint.JoiningLine.Name);
            Assert.Equal(joint, section.JointEnd);
        }

        // A specification's components and the catalogue behind them.
        [Fact]
        public void SpecificationListsItsComponentsAndTheirCatalogue()
        {
            var spec = ElementFactory.Create<ICatalogueSpecification>(Specification());
            // Components are listed in member order, each with its catalogue component's generic
            // type.
            List<ISpecificationComponent> components = spec.FindAllComponents().ToList();

            Assert.Equal(new[] { "/ELSPEC/FLANGE", "/ELSPEC/BEAM" }, components.Select(c => c.Name));
            Assert.Equal(new[] { "FLAN", "BEAM" }, components.Select(c => c.CatRef.GenericType));
            Assert.Equal("HEA 200", components[1].Comment);
            // Property keys match regardless of case; the flange's catalogue has no properties,
            // and TryGet gives 0 for WIDT there.
            Assert.True(components[1].ReferenceProperties.Exists("wIDT"));
            Assert.Equal(180, components[1].ReferenceProperties["WIDT"]);
            Assert.Equal(0, components[0].ReferenceProperties.TryGet("WIDT", true));

            DbElement flange;
            DbElement second;
            Branch("/ELSITE10", out flange, out second);
            var section = ElementFactory.Create<IStructuralSection>(New(New(New(Zone("/ELSITE11"), DbElementTypeInstance.STRUCTURE), DbElementTypeInstance.FRMWORK), DbElementTypeInstance.SCTN));
            // Both the branch flange, through SPRE, and the section, through its assigned
            // component, reach the component's catalogue element.
            section.SpecificationComponent = components[1];
            Assert.Equal(components[0].CatRef, ElementFactory.Create<ICatalogueDefinedElement>(flange).CatalogueComponent);
            Assert.Equal(components[1].CatRef, section.CatalogueComponent);
        }

        // Pseudo UDAs worked out by the caller and read back through the database.
        [Fact]
        public void PseudoAttributesAreWorkedOutByTheirHandlers()
        {
            var provider = new AttributeProvider();
            // Handlers receive the typed element; :LABEL builds text from the element types, and
            // :VOLUME multiplies the box's three lengths.
            provider.GetAttribute(":LABEL").RegisterPseudoAttribute(element => element.Type + " in " + element.Owner.Type);
            provider.GetAttribute(":VOLUME").RegisterPseudoAttribute(element => element is IBox ? ((IBox)element).XLength * ((IBox)element).YLength * ((IBox)element).ZLength : 0);
            var box = ElementFactory.Create<IBox>(New(New(Zone("/ELSITE8"), DbElementTypeInstance.EQUIPMENT), DbElementTypeInstance.BOX));
            box.XLength = 2;
            box.YLength = 3;
            box.ZLength = 4;

            // Read back through the host, :LABEL gives the handler's text, and :VOLUME gives 2 * 3
            // * 4 = 24.
            Assert.Equal("BOX in EQUIPMENT", Of(box).GetString(DbAttribute.GetDbAttribute(":LABEL")));
            Assert.Equal(24, box.Attributes[":VOLUME"].DoubleValue);
            // XLEN, a system attribute, is refused as a pseudo attribute, and an unknown UDA name
            // is refused outright.
            Assert.Throws<InvalidOperationException>(() => provider.GetAttribute("XLEN").RegisterPseudoAttribute(element => 1.0));
            Assert.Throws<ArgumentException>(() => provider.GetAttribute(":NOSUCH"));
        }
    }
}
