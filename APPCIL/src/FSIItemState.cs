/*
 * Holds the state of one item as seven parts: sequence number, SIID, admin state, logical type,
 * state handling, classification and time stamp. Each part is a separate object behind a
 * read-write property that stores and returns the reference exactly as given. The copy
 * constructor, by contrast, builds new part objects. The ExpandableObjectConverter attributes let
 * a property grid show each part's members as an expandable node.
 */
using System;
using System.ComponentModel;
using LORLAFEN;

namespace APPCIL
{
  [Serializable]
  public class FSIItemState
  {
    /// <summary>
    /// Builds each part with that part's copy constructor, so the new item shares none of copy's
    /// part objects. copy must be non-null. Its Classification part must also be non-null, because
    /// that copy constructor reads the field directly.
    /// </summary>
    public FSIItemState(
        FSIItemState copy
        )
    {
      m_SequenceNumber = new SeedSequenceNumber(copy.m_SequenceNumber);
      m_SIID = new SIID(copy.m_SIID);
      m_AdminState = new AdminState(copy.m_AdminState);
      m_LogicalType = new LogicalType(copy.m_LogicalType);
      m_SIStateHandling = new SIStateHandling(copy.m_SIStateHandling);
      m_Classification = new Classification(copy.m_Classification);
      m_TimeStamp = new TimeStamp(copy.m_TimeStamp);
    }

    public FSIItemState() 
    { 
    }

    /// <summary>
    /// Creates a new CompoundState from the logical type and admin state on every read, rather than
    /// storing one.
    /// </summary>
    public CompoundState	CompoundStateValue
    {
      get { return new CompoundState(m_LogicalType, m_AdminState); }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public SIID		SIIDValue
    {
      get { return m_SIID; }
      set { m_SIID = value; }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public SeedSequenceNumber	SequenceNumberValue
    {
      get { return m_SequenceNumber; }
      set { m_SequenceNumber = value; }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public AdminState	AdminStateValue
    {
      get { return m_AdminState; }
      set { m_AdminState = value; }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public LogicalType	LogicalTypeValue
    {
      get { return m_LogicalType; }
      set { m_LogicalType = value; }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public SIStateHandling	SIStateHandlingValue
    {
      get { return m_SIStateHandling; }
      set { m_SIStateHandling = value; }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public Classification	ClassificationValue
    {
      get { return m_Classification; }
      set { m_Classification = value; }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public TimeStamp	TimeStamp
    {
      get { return m_TimeStamp; }
      set { m_TimeStamp = value; }
    }

    private SeedSequenceNumber	m_SequenceNumber;
    private SIID			m_SIID;
    private AdminState		m_AdminState;
    private LogicalType		m_LogicalType;
    private SIStateHandling	m_SIStateHandling;
    private Classification	m_Classification;
    private TimeStamp		m_TimeStamp;
  }
}
