/*
 * Holds the stored configuration of one panel, identified by group and node number: its item types
 * keyed by function type, its items keyed by the string form of their SIID, and the configuration
 * checksum. A caller fills it with SetItemTypes and SetItems, marks it complete with
 * SetConfigChecksum and writes it with Save; LoadFromFile reads such a file back through the
 * restricting Binder. Items from a previous round are flagged by Invalidate, and those still
 * unvalidated are dropped by RemoveInvalidSIs. The state tracks this cycle in memory only and is
 * not written to the file.
 */
using System;
using System.Collections.Generic;
using FSM5000FSIAPI.Version4;
using FSM5000FSI;

namespace FSM5000FSI.Repository
{
    /// <summary>
    /// Progress of a repository: CREATED by default, INVALID after Invalidate, COMPLETE after
    /// SetConfigChecksum or when a save fails after an earlier one succeeded, SAVED after a
    /// successful Save.
    /// </summary>
    internal enum RepState : byte
    {
        RST_CREATED,
        RST_INVALID,
        RST_COMPLETE,
        RST_SAVED,
    }

    [Serializable] 
    public class PanelRepository
    {
        /// <summary>
        /// Excluded from the file, so a repository read by LoadFromFile starts as RST_CREATED, the
        /// enum's zero value.
        /// </summary>
        [NonSerialized] private RepState repstate;
        private byte groupNbr;
        private byte nodeNbr;
        private uint configchecksum;
        private SortedList<byte, ItemType> itemTypeList;
        private SortedList<string, Item> itemList;

