/*
 * Shared logic for a piping end point whose data lives entirely in attributes of one database
 * element. Subclasses choose which attributes hold the connection type, direction, bores, position
 * and connected element, and supply the positioned flag and the end number. Every property here
 * reads or writes through those attributes on each access, so no values are cached. ConnectTo
 * copies a partner point's data onto this end, reversing the direction so the two ends face each
 * other.
 */
using System;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Helper
{
    internal abstract class EndPointBase : IEndPoint
    {
        /// <summary>
        /// The element that every property reads and writes; the constructor rejects null.
        /// </summary>
        protected readonly Melnovo.Core.Database.DbElement Element;

        public abstract int Number { get; }

        protected abstract Melnovo.Core.Database.DbAttribute ConnectionTypeAttribute { get; }
        protected abstract Melnovo.Core.Database.DbAttribute DirectionAttribute { get; }
        protected abstract Melnovo.Core.Database.DbAttribute NominalDiameterAttribute { get; }
        protected abstract Melnovo.Core.Database.DbAttribute OutsideDiameterAttribute { get; }
        public abstract bool IsPositioned { get; set; }
        protected abstract Melnovo.Core.Database.DbAttribute PositionAttribute { get; }
        protected abstract Melnovo.Core.Database.DbAttribute ConnectedElementAttribute { get; }

        protected EndPointBase(Melnovo.Core.Database.DbElement element)
        {
            if (element == null) { throw new ArgumentNullException("element"); }

            Element = element;
        }

        public void ConnectTo(IPPoint pPoint)
        {
            if (pPoint == null) { throw new ArgumentNullException("pPoint"); }

            // A point that belongs to this end's owner, or to a child of that owner, is internal.
            // In that case the reference is cleared instead of pointing the element back at
            // itself.
            if (Owner.Equals(pPoint.Owner) || Owner.Equals(pPoint.Owner.Owner))
            {
                ConnectedElement = null;
            }
            else
            {
                ConnectedElement = pPoint.Owner;
            }

            Position = pPoint.Position;
            // Reversed so the mating ends face each other; for example, a partner facing east
            // gives this end a west direction.
            Direction = pPoint.Direction.Opposite();
            ConnectionType = pPoint.ConnectionType;
            NominalDiameter = pPoint.NominalDiameter;

            // Set only after position, direction, type and bore have been copied.
            IsPositioned = true;
        }

        /// <summary>
        /// Wraps Element through ElementFactory on each read.
        /// </summary>
        public IElement Owner { get { return ElementFactory.Create(Element); } }

        public string ConnectionType
        {
            get { return Element.GetString(ConnectionTypeAttribute); }
            set
            {
                // Null or empty resets the attribute to its default instead of storing an empty
                // string.
                if (string.IsNullOrEmpty(value))
                {
                    Element.SetAttributeDefault(ConnectionTypeAttribute);
                }
                else
                {
                    Element.SetAttribute(ConnectionTypeAttribute, value);
                }
            }
        }

        public IDirection Direction
        {
            // Direction and position are read and written in world coordinates.
            get { return Element.GetWorldDirection(DirectionAttribute); }
            set
            {
                Element.SetWorldDirection(DirectionAttribute, value);
            }
        }

        public double NominalDiameter
        {
            get
            {
                return Element.GetDouble(NominalDiameterAttribute);
            }
            set
            {
                Element.SetAttribute(NominalDiameterAttribute, value);
            }
        }

        public double OutsideDiameter
        {
            get
            {
                return Element.GetDouble(OutsideDiameterAttribute);
            }
        }

        public IPosition Position
        {
            get { return Element.GetWorldPosition(PositionAttribute); }
            set
            {
                Element.SetWorldPosition(PositionAttribute, value);
            }
        }

        public IElement ConnectedElement
        {
            get { return Element.GetElement<IElement>(ConnectedElementAttribute); }
            set
            {
                Element.SetAttribute(ConnectedElementAttribute, value);
            }
        }

        /// <summary>
        /// Explicit IPPoint members forward to the public properties, so an end point can be used
        /// wherever a plain point is expected, such as the argument of ConnectTo.
        /// </summary>
        string IPPoint.ConnectionType { get { return ConnectionType; } }
        IDirection IPPoint.Direction { get { return Direction; } }
        double IPPoint.NominalDiameter { get { return NominalDiameter; } }
    }
}
