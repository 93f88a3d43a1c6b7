/*
 * Keeps one PanelRepository per panel in memory, keyed by "group-node", and hands each panel's
 * item types and items to the IItemTransfer given at construction. LoadPanels reads saved panel
 * files from a storage folder and passes each one on. Per panel, the IRepository calls
 * SetItemTypes, SetItems and SavePanelConfig then rebuild the configuration: the first invalidates
 * the old items, and the last passes the new configuration on, drops items still flagged invalid
 * and writes the file. Before passing, each type's packed command string is parsed into
 * ItemTypeCommand objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FSM5000FSIAPI.Version4;
using System.IO;
using APPCIL;
using FSM5000FSIAPI;
using FSM5000FSI.Trace;

namespace FSM5000FSI.Repository
{
    public class RepositoryManagement : IRepository
    {
        /// <summary>
        /// Keyed by PanelId, e.g. "3-12"; panels are added by loading or on first use through
        /// GetPanelRepository.
        /// </summary>
        Dictionary<string, PanelRepository> panellist;
        /// <summary>
        /// Set by LoadPanels and used by SavePanelConfig and RemovePanel to build file paths.
        /// </summary>
        string storagelocation;
        IItemTransfer itTransfer;

        public RepositoryManagement(IItemTransfer itemTransfer)
        {
            panellist = new Dictionary<string, PanelRepository>();
            itTransfer = itemTransfer;
        }

        public void LoadPanels(string repositoryLocation)
        {
            // The location is kept even when the folder does not exist yet; Save creates it on the
            // first save.
            storagelocation = repositoryLocation;
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(storagelocation);
                if (dirInfo.Exists)
                {
                    FileInfo[] panelfiles = dirInfo.GetFiles("MP*.bin");
                    foreach (FileInfo info in panelfiles)
                    {
                        PanelRepository panrep = PanelRepository.LoadFromFile(info.FullName);
                        if (panrep != null)
                        {
                            // Loaded panels are passed to the transfer object at once, which also
                            // drops any items still flagged invalid.
                            PassPanelConfiguration(panrep);

                            string panelid = PanelId(panrep.GroupNbr, panrep.NodeNbr);
                            // Stored under the id from the file's contents, not its name; two
                            // files for the same panel leave the one read later.
                            this.panellist[panelid] = panrep;
                            Tracer.TraceInfo("Panel " + panelid + " loaded.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer.TraceError("Unable to load panels from repository due to error:\n" + ex.Message);
            }
        }
        private string PanelId(byte groupNbr, byte nodeNbr)
        {
            return string.Format("{0}-{1}", groupNbr, nodeNbr);
        }

        internal PanelRepository GetPanelRepository(byte groupNbr, byte nodeNbr)
        {
            string panelid = PanelId(groupNbr, nodeNbr);
            if (!this.panellist.ContainsKey(panelid))
            {
                // Created on demand, so the setters accept any panel, while the getters below
                // return 0 or null for panels never set or loaded.
                this.panellist[panelid] = new PanelRepository(groupNbr, nodeNbr);
            }
            return this.panellist[panelid];
        }

        // IRepository methods
        public void SetItemTypes(byte groupNbr, byte nodeNbr, APPCIL.OPCItemTypeList itemTypeList)
        {
            PanelRepository panrep = GetPanelRepository(groupNbr, nodeNbr);
            // If the repstate is not yet invalid then all items are invalidated
            if (panrep.RepState != RepState.RST_INVALID)
            {
                // Only the first SetItemTypes of a round invalidates; Invalidate sets RST_INVALID,
                // so later calls add types without flagging again the items set in between.
                panrep.Invalidate();
            }
            panrep.SetItemTypes(itemTypeList);
        }
        public void SetItems(byte groupNbr, byte nodeNbr, APPCIL.OPCItemList itemList)
        {
            PanelRepository panrep = GetPanelRepository(groupNbr, nodeNbr);
            panrep.SetItems(itemList);
        }
        public void SavePanelConfig(byte groupNbr, byte nodeNbr, uint configChecksum)
        {
            PanelRepository panrep = GetPanelRepository(groupNbr, nodeNbr);
            panrep.SetConfigChecksum(configChecksum);
            // Passing comes before saving, so the items dropped by RemoveInvalidSIs are already
            // gone when the file is written.
            PassPanelConfiguration(panrep);
            // Now lists can be passed on to the FSI and saved
            panrep.Save(this.storagelocation);
        }
        public void RemovePanel(byte groupNbr, byte nodeNbr)
        {
            string panelid = PanelId(groupNbr, nodeNbr);

            PanelRepository panrep = this.panellist.ContainsKey(panelid) ? this.panellist[panelid] : null;

            if (panrep != null)
            {
                // The panel leaves memory even when deleting its file fails below.
                this.panellist.Remove(panelid);
                try
                {
                    FileInfo info = new FileInfo(Path.Combine(storagelocation, panrep.Filename));
                    if(info.Exists)
                    {
                        info.Delete();
                    }
                }
                catch (Exception ex)
                {
                   Tracer.TraceError(string.Format("Unable to delete panel ({0},{1}) at {2} due to error:\n{3}",
                       groupNbr, nodeNbr, storagelocation, ex.Message));
                }
            }
        }
        public UInt32 GetConfigChecksum(byte groupNbr, byte nodeNbr)
        {
            // An unknown panel gives 0.
            UInt32 configchecksum = 0;
            string panelid = PanelId(groupNbr, nodeNbr);
            if (this.panellist.ContainsKey(panelid))
            {
                configchecksum = this.panellist[panelid].GetConfigChecksum();
            }
            return configchecksum;
        }
        public ItemType[] GetItemTypes(byte groupNbr, byte nodeNbr)
        {
            // An unknown panel gives null, not an empty array.
            ItemType[] itemtypes = null;
            string panelid = PanelId(groupNbr, nodeNbr);
            if (this.panellist.ContainsKey(panelid))
            {
                itemtypes = this.panellist[panelid].ItemTypes;
            }
            return itemtypes;
        }
        public Item[] GetItems(byte groupNbr, byte nodeNbr)
        {
            Item[] items = null;
            string panelid = PanelId(groupNbr, nodeNbr);
            if (this.panellist.ContainsKey(panelid))
            {
                items = this.panellist[panelid].Items;
            }
            return items;
        }

        /// <summary>
        /// Gives an ItemTransfer object all item types and items of a panelrepository.
        /// Before the ItemType is handed over the commands are unpacked with ItemTypeCommands().
        /// After the item are handed over all items marked as invalid are removed from the stored panel;
        /// this can only happen when handing over item types. If the item types are not available SIs cannot be
        /// removed (there is no interface for that so far)
        /// </summary>
        /// <param name="panrep">The panel repository to hand over</param>
        private void PassPanelConfiguration(PanelRepository panrep)
        {
            // Parses each type's command string and sets the result on the type before the types
            // are passed on.
            foreach (ItemType type in panrep.ItemTypes)
            {
                // unlike the interface we pass the commands directly not as OPCItemTypeList to FSMx000Transfer app
                type.SetItemTypeCommands(ItemTypeCommands(type.Commands));
            }
            // Types are passed before items, and both before invalid items are removed.
            itTransfer.PassItemType(panrep.ItemTypes);
            itTransfer.PassItem(panrep.Items);

            // Remove all SIs that are flagged invalid when item types are passed
            panrep.RemoveInvalidSIs();
        }
        private ItemTypeCommand[] ItemTypeCommands(string command)
        {
            ItemTypeCommand[] itemTypeCommands;
            List<ItemTypeCommand> commands = new List<ItemTypeCommand>();
            ItemTypeCommand itemTypeCommand;
            ItemTypeCommandParameter commandParameter;
            char[] separator = new char[] { '|' };
            int pos = 0;

            // Extract the command data from the string :
            // every command starts with:
            // id|description|controlURI|endpointURI
            while (pos < command.Length)
            {
                string[] itemdescr = ExtractCommandAtPosition(command, ref pos);
                if (itemdescr == null)
                {
                    // A missing closing bracket gives null and ends parsing; commands found so far
                    // are kept.
                    break;
                }
                if (itemdescr != null)
                {
                    string[] fields = itemdescr[0].Split(separator);
                    byte commandid;
                    // A header needs exactly four fields and an id in 0..255; otherwise it and all
                    // its parameters are skipped with a trace.
                    if (fields.Length == 4 && byte.TryParse(fields[0], out commandid))
                    {
                        // Ids 18 and 19 set the response flag; all other ids leave it false.
                        bool response = (commandid == 18) || (commandid == 19);
                        itemTypeCommand = new ItemTypeCommand(commandid, fields[1], fields[2], fields[3],response);
                        commands.Add(itemTypeCommand);
                        // Entries after the header are the command's parameters; each must split
                        // into six fields or it is skipped with a trace.
                        for (int parampos = 1; parampos < itemdescr.Length; parampos++)
                        {
                            fields = itemdescr[parampos].Split(separator);
                            if (fields.Length == 6)
                            {
                                commandParameter = new ItemTypeCommandParameter(
                                    fields[0], fields[5], fields[2], // id, description, datatype
                                    fields[1], fields[3], fields[4]); // refsi, refparam, relation
                                itemTypeCommand.AddCommandParameter(commandParameter);
                            }
                            else
                            {
                                Tracer.TraceError("Invalid delimiter or wrong parameter count in command with id " +
                                    commandid.ToString() + ": found=" + fields.Length.ToString() + ", expected=6");
                            }
                        }
                    }
                    else
                    {
                        Tracer.TraceError("Invalid delimiter, parameter count or command id in command string: " + itemdescr[0]);
                    }
                }
            }
            itemTypeCommands = new ItemTypeCommand[commands.Count];
            commands.CopyTo(itemTypeCommands);
            return itemTypeCommands;
        }
        /// <summary>
        /// Scans from pos counting bracket depth; when the depth returns to zero, the text from pos
        /// through that ')' is split at every bracket, empty pieces dropped, and pos moves past it.
        /// For "(5|Reset|c|e(p|s|t|r|x|Name))" the result is ["5|Reset|c|e", "p|s|t|r|x|Name"] and
        /// pos ends at the string length. Text before the first '(' becomes the first piece.
        /// Without a balancing ')' it returns null and leaves pos unchanged.
        /// </summary>
        private string[] ExtractCommandAtPosition(string commands, ref int pos)
        {
            string[] descr = null;
            char[] bracket = new char[] { '(', ')' };
            uint depth = 0;
            for (int charidx = pos; charidx < commands.Length; charidx++)
            {
                if (commands[charidx] == '(')
                {
                    depth += 1;
                }
                else if (commands[charidx] == ')')
                {
                    depth -= 1;
                    if (depth == 0)
                    {
                        charidx += 1; // Include trailing ')'
                        descr = commands.Substring(pos, charidx - pos).Split(bracket, StringSplitOptions.RemoveEmptyEntries);
                        pos = charidx;
                        break;
                    }
                }
            }
            return descr;
        }
        private string ConvertPanelCommand(PanelCommand command)
        {
            return "";
        }

    }
}
