// Stand-in for the attributes that the CAD host works out for design and catalogue elements from
// their own data: the world transformation (WTRANS), names, p-points and p-lines from the
// catalogue, reference properties, the placement and cut length of straight sections, the
// places of nodes, joints and end datums, and the length of implied tubes.
//
// The catalogue that a design element uses is found through SPRE (a specification component or
// a catalogue component) and is read as its CATR; a specification component's is its CATR.
// A catalogue component (SCOMPONENT, SPRFILE, JOINT, SFITTING) holds:
//   PTRE, a PTSET whose PTPOS members are the p-points: NUMB, offset PX PY PZ and direction PTDI
//         in the element's own axes, bore PBOR, connection type PCON, outside diameter OD;
//   PSTR, a PTSSET whose PLINE members are the p-lines of a section: name PKEY, offset PX PY
//         across the section and the direction PLAX across the section that the p-line's Z takes;
//   DTRE, a DTSET whose DATA members are the reference properties: name DKEY, value DPRO.
// P-point and p-line positions and directions are given in the element's owner's axes, like POS.
using System;
using System.Linq;
using Melnovo.Core.Database;
using Melnovo.Core.Geometry;

namespace CadHost
{
    /// <summary>
    /// The computed attributes of design and catalogue elements.
    /// </summary>
    internal static class HostDesign
    {
        internal static void Register()
        {
            HostPseudoAttribute.Add(DbAttributeInstance.WTRANS, null, (e, a, q) => World(e).Array);
            HostPseudoAttribute.Add(DbAttributeInstance.FLNM, null, (e, a, q) => e.ToString());
            HostPseudoAttribute.Add(DbAttributeInstance.NAMTYP, null, (e, a, q) => e.GetActualType().Name + " " + e);
            HostPseudoAttribute.Add(DbAttributeInstance.ISNAME, null, (e, a, q) => e.GetString(DbAttributeInstance.NAME).Length > 0);
            HostPseudoAttribute.Add(DbAttributeInstance.ICOTYP, null, (e, a, q) => e.GetActualType().Name);
            // Every database of the stand-in is open for writing.
            HostPseudoAttribute.Add(DbAttributeInstance.DBWRIT, null, (e, a, q) => e.IsValid);

            HostPseudoAttribute.Add(DbAttributeInstance.PPLS, null, (e, a, q) => Members(Catalogue(e), DbAttributeInstance.PTRE).Select(p => p.GetInteger(DbAttributeInstance.NUMB)).ToArray());
            HostPseudoAttribute.Add(DbAttributeInstance.PPOS, null, (e, a, q) => new HostPosition(Place(e).Point(Offset(PPoint(e, q)))));
            HostPseudoAttribute.Add(DbAttributeInstance.PDIR, null, (e, a, q) => new HostDirection(Place(e).Vector(HostDirection.Of(PPoint(e, q).GetDirection(DbAttributeInstance.PTDI)))));
            HostPseudoAttribute.Add(DbAttributeInstance.PPCO, null, (e, a, q) => PPoint(e, q).GetString(DbAttributeInstance.PCON));
            HostPseudoAttribute.Add(DbAttributeInstance.PPBO, null, (e, a, q) => PPoint(e, q).GetDouble(DbAttributeInstance.PBOR));
            HostPseudoAttribute.Add(DbAttributeInstance.POD, null, (e, a, q) => PPoint(e, q).GetDouble(DbAttributeInstance.OD));
            // A pyramid's p-points 1 and 2 are the centres of its top and bottom.
            HostPseudoAttribute.Add(DbAttributeInstance.PPLS, DbElementTypeInstance.PYRAMID, (e, a, q) => new[] { 1, 2 });
            HostPseudoAttribute.Add(DbAttributeInstance.PPOS, DbElementTypeInstance.PYRAMID, (e, a, q) => new HostPosition(Place(e).Point(PyramidCentre(e, q) * 0.5)));
            HostPseudoAttribute.Add(DbAttributeInstance.PDIR, DbElementTypeInstance.PYRAMID, (e, a, q) => new HostDirection(Place(e).Vector(PyramidCentre(e, q).Z < 0 ? -V3.Up : V3.Up)));

            HostPseudoAttribute.Add(DbAttributeInstance.PLNA, null, (e, a, q) => Members(Catalogue(e), DbAttributeInstance.PSTR).Select(p => p.GetString(DbAttributeInstance.PKEY)).ToArray());
            HostPseudoAttribute.Add(DbAttributeInstance.PLST, null, (e, a, q) => PLine(e, q, DbAttributeInstance.POSS));
            HostPseudoAttribute.Add(DbAttributeInstance.PLEN, null, (e, a, q) => PLine(e, q, DbAttributeInstance.POSE));
            HostPseudoAttribute.Add(DbAttributeInstance.PLOR, null, (e, a, q) => PLineOrientation(e, q));
            HostPseudoAttribute.Add(DbAttributeInstance.PRLS, null, (e, a, q) => Members(Catalogue(e), DbAttributeInstance.DTRE).Select(p => p.GetString(DbAttributeInstance.DKEY)).ToArray());
            HostPseudoAttribute.Add(DbAttributeInstance.RPRO, null, (e, a, q) => Find(Members(Catalogue(e), DbAttributeInstance.DTRE), DbAttributeInstance.DKEY, q.stringQualifiers[0], "reference property").GetDouble(DbAttributeInstance.DPRO));

            foreach (DbElementType section in new[] { DbElementTypeInstance.SCTN, DbElementTypeInstance.STWALL })
            {
                HostPseudoAttribute.Add(DbAttributeInstance.POS, section, (e, a, q) => e.GetPosition(DbAttributeInstance.POSS));
                HostPseudoAttribute.Add(DbAttributeInstance.ORI, section, (e, a, q) => SectionAxes(e).Orientation);
            }
            foreach (DbElementType section in new[] { DbElementTypeInstance.SCTN, DbElementTypeInstance.STWALL, DbElementTypeInstance.GENSEC })
            {
                HostPseudoAttribute.Add(DbAttributeInstance.TCTL, section, (e, a, q) => (End(e, DbAttributeInstance.POSE) - End(e, DbAttributeInstance.POSS)).Length());
            }
            // A node stands at its NPOS; a primary joint stands DELP away from its node; a
            // secondary node stands ZDIS along its section.
            HostPseudoAttribute.Add(DbAttributeInstance.POS, DbElementTypeInstance.PNODE, (e, a, q) => e.GetPosition(DbAttributeInstance.NPOS));
            HostPseudoAttribute.Add(DbAttributeInstance.POS, DbElementTypeInstance.PJOINT, (e, a, q) => e.GetPosition(DbAttributeInstance.DELP));
            HostPseudoAttribute.Add(DbAttributeInstance.POS, DbElementTypeInstance.SNODE, (e, a, q) => Position.Create(0, 0, e.GetDouble(DbAttributeInstance.ZDIS)));
            // An end datum stands PKDI of the way along its section's p-line POSL.
            HostPseudoAttribute.Add(DbAttributeInstance.POS, DbElementTypeInstance.ENDATUM, (e, a, q) => EndDatum(e));
            // A tube runs from its start along its Z axis; its specification is its caster's LSTU.
            HostPseudoAttribute.Add(DbAttributeInstance.ITLE, DbElementTypeInstance.TUBING, (e, a, q) => (TubeEnd(e, false) - TubeEnd(e, true)).Length());
            HostPseudoAttribute.Add(DbAttributeInstance.POS, DbElementTypeInstance.TUBING, (e, a, q) => new HostPosition(TubeEnd(e, true)));
            HostPseudoAttribute.Add(DbAttributeInstance.ORI, DbElementTypeInstance.TUBING, (e, a, q) => Axes(TubeEnd(e, true), TubeEnd(e, false), 0).Orientation);
            HostPseudoAttribute.Add(DbAttributeInstance.SPRE, DbElementTypeInstance.TUBING, (e, a, q) => Caster(e).IsAttributeValid(DbAttributeInstance.LSTU) ? Caster(e).GetElement(DbAttributeInstance.LSTU) : DbElement.GetElement());
            foreach (DbElementType type in DbElementType.GetAllElementTypes().Where(t => Has(t, DbAttributeInstance.SPRE)))
            {
                HostPseudoAttribute.Add(DbAttributeInstance.CATR, type, (e, a, q) => Catalogue(e));
            }
        }

