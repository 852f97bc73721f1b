/*
 * Declares abstract 3D and 2D geometry types: arcs, directions, limit boxes, lines, linear and
 * plant grids, orientations, planes, point-vectors and positions. Their behaviour comes from
 * subclasses. Each type keeps one protected static prototype instance, and its public static
 * Create overloads (and Parse, where present) only forward to abstract internalCreate or
 * internalParse methods on that prototype. A subclass therefore has to assign the prototype before
 * any factory call, or the call throws a NullReferenceException. The types appear in each other's
 * signatures, so a call such as building an arc on a plane touches several types whose prototypes
 * must all be set. The equality operators handle null and then defer to each type's abstract typed
 * Equals.
 */
using System;
using Melnovo.Core.Utilities.Messaging;

namespace Melnovo.Core.Geometry
{
    /// <summary>
    /// Abstract 3D arc. Instances come only from subclasses, and callers get them through the
    /// static Create overloads below, which all run on the single shared m_arc prototype.
    /// </summary>
    public abstract class Arc
    {
        /// <summary>
        /// The one prototype behind every Arc.Create overload. Arc is a non-generic class, so there
        /// is a single slot for the whole AppDomain, and whichever subclass assigns it last decides
        /// what every Create returns. Being protected, it can only be set from Arc or its
        /// subclasses.
        /// </summary>
        protected static Arc m_arc;
        /// <summary>
        /// The five internalCreate overloads match the five public Create overloads one for one.
        /// They are invoked on the prototype instance, so any state read from this inside an
        /// override belongs to the prototype, not to anything the caller holds.
        /// </summary>
        protected abstract Arc internalCreate();
        protected abstract Arc internalCreate(Position p1, Position p2, Position p3);
        /// <summary>
        /// This overload and the next have the same shape: a centre or plane, a radius, two ends
        /// and antiClock. Overload resolution picks between them by whether the ends are Position
        /// objects or Double angles.
        /// </summary>
        protected abstract Arc internalCreate(Position centre, Double radius, Position start, Position end, bool antiClock);
        protected abstract Arc internalCreate(Plane plane, Double radius, Double startAngle, Double endAngle, bool antiClock);
        protected abstract Arc internalCreate(Position posA, Position posB, Position apex, double radius);

        public abstract Plane Plane { get; set; }
        public abstract Double StartAngle { get; set; }
        public abstract Double EndAngle { get; set; }
        public abstract Position Centre { get; }
        public abstract Double Radius { get; }
        public abstract bool Sense { get; set; }

        public abstract Arc Circle();
        public abstract Arc Complement();
        public abstract Position StartPosition();
        public abstract Position EndPosition();
        public abstract Position Position(Double angle);
        public abstract Double Chord();
        public abstract Double ChordHeight();
        public abstract Double Length();
        public abstract Double Angle();
        public abstract Direction AngleDirection(Double degrees);
        public abstract Direction StartTangent();
        public abstract Direction EndTangent();
        public abstract Direction AngleTangent(Double ang);
        public abstract Double Proportion(Double ratio);
        public abstract bool IsOnArc(Position p);
        public abstract bool IsCircle();
        /// <summary>
        /// All three Intersections overloads return a bool and hand points back through a ref
        /// array, so an implementation may replace the caller's array variable. The argument type
        /// (Arc, Line or Plane) alone selects the overload.
        /// </summary>
        public abstract bool Intersections(Arc a, ref Position[] pa);
        public abstract bool Intersections(Line line, ref Position[] pa);
        public abstract bool Intersections(Plane plane, ref Position[] pa);
        /// <summary>
        /// The TangentPoints name is shared by two overloads with different result types: a
        /// position argument gives an array of positions, and an arc argument (next line) gives an
        /// array of lines.
        /// </summary>
        public abstract Position[] TangentPoints(Position pos);
        public abstract Line[] TangentPoints(Arc arc);
        public abstract void MoveBy(Double dist);
        public abstract void MoveTo(Position centre);
        public abstract void SetChord(Double val);
        public abstract bool Equals(Arc arc);
        /// <summary>
        /// The casts to object make these comparisons reference checks; writing a1 == null directly
        /// would call this operator again and recurse without end. Two nulls are equal, exactly one
        /// null is unequal, and otherwise the left operand's Equals(Arc) decides.
        /// </summary>
        public static bool operator ==(Arc a1, Arc a2) 
        {
            if ((object)a1 == null)
                return ((object)a2 == null);
            if ((object)a2 == null)
                return false;
            return a1.Equals(a2);
        }
        /// <summary>
        /// Defined as the negation of ==, so it follows the same null rules: null != null is false.
        /// </summary>
        public static bool operator !=(Arc a1, Arc a2) { return !(a1 == a2); }
        /// <summary>
        /// Each Create overload below dereferences m_arc, so all of them throw
        /// NullReferenceException while no subclass has assigned the prototype.
        /// </summary>
        public static Arc Create() { return m_arc.internalCreate(); }
        public static Arc Create(Position p1, Position p2, Position p3) { return m_arc.internalCreate(p1, p2, p3); }
        public static Arc Create(Position centre, Double radius, Position start, Position end, bool antiClock) { return m_arc.internalCreate(centre, radius, start, end, antiClock); }
        public static Arc Create(Plane plane, Double radius, Double startAngle, Double endAngle, bool antiClock) { return m_arc.internalCreate(plane, radius, startAngle, endAngle, antiClock); }
        public static Arc Create(Position posA, Position posB, Position apex, double radius) { return m_arc.internalCreate(posA, posB, apex, radius); }
        public abstract bool InValid();
        public abstract override string ToString();
        /// <summary>
        /// A non-Arc argument makes the cast throw InvalidCastException rather than return false. A
        /// null argument casts without error and reaches Equals(Arc) as null, and the subclass
        /// decides the outcome.
        /// </summary>
        public override bool Equals (object obj)
        {
            return Equals((Arc)obj);
        }
        public override int GetHashCode ()
        {
            return base.GetHashCode ();
        }
    }

