/*
 * Builds two sorted lists that map each SIType to its text in one culture and back, taking each
 * text from the EnumTextTable resources and falling back to the enum name. One shared instance is
 * kept. Instance creates it on first use with the culture from the global configuration.
 * CreateInstance replaces it with one for a given culture, and Destroy drops it so the next
 * Instance call reads the configuration again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using FSM5000FSIAPI.Version4;
using VeltaRio.Config;
using System.Globalization;
using VeltaRio.Trace;

namespace VeltaRio.BISOPC
{
	/// <summary>
	/// Converts between each SIType and its text in the configured language.
	/// </summary>
    class SITypeTextConverter
	{
        #region Singleton
        
        #region Instance
        private static SITypeTextConverter theInstance = null;
        #endregion
        #endregion Singleton

		#region Member
        private SortedList<string, SIType> sortedNames = new SortedList<string, SIType>();
        private SortedList<SIType, string> sortedEnums = new SortedList<SIType, string>();
		#endregion Member

		#region Get/Set
        /// <summary>
        /// A text that names no type gives SI_LAST, which is no item's type.
        /// </summary>
        public SIType this[string value]
        {
            // TryGetValue keeps an unknown text from throwing, and the match is case-sensitive
            // under the default string comparer.
            get	{ SIType siType; return sortedNames.TryGetValue(value, out siType) ? siType : SIType.SI_LAST; }
        }
        public string this[SIType value]
		{
			// Init adds every defined SIType, so only a value cast from an undefined number is
			// missing here and throws.
			get	{ return sortedEnums[value]; }
		}

        public static SITypeTextConverter Instance
        {
            get 
            {
                if (theInstance == null)
                {
                    theInstance = new SITypeTextConverter();
                }
                return theInstance; 
            }
            set { theInstance = value; }
        }
		#endregion Get/Set

		#region Construktor
		private SITypeTextConverter()
		{
            string cultureName = ReadCultureFromConfig();
            Init(cultureName);
        }

        private string ReadCultureFromConfig()
        {
            return Config.Config.GetConfig().GlobalConfig.CultureName;
        }


        private void Init(string cultureName)
        {
            // The same culture is passed again to each GetString call in GetTextOfEnum.
            EnumTextTable.Culture = new CultureInfo(cultureName);
            Tracer.TraceInfo("initializing language: " + EnumTextTable.Culture.DisplayName);
			
			// insert all names into lists
			foreach(SIType e in Enum.GetValues(typeof(SIType)))
			{
				// get text from name using a resource manager
				string text = GetTextOfEnum(e);
				Tracer.TraceInfo("SIType: " + e.ToString()+", Text: "+text);
				
				// Add throws if two types resolve to the same text, which aborts construction, so
				// each text in a culture must be distinct.
				sortedNames.Add(text,e);
				sortedEnums.Add(e,text);

			}

		}

        public static SITypeTextConverter CreateInstance(string cultureName)
        {
            theInstance = new SITypeTextConverter(cultureName);
            return theInstance;
        }


        private SITypeTextConverter(string cultureName)
        {
            Init(cultureName);
        }

		public static void Destroy()
		{
			theInstance = null;
		}

		private string GetTextOfEnum( SIType e)
		{
			string textName = EnumTextTable.ResourceManager.GetString(e.ToString(), EnumTextTable.Culture);

			if (textName == null)
			{
				textName = e.ToString();
			}

			return textName;
		}
		
		#endregion Construktor




	}
}
