/*
 * Wraps one ClassificationEnum value in a serializable object whose Equals, == and != compare that
 * stored value. The bool results are marshalled as a single byte (U1) for native callers.
 */
using System;
using System.Runtime.InteropServices;

namespace APPCIL
{
  [Serializable]
  public class Classification
  {
    /// <summary>
    /// Copies only the enum value. Because it reads copy's field directly, a null copy throws
    /// NullReferenceException.
    /// </summary>
    public Classification(
        Classification copy
        )
    {
      m_Classification = copy.m_Classification;
    }

    public Classification(
    ClassificationEnum aValue
    )
    {
      m_Classification = aValue;
    }

    /// <summary>
    /// The field keeps the enum's zero value.
    /// </summary>
    public Classification()
    {	
    }

    public ClassificationEnum Value
    {
      get { return m_Classification; }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool Equals(Object obj)
    {
      bool equal = false;
      Classification other = obj as Classification;
      if ((object)other != null)
      {
        equal = ((m_Classification == 
          other.m_Classification));
      }
      return equal;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool operator ==(
      Classification p1,
      Classification p2
    )
    {
        // Gives false unless both operands are non-null and hold the same value; != below gives
        // exactly the opposite result.
        bool equal = false;
        if (((object)p1 != null) && ((object)p2 != null))
        {
            equal = (p1.m_Classification == p2.m_Classification);
        }
        return equal;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool operator !=(
      Classification p1,
      Classification p2
    )
    {
      bool notEqual = true;
      if (((object)p1 != null) && ((object)p2 != null))
      {
        notEqual = 
          !(p1.m_Classification == p2.m_Classification);
      }
      return notEqual;
    }

    public override string ToString()
    {
      return m_Classification.ToString();
    }

    private ClassificationEnum	m_Classification;
  }
}