    /// <summary>
    /// Planar counterpart of Arc built on Position2D. Unlike Arc, its Centre and Radius have
    /// setters, and it moves only by an x and y offset, with no MoveTo.
    /// </summary>
    public abstract class Arc2D
    {
        /// <summary>
        /// Kept apart from Arc's m_arc, so assigning one prototype does nothing for the other:
        /// Arc2D.Create needs its own subclass to set this field.
        /// </summary>
        protected static Arc2D m_arc2D;
        protected abstract Arc2D internalCreate();
        protected abstract Arc2D internalCreate(Position2D p1, Position2D p2, Position2D p3);
        protected abstract Arc2D internalCreate(Position2D centre, Double radius, Double startAngle, Double endAngle, bool anticlock);
        protected abstract Arc2D internalCreate(Position2D centre, Double radius, Position2D start, Position2D end, bool anticlock);
        /// <summary>
        /// The only builder that takes lines. It pairs with the Create(Line2D, Line2D, Position2D,
        /// Double, bool) overload below, which adds nothing beyond the call through m_arc2D.
        /// </summary>
        protected abstract Arc2D internalCreate(Line2D line1, Line2D line2, Position2D locator, Double radius, bool anticlock);

        public abstract Position2D Start { get; set; }
        public abstract Position2D End { get; set; }
        public abstract Position2D Centre { get; set; }
        public abstract Double Radius { get; set; }
        public abstract bool Sense { get; set; }

        public abstract Position2D AnglePosition(Double angle);
        public abstract Double Chord();
        public abstract Double ChordHeight();
        public abstract Double Length();
        public abstract Double Angle();

        public abstract Arc2D Circle();
        public abstract Arc2D Complement();

        public abstract bool IsOnArc(Position2D p);
        /// <summary>
        /// Like the 3D version, both overloads report success as a bool and pass points back
        /// through a ref Position2D array that the implementation may replace.
        /// </summary>
        public abstract bool Intersections(Arc2D a, ref Position2D[] pa);
        public abstract bool Intersections(Line2D line, ref Position2D[] pa);

        public abstract void MoveBy(Double x, Double y);
        public abstract bool Equals(Arc2D arc);
        /// <summary>
        /// Same null handling as the other operators: the object casts avoid recursion, and only
        /// when both sides are non-null does the left operand's typed Equals run.
        /// </summary>
        public static bool operator ==(Arc2D a1, Arc2D a2) 
        {
            if ((object)a1 == null)
                return ((object)a2 == null);
            if ((object)a2 == null)
                return false;
            return a1.Equals(a2);
        }
        public static bool operator !=(Arc2D a1, Arc2D a2) { return !(a1 == a2); }
        public static Arc2D Create() { return m_arc2D.internalCreate(); }
        public static Arc2D Create(Position2D p1, Position2D p2, Position2D p3) { return m_arc2D.internalCreate(p1, p2, p3); }
        public static Arc2D Create(Position2D centre, Double radius, Double startAngle, Double endAngle, bool anticlock) { return m_arc2D.internalCreate(centre, radius, startAngle, endAngle, anticlock); }
        public static Arc2D Create(Position2D centre, Double radius, Position2D start, Position2D end, bool anticlock) { return m_arc2D.internalCreate(centre, radius, start, end, anticlock); }
        public static Arc2D Create(Line2D line1, Line2D line2, Position2D locator, Double radius, bool anticlock) { return m_arc2D.internalCreate(line1, line2, locator, radius, anticlock); }
        public abstract override string ToString();
        /// <summary>
        /// The cast throws InvalidCastException for an argument that is not an Arc2D, and passes
        /// null straight through to Equals(Arc2D).
        /// </summary>
        public override bool Equals (object obj)
        {
            return Equals((Arc2D)obj);
        }
        public override int GetHashCode ()
        {
            return base.GetHashCode ();
        }
    }

    /// <summary>
    /// Abstract 3D direction held as East, North and Up components. Beyond the empty factory, it
    /// can be built from axes with angles, from one or two positions, or from text.
    /// </summary>
    public abstract class Direction
    {
        protected static Direction m_direction;
        protected abstract Direction internalCreate(Axis axis);
        /// <summary>
        /// The five-argument form interleaves axes and angles (axis, angle, axis, angle, axis). The
        /// three-argument form below takes a single angle between two axes, and resolution picks
        /// between them by argument count.
        /// </summary>
        protected abstract Direction internalCreate(Axis axis, Double ang1, Axis a2, Double ang2, Axis a3);
        protected abstract Direction internalCreate(Axis axis, Double ang1, Axis a2);
        protected abstract Direction internalCreate(Position p1);
        protected abstract Direction internalCreate(Position p1, Position p2);
        protected abstract Direction internalCreate(string dirstring);
        protected abstract Direction internalCreate();
        /// <summary>
        /// Parsing with a diagnostic channel: the bool result reports success, and the direction
        /// and a PdmsMessage come back through out parameters. C# requires an implementation to
        /// assign both out values on every path, whether or not parsing succeeds.
        /// </summary>
        protected abstract bool internalParseDirection(String name, out Direction pos, out PdmsMessage error);

        public abstract Double East { get; set; }
        public abstract Double North { get; set; }
        public abstract Double Up { get; set; }

