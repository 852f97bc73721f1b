/*
 * Gives access to the numbered points of an element, each read from the element's attributes with
 * the point number as qualifier. PPoints lists the available numbers through PPLS and builds a new
 * lightweight PPoint for any number it is asked for. Setting a PPoint's position moves the whole
 * element, because only POS can be written.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dravarix.PmlStd.Elements.Catalogue;
using Dravarix.PmlStd.Geometry;

namespace Dravarix.PmlStd.Elements.Helper
{
    #region using_directives

    #endregion

    internal class PPoints : IPPoints
    {
        private readonly Melnovo.Core.Database.DbElement Owner;

        public PPoints(Melnovo.Core.Database.DbElement owner)
        {
            this.Owner = owner;
        }

        public IPPoint this[int number]
        {
            get
            {
                // There is no check against PPLS: a number that is not listed still gives an
                // object, and only its attribute reads show the gap.
                return new PPoint(Owner, number);
            }
        }

        public bool Contains(int number)
        {
            // PPLS is read again on each call.
            return Owner.GetIntegerArray(Melnovo.Core.Database.DbAttributeInstance.PPLS).Contains(number);
        }


        public IEnumerator<IPPoint> GetEnumerator()
        {
            // Enumerates in PPLS order and builds each point only when it is reached.
            return Owner.GetIntegerArray(Melnovo.Core.Database.DbAttributeInstance.PPLS).Select(number => this[number]).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #region PPoint

        private class PPoint : IPPoint
        {
            private readonly Melnovo.Core.Database.DbElement Element;
            private readonly Melnovo.Core.Database.DbQualifier Qualifier;

            public int Number { get; private set; }

            public PPoint(Melnovo.Core.Database.DbElement element, int number)
            {
                this.Element = element;
                Number = number;
                Qualifier = new global::Melnovo.Core.Database.DbQualifier();
                // The number qualifier makes each PPOS, PDIR, PPCO, PPBO and POD read return the
                // value for this point only.
                Qualifier.Add(number);
            }

            public IElement Owner
            {
                // Builds a new wrapper on every access instead of holding one.
                get { return ElementFactory.Create(Element); }
            }

            public IPosition Position
            {
                get { return Element.GetWorldPosition(Melnovo.Core.Database.DbAttributeInstance.PPOS, Qualifier); }
                set
                {
                    // The current position is read first, and setting the position the point
                    // already has returns without any write.
                    if (value == null) throw new ArgumentNullException("value");

                    var pPointPosition = Position;
                    if (pPointPosition.Equals(value)) return;

                    var distance = pPointPosition.Distance(value);
                    // Example: a point at (100,0,0) with target (100,0,50) gives a distance of 50
                    // upward, so POS moves 50 up; as long as the element's orientation does not
                    // change, the point then lands on the target.
                    var direction = pPointPosition.AsDirectionTo(value);

                    // only pos will be adapted, because a ppoint's position cannot be set otherwise
                    var ownerNewPosition = Element.GetWorldPosition(Melnovo.Core.Database.DbAttributeInstance.POS).Offset(direction, distance);
                    Element.SetWorldPosition(Melnovo.Core.Database.DbAttributeInstance.POS, ownerNewPosition);
                }
            }

            public IDirection Direction
            {
                get { return Element.GetWorldDirection(Melnovo.Core.Database.DbAttributeInstance.PDIR, Qualifier); }
            }

            public string ConnectionType
            {
                get { return Element.GetString(Melnovo.Core.Database.DbAttributeInstance.PPCO, Qualifier); }
            }

            public double NominalDiameter
            {
                get { return Element.GetDouble(Melnovo.Core.Database.DbAttributeInstance.PPBO, Qualifier); }
            }

            public double OutsideDiameter
            {
                get { return Element.GetDouble(Melnovo.Core.Database.DbAttributeInstance.POD, Qualifier); }
            }
        }

        #endregion
    }
}
