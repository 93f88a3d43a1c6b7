/*
 * Wraps one SIStateHandlingEnum value as a serializable object whose Equals, == and != compare
 * that value. The bool results are marshalled as a single byte for native code.
 */
using System;
using System.Runtime.InteropServices;

namespace APPCIL
{
  [Serializable]
  public class SIStateHandling
  {
    public SIStateHandling(
        SIStateHandling copy
        )
    {
      // Reads the source's field, so a null source throws NullReferenceException.
      m_StateOfHandling = copy.m_StateOfHandling;
    }

    public SIStateHandling(
        SIStateHandlingEnum aValue
        )
    {
      m_StateOfHandling = aValue;
    }

    /// <summary>
    /// The field keeps the enum's zero value.
    /// </summary>
    public SIStateHandling()
    {
    }

    public SIStateHandlingEnum Value
    {
      get { return m_StateOfHandling; }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool Equals(Object obj)
    {
      bool equal = false;
      SIStateHandling other = obj as SIStateHandling;
      if ((object)other != null)
      {
        equal = ((m_StateOfHandling ==
          other.m_StateOfHandling));
      }
      return equal;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool operator ==(
      SIStateHandling p1,
      SIStateHandling p2
    )
    {
      bool equal = false;
      if (((object)p1 != null) && ((object)p2 != null))
      {
        equal = (p1.m_StateOfHandling == p2.m_StateOfHandling);
      }
      return equal;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool operator !=(
      SIStateHandling p1,
      SIStateHandling p2
    )
    {
      // Starts as true, so a null operand yields true. Only two non-null instances with equal
      // values give false, mirroring == above.
      bool notEqual = true;
      if (((object)p1 != null) && ((object)p2 != null))
      {
        notEqual =
          !(p1.m_StateOfHandling == p2.m_StateOfHandling);
      }
      return notEqual;
    }

    public override string ToString()
    {
      return m_StateOfHandling.ToString();
    }

    private SIStateHandlingEnum	m_StateOfHandling;
  }
}
