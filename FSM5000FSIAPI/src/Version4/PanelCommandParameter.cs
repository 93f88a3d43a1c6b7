/*
 * Holds one name/value parameter of a panel command.
 */
using System;

namespace FSM5000FSIAPI.Version4
{
  [Serializable]
   public class PanelCommandParameter
   {
      private String name;
      private object value;

     public String Name { get { return name; } }
     public object Value { get { return value; } }
     /// <summary>
     /// The runtime type name of the value, for example "System.Int32" for a boxed int.
     /// </summary>
     public String ValueType { get { return value.GetType().ToString(); } }

     public PanelCommandParameter(String name, object value)
      {
         this.name = name;
         this.value = value;
      }
   }
}