        /// <summary>
        /// This instance Parse returns a Direction and has no error channel. The static Parse
        /// further down reports failure through its bool result and a PdmsMessage instead. The two
        /// can coexist because their parameter lists differ.
        /// </summary>
        public abstract Direction Parse(String str);
        public abstract Double Angle(Direction d);
        public abstract Double Project(Direction d);
        public abstract Direction Opposite();
        public abstract Direction Midway(Direction d);
        public abstract Direction Orthogonal(Direction d);
        public abstract Axis NearestAxis();
        /// <summary>
        /// Both rotation methods return nothing, so any effect they have can only be seen through
        /// this instance's East, North and Up values afterwards.
        /// </summary>
        public abstract void RotateTowards(Direction dir, Double degrees);
        public abstract void RotateAbout(Direction dir, Double degrees);
        public abstract bool IsParallel(Direction d);
        public abstract bool IsAntiParallel(Direction d);
        /// <summary>
        /// Takes a position and returns a Plane, linking Direction to Plane, whose own factory
        /// takes a Direction and a Position.
        /// </summary>
        public abstract Plane Normal(Position pos);
        public abstract bool Equals(Direction dir);
        /// <summary>
        /// Standard null-aware pattern; a null Direction compared to a non-null one is unequal
        /// without calling Equals.
        /// </summary>
        public static bool operator ==(Direction d1, Direction d2) 
        {
            if ((object)d1 == null)
                return ((object)d2 == null);
            if ((object)d2 == null)
                return false;
            return d1.Equals(d2);
        }
        public static bool operator !=(Direction d1, Direction d2) { return !(d1 == d2); }
        public static Direction Create() { return m_direction.internalCreate(); }
        public static Direction Create(Axis axis) { return m_direction.internalCreate(axis); }
        public static Direction Create(Axis axis, Double ang1, Axis a2, Double ang2, Axis a3) { return m_direction.internalCreate(axis, ang1, a2, ang2, a3); }
        public static Direction Create(Axis axis, Double angle, Axis axis2) { return m_direction.internalCreate(axis, angle, axis2); }
        public static Direction Create(Position p1) { return m_direction.internalCreate(p1); }
        public static Direction Create(Position p1, Position p2) { return m_direction.internalCreate(p1, p2); }
        public static Direction Create(string dirstring) { return m_direction.internalCreate(dirstring); }
        /// <summary>
        /// The static Parse also goes through m_direction, so text parsing needs the prototype
        /// assigned just as Create does.
        /// </summary>
        public static bool Parse(String name, out Direction pos, out PdmsMessage error) { return m_direction.internalParseDirection(name, out pos, out error); }
        public abstract override string ToString();
        /// <summary>
        /// Unlike Arc's override, this one checks the type first, so null or any object that is not
        /// a Direction gives false without throwing.
        /// </summary>
        public override bool Equals (object obj)
        {
            if(!(obj is Direction))
                return false;
            return Equals((Direction)obj);
        }
        public override int GetHashCode ()
        {
            return base.GetHashCode ();
        }
    }

    /// <summary>
    /// Planar direction held as Right and Up components. It can also be built from a single angle,
    /// and it rotates through one Rotate(degrees) call instead of the axis-based rotations of
    /// Direction.
    /// </summary>
    public abstract class Direction2D 
    {
        protected static Direction2D m_direction2D;
        protected abstract Direction2D internalCreate();
        protected abstract Direction2D internalCreate(Axis2D axis);
        protected abstract Direction2D internalCreate(Double angle);
        protected abstract Direction2D internalCreate(Position2D p1);
        protected abstract Direction2D internalCreate(Position2D p1, Position2D p2);

        public abstract Double Right { get; set; }
        public abstract Double Up { get; set; }

        /// <summary>
        /// Instance Parse returns a Direction2D directly. Unlike Direction, this type has no static
        /// Parse with an error message.
        /// </summary>
        public abstract Direction2D Parse(String str);
        public abstract Double Angle(Direction2D d);
        public abstract Direction2D Opposite();
        public abstract Direction2D Midway(Direction2D d);
        public abstract Axis2D NearestAxis();
        /// <summary>
        /// Returns void, so the rotation can only be seen through this instance's Right and Up
        /// values afterwards.
        /// </summary>
        public abstract void Rotate(Double degrees);
        public abstract bool IsParallel(Direction2D d);
        public abstract bool IsAntiParallel(Direction2D d);
        public abstract bool Equals(Direction2D dir);
        public static bool operator ==(Direction2D d1, Direction2D d2) 
        {
            if ((object)d1 == null)
                return ((object)d2 == null);
            if ((object)d2 == null)
                return false;
            return d1.Equals(d2);
        }
        public static bool operator !=(Direction2D d1, Direction2D d2) { return !(d1 == d2); }
        public static Direction2D Create() { return m_direction2D.internalCreate(); }
        public static Direction2D Create(Axis2D axis) { return m_direction2D.internalCreate(axis); }
        public static Direction2D Create(Double angle) { return m_direction2D.internalCreate(angle); }
        public static Direction2D Create(Position2D p1) { return m_direction2D.internalCreate(p1); }
        public static Direction2D Create(Position2D p1, Position2D p2) { return m_direction2D.internalCreate(p1, p2); }
        public abstract override string ToString();
        /// <summary>
        /// There is no type check here: a non-Direction2D argument throws InvalidCastException, and
        /// null reaches Equals(Direction2D).
        /// </summary>
        public override bool Equals (object obj)
        {
            return Equals((Direction2D)obj);
        }
        public override int GetHashCode ()
        {
            return base.GetHashCode ();
        }
    }

    /// <summary>
    /// Abstract axis-aligned-style 3D box described by Minimum and Maximum positions, with
    /// containment, overlap, merge, growth and volume queries.
    /// </summary>
    public abstract class LimitsBox 
    {
        protected static LimitsBox m_limitsbox;
        protected abstract LimitsBox internalCreate();
        /// <summary>
        /// The two corner positions are forwarded unchanged; any ordering of them into Minimum and
        /// Maximum is left to the implementation.
        /// </summary>
        protected abstract LimitsBox internalCreate(Position p1, Position p2);

        public abstract Position Minimum { get; set; }
        public abstract Position Maximum { get; set; }

