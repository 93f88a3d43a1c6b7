using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.IO;
using FSM5000FSIAPI.Version4;

using System;
using VeltaRio.Trace;
using Enum = System.Enum;

using VeltaRio.BISOPC;

namespace VeltaRio.BISOPC
{
	/// <summary>
	/// Summary description for LzMappingManager.
	/// </summary>
	public class LzMappingManager
	{
		/// <summary>
		/// The "//" XPath finds these elements at any depth in the document.
		/// </summary>
		private const string xmlLzMappingNodes = "//FTYPE_LZ_MAPPING";
		private const string xmlLzAdiNodes = "//LZ_ADI";

		// the schemafile and the an XML file
		private string schemaFile, xmlFile;

		// the object which does the funcType-Translation
		private FunctionTypeTranslator functionTypeTranslator = new FunctionTypeTranslator();

		// liefert ein LzMappingRepository
		internal IStateMapper StateMapper
		{
			get	{ return repository; }
		}

		/// <summary>
		/// Only stores the paths. Nothing is read until Init runs, so StateMapper stays empty until
		/// then.
		/// </summary>
		public LzMappingManager(string schemaFile, string xmlFile)
		{
			this.schemaFile = schemaFile;
			this.xmlFile = xmlFile;
		}

		// Aus der XML-Datei werden im LzMappingRepository alle lz's und Zustände
		// eingetragen.
		private LZMappingRepository repository = new LZMappingRepository();
		/// <summary>
		/// Keyed by the lz text exactly as written in the XML, so "5" and "05" are different keys
		/// even though both parse to the same byte.
		/// </summary>
		private Dictionary<string, ADI> lzadicache= new Dictionary<string, ADI>();

		/// <summary>
		/// Runs in order: both files must exist, the XML must validate, the schema feeds the
		/// function-type translator, and only then is the mapping parsed. It returns false at the
		/// first failing step, but an exception from CheckSchema propagates out.
		/// </summary>
		public bool Init()
		{
			bool allFilesAvailable = true;

			if( !File.Exists(schemaFile) )
			{
                Trace.Tracer.TraceError("Schema file "+schemaFile+" does not exist.");
				allFilesAvailable=false;
			}
			if( !File.Exists(xmlFile) )
			{
                Trace.Tracer.TraceError("XML file "+xmlFile+" does not exist.");
				allFilesAvailable = false;
			}

			if( !allFilesAvailable )
			{
				return false;
			}

			if( !CheckSchema() )
			{
				return false;
			}

			if( !ReadSchemaData() )
			{
				return false;
			}

			if( !Parsing() )
			{
				return false;
			}

			return true;
		}

		
		// In der Übergebenen XML-Datei wird nach Mapping Nodes gesucht und an den
		// LzMapping Rdeposiotory übergeben
		private bool Parsing()
		{
			try
			{
				XmlDocument xDoc = new XmlDocument();
				xDoc.XmlResolver = null;
				xDoc.Load(xmlFile);

				// LZ_ADI entries must be cached before any mapping is read, because AdiForLz looks
				// them up by lz text.
				if (!ReadLzADIs(xDoc))
				{
					return false;
				}
				
				// Nun die LzMappings
				foreach( XmlNode xNode in xDoc.SelectNodes(xmlLzMappingNodes) )
				{
					// A missing child element throws here and the whole parse returns false.
					// Mappings already added stay in the repository.
					string fTypeText = xNode.SelectSingleNode("functionType").InnerText;
					
					foreach( XmlNode stateMappingNode in xNode.SelectNodes("*/CSTATE_MAPPING") )
					{
						string compoundStateText = stateMappingNode.SelectSingleNode("compoundState").InnerText;
						string lzText =  stateMappingNode.SelectSingleNode("lz").InnerText;

						ADI adi = AdiForLz(xDoc,lzText);
						
						// The result is not checked, so an entry that cannot be translated is
						// dropped and the loop goes on.
						AddMappingEntry(fTypeText,compoundStateText,lzText,adi);
					}
				}
			}
			catch( Exception e )
			{
                Trace.Tracer.TraceError("LZMapping parsing exception "+e.Message);
				return false;
			}

			return true;
		}

