namespace Dravarix.PmlStd.Geometry
{
    /// <summary>
    ///     Geometry constants, which do not need to be reported to the user.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        ///     Default value for the angle tolerance, when it is not specified by a user.
        /// </summary>
        internal const double DefaultAngleTolerance = 0.5;

        /// <summary>
        ///     Default value for the epsilon used when it is not specified by a user.<br />
        /// </summary>
        internal static double Epsilon = 0.0001;
    }
}
