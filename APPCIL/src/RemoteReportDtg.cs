/*
 * Carries a list of report records as a replication datagram. The constructor creates the list,
 * AddReport appends to it, and enumeration goes straight to the list, so a foreach over the
 * datagram yields its reports in the list's order.
 */
using System.ComponentModel;
using System.Collections;

namespace APPCIL
{			
	///////////////////////////////////////////////////////////////////////////////
	//##ModelId=3A7E01770344
	public class RemoteReportDtg : ReplicationDtg, IEnumerable
	{
		private ReportDataList reportList;
		public RemoteReportDtg ()
		{
			// Created once here and never reassigned, so the null check in AddReport always
			// passes.
			reportList	= new ReportDataList ();
		}
		public void AddReport (ReportData aReport)
		{
			if (reportList != null)
				reportList.AddData (aReport) ;
		}
		//##################################################################
		//##ModelId=3A7E033E0028
		public virtual IEnumerator GetEnumerator ()
		{
			// Hands out the list's own enumerator; subclasses can override this because it is
			// virtual.
			return reportList.GetEnumerator();
		}
		//##################################################################
		[TypeConverter(typeof(ExpandableObjectConverter))]
			public ReportDataList ReportList 	{ get { return reportList; }}
		///////////////////////////////////////////////////////////////////////////////
	}
}