        public abstract Position Centre();
        public abstract bool ContainsPoint(Position p);
        public abstract bool Contains(LimitsBox box);
        public abstract bool Intersects(LimitsBox box);
        /// <summary>
        /// Intersection and Merge return a LimitsBox as their result. ExpandToInclude and ExpandBy
        /// return void, so their effect can only be seen on this instance.
        /// </summary>
        public abstract LimitsBox Intersection(LimitsBox box);
        public abstract LimitsBox Merge(LimitsBox box);
        public abstract void ExpandToInclude(Position pos);
        public abstract void ExpandBy(Double val);
        public abstract Double Volume();
        public abstract bool Equals(LimitsBox box);
        /// <summary>
        /// Null-aware equality like the other types; only two non-null boxes reach
        /// Equals(LimitsBox).
        /// </summary>
        public static bool operator ==(LimitsBox t1, LimitsBox t2) 
        {
            if ((object)t1 == null)
                return ((object)t2 == null);
            if ((object)t2 == null)
                return false;
            return t1.Equals(t2);
        }
        public static bool operator !=(LimitsBox t1, LimitsBox t2) { return !(t1 == t2); }
        public static LimitsBox Create() { return m_limitsbox.internalCreate(); }
        public static LimitsBox Create(Position p1, Position p2) { return m_limitsbox.internalCreate(p1, p2); }
        public abstract override string ToString();
        /// <summary>
        /// Null gives false directly. Any other object that is not a LimitsBox still reaches the
        /// cast and throws InvalidCastException.
        /// </summary>
        public override bool Equals(Object obj)
        {
            return obj == null ? false:Equals((LimitsBox)obj);
        }
        public override int GetHashCode ()
        {
            return base.GetHashCode ();
        }
    }

    /// <summary>
    /// Planar box over Position2D corners. It mirrors LimitsBox member for member, with Area in
    /// place of Volume.
    /// </summary>
    public abstract class LimitsBox2D
    {
        /// <summary>
        /// A separate prototype from LimitsBox's, so the 3D and 2D factories are enabled
        /// independently.
        /// </summary>
        protected static LimitsBox2D m_limitsbox2D;
        protected abstract LimitsBox2D internalCreate();
        protected abstract LimitsBox2D internalCreate(Position2D p1, Position2D p2);

        public abstract Position2D Minimum { get; set; }
        public abstract Position2D Maximum { get; set; }

        public abstract Position2D Centre();
        public abstract bool ContainsPoint(Position2D pos);
        public abstract bool Contains(LimitsBox2D box);
        public abstract bool Intersects(LimitsBox2D box);
        public abstract LimitsBox2D Intersection(LimitsBox2D box);
        public abstract LimitsBox2D Merge(LimitsBox2D box);
        public abstract void ExpandToInclude(Position2D pos);
        public abstract void ExpandBy(Double val);
        public abstract Double Area();
        public abstract bool Equals(LimitsBox2D limit);
        public static bool operator ==(LimitsBox2D t1, LimitsBox2D t2) 
        {
            if ((object)t1 == null)
                return ((object)t2 == null);
            if ((object)t2 == null)
                return false;
            return t1.Equals(t2);
        }
        public static bool operator !=(LimitsBox2D t1, LimitsBox2D t2) { return !(t1 == t2); }
        public static LimitsBox2D Create() { return m_limitsbox2D.internalCreate(); }
        public static LimitsBox2D Create(Position2D p1, Position2D p2) { return m_limitsbox2D.internalCreate(p1, p2); }
        public abstract override string ToString();
        /// <summary>
        /// Unlike LimitsBox, there is no null guard before the cast: null passes to
        /// Equals(LimitsBox2D), and other types throw InvalidCastException.
        /// </summary>
        public override bool Equals (object obj)
        {
            return Equals((LimitsBox2D)obj);
        }
        public override int GetHashCode ()
        {
            return base.GetHashCode ();
        }
    }

    /// <summary>
    /// Abstract 3D line with settable Start and End. It has bounded and semi-bounded queries,
    /// distance and nearest-point queries, intersections with lines, planes and arcs, and overlap
    /// and union operations.
    /// </summary>
    public abstract class Line
    {
        protected static Line m_line;
        protected abstract Line internalCreate(Direction dir, Position p);
        protected abstract Line internalCreate(Position start, Position end);
        protected abstract Line internalCreate(Double x1, Double y1, Double z1, Double x2, Double y2, Double z2);
        /// <summary>
        /// Four factories: empty, two positions, six coordinates, or a direction with a position.
        /// Each one only forwards to m_line.
        /// </summary>
        protected abstract Line internalCreate();

        public abstract Position Start { get; set; }
        public abstract Position End { get; set; }

        /// <summary>
        /// Three boundedness tests exist next to Start and End; which ends bound the line is
        /// decided by the implementation.
        /// </summary>
        public abstract bool IsBounded();
        public abstract bool IsSemiBoundedAtStart();
        public abstract bool IsSemiBoundedAtEnd();
        public abstract Direction Direction();
        public abstract Double Length();
        public abstract Double Distance(Line line);
        public abstract Double Distance(Position pos);
        public abstract Position NearestPoint(Position pos);
        public abstract Position Proportion(Double ratio);
        public abstract bool IsOnLine(Position p);
        public abstract bool Intersects(Line line);
        /// <summary>
        /// Intersects(Line) returns only a bool, while Intersection(Line) returns a single
        /// Position; Intersections(Arc) returns an array.
        /// </summary>
        public abstract Position Intersection(Line line);
        public abstract Position Intersection(Plane plane);
        public abstract Position[] Intersections(Arc arc);
        public abstract Line Perpendicular(Position p);
        public abstract Line Parallel(Position p);
        public abstract Line Parallel(Direction dir, Double offset);
        public abstract bool IsParallel(Line line);
        public abstract void Reverse();
        /// <summary>
        /// Overlap and Union return a Line. DoesOverlap and DoesUnion return only a bool for the
        /// same pairing.
        /// </summary>
        public abstract Line Overlap(Line line);
        public abstract Line Union(Line line);
        public abstract bool DoesOverlap(Line l1);        
        public abstract bool DoesUnion(Line l1);
        public abstract bool Equals(Line line);
        /// <summary>
        /// Same null-aware pattern; the left operand's Equals(Line) decides once both sides are
        /// non-null.
        /// </summary>
        public static bool operator ==(Line t1, Line t2) 
        {
            if ((object)t1 == null)
                return ((object)t2 == null);
            if ((object)t2 == null)
                return false;
            return t1.Equals(t2);
        }
        public static bool operator !=(Line t1, Line t2) { return !(t1 == t2); }
        public static Line Create() { return m_line.internalCreate(); }
        public static Line Create(Position start, Position end) { return m_line.internalCreate(start, end); }
        public static Line Create(Double x1, Double y1, Double z1, Double x2, Double y2, Double z2) { return m_line.internalCreate(x1, y1, z1, x2, y2, z2); }
        public static Line Create(Direction dir, Position p) { return m_line.internalCreate(dir, p); }
        public abstract override string ToString();
        /// <summary>
        /// The cast throws InvalidCastException for a non-Line argument; null goes on to
        /// Equals(Line).
        /// </summary>
        public override bool Equals (object obj)
        {
            return Equals((Line)obj);
        }
        public override int GetHashCode ()
        {
            return base.GetHashCode ();
        }
    }

