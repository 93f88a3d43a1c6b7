using System;
using System.Diagnostics;

namespace FSM5000FSIAPI.Version4
{
    /// <summary>
    /// Config class is used to define the behaviour of the ACM/FSI module. It must be
    /// filled by the client who uses the API. 
    /// </summary>
   public class FSIConfig : MarshalByRefObject
   {
      /// <summary>
      /// Node settings for the local module; all start at zero or null and must be filled by the
      /// client.
      /// </summary>
      private byte netGroupNumber     = 0;
      private byte netNodeNumber      = 0;
      private byte pna   = 0;
      private byte[] localIPAddress   = null;
      private string repositoryLocation = null;
      private AdvancedFSIConfig advancedFSIConfig = null;
      private SourceLevels traceLevel;

      /// <summary>
      /// MP2 network group number
      /// </summary>
      public byte MPNetGroup { get { return netGroupNumber; } set { netGroupNumber = value; } }

      /// <summary>
      /// MP2 network node number
      /// </summary>
      public byte MPNetNode { get { return netNodeNumber; } set { netNodeNumber = value; } }

      /// <summary>
      /// MP2 last byte of IP address
      /// </summary>
      public byte PNA { get { return pna; } set { pna = value; } }

      /// <summary>
      /// defines the first three bytes of IP address
      /// </summary>
      public byte[] LocalIPAddress { get { return localIPAddress; } set { if (value.Length == 4) { localIPAddress = value; } } }
    
      /// <summary>
      /// path to the XML repository file
      /// </summary>
      public string RepositoryLocation { get { return repositoryLocation; } set { repositoryLocation = value; } }

      /// <summary>
      /// level of the FSI's own trace
      /// </summary>
      public SourceLevels TraceLevel { get { return traceLevel; } set { traceLevel = value; } }

      /// <summary>
      /// several parameters for APS2MAC FSI module
      /// </summary>
      public AdvancedFSIConfig AdvancedFSIConfig { get { return advancedFSIConfig; } set { advancedFSIConfig = value; } }

   }
}
