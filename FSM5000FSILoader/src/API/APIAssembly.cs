/*
 * Builds a table of API versions from the exported types of the assembly that defines
 * IFSM5000FSIAPI. The string properties of each APIInfoAttribute on a type go into an
 * APIPropertyList, from which an APIVersion makes a named entry with its own loader. Every version
 * shares one FSIAssemblyCache, and the table is filled only during construction, then only read.
 */
using FSM5000FSIAPI;
using FSM5000FSILoader.LibFinder;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace FSM5000FSILoader.API
{
    /// <summary>
    /// FSM5000FSIAPI.dll içerisinde bulunan hangi api sınıfları beslediğini tutar.
    /// </summary>
    internal class APIAssembly
    {
        private readonly FSIAssemblyCache fsiAssemblyCache;

        public string LibrarySearchPath { get { return fsiAssemblyCache.AssemblyPath; } }

        public ICollection<String> APIVersions { get { return apiVersions.Keys; } }

        private readonly Dictionary<String, APIVersion> apiVersions=new Dictionary<string, APIVersion>();

        public APIVersion this[string index]
        {
            get
            {
                // Unknown version names give null instead of throwing, so callers must check the
                // result.
                return apiVersions.ContainsKey(index)? apiVersions[index]:null;
            }
        }

        public string GetExecutionAssemblyPath
        {
            get
            {
                return Assembly.GetExecutingAssembly().Location;
            }
        }

        public APIAssembly()
        {
            // Without an explicit path, libraries are searched for in the directory that holds the
            // running assembly's file.
            var fileInfo = new FileInfo(GetExecutionAssemblyPath);
            fsiAssemblyCache = new FSIAssemblyCache(fileInfo.DirectoryName);
            InitAPIInterfaceList();
        }

        public APIAssembly(string librarySearchPath)
        {
            fsiAssemblyCache = new FSIAssemblyCache(librarySearchPath);
            InitAPIInterfaceList();
        }

        private void InitAPIInterfaceList()
        {
            try
            {

                var iFsm5000FsiApiAssembly = Assembly.GetAssembly(typeof(IFSM5000FSIAPI));
                var typeList = iFsm5000FsiApiAssembly.GetExportedTypes();
                for (uint cnt = 0; cnt < typeList.Length; cnt++)
                {
                    var type = typeList[cnt];
                    // Only attributes declared directly on the type are read; a type with none
                    // adds nothing, and a type with several yields one candidate version per
                    // attribute.
                    var attributes = (APIInfoAttribute[])type.GetCustomAttributes(typeof(APIInfoAttribute), false);

                    var propertyList = new APIPropertyList();
                    for (uint i = 0; i < attributes.Length; i++)
                    {
                        var attrib = attributes[i];
                        var properties = typeof(APIInfoAttribute)
                            .GetProperties();

                        for (uint j = 0; j < properties.Length; j++)
                        {
                            var pi = properties[j];
                            // Only properties whose current value is a string are copied, so null
                            // or non-string values never reach the property list.
                            if (pi.GetValue(attrib, null) is string)
                            {
                                var value = (String)pi.GetValue(attrib, null);
                                var propName = pi.Name;
                                propertyList.AddProperty(propName, value);
                            }
                        }
                        var apiVs = new APIVersion(fsiAssemblyCache, propertyList);
                        // When two attributes share a version name, the first one found is kept
                        // and later ones are dropped.
                        if (!apiVersions.ContainsKey(apiVs.Name))
                        {
                            apiVersions.Add(apiVs.Name, apiVs);
                        }
                    }
                }
            }
            catch (Exception error)
            {
                // Any exception ends the scan, but versions added before it stay in the table and
                // the constructor still returns normally.
                var errorMsg = error.Message;
            }
        }
    }
}
