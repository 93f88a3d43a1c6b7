/*
 * Defines a serializable command record and a datagram that carries one. OPCCommand takes every
 * value in its constructor and exposes them read-only, while OPCCommandDtg holds a settable
 * reference to a single command.
 */
using System;
using System.ComponentModel;
using LORLAFEN;

namespace APPCIL
{
   /// <summary>
   /// A command for one item of a panel, with its operator type, sequence number and parameter
   /// text.
   /// </summary>
   [Serializable]
   public class OPCCommand
   {
      private SIID mSIID;
      private byte mCommandID;
      private OperatorTypeEnum mOperatorType;
      private SeedSequenceNumber mSequenceNumber;
      private string mParameter;

      /// <summary>
      /// Stores each argument as given, with no checks, so a null SIID, sequence number or
      /// parameter is kept as null.
      /// </summary>
      public OPCCommand(SIID aSIID, byte aCommandID, OperatorTypeEnum aOperatorType, SeedSequenceNumber aSequenceNumber, string aParameter)
      {
         mSIID = aSIID;
         mCommandID = aCommandID;
         mOperatorType = aOperatorType;
         mSequenceNumber = aSequenceNumber;
         mParameter = aParameter;
      }

      public SIID SIIDValue { get { return mSIID; } }
      public byte CommandID { get { return mCommandID; } }
      public OperatorTypeEnum OperatorType { get { return mOperatorType; } }
      public SeedSequenceNumber SequenceNumber { get { return mSequenceNumber; } }
      public string Parameter { get { return mParameter; } }
   }

   [Serializable]
   public class OPCCommandDtg : SerializableDatagram
   {
      /// <summary>
      /// Null until CommandValue is set.
      /// </summary>
      private OPCCommand mCommand;

      /// <summary>
      /// The converter lets a property grid expand the command into its own properties.
      /// </summary>
      [TypeConverter(typeof(ExpandableObjectConverter))]
      public OPCCommand CommandValue
      {
         get
         {
            return mCommand;
         }
         set
         {
            mCommand = value;
         }
      }
   }
}