		/// <summary>
		/// An lz with no LZ_ADI entry gets a fresh ADI with default flags.
		/// </summary>
		private ADI AdiForLz(XmlDocument xDoc, string lzText)
		{
			try
			{
				return lzadicache[lzText];
			}
			catch
			{
				return new ADI();
			}
		}


		// The strings (Function type, compound state) of the XML-File are translated into configuration
		// options for the MPC5000 Service Interface. Then the instance of lzMap hash is filled.
		private bool AddMappingEntry(string fTypeText, string compoundStateText, string lzText, ADI adi)
		{
			// FunctionType
			FunctionType fType;
			if( !functionTypeTranslator.StringToFunctType(fTypeText,out fType)  )
			{
				return false;
			}

			// Lz
			byte lz;
			// The lz must fit in a byte (0 to 255), even though LzStateChangeData holds a ushort.
			if( !byte.TryParse(lzText,out lz) )
			{
				return false;
			}

			// compoundState
			try
			{

				// Es wird das Präfix weggeschnitten, da es zu Problemenm mit der
				// Enumeration SICompoundState.
				string compoundStateName = compoundStateText.Replace("MP_ET_","");

				// Es wird der Wert ermittelt.
				byte compoundState = (byte) (SICompoundState) Enum.Parse(typeof(SICompoundState),compoundStateName);				

				// Kapseln des lzwertes
				LzStateChangeData lzData = new LzStateChangeData(lz, adi);
				// State mapping einfügen
				repository.AddMapping(fType,compoundState,lzData);
			}
			catch
			{
                Trace.Tracer.TraceError("Mapping repository could NOT add mapping for function type " + fTypeText + " and compound state " + compoundStateText + ".");
				return false;
			}

			return true;
		}
		
		
		private bool CheckSchema()
		{
			try
			{
				// Die XML-Datei wird geladen und validiert.
				XmlDocument xDoc = new XmlDocument();
				xDoc.XmlResolver = null;
				xDoc.Load(xmlFile);
				xDoc.Schemas.Add(String.Empty,schemaFile);

				// Für das Schemavalidator-Objekt wird ein Eventhandler gesetzt.
				SchemaValidator validator = new SchemaValidator();
				// Validate reports each problem to the handler instead of throwing, so the counter
				// decides the result.
				xDoc.Validate(validator.ValidationProblemHandler);

				// Falls die Werte nicht übereinstimmen ist die XML-Datei ungültig.
				if( validator.SchemaErrorCounter!=0 )
				{
					return false;
				}
			}
			catch( Exception e )
			{
                Trace.Tracer.TraceError("LZMapping XML exception "+e.Message);
				// Unlike the other steps, a failure here leaves Init as an exception instead of
				// returning false.
				throw e;
			}

			return true;
		}


		private bool ReadSchemaData()
		{
			// The function-type names are read from the schema file itself.
			return functionTypeTranslator.Init(schemaFile);
		}

		private bool ReadLzADIs(XmlDocument xDoc)
		{
			foreach (XmlNode xNode in xDoc.SelectNodes(xmlLzAdiNodes))
			{
				string lzcode = xNode.SelectSingleNode("lz").InnerText;
				// test if a valid byte number is given
                           try
				{
				// Parse only checks that the text is a byte. The string, not the number, becomes
				// the cache key, and bad text logs and skips the entry.
				byte.Parse(lzcode);

				string ADIText = xNode.SelectSingleNode("ADI").SelectSingleNode("adi").InnerText.Replace("ADI_","");
				ADI adi = new ADI();

				// Letters are tested anywhere in the text: L sets delete, D sets print, B sets
				// report. They may combine, and other letters are ignored.
				if( ADIText.Contains("L") )
					adi.DeleteFlag = true;

				if( ADIText.Contains("D") )
					adi.PrintFlag = true;

				if( ADIText.Contains("B") )
					adi.ReportFlag = true;

					// The first entry for an lz text wins. Later duplicates are only logged.
					if (lzadicache.ContainsKey(lzcode))
					{
						Trace.Tracer.TraceError("Lz " + lzcode + " is duplicate in cache.");
					}
					else
						lzadicache.Add(lzcode, adi);

				}
				catch
				{
                              Trace.Tracer.TraceError("Lz " + lzcode + " in ADI is not valid.");
				}
			}
			// Always true, because bad entries are logged rather than reported to Init.
			return true;
		}

	}