    /// <summary>
    /// Planar line over Position2D. Unlike Line, Direction here is a settable property rather than
    /// a method, and there are no intersection, parallel or overlap operations beyond Intersects.
    /// </summary>
    public abstract class Line2D
    {
        protected static Line2D m_line2D;
        protected abstract Line2D internalCreate();
        protected abstract Line2D internalCreate(Position2D start, Position2D end);
        protected abstract Line2D internalCreate(Double x1, Double y1, Double x2, Double y2);
        protected abstract Line2D internalCreate(Direction2D dir, Position2D p);

        public abstract Position2D Start { get; set; }
        public abstract Position2D End { get; set; }
        /// <summary>
        /// Start, End and Direction are all settable, so the implementation decides how setting one
        /// affects the others.
        /// </summary>
        public abstract Direction2D Direction { get; set; }

        public abstract bool IsBounded();
        public abstract bool IsSemiBoundedAtStart();
        public abstract bool IsSemiBoundedAtEnd();
        public abstract Double Length();
        public abstract Double Distance(Line2D line);
        public abstract Double Distance(Position2D pos);
        public abstract Position2D NearestPoint(Position2D p);
        public abstract Position2D Proportion(Double ratio);
        public abstract bool IsOnLine(Position2D p);
        public abstract bool Intersects(Line2D line);
        public abstract bool Equals(Line2D line);
        /// <summary>
        /// Same null-aware equality; two null lines compare equal.
        /// </summary>
        public static bool operator ==(Line2D t1, Line2D t2) 
        {
            if ((object)t1 == null)
                return ((object)t2 == null);
            if ((object)t2 == null)
                return false;
            return t1.Equals(t2);
        }
        public static bool operator !=(Line2D t1, Line2D t2) { return !(t1 == t2); }
        public static Line2D Create() { return m_line2D.internalCreate(); }
        public static Line2D Create(Position2D start, Position2D end) { return m_line2D.internalCreate(start, end); }
        public static Line2D Create(Double x1, Double y1, Double x2, Double y2) { return m_line2D.internalCreate(x1, y1, x2, y2); }
        public static Line2D Create(Direction2D dir, Position2D p) { return m_line2D.internalCreate(dir, p); }
        public abstract override string ToString();
        /// <summary>
        /// No type check before the cast, so non-Line2D arguments throw InvalidCastException.
        /// </summary>
        public override bool Equals (object obj)
        {
            return Equals((Line2D)obj);
        }
        public override int GetHashCode ()
        {
            return base.GetHashCode ();
        }
    }

    /// <summary>
    /// Abstract 3D grid placed by a Position and an Orientation, with single X and Y spacing
    /// values. It offers grid points by integer index, snapping of positions and lines, and
    /// conversion to a plane and to 2D offsets.
    /// </summary>
    public abstract class LinearGrid
    {
        protected static LinearGrid m_lineargrid;
        /// <summary>
        /// Unlike most factories here, these internalCreate overloads are public, so any caller
        /// holding a LinearGrid can call them directly on that instance, not only through Create.
        /// </summary>
        public abstract LinearGrid internalCreate();
        public abstract LinearGrid internalCreate(Position pos, Orientation ori, Double xspacing, Double yspacing);

        public abstract Position Position { get; set; }
        public abstract Orientation Orientation { get; set; }
        public abstract Double XSpacing { get; set; }
        public abstract Double YSpacing { get; set; }

        /// <summary>
        /// Indexes are plain ints; the shown code puts no range on them, and negative values are
        /// passed through to the implementation.
        /// </summary>
        public abstract Position GridPoint(int ix, int iy);
        public abstract Position Snap(Position pos);
        public abstract Position Snap(Line line);
        public abstract Position SnapToCentre(Position pos);
        public abstract Position SnapToCentre(Line line);
        public abstract Plane Plane();
        /// <summary>
        /// Maps a 3D position to a Position2D, the only member here that returns a 2D type.
        /// </summary>
        public abstract Position2D Offset2D(Position pos);
        public abstract bool Equals(LinearGrid lg);
        /// <summary>
        /// Null-aware equality; only two non-null grids reach Equals(LinearGrid).
        /// </summary>
        public static bool operator ==(LinearGrid lg1, LinearGrid lg2) 
        {
            if ((object)lg1 == null)
                return ((object)lg2 == null);
            if ((object)lg2 == null)
                return false;
            return lg1.Equals(lg2);
        }
        public static bool operator !=(LinearGrid lg1, LinearGrid lg2) { return !(lg1 == lg2); }
        public static LinearGrid Create() { return m_lineargrid.internalCreate(); }
        public static LinearGrid Create(Position pos, Orientation ori, Double xspacing, Double yspacing) { return m_lineargrid.internalCreate(pos, ori, xspacing, yspacing); }
        public abstract override string ToString();
        public override bool Equals (object obj)
        {
            // The cast throws InvalidCastException for non-LinearGrid arguments.
            return Equals((LinearGrid)obj);
        }
        public override int GetHashCode ()
        {
            return base.GetHashCode ();
        }
    }

