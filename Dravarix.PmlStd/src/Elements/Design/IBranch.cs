/*
 * Describes a branch with Head and Tail end points, the first member of its chain and the
 * tubing-caster role. Tubing reads Owner.Head and Owner.Tail to find where a tubing starts and
 * ends when no neighbour does.
 */
namespace Dravarix.PmlStd.Elements.Design
{
    using Dravarix.PmlStd.Elements.Helper;
    using Dravarix.PmlStd.Geometry;

    using System;

    public interface IBranch
        : IElement,
          ITubingCaster
    {
        /// <summary>
        /// Each obsolete member names the Head or Tail property that replaces it.
        /// </summary>
        [Obsolete("Use Head.Position instead")]
        IPosition HeadPosition { get; }

        [Obsolete("Use Tail.Position instead")]
        IPosition TailPosition { get; }

        [Obsolete("Use Head.Direction instead")]
        IDirection HeadDirection { get; }

        [Obsolete("Use Tail.Direction instead")]
        IDirection TailDirection { get; }

        [Obsolete("Use Head.OutsideDiameter instead")]
        double HeadOutsideDiameter { get; }

        [Obsolete("Use Tail.OutsideDiameter instead")]
        double TailOutsideDiameter { get; }

        [Obsolete("Use Head.NominalDiameter instead")]
        double HeadNominalDiameter { get; }

        [Obsolete("Use Tail.NominalDiameter instead")]
        double TailNominalDiameter { get; }

        IEndPoint Head { get; }
        IEndPoint Tail { get; }

        IBranchMember FirstMemberOrNull { get; }
    }
}
