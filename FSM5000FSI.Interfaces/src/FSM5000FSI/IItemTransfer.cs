/*
 * Abstract receiver for item types, item arrays, single item states and network time; its internal
 * abstract members can only be overridden by subclasses in this assembly.
 */
using System;
using FSM5000FSIAPI.Version4;

#pragma warning disable 1591

namespace FSM5000FSI
{
    public abstract class IItemTransfer
    {
        internal abstract void PassItemType(ItemType[] devItemTypes);

        internal abstract void PassItem(Item[] devItems);

        internal abstract void PassItemState(ItemState devItemState);

        internal abstract void PassMPNetTime(DateTime nettim);
    }
}