        /// <summary>
        /// True when the element's type has the attribute, stored or worked out.
        /// </summary>
        private static bool Has(DbElement element, DbAttribute att)
        {
            return Has(element.GetActualType(), att);
        }

        /// <summary>
        /// True when the type has the attribute, stored or worked out.
        /// </summary>
        private static bool Has(DbElementType type, DbAttribute att)
        {
            return type.IsAttributeValid(att) || HostPseudoAttribute.Getter(att, type) != null;
        }

        /// <summary>
        /// The element's axes and origin in its owner's: its ORI and POS where it has them.
        /// </summary>
        private static Frame Place(DbElement element)
        {
            Orientation ori = Has(element, DbAttributeInstance.ORI) ? element.GetOrientation(DbAttributeInstance.ORI) : Orientation.Create();
            Position pos = Has(element, DbAttributeInstance.POS) ? element.GetPosition(DbAttributeInstance.POS) : Position.Create();
            return new Frame(HostDirection.Of(ori.XDir()), HostDirection.Of(ori.YDir()), HostDirection.Of(ori.ZDir()), HostPosition.Of(pos));
        }

        /// <summary>
        /// The element's axes and origin in the world: its owner's world frame after its own.
        /// </summary>
        private static Frame World(DbElement element)
        {
            Frame place = Place(element);
            return element.Owner.IsNull ? place : World(element.Owner).Then(place);
        }

