/*
 * Stores each panel's configuration, keyed by network group and node number: its item types, its
 * items and a configuration checksum, all of which can be read back or removed per panel.
 */
using System;
using APPCIL;
using FSM5000FSIAPI.Version4;

namespace FSM5000FSI.Repository
{
    public interface IRepository
    {
        void SetItemTypes(byte groupNbr, byte nodeNbr, OPCItemTypeList itemTypeList);
        void SetItems(byte groupNbr, byte nodeNbr, OPCItemList itemList);

        void SavePanelConfig(byte groupNbr, byte nodeNbr, UInt32 configChecksum);

        void RemovePanel(byte groupNbr, byte nodeNbr);

        UInt32 GetConfigChecksum(byte groupNbr, byte nodeNbr);
        ItemType[] GetItemTypes(byte groupNbr, byte nodeNbr);
        Item[] GetItems(byte groupNbr, byte nodeNbr);
    }
}
