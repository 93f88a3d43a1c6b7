using System;
using System.ComponentModel;
using LORLAFEN;
using GD;
using TimerTypes;

namespace APPCIL
{
   [Serializable]
   public class OPCCommandDtg : SerializableDatagram
   {
      private OPCCommand mCommand;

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