        #region Catalogue

        private static readonly DbElementType[] catalogueTypes = { DbElementTypeInstance.SCOMPONENT, DbElementTypeInstance.SPRFILE, DbElementTypeInstance.JOINT, DbElementTypeInstance.SFITTING };

        /// <summary>
        /// The catalogue component of an element: itself, the one its SPRE leads to, or, for an
        /// element without SPRE, its CATR; the null element when it has none.
        /// </summary>
        private static DbElement Catalogue(DbElement element)
        {
            if (catalogueTypes.Contains(element.GetActualType()))
            {
                return element;
            }
            if (Has(element, DbAttributeInstance.SPRE))
            {
                DbElement spre = element.GetElement(DbAttributeInstance.SPRE);
                return spre.IsNull ? spre : Catalogue(spre);
            }
            return element.GetActualType().IsAttributeValid(DbAttributeInstance.CATR) ? element.GetElement(DbAttributeInstance.CATR) : DbElement.GetElement();
        }

        /// <summary>
        /// The members of the set that a catalogue component refers to through the attribute; none
        /// without a catalogue component or set.
        /// </summary>
        private static DbElement[] Members(DbElement catalogue, DbAttribute set)
        {
            return catalogue.IsNull || catalogue.GetElement(set).IsNull ? new DbElement[0] : catalogue.GetElement(set).Members();
        }

        private static DbElement Find(DbElement[] items, DbAttribute key, object value, string what)
        {
            DbElement found = items.FirstOrDefault(i => i.GetAsString(key).Equals(value.ToString(), StringComparison.OrdinalIgnoreCase));
            if (found == null)
            {
                throw HostDatabase.Error(HostDatabase.NotFound, "No " + what + " " + value + ".");
            }
            return found;
        }

        private static DbElement PPoint(DbElement element, DbQualifier qualifier)
        {
            return Find(Members(Catalogue(element), DbAttributeInstance.PTRE), DbAttributeInstance.NUMB, qualifier.intQualifier(), "p-point");
        }

