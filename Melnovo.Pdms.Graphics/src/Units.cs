namespace Melnovo.Pdms.Graphics
{
	#region Units
	/// <summary>
	/// Units.
	/// </summary>
	public abstract class Units
	{
        /// <summary>
        /// Creates a temporary instance to create a new graphics unit.
        /// </summary>
        protected static Units internalUnits;
        
        protected abstract Units internalCreateUnits();
        
		#region Category methods.
		/// <summary>
		/// Creates a new, PDMS units-based Unit.
		/// </summary>
		/// <returns>A new Unit</returns>
		public static Units CreateUnits()
		{
			// Throws NullReferenceException until a derived class sets internalUnits.
			return(internalUnits.internalCreateUnits());
		}
		
		/// <summary>
		/// Turns a value into display text. GetValue parses such text back to a number.
		/// </summary>
		public abstract string Format(double value);
		
		public abstract double GetValue(string input);
		#endregion
	}
	#endregion
}
