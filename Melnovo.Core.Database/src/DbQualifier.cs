/*
 * Collects typed arguments for a pseudo attribute getter or setter: one growable array per value
 * type, plus a single element in wrtQualifier. Each Add overload appends one value to the array of
 * its own type, while each array property exposes or replaces that array as a whole. Arrays stay
 * null until the first Add or assignment, so callers reading a property must handle null.
 * intQualifier reads its integer from the double array rather than from a separate store.
 */
#region

using Melnovo.Core.Geometry;

#endregion

namespace Melnovo.Core.Database
{
  /// <summary>
  /// An object that is used to collect arguments to an attribute getter or setter operation.
  /// </summary>
  public class DbQualifier
  {
    /// <summary>
    /// Every array below starts null; an Add call on a null array creates a one-element array.
    /// </summary>
    private double[] doubleQualifiers_;
    private bool[] boolQualifiers_;
    private string[] stringQualifiers_;
    private DbElement[] elementQualifiers_;
    private DbAttribute[] attributeQualifiers_;
    private DbElementType[] nounQualifiers_;
    private Position[] positionQualifiers_;
    private Direction[] directionQualifiers_;
    private Orientation[] orientationQualifiers_;
    private DbElement wrt_;

    /// <summary>
    /// Returns the stored array itself, not a copy, so writing into it changes this qualifier;
    /// assigning replaces it, and null may be assigned.
    /// </summary>
    public double[] doubleQualifiers
    {
      get
      {
        return doubleQualifiers_;
      }
      set
      {
        doubleQualifiers_ = value;
      }
    }

    /// <summary>
    /// Copies the old values into a new array one longer, so each Add costs time in proportion to
    /// the current length, and an array reference taken from the property before the call does not
    /// see the new value.
    /// </summary>
    public void Add(double val)
    {
      int oldLength = 0;
      if (doubleQualifiers_ != null)
      {
        oldLength = doubleQualifiers_.Length;
      }
      var newDQ = new double[oldLength + 1];
      for (int i = 0; i < oldLength; i++)
        newDQ[i] = doubleQualifiers_[i];
      // The new value always lands at the end, so values keep the order in which they were added.
      newDQ[oldLength] = val;
      doubleQualifiers_ = newDQ;
    }

    /// <summary>
    /// Truncates the first double toward zero, so 2.9 gives 2 and -2.9 gives -2; with no doubles it
    /// returns 0. An empty, non-null array assigned through the setter has no index 0, so the read
    /// throws.
    /// </summary>
    public int intQualifier()
    {
      int result = 0;
      if (doubleQualifiers_ != null)
      {
        result = (int)doubleQualifiers_[0];
      }
      return result;
    }

    public bool[] boolQualifiers
    {
      get
      {
        return boolQualifiers_;
      }
      set
      {
        boolQualifiers_ = value;
      }
    }

    /// <summary>
    /// Same grow-by-one append as the double overload, applied to the bool array.
    /// </summary>
    public void Add(bool val)
    {
      int oldLength = 0;
      if (boolQualifiers_ != null)
      {
        oldLength = boolQualifiers_.Length;
      }
      var newBQ = new bool[oldLength + 1];
      for (int i = 0; i < oldLength; i++)
        newBQ[i] = boolQualifiers_[i];
      newBQ[oldLength] = val;
      boolQualifiers_ = newBQ;
    }

    public string[] stringQualifiers
    {
      get
      {
        return stringQualifiers_;
      }
      set
      {
        stringQualifiers_ = value;
      }
    }

    public void Add(string val)
    {
      int oldLength = 0;
      if (stringQualifiers_ != null)
      {
        oldLength = stringQualifiers_.Length;
      }
      var newSQ = new string[oldLength + 1];
      for (int i = 0; i < oldLength; i++)
        newSQ[i] = stringQualifiers_[i];
      newSQ[oldLength] = val;
      stringQualifiers_ = newSQ;
    }

    public DbElement[] elementQualifiers
    {
      get
      {
        return elementQualifiers_;
      }
      set
      {
        elementQualifiers_ = value;
      }
    }

