/*
 * Attaches identifying metadata to an interface: a version string, an instance name and an ordinal
 * kept as decimal text. The version and instance name are fixed when the attribute is built. The
 * description starts as "API Version: " followed by the version, and it can be replaced later.
 */
using System;

namespace FSM5000FSIAPI
{
    [AttributeUsage(AttributeTargets.Interface, Inherited=false, AllowMultiple = false)]
    public sealed class APIInfoAttribute : Attribute
    {
       private readonly string _VersionID;
       private readonly string _InstanceName;
       private readonly string _OrdinalNumber;
        private string _Description;

       public APIInfoAttribute(string versionID, string instanceName, UInt16 ordinal)
       {
          _VersionID = versionID;
          _InstanceName = instanceName;
          // The ordinal is stored as text, so 7 reads back as "7".
          _OrdinalNumber = ordinal.ToString();
			  _Description = "API Version: " + _VersionID;
       }

       public string VersionID
       {
          get { return _VersionID; }
       }

       public string InstanceName
       {
          get { return _InstanceName; }
       }

       public string OrdinalNumber
       {
          get { return _OrdinalNumber; }
       }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
    }
}