	/// <summary>
	/// Two-level lookup: function type, then compound state byte, gives the LZ data.
	/// </summary>
	internal class LZMappingRepository:IStateMapper
	{
		// Mapping jedes FtypWerts mit einem SI-Mappings.
		private Dictionary<FunctionType,SIMappingRepository> mappings = new Dictionary<FunctionType,SIMappingRepository>();


		/// <summary>
		/// The inner table is created on the first mapping for a function type.
		/// </summary>
		public void AddMapping(FunctionType fType, byte compoundState, LzStateChangeData changeData)
		{
			// Wenn funcTdype noch nicht in Hash ist, dann wird ein neuer Hash eingetragen
			if( !mappings.ContainsKey(fType) )
			{
				mappings.Add(fType,new SIMappingRepository());
			}

			mappings[fType].AddMapping(compoundState,changeData);
		}

		/// <summary>
		/// Returns null when either the function type or the state is unknown. Both cases are
		/// logged.
		/// </summary>
		public LzStateChangeData DoStateConversion(FunctionType fType, byte compoundState)
		{
			LzStateChangeData lzData = null;

			if (mappings.ContainsKey(fType))
			{
				LzStateChangeData data;
				if (mappings[fType].TryGetLzForState(compoundState,out data) )
				{
					lzData=data;
				}
				else
				{
                    Trace.Tracer.TraceError("No LZ for state " + compoundState.ToString() + " found.");
				}
			}
			else
			{
                Trace.Tracer.TraceError("Mapping repository contains NOT function type " + fType.ToString() + ".");
			}

			return lzData;
		}

		#region Innere Klasse "SIMappingRepository"
		// ordnet jedem compoundState einen LZ-Wert zu
		
		private class SIMappingRepository
		{
			private Dictionary<byte,LzStateChangeData> mappings = new Dictionary<byte,LzStateChangeData>();

			public void AddMapping(byte compoundState,LzStateChangeData changeData)
			{
				// The first mapping for a state wins, and a duplicate is logged and ignored.
				if (!mappings.ContainsKey(compoundState))
				{
				mappings.Add(compoundState,changeData);
				mappings[compoundState] = changeData;
				
				}
				else
				{
                    Trace.Tracer.TraceError("Mapping repository already contains key" + compoundState.ToString());
				}
			}

			public bool TryGetLzForState(byte compoundState, out LzStateChangeData changeData)
			{
				return mappings.TryGetValue(compoundState,out changeData);
			}
		}
		#endregion Innere Klasse "SIMappingRepository"
	}

	/// <summary>
	/// Summary description for LzStateChangeData.
	/// </summary>
	internal class LzStateChangeData
	{
		private ushort lz=0;
		private ADI adi = new ADI();

		#region Properties
		internal ADI Adi
		{
			get	{ return adi; }
			set	{ adi = value; }
		}

		public ushort Lz
		{
			get	{ return lz; }
			set	{ lz = value; }
		}
		#endregion Properties

		public LzStateChangeData(ushort lz)
		{
			this.lz = lz;
		}

		/// <summary>
		/// Entries built from the cache share the ADI object of their lz, so changing its flags
		/// affects all of them.
		/// </summary>
		public LzStateChangeData(ushort lz, ADI adi)
		{
			this.lz = lz;
			this.adi = adi;
		}



	}
}