        private static V3 Offset(DbElement item)
        {
            return new V3(item.GetDouble(DbAttributeInstance.PX), item.GetDouble(DbAttributeInstance.PY), Has(item, DbAttributeInstance.PZ) ? item.GetDouble(DbAttributeInstance.PZ) : 0);
        }

        /// <summary>
        /// Twice the centre of a pyramid's top (p-point 1) or bottom (p-point 2).
        /// </summary>
        private static V3 PyramidCentre(DbElement pyramid, DbQualifier qualifier)
        {
            var top = new V3(pyramid.GetDouble(DbAttributeInstance.XOFF), pyramid.GetDouble(DbAttributeInstance.YOFF), pyramid.GetDouble(DbAttributeInstance.HEIG));
            switch (qualifier.intQualifier())
            {
                case 1: return top;
                case 2: return -top;
                default: throw HostDatabase.Error(HostDatabase.NotFound, "No p-point " + qualifier.intQualifier() + ".");
            }
        }

        #endregion

        #region Sections

        /// <summary>
        /// A section's start (POSS) or end (POSE) in its owner's axes; a generic section's are the
        /// first and last points of its spine.
        /// </summary>
        private static V3 End(DbElement section, DbAttribute end)
        {
            if (!section.GetActualType().Equals(DbElementTypeInstance.GENSEC))
            {
                return HostPosition.Of(section.GetPosition(end));
            }
            DbElement spine = section.FirstMember(DbElementTypeInstance.SPINE);
            DbElement point = end.Equals(DbAttributeInstance.POSS) ? spine.FirstMember() : spine.LastMember();
            return Place(section).Then(Place(spine)).Point(HostPosition.Of(point.GetPosition(DbAttributeInstance.POS)));
        }

        /// <summary>
        /// A straight section's axes: Z from its start to its end, Y the upward direction across
        /// it (north for an upright section; a generic section's spine YDIR) turned about Z by BANG.
        /// </summary>
        private static Frame SectionAxes(DbElement section)
        {
            Frame axes = Axes(End(section, DbAttributeInstance.POSS), End(section, DbAttributeInstance.POSE), section.GetDouble(DbAttributeInstance.BANG));
            if (!section.GetActualType().Equals(DbElementTypeInstance.GENSEC))
            {
                return axes;
            }
            DbElement spine = section.FirstMember(DbElementTypeInstance.SPINE);
            V3 y = Place(section).Then(Place(spine)).Vector(HostDirection.Of(spine.GetDirection(DbAttributeInstance.YDIR))).Rotate(axes.Z, section.GetDouble(DbAttributeInstance.BANG));
            return new Frame(y.Cross(axes.Z), y, axes.Z, axes.Origin);
        }

        /// <summary>
        /// Axes at start with Z towards end and Y the upward direction across (north when Z is
        /// upright), turned about Z by the angle.
        /// </summary>
        private static Frame Axes(V3 start, V3 end, double angle)
        {
            V3 z = (end - start).Unit();
            V3 y = z.IsColinear(V3.Up) ? V3.North : (V3.Up - z * z.Dot(V3.Up)).Unit();
            y = y.Rotate(z, angle);
            return new Frame(y.Cross(z), y, z, start);
        }

        /// <summary>
        /// A p-line's start (at POSS) or end (at POSE), moved across the section by its offset.
        /// </summary>
        private static Position PLine(DbElement section, DbQualifier qualifier, DbAttribute end)
        {
            Frame axes = SectionAxes(section);
            V3 across = axes.Point(Offset(PLineItem(section, qualifier))) - axes.Origin;
            return new HostPosition(End(section, end) + across);
        }

