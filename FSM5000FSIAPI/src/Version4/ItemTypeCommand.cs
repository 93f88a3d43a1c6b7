/*
 * Serializable definition of one command that an item type offers. It holds a byte id, names, a
 * description, a flag for whether a seed-sequence number is required, and an ordered list of
 * parameter definitions. After construction, parameters are appended one at a time through
 * AddCommandParameter.
 */
using System;
using System.Collections.Generic;

namespace FSM5000FSIAPI.Version4
{
    [Serializable]
    public class ItemTypeCommand
    {
        private Byte id;
        private String name;
        private String displayName;
        private String description;
        private List<ItemTypeCommandParameter> cmdparamlist;
        private Boolean requiresSeedSequenceNumber;

        public Byte Id { get { return id; } }
        public String Name { get { return name; } }
        public String DisplayName { get { return displayName; } }
        public String Description { get { return description; } }
        public Boolean RequiresSeedSequenceNumber { get { return requiresSeedSequenceNumber; } }

        public ItemTypeCommandParameter[] ItemTypeCommandParameters
        {
            get
            {
                // Copies the list into a fresh array on each read, so callers cannot add or remove
                // entries through it; the parameter objects themselves are shared.
                ItemTypeCommandParameter[] arr = new ItemTypeCommandParameter[cmdparamlist.Count];
                cmdparamlist.CopyTo(arr);
                return arr;
            }
        }

        public ItemTypeCommand(Byte id, String name, String displayname, String description, bool bSSNReq)
        {
            this.id = id;
            this.name = name;
            this.displayName = displayname;
            this.description = description;
            this.requiresSeedSequenceNumber = bSSNReq;
            // Starts empty, so the getter returns an empty array and AddCommandParameter works
            // before any parameter is added.
            this.cmdparamlist = new List<ItemTypeCommandParameter>();
        }

        public void AddCommandParameter(ItemTypeCommandParameter cmdparameter)
        {
            // No duplicate check is made; parameters keep the order in which they were added.
            cmdparamlist.Add(cmdparameter);
        }
    }
}
