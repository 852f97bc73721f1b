namespace Melnovo.Core.Maths.Geometry 
{
	using System;
	/// <summary>
	/// 
	/// D2DivideLine is a divide line abstract base class, which must be created using ConcreteD2DivideLine.
	/// 
	/// </summary>
	/// <preliminary/>
	public abstract class D2DivideLine
	{    
		protected D2DivideLine() {}

        // An object of this type is provided by using a static function on the ConcreteD2DivideLine,
		// and this can then be used to create actual objects.

		protected static D2DivideLine m_internalD2DivideLine;
		public abstract D2DivideLine Clone();
		public static D2DivideLine Create()	                                                                                                     
		{ 
			return m_internalD2DivideLine.internalCreate();
		}             
		/// <summary>
		/// norm and d are forwarded unchanged. Whether norm must be a unit vector is decided by the
		/// implementation.
		/// </summary>
		public static D2DivideLine Create(D2Vector norm, double d) 
		{ 
			return m_internalD2DivideLine.internalCreate(norm,d); 
		}                                                               
		public static D2DivideLine Create(D2Vector norm )                                                                                             
		{ 
			return m_internalD2DivideLine.internalCreate(norm);	
		}                                                     
		public static D2DivideLine Create(D2Vector norm, D2Point pt)                                                                                 
		{ 
			return m_internalD2DivideLine.internalCreate(norm, pt);	
		}
		public static D2DivideLine Create(D2DivideLine line)                                                                                           
		{ 
			return m_internalD2DivideLine.internalCreate(line);	
		}    

		// overridden operators

		public static bool operator== (D2DivideLine left, D2DivideLine right)                 
		{ 
			// The object casts keep the null test from recursing into this operator. Null equals
			// only null.
			return((object)left == null) ? ((object)right == null) : left.Equals(right);
		}
		public static bool operator!= (D2DivideLine left, D2DivideLine right)                 
		{ 
			return((object)left == null) ? ((object)right != null) : !left.Equals(right);
		}
		public override bool Equals(object o)
		{
			// Throws InvalidCastException for other types, and passes null on to
			// Equals(D2DivideLine) as null.
			return Equals((D2DivideLine) o); 
		}
		public override int GetHashCode()
		{
			// Identity hash. It does not reflect the normal and offset that Equals may compare.
			return base.GetHashCode ();
		}
		public abstract override string ToString();

		public abstract bool Equals(D2DivideLine d2);
		public abstract D2Vector GetNormal();  
		public abstract double GetOffset();
		public abstract double GetA();
		public abstract double GetB();
		public abstract double GetC();
		public abstract double Ddistance(D2Point pt);
		/// <summary>
		/// The result is an int rather than a bool so that a third, on-the-line case can be
		/// reported within tol. The meaning of each value is set by the implementation.
		/// </summary>
		public abstract int Side(D2Point pt, double tol);   
		public abstract void SetValue (D2Vector norm);
		public abstract void SetValue(D2Vector norm, double d);
		public abstract void SetValue(D2Vector norm, D2Point pt);

		// An object of this type is provided by using a static function on the ConcreteD2DivideLine,
		// and this can then be used to create derived objects.

		protected abstract D2DivideLine internalCreate();
		protected abstract D2DivideLine internalCreate(D2Vector norm, double d);
		protected abstract D2DivideLine internalCreate(D2Vector norm);
		protected abstract D2DivideLine internalCreate(D2Vector norm, D2Point pt);
		protected abstract D2DivideLine internalCreate(D2DivideLine line);
	}
}