    /// <summary>
    /// Planar grid with a Position2D origin and X and Y spacing, without orientation. Its
    /// internalCreate overloads are protected again, unlike LinearGrid's.
    /// </summary>
    public abstract class LinearGrid2D
    {
        protected static LinearGrid2D m_lineargrid2D;
        protected abstract LinearGrid2D internalCreate();
        protected abstract LinearGrid2D internalCreate(Position2D pos, Double xspacing, Double yspacing);

        public abstract Position2D Position { get; set; }
        public abstract Double XSpacing { get; set; }
        public abstract Double YSpacing { get; set; }

        /// <summary>
        /// Integer indexes are forwarded as given; the shown code has no bounds.
        /// </summary>
        public abstract Position2D GridPoint(int ix, int iy);
        public abstract Position2D Snap(Position2D pos);
        public abstract Position2D SnapToCentre(Position2D pos);
        public abstract bool Equals(LinearGrid2D lg);
        public static bool operator ==(LinearGrid2D lg1, LinearGrid2D lg2) 
        {
            if ((object)lg1 == null)
                return ((object)lg2 == null);
            if ((object)lg2 == null)
                return false;
            return lg1.Equals(lg2);
        }
        public static bool operator !=(LinearGrid2D lg1, LinearGrid2D lg2) { return !(lg1 == lg2); }
        public static LinearGrid2D Create() { return m_lineargrid2D.internalCreate(); }
        public static LinearGrid2D Create(Position2D pos, Double xspacing, Double yspacing) { return m_lineargrid2D.internalCreate(pos, xspacing, yspacing); }
        public abstract override string ToString();
        public override bool Equals (object obj)
        {
            // No type check before the cast, so non-LinearGrid2D arguments throw
            // InvalidCastException.
            return Equals((LinearGrid2D)obj);
        }
        public override int GetHashCode ()
        {
            return base.GetHashCode ();
        }
    }

    /// <summary>
    /// Abstract 3D orientation exposing X, Y and Z direction vectors and rotation angles. It
    /// converts orientations, directions and positions between local and absolute frames.
    /// </summary>
    public abstract class Orientation
    {
        protected static Orientation m_orientation;
        protected abstract Orientation internalCreate();
        protected abstract Orientation internalCreate(Direction xDir, Direction yDir);
        protected abstract Orientation internalCreate(Axis axis1, Direction dir1, Axis axis2, Direction dir2);
        /// <summary>
        /// Alongside the direction- and axis-based forms, an orientation can be built from a
        /// string; the static Parse below is the form that reports errors.
        /// </summary>
        protected abstract Orientation internalCreate(String oristring);

        /// <summary>
        /// AboutX, AboutY and AboutZ have no setters, so no shown member assigns these angles
        /// directly.
        /// </summary>
        public abstract Double AboutX { get; }
        public abstract Double AboutY { get; }
        public abstract Double AboutZ { get; }

        public abstract Direction XDir();
        public abstract Direction YDir();
        public abstract Direction ZDir();
        /// <summary>
        /// Local and Absolute come in matching pairs for Orientation, Direction and Position
        /// arguments.
        /// </summary>
        public abstract Orientation Local(Orientation ori);
        public abstract Orientation Absolute(Orientation ori);
        public abstract Direction LocalDirection(Direction dir);
        public abstract Direction AbsoluteDirection(Direction dir);
        public abstract Position LocalPosition(Position pos);
        public abstract Position AbsolutePosition(Position pos);
        /// <summary>
        /// RotateLocal and Rotate each have an Axis overload and a Direction overload, and argument
        /// type picks between them; both return void.
        /// </summary>
        public abstract void RotateLocal(Axis axis, Double degrees);
        public abstract void RotateLocal(Direction dir, Double degrees);
        public abstract void Rotate(Axis axis, Double degrees);
        public abstract void Rotate(Direction dir, Double degrees);
        /// <summary>
        /// RotateTo and the three-Direction RotateLocal return a Double, unlike the void rotations.
        /// The three-Direction RotateLocal is chosen only when a Direction is passed where the
        /// angle would go.
        /// </summary>
        public abstract Double RotateTo(Axis axis1, Axis axis2, Direction dir);
        public abstract Double RotateLocal(Direction ldir1, Direction ldir2, Direction adir);
        public abstract bool Equals(Orientation orientation);
        /// <summary>
        /// Protected despite sitting among public members; callers reach it only through the static
        /// Parse, which runs it on m_orientation.
        /// </summary>
        protected abstract bool internalParseOrientation(String name, out Orientation pos, out PdmsMessage error);

        public static bool operator ==(Orientation p1, Orientation p2) 
        {
            if ((object)p1 == null)
                return ((object)p2 == null);
            if ((object)p2 == null)
                return false;
            return p1.Equals(p2);
        }
        public static bool operator !=(Orientation p1, Orientation p2) { return !(p1 == p2); }
        public static Orientation Create() { return m_orientation.internalCreate(); }
        public static Orientation Create(Direction xDir, Direction yDir) { return m_orientation.internalCreate(xDir, yDir); }
        public static Orientation Create(Axis axis1, Direction dir1, Axis axis2, Direction dir2) { return m_orientation.internalCreate(axis1, dir1, axis2, dir2); }
        public static Orientation Create(String oristring) { return m_orientation.internalCreate(oristring); }
        /// <summary>
        /// Needs m_orientation assigned; success is the bool result, and the out values carry the
        /// parsed orientation and a PdmsMessage.
        /// </summary>
        public static bool Parse(String name, out Orientation pos, out PdmsMessage error) { return m_orientation.internalParseOrientation(name, out pos, out error); }
        public abstract override string ToString();
        public override bool Equals (object obj)
        {
            // Type-checked first, so null or a non-Orientation gives false without throwing.
            if(!(obj is Orientation))
                return false;
            return Equals((Orientation)obj);
        }
        public override int GetHashCode ()
        {
            return base.GetHashCode ();
        }
    }

