using System.Xml.Schema;

using Enum = System.Enum;

using VeltaRio.Trace;
using VeltaRio.BISOPC;

namespace VeltaRio.BISOPC
{
	/// <summary>
	/// Summary description for SchemaValidator.
	/// </summary>
	class SchemaValidator
	{
		private int schemaErrorCounter = 0;
		

		public int SchemaErrorCounter
		{
			get	{ return schemaErrorCounter; }
			}

		#region Eventhandler für ValidationEvents
		// Falls bei der Prüfung der XML-Datei fehler auftreten wird dieser Eventhandler aufgerufen
		public void ValidationProblemHandler(object o, ValidationEventArgs args)
		{
            Tracer.TraceError("Schema vaidation failed.");
			schemaErrorCounter ++;
		}
		#endregion Eventhandler für ValidationEvents
	}
}
