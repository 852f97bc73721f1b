using Dravarix.PmlStd.Elements.Catalogue;
using Dravarix.PmlStd.Geometry;
using Dravarix.PmlStd.Elements.Design;
using System;
using System.Collections.Generic;

namespace Dravarix.PmlStd.Elements.Helper {
  public interface IBranchMember : IRoutedElement, ITubingCaster {
    /// <summary>
    /// Branch holding this member; members are chained through Next and Previous.
    /// </summary>
    IBranch Owner { get; }

    /// <summary>
    /// Null at the end of the chain.
    /// </summary>
    IBranchMember NextOrNull { get; }
    /// <summary>
    /// Null at the start of the chain.
    /// </summary>
    IBranchMember PreviousOrNull { get; }

    /*
     * Represents either the FEATURE or LTUB of a fitting or tubings respectively.
     * - A Feature is the Leave-Size information for a fitting.
     * - The LTUB is the Leave-Size information for a tubing.
     */
    ISpecificationComponent LeaveTubeSpecificationComponent { get; set; }

    /* 
     * Represents any additional elements below the owned branch member.
     */
    IEnumerable<ISpecificationComponent> AdditionalItems { get; set; }

    /// <summary>
    /// These old accessors give the same values as ArrivePoint and LeavePoint; new code should read
    /// the points directly.
    /// </summary>
    [Obsolete("Use ArrivePoint.Position instead")]
    IPosition ArrivePosition { get; }

    [Obsolete("Use LeavePoint.Position instead")]
    IPosition LeavePosition { get; }

    [Obsolete("Use ArrivePoint.Direction instead")]
    IDirection ArriveDirection { get; }

    [Obsolete("Use LeavePoint.Direction instead")]
    IDirection LeaveDirection { get; }

    [Obsolete("Use ArrivePoint.NominalDiameter instead")]
    double ArriveNominalDiameter { get; }

    [Obsolete("Use LeavePoint.NominalDiameter instead")]
    double LeaveNominalDiameter { get; }

    [Obsolete("Use ArrivePoint.OutsideDiameter instead")]
    double ArriveOutsideDiameter { get; }

    [Obsolete("Use LeavePoint.OutsideDiameter instead")]
    double LeaveOutsideDiameter { get; }

    /// <summary>
    /// Insulation thickness of this member.
    /// </summary>
    double InsulationThickness { get; }
  }
}