    /// <summary>
    /// Abstract plane described by a Position and an Orientation, with a Normal direction. It
    /// intersects lines, point-vectors, arcs and other planes, and maps between 2D and 3D
    /// positions.
    /// </summary>
    public abstract class Plane
    {
        protected static Plane m_plane;
        /// <summary>
        /// Public like LinearGrid's, so these can be called on any Plane instance as well as
        /// through Create.
        /// </summary>
        public abstract Plane internalCreate();
        public abstract Plane internalCreate(Direction d1, Position pos);

        public abstract Position Position { get; set; }
        public abstract Orientation Orientation { get; set; }

        public abstract Direction Normal();
        public abstract void Towards(Position pos);
        public abstract Position Intersection(Line lin);
        public abstract Position Intersection(PointVector pv);
        public abstract Position[] Intersections(Arc arc);
        /// <summary>
        /// The result type tracks the argument count: one plane gives a Line, and two planes give a
        /// single Position.
        /// </summary>
        public abstract Line Intersection(Plane pl1);        
        public abstract Position Intersection(Plane pl1, Plane pl2);
        public abstract Line Line(Double val);
        public abstract PointVector PointVector();
        /// <summary>
        /// Position3D and XYOffset convert in opposite directions between Position2D and Position.
        /// </summary>
        public abstract Position Position3D(Position2D pos2);
        public abstract Position Near(Position pos);
        public abstract Position2D XYOffset(Position pos);
        public abstract bool Equals(Plane plane);
        /// <summary>
        /// Null-aware equality; only two non-null planes reach Equals(Plane).
        /// </summary>
        public static bool operator ==(Plane p1, Plane p2) 
        {
            if ((object)p1 == null)
                return ((object)p2 == null);
            if ((object)p2 == null)
                return false;
            return p1.Equals(p2);
        }
        public static bool operator !=(Plane p1, Plane p2) { return !(p1 == p2); }
        public static Plane Create() { return m_plane.internalCreate(); }
        /// <summary>
        /// Takes the direction first and the position second, the reverse of
        /// PointVector.Create(Position, Direction).
        /// </summary>
        public static Plane Create(Direction d1, Position pos) { return m_plane.internalCreate(d1, pos); }
        public abstract override string ToString();
        public override bool Equals (object obj)
        {
            // No type check before the cast, so non-Plane arguments throw InvalidCastException.
            return Equals((Plane)obj);
        }
        public override int GetHashCode ()
        {
            return base.GetHashCode ();
        }
    }

    /// <summary>
    /// Abstract 3D grid like LinearGrid, but with arrays of X and Y spacings instead of single
    /// values. It adds overall size queries and a bounds test.
    /// </summary>
    public abstract class PlantGrid
    {
        protected static PlantGrid m_plantgrid;
        /// <summary>
        /// Public internalCreate overloads, as in LinearGrid and Plane, so they can be called on
        /// any PlantGrid instance.
        /// </summary>
        public abstract PlantGrid internalCreate();
        /// <summary>
        /// The spacing arrays are passed as references; whether the grid keeps them or copies them
        /// is decided by the implementation.
        /// </summary>
        public abstract PlantGrid internalCreate(Position pos, Orientation ori, Double[] xspacings, Double[] yspacings);

        public abstract Position Position { get; set; }
        public abstract Orientation Orientation { get; set; }
        public abstract Double[] XSpacing { get; set; }
        public abstract Double[] YSpacing { get; set; }