    /// <summary>
    /// Appends to elementQualifiers only; it never touches wrtQualifier, which is set only through
    /// its property.
    /// </summary>
    public void Add(DbElement val)
    {
      int oldLength = 0;
      if (elementQualifiers_ != null)
      {
        oldLength = elementQualifiers_.Length;
      }
      var newEQ = new DbElement[oldLength + 1];
      for (int i = 0; i < oldLength; i++)
        newEQ[i] = elementQualifiers_[i];
      newEQ[oldLength] = val;
      elementQualifiers_ = newEQ;
    }

    public DbAttribute[] attributeQualifiers
    {
      get
      {
        return attributeQualifiers_;
      }
      set
      {
        attributeQualifiers_ = value;
      }
    }

    public void Add(DbAttribute val)
    {
      int oldLength = 0;
      if (attributeQualifiers_ != null)
      {
        oldLength = attributeQualifiers_.Length;
      }
      var newAQ = new DbAttribute[oldLength + 1];
      for (int i = 0; i < oldLength; i++)
        newAQ[i] = attributeQualifiers_[i];
      newAQ[oldLength] = val;
      attributeQualifiers_ = newAQ;
    }

    public DbElementType[] nounQualifiers
    {
      get
      {
        return nounQualifiers_;
      }
      set
      {
        nounQualifiers_ = value;
      }
    }

    /// <summary>
    /// Element type values live in the array exposed as nounQualifiers.
    /// </summary>
    public void Add(DbElementType val)
    {
      int oldLength = 0;
      if (nounQualifiers_ != null)
      {
        oldLength = nounQualifiers_.Length;
      }
      var newNQ = new DbElementType[oldLength + 1];
      for (int i = 0; i < oldLength; i++)
        newNQ[i] = nounQualifiers_[i];
      newNQ[oldLength] = val;
      nounQualifiers_ = newNQ;
    }

    public Position[] positionQualifiers
    {
      get
      {
        return positionQualifiers_;
      }
      set
      {
        positionQualifiers_ = value;
      }
    }

    /// <summary>
    /// Position, Direction and Orientation values each go to their own array, so a position never
    /// appears among the direction values.
    /// </summary>
    public void Add(Position val)
    {
      int oldLength = 0;
      if (positionQualifiers_ != null)
      {
        oldLength = positionQualifiers_.Length;
      }
      var newPQ = new Position[oldLength + 1];
      for (int i = 0; i < oldLength; i++)
        newPQ[i] = positionQualifiers_[i];
      newPQ[oldLength] = val;
      positionQualifiers_ = newPQ;
    }

    public Direction[] directionQualifiers
    {
      get
      {
        return directionQualifiers_;
      }
      set
      {
        directionQualifiers_ = value;
      }
    }

    public void Add(Direction val)
    {
      int oldLength = 0;
      if (directionQualifiers_ != null)
      {
        oldLength = directionQualifiers_.Length;
      }
      var newDQ = new Direction[oldLength + 1];
      for (int i = 0; i < oldLength; i++)
        newDQ[i] = directionQualifiers_[i];
      newDQ[oldLength] = val;
      directionQualifiers_ = newDQ;
    }

    public Orientation[] orientationQualifiers
    {
      get
      {
        return orientationQualifiers_;
      }
      set
      {
        orientationQualifiers_ = value;
      }
    }

    public void Add(Orientation val)
    {
      int oldLength = 0;
      if (orientationQualifiers_ != null)
      {
        oldLength = orientationQualifiers_.Length;
      }
      var newOQ = new Orientation[oldLength + 1];
      for (int i = 0; i < oldLength; i++)
        newOQ[i] = orientationQualifiers_[i];
      newOQ[oldLength] = val;
      orientationQualifiers_ = newOQ;
    }

    /// <summary>
    /// Holds one element rather than an array, so assigning it again replaces the earlier value.
    /// </summary>
    public DbElement wrtQualifier
    {
      get
      {
        return wrt_;
      }
      set
      {
        wrt_ = value;
      }
    }
  }
}
