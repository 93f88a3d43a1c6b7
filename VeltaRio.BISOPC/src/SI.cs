/*
 * Turns an SIID address into a path string and parses such a path back into an SIID, and wraps one
 * address as a BISItem with its path, label and function type. The path is the panel title, a
 * space, group-node, type text, number and, for a non-zero sub number only, the sub number, so
 * both static methods must keep this format for a path to round-trip.
 */
using System;
using FSM5000FSIAPI.Version4;
using VeltaRio.Trace;

namespace VeltaRio.BISOPC
{
    class SI : BISItem
    {
        /// <summary>
        /// A zero sub number marks the item as a group; otherwise Hierarchy keeps whatever BISItem
        /// sets.
        /// </summary>
        public SI(SIID siid, uint functionType, string label)
        {
            SIID = siid;
            if (siid.SISubNumber == 0)
            {
                Hierarchy = BISItem.HierarchyLevel.Group;
            }
            Path = CreatePathForAddress(siid);
            DetectorShortText = label;
            DetectorTypeID = (int)functionType;
        }

        public static string CreatePathForAddress(SIID siid)
        {
            string path = "";
            if (siid.SISubNumber == 0)
            {
                // Example: group 1, node 2, number 5 and sub 0 give "<title> 1-2.<type text>.5";
                // sub 3 would append ".3" in the other branch.
                path = string.Format("{0} {1}-{2}.{3}.{4}",
                    Panel.PanelTitle,
                    siid.NetGroupNbr.ToString(),
                    siid.NetNodeNbr.ToString(),
                    SITypeTextConverter.Instance[siid.SIType],
                    siid.SINumber.ToString());
            }
            else
            {
                path = string.Format("{0} {1}-{2}.{3}.{4}.{5}",
                    Panel.PanelTitle,
                    siid.NetGroupNbr.ToString(),
                    siid.NetNodeNbr.ToString(),
                    SITypeTextConverter.Instance[siid.SIType],
                    siid.SINumber.ToString(),
                    siid.SISubNumber.ToString());
            }
            return path;
        }

        public static SIID CreateAddressForPath(string addressText)
        {
            byte netGroup = 47;
            byte netNode = 11;
            SIType siType = SIType.SI_INPUT;
            ushort siNumber = 100;
            byte siSubNumber = 0;

            // The extra character removed after the title is the space written by
            // CreatePathForAddress; backslashes are stripped first so they don't shift that
            // offset.
            addressText = addressText.Replace("\\", "");
            addressText = addressText.Remove(0, Panel.PanelTitle.Length + 1);

            char[] separators = new char[] { '.', '-' };
            // Splitting "1-2.<type text>.5.3" on both separators yields five parts in order:
            // group, node, type, number, sub.
            string[] parts = addressText.Split(separators);
            Tracer.TraceDebug(parts.Length.ToString());

            // The sub number is parsed only when five parts are present. Otherwise it stays zero,
            // which gives a group item. A path of fewer than four parts names no item.
            if (parts.Length < 4 || (parts.Length == 5 && !byte.TryParse(parts[4], out siSubNumber)))
            {
                return null;
            }
            if (parts.Length >= 4)
            {
                if (!ushort.TryParse(parts[3], out siNumber))
                {
                    return null;
                }
                siType = SITypeTextConverter.Instance[parts[2]];
                // A type text the converter maps to SI_LAST is rejected, as is any part that won't
                // parse into its byte or ushort range, such as a node of 300.
                if (siType == SIType.SI_LAST)
                {
                    return null;
                }
                if (!byte.TryParse(parts[1], out netNode))
                {
                    return null;
                }
                if (!byte.TryParse(parts[0], out netGroup))
                {
                    return null;
                }
            }
            return new SIID(netGroup, netNode, siType, siNumber, siSubNumber);
        }
    }
}
