/*
 * Identifies an item by five parts: net group, net node, type, number and sub-number. These are
 * fixed at construction and can only be read afterwards. Equals and the == and != operators all
 * compare all five parts, and ToString joins the parts with hyphens.
 */
using System;

namespace APPCIL
{
    [Serializable()]
    public class SIID
    {
        private NetGroupNbr netGroup;
        private NetNodeNbr netNode;
        private SIType siType;
        private UInt16 siNumber;
        private byte siSubNumber;

        #region Constructions
        /// <summary>
        /// Copies each field of copy, so the new object compares equal to it. copy must not be
        /// null, because reading copy.netGroup would throw NullReferenceException.
        /// </summary>
        public SIID(SIID copy)
        {
	        netGroup = copy.netGroup;
	        netNode = copy.netNode;
	        siType = copy.siType;
	        siNumber = copy.siNumber;
	        siSubNumber = copy.siSubNumber;
        }

        public SIID(NetGroupNbr iNetGroup, NetNodeNbr iNetNode, SIType iSiType, UInt16 iSiNumber, byte iSiSubNumber)
        {
	        netGroup = iNetGroup;
	        netNode = iNetNode;
	        siType = iSiType;
	        siNumber = iSiNumber;
	        siSubNumber = iSiSubNumber;
        }
        #endregion

        #region Properties
        public NetGroupNbr NetGroupNbr
        {
	        get { return netGroup; }
        }

        public NetNodeNbr NetNodeNbr
        {
	        get{return netNode; }
        }

        public SIType SIType
        {
	        get{return siType; }
        }

        public UInt16 SINumber
        {
	        get { return siNumber; }
        }

        public byte SISubNumber
        {
	        get{return siSubNumber;}
        }
        #endregion

        #region Public methods
        public override bool Equals(System.Object obj)
        {
	        bool eql = false;
	        SIID siid = obj as SIID;
	        if ((object)siid != null)
	        {
		        // siType is compared with the == operator that SIType defines, so two distinct
		        // SIType objects holding the same enum value count as equal.
		        eql = ((netGroup == siid.netGroup) &&
				       (netNode == siid.netNode) &&
				       (siType == siid.siType) &&
				       (siNumber == siid.siNumber) &&
				       (siSubNumber == siid.siSubNumber));
	        }

	        return eql;
        }

        public static bool operator ==(SIID p1, SIID p2)
        {
	        // Returns false whenever either operand is null, and != is simply its negation. Null
	        // checks therefore cast to object first, as these methods do.
	        if ((object)p1 != null && (object)p2 != null)
	        {
		        return ((p1.netGroup == p2.netGroup) &&
				            (p1.netNode == p2.netNode) &&
				            (p1.siType == p2.siType) &&
				            (p1.siNumber == p2.siNumber) &&
				            (p1.siSubNumber == p2.siSubNumber));
	        }

	        return false;
        }

        public static bool operator !=(SIID p1, SIID p2)
        {
	        return !(p1 == p2);
        }

        public override string ToString()
        {
	        // SIType formats as the name of its enum member, so for type MP_SI_ZONE, number 12 and
	        // sub-number 0 the text ends in MP_SI_ZONE-12-0.
	        return String.Format("{0}-{1}-{2}-{3}-{4}", netGroup.Value, netNode.Value, siType, siNumber, siSubNumber);
        }
        #endregion
    }
}