        /// <summary>
        /// An end datum's place in its section's axes.
        /// </summary>
        private static Position EndDatum(DbElement datum)
        {
            var qualifier = new DbQualifier();
            qualifier.Add(datum.GetString(DbAttributeInstance.POSL));
            V3 start = HostPosition.Of(PLine(datum.Owner, qualifier, DbAttributeInstance.POSS));
            V3 end = HostPosition.Of(PLine(datum.Owner, qualifier, DbAttributeInstance.POSE));
            return new HostPosition(Place(datum.Owner).Local(start + (end - start) * datum.GetDouble(DbAttributeInstance.PKDI)));
        }

        /// <summary>
        /// A p-line's axes: Y along the section, Z across it as PLAX says.
        /// </summary>
        private static Orientation PLineOrientation(DbElement section, DbQualifier qualifier)
        {
            Frame axes = SectionAxes(section);
            V3 z = axes.Vector(HostDirection.Of(PLineItem(section, qualifier).GetDirection(DbAttributeInstance.PLAX)));
            return new HostOrientation(axes.Z.Cross(z), axes.Z, z);
        }

        private static DbElement PLineItem(DbElement section, DbQualifier qualifier)
        {
            return Find(Members(Catalogue(section), DbAttributeInstance.PSTR), DbAttributeInstance.PKEY, qualifier.stringQualifiers[0], "p-line");
        }

        #endregion

        private static DbElement Caster(DbElement tube)
        {
            return DbElement.GetElement(tube.RefNo());
        }

        /// <summary>
        /// A tube's start, the leave point of its caster (the head of a branch), or its end, the
        /// arrive point of the next member that breaks tubes (the tail of the branch), in the
        /// branch's axes.
        /// </summary>
        private static V3 TubeEnd(DbElement tube, bool start)
        {
            DbElement branch = tube.Owner;
            if (start)
            {
                return HostPosition.Of(Caster(tube).Equals(branch) ? branch.GetPosition(DbAttributeInstance.HPOS) : Point(Caster(tube), DbAttributeInstance.LEAV));
            }
            DbElement next = tube.Next();
            while (next.IsValid && !HostElement.CastsTube(next))
            {
                next = next.Next();
            }
            return HostPosition.Of(next.IsValid ? Point(next, DbAttributeInstance.ARRI) : branch.GetPosition(DbAttributeInstance.TPOS));
        }

        private static Position Point(DbElement member, DbAttribute number)
        {
            var qualifier = new DbQualifier();
            qualifier.Add(member.GetInteger(number));
            return member.GetPosition(DbAttributeInstance.PPOS, qualifier);
        }

        /// <summary>
        /// Axes and an origin, in the axes of the frame that holds them.
        /// </summary>
        private struct Frame
        {
            internal readonly V3 X;
            internal readonly V3 Y;
            internal readonly V3 Z;
            internal readonly V3 Origin;

            internal Frame(V3 x, V3 y, V3 z, V3 origin)
            {
                X = x;
                Y = y;
                Z = z;
                Origin = origin;
            }

            internal V3 Vector(V3 local)
            {
                return X * local.X + Y * local.Y + Z * local.Z;
            }

            internal V3 Point(V3 local)
            {
                return Vector(local) + Origin;
            }

            /// <summary>
            /// A point of the holding frame in this one's axes, which are at right angles.
            /// </summary>
            internal V3 Local(V3 point)
            {
                V3 offset = point - Origin;
                return new V3(offset.Dot(X), offset.Dot(Y), offset.Dot(Z));
            }

            /// <summary>
            /// The frame that a frame given in this one's axes has in the axes that hold this one.
            /// </summary>
            internal Frame Then(Frame inner)
            {
                return new Frame(Vector(inner.X), Vector(inner.Y), Vector(inner.Z), Point(inner.Origin));
            }

            /// <summary>
            /// In the layout of D3Transform.Create(double[12]).
            /// </summary>
            internal double[] Array
            {
                get { return new[] { X.X, X.Y, X.Z, Y.X, Y.Y, Y.Z, Z.X, Z.Y, Z.Z, Origin.X, Origin.Y, Origin.Z }; }
            }

            internal Orientation Orientation
            {
                get { return new HostOrientation(X, Y, Z); }
            }
        }
    }
}
