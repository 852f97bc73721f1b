/*
 * Exposes a pipe branch through two endpoint objects, one for its head and one for its tail, both
 * reading the same database element. The endpoint subclasses differ from their bases only in which
 * attribute supplies the outside diameter: PHOD for the head and PTOD for the tail. The flat Head
 * and Tail properties forward to those endpoints. A query text lookup finds the tubing the branch
 * casts.
 */
using System;
using Melnovo.Core.Database;
using Dravarix.PmlStd.Elements.Helper;
using Dravarix.PmlStd.Geometry;
using Dravarix.PmlStd.Utils;

namespace Dravarix.PmlStd.Elements.Design
{
    class Branch : Element, IBranch, ITubingCaster
    {
        /// <summary>
        /// Both endpoints are created once in the constructor and hold the same DbElement, so they
        /// always reflect its current attributes rather than a snapshot.
        /// </summary>
        public IEndPoint Head { get; }

        public IEndPoint Tail { get; }


        [Obsolete("Use Head.Position instead")]
        public IPosition HeadPosition
        {
            get
            {
                return Head.Position;
            }
        }

        [Obsolete("Use Tail.Position instead")]
        public IPosition TailPosition
        {
            get
            {
                return Tail.Position;
            }
        }

        [Obsolete("Use Head.Direction instead")]
        public IDirection HeadDirection
        {
            get
            {
                return Head.Direction;
            }
        }

        [Obsolete("Use Tail.Direction instead")]
        public IDirection TailDirection
        {
            get
            {
                return Tail.Direction;
            }
        }

        [Obsolete("Use Head.OutsideDiameter instead")]
        public double HeadOutsideDiameter
        {
            get
            {
                return Head.OutsideDiameter;
            }
        }

        [Obsolete("Use Tail.OutsideDiameter instead")]
        public double TailOutsideDiameter
        {
            get
            {
                return Tail.OutsideDiameter;
            }
        }

        [Obsolete("Use Head.NominalDiameter instead")]
        public double HeadNominalDiameter
        {
            get
            {
                return Head.NominalDiameter;
            }
        }

        [Obsolete("Use Tail.NominalDiameter instead")]
        public double TailNominalDiameter
        {
            get
            {
                return Tail.NominalDiameter;
            }
        }

        /// <summary>
        /// The explicit interface member narrows the base result by a cast. A first member that is
        /// not an IBranchMember throws InvalidCastException, while null passes through as null.
        /// </summary>
        IBranchMember IBranch.FirstMemberOrNull
        {
            get
            {
                return (IBranchMember)FirstMemberOrNull;
            }
        }



        public Branch(DbElement element)
            : base(element, DbElementTypeInstance.BRANCH)
        {
            Head = new HeadEndPoint(element);
            Tail = new TailEndPoint(element);
        }

        class HeadEndPoint : HeadEndPointBase
        {
            public HeadEndPoint(DbElement element)
                : base(element)
            {
            }

            protected override DbAttribute OutsideDiameterAttribute
            {
                get { return DbAttributeInstance.PHOD; }
            }
        }

        class TailEndPoint : TailEndPointBase
        {
            public TailEndPoint(DbElement element)
                : base(element)
            {
            }

            protected override DbAttribute OutsideDiameterAttribute
            {
                get { return DbAttributeInstance.PTOD; }
            }
        }

        


        #region QueryMethod

        /// <summary>
        /// Builds a query text from the branch's Name and lets the factory evaluate it.
        /// GetNextTubing treats a null result as the branch casting no tubing and throws instead.
        /// </summary>
        public ITubing TryGetNextTubing()
        {
            return ElementFactory.CreateFromString<ITubing>("ileave tube of " + Name);
        }

        public ITubing GetNextTubing()
        {
            var result = TryGetNextTubing();
            if (result != null)
            {
                return result;
            }
            else
            {
                throw new InvalidOperationException(string.Format("Does not cast a tubing: {0}", this));
            }
        }

        #endregion
    }
}
