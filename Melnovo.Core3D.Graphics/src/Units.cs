namespace Melnovo.Core3D.Graphics
{
    public abstract class Units
    {
        protected static Units internalUnits = null;

        protected abstract Units internalCreateUnits();
        public abstract string Format(double value);
        public abstract double GetValue(string input);

        /// <summary>
        /// Provides a new units object containing all the necessary members used to
        /// measure and format units.
        /// </summary>
        /// <returns>A new instance of the Units class.</returns>
        public static Units CreateUnits()
        {
            // internalUnits must be set by a subclass first, or this throws
            // NullReferenceException. Each call asks that instance for a new object.
            return Units.internalUnits.internalCreateUnits();
        }
    }
}