        internal byte GroupNbr
        {
            get { return groupNbr; }
            set { groupNbr = value; }
        }
        internal byte NodeNbr
        {
            get { return nodeNbr; }
            set { nodeNbr = value; }
        }
        internal RepState RepState 
        {
            get { return repstate; }
        }
        internal string Filename
        {
            // For example group 3, node 12 gives "MP3_12.bin"; RepositoryManagement.LoadPanels
            // finds these files with the pattern "MP*.bin".
            get { return "MP" + groupNbr.ToString() + "_" + nodeNbr.ToString()+ ".bin"; }
        }
        internal ItemType[] ItemTypes
        {
            get
            {
                // Builds a new array in ascending order of the function type byte, so changing the
                // array does not change the list.
                ItemType[] itemarray = new ItemType[itemTypeList.Count];
                itemTypeList.Values.CopyTo(itemarray, 0);
                return itemarray;
            }
        }
        internal Item[] Items
        {
            get
            {
                // A new array ordered by the SIID string keys as the SortedList sorts them.
                Item[] itemarray = new Item[itemList.Count];
                itemList.Values.CopyTo(itemarray, 0);
                return itemarray; 
            }
        }
        private PanelRepository()
        {
        }
        public PanelRepository(byte groupNbr, byte nodeNbr)
        {
            this.groupNbr = groupNbr;
            this.nodeNbr = nodeNbr;
            this.itemTypeList = new SortedList<byte, ItemType>();
            this.itemList = new SortedList<string, Item>();

            // Every new repository starts with the panel's own communication item.
            CreatePanelItem();
        }
        internal static PanelRepository LoadFromFile(string filename)
        {
            PanelRepository panrep = null;
            try
            {
                System.IO.FileInfo objFileInfo = new System.IO.FileInfo(filename);
                // A missing file, any exception on the way, or content that is not a
                // PanelRepository all give null; errors are only traced.
                if (objFileInfo.Exists)
                {
                    System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    // To get the load right the Binder is used.
                    formatter.Binder = new Binder();
                    using (System.IO.Stream stream = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                    {
                        panrep = formatter.Deserialize(stream) as PanelRepository;
                    }
                    if (panrep != null)
                    {
                        Trace.Tracer.TraceDebug("Repository loaded with configchecksum = " + panrep.GetConfigChecksum().ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.Tracer.TraceError("Unable to load panel storage '" + filename + "' due to error:\n" + ex.Message);
            }
            return panrep;
        }
        internal bool Save(string location)
        {
            string filename = System.IO.Path.Combine(location, Filename);
            try
            {
                System.IO.FileInfo objFileInfo = new System.IO.FileInfo(filename);
                // A missing directory is created; otherwise an existing file is deleted first, so
                // the new file replaces it.
                if (!objFileInfo.Directory.Exists)
                {
                    objFileInfo.Directory.Create();
                }
                else if (objFileInfo.Exists)
                {
                    objFileInfo.Delete();
                }
                System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                using (System.IO.Stream stream = new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None))
                {
                    formatter.Serialize(stream, this);
                    // The state becomes RST_SAVED only after Serialize has returned, so a
                    // serialization error keeps the state it had before.
                    this.repstate = RepState.RST_SAVED;
                }
                Trace.Tracer.TraceDebug("Repository stored with configchecksum = " + this.configchecksum.ToString());
           }
            catch (Exception ex)
            {
                // A failed save leaves the panel not saved, even after an earlier save succeeded.
                if (repstate == RepState.RST_SAVED) repstate = RepState.RST_COMPLETE;
                Trace.Tracer.TraceError("Unable to save panel storage '" + filename + "' due to error:\n" + ex.Message);
            }
            // True when this call wrote the file; false after any failure.
            return (repstate == RepState.RST_SAVED);
        }
        internal void SetItemTypes(APPCIL.OPCItemTypeList types)
        {
            foreach (APPCIL.OPCItemType objType in types)
            {
                ItemType type = new ItemType(
                    (FunctionType)objType.OPCTypeValue.Value,
                    objType.TypeDescription,
                    objType.Commands,
                    objType.VDSSymbol);
                // Keyed by the function type's byte value, so a later type with the same function
                // type replaces the earlier one.
                this.itemTypeList[(byte)type.FunctionalType] = type;
            }
        }
        internal void SetItems(APPCIL.OPCItemList items)
        {
                foreach (APPCIL.OPCItem objItem in items)
                {
                    SIID siid = new SIID(objItem.SIIDValue.NetGroupNbr.Value,
                                        objItem.SIIDValue.NetNodeNbr.Value,
                                        (SIType)objItem.SIIDValue.SIType.Value,
                                        objItem.SIIDValue.SINumber,
                                        objItem.SIIDValue.SISubNumber);

                    FunctionType funcType = (FunctionType)objItem.OPCTypeValue.Value;
                    Item item = new Item(siid, funcType, objItem.Label);
                    // Keyed by the SIID string, so an item already present, such as one flagged by
                    // Invalidate, is replaced by the new one.
                    this.itemList[siid.ToString()] = item;
                }
        }
        internal void SetConfigChecksum(uint value)
        {
            this.configchecksum = value;
            // Once complete, the next SetItemTypes call in RepositoryManagement invalidates the
            // items again and starts a new round.
            this.repstate = RepState.RST_COMPLETE;
        }
        internal uint GetConfigChecksum()
        {
            return this.configchecksum;
        }

        internal void ClearLists()
        {
            itemTypeList.Clear();
            itemList.Clear();

            // Re-adds the panel's communication item so the list keeps it after clearing.
            CreatePanelItem();
        }
        private void CreatePanelItem()
        {
            SIID siid = new SIID(groupNbr, nodeNbr, SIType.Panel, 0, 0);
            Item item = new Item(siid, FunctionType.FT_COMM, "Communication");
            itemList[siid.ToString()] = item;
        }
        internal void Invalidate()
        {
            Item[] itemarray = new Item[itemList.Values.Count];
            itemList.Values.CopyTo(itemarray, 0);
            // The loop starts at index 1, so the item sorting first by key is left as it is and
            // all others are flagged.
            for (int i = 1; i < itemarray.Length; i++)
            {
                itemarray[i].Invalidate();
            }
            // RST_INVALID tells RepositoryManagement.SetItemTypes not to invalidate again for
            // further item-type lists of the same round.
            repstate = RepState.RST_INVALID;
        }

        internal void RemoveInvalidSIs()
        {
            // Keys are collected first and removed afterwards because a SortedList cannot be
            // changed while it is being enumerated.
            List<string> removersis = new List<string>();
            foreach (KeyValuePair<string, Item> pair in this.itemList)
            {
                if (!pair.Value.Validated)
                {
                    removersis.Add(pair.Value.SIID.ToString());
                }
            }

            foreach (string key in removersis)
            {
                itemList.Remove(key);
            }

        }
    }
}
