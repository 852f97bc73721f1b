/*
 * Wraps a SPINE element whose POINSP children trace a section path. Start, End,
 * IsSingleStraightLine and AsStraightLine each call GetStartEnd, which re-reads the first and last
 * members on every call, so nothing is cached. YDIR and the DRNS and DRNE end-plane normals are
 * stored as world directions. AddLineTo and CreatePointOnSpine both append a new POINSP as the
 * last member.
 */
namespace Dravarix.PmlStd.Elements.Design
{
    using Melnovo.Core.Database;
    using Elements.Helper;
    using Geometry;

    internal class Spine : Element, ISpine
    {
        public Spine(DbElement dbElement)
            : base(dbElement, DbElementTypeInstance.SPINE)
        {
        }

        public IDirection YDirection
        {
            get
            {
                return DbElement.GetWorldDirection(DbAttributeInstance.YDIR);
            }
            set
            {
                DbElement.SetWorldDirection(DbAttributeInstance.YDIR, value);
            }
        }

        /// <summary>
        /// True only when the spine has exactly two members and both are POINSP.
        /// </summary>
        public bool IsSingleStraightLine
        {
            get
            {
                IPointOnSpine start, end;
                return GetStartEnd(out start, out end);
            }
        }

        public IPointOnSpine Start
        {
            get
            {
                IPointOnSpine start, end;
                // Start and End ignore the boolean. With three or more POINSP members both are
                // still set to the first and last points. With a single POINSP, Start is that
                // point and End is null.
                GetStartEnd(out start, out end);

                return start;
            }
        }

        public IPointOnSpine End
        {
            get
            {
                IPointOnSpine start, end;
                GetStartEnd(out start, out end);

                return end;
            }
        }

        public IBoundedLine AsStraightLine
        {
            get
            {
                // Returns null for anything other than exactly two points. For example, three
                // POINSP members set both start and end, but the method returns false, so the
                // result is null.
                if (!GetStartEnd(out IPointOnSpine start, out IPointOnSpine end))
                {
                    return null;
                }

                return start.Position.AsBoundedLineTo(end.Position);
            }
        }

        /// <summary>
        ///     Plane normal of the section at the start. The default is that the section is cut orthogonal to its orientation
        /// </summary>
        public IDirection PlaneNormalAtStart
        {
            get
            {
                return DbElement.GetWorldDirection(DbAttributeInstance.DRNS);
            }
            set
            {
                DbElement.SetWorldDirection(DbAttributeInstance.DRNS, value);
            }
        }

        /// <summary>
        ///     Plane normal of the section at the end. The default is that the section is cut orthogonal to its orientation
        /// </summary>
        public IDirection PlaneNormalAtEnd
        {
            get
            {
                return DbElement.GetWorldDirection(DbAttributeInstance.DRNE);
            }
            set
            {
                DbElement.SetWorldDirection(DbAttributeInstance.DRNE, value);
            }
        }

        public IPointOnSpine AddLineTo(IPosition position)
        {
            // Appends a new POINSP after the existing ones, so the given position becomes the
            // spine's new end point.
            var newPoint = ElementFactory.Create<IPointOnSpine>(DbElement.CreateLast(DbElementTypeInstance.POINSP));
            newPoint.Position = position;
            return newPoint;
        }

        private bool GetStartEnd(out IPointOnSpine start, out IPointOnSpine end)
        {
            start = null;
            end = null;

            // Start is assigned before the last member is checked, so a spine whose last member is
            // not POINSP still yields a start.
            DbElement firstChild = DbElement.FirstMember();
            if (!firstChild.IsValid || firstChild.GetElementType() != DbElementTypeInstance.POINSP)
            {
                return false;
            }

            start = ElementFactory.Create<IPointOnSpine>(firstChild);

            DbElement lastChild = DbElement.LastMember();
            if (!lastChild.IsValid || lastChild.GetElementType() != DbElementTypeInstance.POINSP)
            {
                return false;
            }

            // A spine with one member has the same first and last child; it returns false with end
            // still null.
            if (lastChild == firstChild)
            {
                return false;
            }

            end = ElementFactory.Create<IPointOnSpine>(lastChild);

            // The first member's next sibling is the last member only when nothing lies between
            // them, which means the spine has exactly two members.
            return firstChild.Next() == lastChild;
        }

        public IPointOnSpine CreatePointOnSpine()
        {
            return ElementFactory.Create<IPointOnSpine>(DbElement.CreateLast(DbElementTypeInstance.POINSP));
        }
    }
}