        /// <summary>
        /// GridPoint takes integer indexes that are forwarded without a range check in the shown
        /// code; IsInGridBounds is the separate test for positions.
        /// </summary>
        public abstract Position GridPoint(int ix, int iy);
        public abstract Position Snap(Position pos);
        public abstract Position Snap(Line line);
        public abstract Position SnapToCentre(Position pos);
        public abstract Position SnapToCentre(Line line);
        public abstract Plane Plane();
        public abstract Double XSize();
        public abstract Double YSize();
        public abstract bool IsInGridBounds(Position pos);
        public abstract bool Equals(PlantGrid pg);
        public static bool operator ==(PlantGrid pg1, PlantGrid pg2) 
        {
            if ((object)pg1 == null)
                return ((object)pg2 == null);
            if ((object)pg2 == null)
                return false;
            return pg1.Equals(pg2);
        }
        public static bool operator !=(PlantGrid pg1, PlantGrid pg2) { return !(pg1 == pg2); }
        public static PlantGrid Create() { return m_plantgrid.internalCreate(); }
        public static PlantGrid Create(Position pos, Orientation ori, Double[] xspacings, Double[] yspacings) { return m_plantgrid.internalCreate(pos, ori, xspacings, yspacings); }
        /// <summary>
        /// The cast throws InvalidCastException for non-PlantGrid arguments, and null reaches
        /// Equals(PlantGrid).
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals((PlantGrid) obj);
        }
        public abstract override string ToString();
        public override int GetHashCode ()
        {
            return base.GetHashCode ();
        }
    }

    /// <summary>
    /// Planar version of PlantGrid with a Position2D origin and spacing arrays. Its internalCreate
    /// overloads are protected, unlike PlantGrid's.
    /// </summary>
    public abstract class PlantGrid2D
    {
        protected static PlantGrid2D m_plantgrid2D;
        protected abstract PlantGrid2D internalCreate();
        protected abstract PlantGrid2D internalCreate(Position2D pos, Double[] xspacings, Double[] yspacings);

        public abstract Position2D Position { get; set; }
        public abstract Double[] XSpacing { get; set; }
        public abstract Double[] YSpacing { get; set; }

        public abstract Position2D GridPoint(int ix, int iy);
        public abstract Position2D Snap(Position2D pos);
        public abstract Position2D SnapToCentre(Position2D pos);
        public abstract Double XSize();
        public abstract Double YSize();
        public abstract bool IsInGridBounds(Position2D pos);
        public abstract bool Equals(PlantGrid2D pg);
        /// <summary>
        /// Null-aware equality; two null grids are equal.
        /// </summary>
        public static bool operator ==(PlantGrid2D pg1, PlantGrid2D pg2) 
        {
            if ((object)pg1 == null)
                return ((object)pg2 == null);
            if ((object)pg2 == null)
                return false;
            return pg1.Equals(pg2);
        }
        public static bool operator !=(PlantGrid2D pg1, PlantGrid2D pg2) { return !(pg1 == pg2); }
        public static PlantGrid2D Create() { return m_plantgrid2D.internalCreate(); }
        public static PlantGrid2D Create(Position2D pos, Double[] xspacings, Double[] yspacings) { return m_plantgrid2D.internalCreate(pos, xspacings, yspacings); }
        public abstract override string ToString();
        /// <summary>
        /// No type check before the cast, so non-PlantGrid2D arguments throw InvalidCastException.
        /// </summary>
        public override bool Equals (object obj)
        {
            return Equals((PlantGrid2D)obj);
        }
        public override int GetHashCode ()
        {
            return base.GetHashCode ();
        }
    }

    /// <summary>
    /// Abstract pairing of a Position and a Direction. It can be offset or turned towards a
    /// position, and it yields a Plane or a Line.
    /// </summary>
    public abstract class PointVector
    {
        protected static PointVector m_pointvector;
        protected abstract PointVector internalCreate();
        /// <summary>
        /// Takes the position first and the direction second, the reverse of
        /// Plane.Create(Direction, Position).
        /// </summary>
        protected abstract PointVector internalCreate(Position pos, Direction dir);

        public abstract Direction Direction { get; set; }
        public abstract Position Position { get; set; }

        /// <summary>
        /// Offset and Towards return void, so their effect can only be seen through this instance's
        /// Position and Direction afterwards.
        /// </summary>
        public abstract void Offset(Double val);
        public abstract void Towards(Position pos);
        public abstract Plane Plane();
        public abstract Line Line();
        public abstract bool Equals(PointVector pointvector);
        public static bool operator ==(PointVector p1, PointVector p2) 
        {
            if ((object)p1 == null)
                return ((object)p2 == null);
            if ((object)p2 == null)
                return false;
            return p1.Equals(p2);
        }
        public static bool operator !=(PointVector p1, PointVector p2) { return !(p1 == p2); }
        public static PointVector Create() { return m_pointvector.internalCreate(); }
        public static PointVector Create(Position pos, Direction dir) { return m_pointvector.internalCreate(pos, dir); }
        public abstract override string ToString();
        /// <summary>
        /// The cast throws InvalidCastException for non-PointVector arguments.
        /// </summary>
        public override bool Equals (object obj)
        {
            return Equals((PointVector)obj);
        }
        public override int GetHashCode ()
        {
            return base.GetHashCode ();
        }
    }

    /// <summary>
    /// Abstract 3D point with settable X, Y and Z. It covers distances to points, planes and lines,
    /// angles, midpoints, moves and projection to Position2D.
    /// </summary>
    public abstract class Position
    {
        protected static Position m_position;
        protected abstract Position internalCreate();
        protected abstract Position internalCreate(Double x, Double y, Double z);
        /// <summary>
        /// The string form of Create has no error channel; the static Parse below returns a bool
        /// and a PdmsMessage instead.
        /// </summary>
        protected abstract Position internalCreate(String postring);
        /// <summary>
        /// Both out parameters must be assigned by any implementation on every path, as C#
        /// requires, even when parsing fails.
        /// </summary>
        protected abstract bool internalParsePosition(String name, out Position pos, out PdmsMessage error);

        public abstract Double X { get; set; }
        public abstract Double Y { get; set; }
        public abstract Double Z { get; set; }

        /// <summary>
        /// The instance Parse returns a Position directly. It differs from the static Parse by its
        /// parameter list, so both coexist.
        /// </summary>
        public abstract Position Parse(String str);
        public abstract Double Distance(Position p);
        public abstract Double Distance(Plane plane);
        public abstract Double Distance(Line line);
        public abstract Double Angle(Position p1, Position p2);
        public abstract Position MidPoint(Position p);
        /// <summary>
        /// The two MoveBy overloads take either three component offsets or a direction with a
        /// distance; both return void and act on this instance.
        /// </summary>
        public abstract void MoveBy(Double x, Double y, Double z);
        public abstract void MoveBy(Direction dir, Double val);
        /// <summary>
        /// Without a plane argument, the projection target is left to the implementation; the
        /// overload with a Plane takes it explicitly.
        /// </summary>
        public abstract Position2D Position2D();
        public abstract Position2D Position2D(Plane plane);
        public abstract bool Equals(Position p);
        public static bool operator ==(Position p1, Position p2) 
        {
            if ((object)p1 == null)
                return ((object)p2 == null);
            if ((object)p2 == null)
                return false;
            return p1.Equals(p2);
        }
        public static bool operator !=(Position p1, Position p2) { return !(p1 == p2); }
        public static Position Create() { return m_position.internalCreate(); }
        public static Position Create(Double x, Double y, Double z) { return m_position.internalCreate(x, y, z); }
        public static Position Create(string postring) { return m_position.internalCreate(postring); }
        /// <summary>
        /// Runs on m_position, so parsing also fails with NullReferenceException until a subclass
        /// assigns the prototype.
        /// </summary>
        public static bool Parse(String name, out Position pos, out PdmsMessage error) { return m_position.internalParsePosition(name, out pos, out error); }
        public abstract override string ToString();
        public override bool Equals (object obj)
        {
            // Type-checked first, so null or any non-Position object gives false without throwing.
            if(!(obj is Position))
                return false;
            return Equals((Position)obj);
        }
        public override int GetHashCode ()
        {
            return base.GetHashCode ();
        }
    }
}
