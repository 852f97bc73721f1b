namespace Melnovo.Core.Maths.Geometry 
{
	using System;
	/// <summary>
	/// 
	/// D2Angle is a angle abstract base class, which must be created using ConcreteD2Angle.
	/// 
	/// </summary>
	/// <preliminary/>
	public abstract class D2Angle
	{
		/// <summary>
		/// Unit selector for the Create overload that takes an explicit unit. The overload that
		/// takes only a number leaves the unit to the registered implementation.
		/// </summary>
		public enum angleUnits {rads, degs};

		/// <summary>
		/// Protected so that only derived implementations can be constructed. Callers go through
		/// the static Create methods.
		/// </summary>
		protected D2Angle() {}

		// An object of this type is provided by using a static function on the ConcreteD2Angle,
		// and this can then be used to create actual objects.

		protected static D2Angle m_internalD2Angle;	
		public abstract D2Angle Clone();		
		public static D2Angle Create()                                   
		{       
			// Dispatches to whatever instance is registered. The returned object's concrete type
			// is the registered implementation's choice, not this class's.
			return m_internalD2Angle.internalCreate();	
		}                              
		public static D2Angle Create(double ang, angleUnits units)       
		{ 
			return m_internalD2Angle.internalCreate(ang, units);	
		}                        
		public static D2Angle Create(double ang)                   
		{ 
			return m_internalD2Angle.internalCreate(ang);	
		}                                                    
		public static D2Angle Create(D2Vector vec)               
		{ 
			return m_internalD2Angle.internalCreate(vec);	
		}                                       
		/// <summary>
		/// The meaning and valid range of prop are defined by the implementation. This overload
		/// only forwards a1, a2 and prop unchanged.
		/// </summary>
		public static D2Angle Create(D2Angle a1, D2Angle a2, double prop) 
		{ 
			return m_internalD2Angle.internalCreate(a1,a2,prop);	
		}                   
		public static D2Angle Create(D2Angle ang)                
		{ 
			return m_internalD2Angle.internalCreate(ang);	
		}  

		// inline functions

		/// <summary>
		/// 
		/// Test equality of two angles.
		/// 
		/// </summary>
		/// <param name="left">Left angle.</param>
		/// <param name="right">Right angle.</param>
		/// <returns>True if equal.</returns>
		public static bool operator == (D2Angle left, D2Angle right)
		{
			// The casts to object force reference comparison. Without them this operator would
			// call itself recursively. Two nulls are equal, a null and a non-null are not, and
			// otherwise the overridden Equals decides.
			return((object)left == null) ? ((object)right == null) : left.Equals(right);
		}

		/// <summary>
		/// 
		/// Test inequality of two angles.
		/// 
		/// </summary>
		/// <param name="left">Left angle.</param>
		/// <param name="right">Right angle.</param>
		/// <returns>True if not equal.</returns>
		public static bool operator != (D2Angle left, D2Angle right)
		{
			// Mirrors operator == so that != is always its exact negation, including when one or
			// both sides are null.
			return((object)left == null) ? ((object)right != null) : !left.Equals(right);
		}

		/// <summary>
		/// 
		/// Add two angles.
		/// 
		/// </summary>
		/// <param name="a1">Left angle.</param>
		/// <param name="a2">Right angle.</param>
		/// <returns>New summed angle.</returns>
		public static D2Angle operator+ (D2Angle a1, D2Angle a2) {return(a1.Add(a2)); }
		/// <summary>
		/// 
		/// Subtract two angles.
		/// 
		/// </summary>
		/// <param name="a1">Left angle.</param>
		/// <param name="a2">Right angle.</param>
		/// <returns>New subtracted angle.</returns>
		public static D2Angle operator- (D2Angle a1, D2Angle a2) {return(a1.Subtract(a2)); }
		/// <summary>
		/// 
		/// Multiply an angle by a scalar.
		/// 
		/// </summary>
		/// <param name="a1">Angle.</param>
		/// <param name="s">Scalar.</param>
		/// <returns>Multipled angle.</returns>
		public static D2Angle operator* (D2Angle a1, double s) {return(a1.Multiply(s)); }


		/// <summary>
		/// The cast throws InvalidCastException for any object that is not a D2Angle. A null
		/// argument passes the cast and reaches Equals(D2Angle) as null.
		/// </summary>
		public override bool Equals(object a)
		{
			return Equals((D2Angle) a); 
		}
		public override int GetHashCode()
		{
			// The hash comes from object identity, not from the angle's value. Two angles that
			// compare equal can therefore hash differently in hashed collections.
			return base.GetHashCode ();
		}
		public abstract override string ToString();
		
		public abstract double Radians();
		public abstract double Degrees();

		public abstract double NormRadians();
		public abstract double NormDegrees();

		public abstract double Sin(double delta);
		public abstract double Sin();
		public abstract double Cos(double delta);
		public abstract double Cos();
		/// <summary>
		/// The value comes back through d. The bool result lets an implementation signal a result
		/// it cannot represent instead of returning a number.
		/// </summary>
		public abstract bool   Tan(ref double d);
		public abstract bool   Cotan(ref double d);
		public abstract bool   Sec(ref double d);
		public abstract bool   Cosec(ref double d);

		/// <summary>
		/// Compares within the tolerance delta. The one-argument overload leaves its tolerance to
		/// the implementation.
		/// </summary>
		public abstract bool Equals(D2Angle a, double delta);
		public abstract bool Equals(D2Angle a);

		public abstract D2Angle Add(D2Angle a2);
		public abstract D2Angle Subtract(D2Angle a2);
		public abstract D2Angle Multiply(double s);

		public abstract void Radians(double ang);
		public abstract void Degrees(double ang);
		public abstract void Normalize();

		// An object of this type is provided by using a static function on the ConcreteD2Angle,
		// and this can then be used to create derived objects.
		protected abstract D2Angle internalCreate();
		protected abstract D2Angle internalCreate(double ang, angleUnits units);
		protected abstract D2Angle internalCreate(double ang);
		protected abstract D2Angle internalCreate(D2Vector vec);
		protected abstract D2Angle internalCreate(D2Angle a1, D2Angle a2, double prop);
		protected abstract D2Angle internalCreate(D2Angle ang);
	}
}	
