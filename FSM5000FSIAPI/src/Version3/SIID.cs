using System;

namespace FSM5000FSIAPI.Version3
{
    /// <summary>
    /// For a detail of the format, check the FSM5000 Application Integration Guide for C Client (Foundation ver 2)
    /// </summary>   
    [Serializable]
    public class SIID 
    {
        /// <summary>
        /// Net Group Number
        /// </summary>
        private byte netgroup;
        /// <summary>
        /// Net Node Number
        /// </summary>
        private byte netnode;
        /// <summary>
        /// Net SI Type
        /// </summary>
        private byte sitype;
        /// <summary>
        /// Net SI Number
        /// </summary>
        private ushort sinumber;
        /// <summary>
        /// Net SI Subnumber
        /// </summary>
        private byte sisubnumber;

        /// <summary>
        /// Gets the net group number.
        /// </summary>
        /// <value>The net group number.</value>
        public byte NetGroupNbr
        {
            get
            {
                return netgroup;
            }
        }
        /// <summary>
        /// Gets the net node number.
        /// </summary>
        /// <value>The net node number.</value>
        public byte NetNodeNbr
        {
            get
            {
                return netnode;
            }
        }
        /// <summary>
        /// Gets the SI type.
        /// </summary>
        /// <value>The SI type.</value>
        public SIType SIType
        {
            get
            {
                return (SIType)sitype;
            }
        }
        /// <summary>
        /// Gets the SI number.
        /// </summary>
        /// <value>The SI number.</value>
        public ushort SINumber
        {
            get
            {
                return sinumber;
            }
        }
        /// <summary>
        /// Gets the SI sub number.
        /// </summary>
        /// <value>The SI sub number.</value>
        public byte SISubNumber
        {
            get
            {
                return sisubnumber;
            }
        }

        /// <summary>
        /// Constructor
        ///  For a detail of the format, check the FSM5000 Application Integration Guide for C Client (Foundation ver 2)
        /// </summary>
        /// <param name="netGroupNbr">The net group number.</param>
        /// <param name="netNodeNbr">The net node number.</param>
        /// <param name="siType">Type of the SI.</param>
        /// <param name="siNumber">The SI number.</param>
        /// <param name="siSubNumber">The SI sub number.</param>
        public SIID(byte netGroupNbr, byte netNodeNbr, SIType siType, ushort siNumber, byte siSubNumber)
        {
            this.netgroup = netGroupNbr;
            this.netnode = netNodeNbr;
            this.sitype = (byte)siType;
            this.sinumber = siNumber;
            this.sisubnumber = siSubNumber;
        }

        /// <summary>
        /// Constructor
        /// Static method to create a SIID from a string. The format of the string is: [netgroup]-[noodenumber].[sitype].[sinumber].[sisubnumber]
        /// </summary>
        /// <param name="address">String to be used as SIID.</param>
        /// <param name="siid">The siid.</param>
        /// <returns></returns>
        public static bool CreateSIID(string address, out SIID siid)
        {
            bool result = false;

            char[] delimiters = { '-', '.' };

            // A null address throws here, outside the try, so it is not turned into a false
            // return.
            string[] splitElements = address.Split(delimiters);

            try
            {
                byte netGroupNbr = (Byte.Parse(splitElements[0]));
                byte netNodeNbr = (Byte.Parse(splitElements[1]));
                byte siType = (Byte.Parse(splitElements[2]));
                ushort siNumber = (UInt16.Parse(splitElements[3]));
                byte siSubNumber;
                // The sub-number is optional. For example, "1-2.3.4" gives sub-number 0.
                if (splitElements.Length > 4)
                {
                    siSubNumber = (Byte.Parse(splitElements[4]));
                    }
                else
                {
                    siSubNumber = 0;
                    }

                siid = new SIID(netGroupNbr, netNodeNbr, (SIType)siType, siNumber, siSubNumber);
                result = true;
            }
            catch (System.Exception)
            {
                // Fewer than four parts, non-numbers, or values out of range all end up here with
                // a null siid.
                siid = null;
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Returns the complete SIID as a string. The format of the string is: [netgroup]-[noodenumber].[sitype].[sinumber].[sisubnumber]
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Format group-node.type.number. The sub-number is added only when it is not zero, so
            // CreateSIID can read the result back.
            string address = String.Format("{0}-{1}.{2}.{3}", netgroup.ToString(), netnode.ToString(), sitype.ToString(), sinumber.ToString());

            if (sisubnumber != 0x00)
            {
                address = address + ".";
                address = address + sisubnumber.ToString();
		}

            return address;
	}

        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Built from the fields Equals compares, so equal identifiers hash alike.
            return (netgroup << 24) ^ (netnode << 16) ^ (sitype << 8) ^ sinumber ^ (sisubnumber << 12);
        }

        /// <summary>
        /// Determines whether the specified Object is equal to this instance.
        /// </summary>
        /// <param name="obj">The Object to compare with this instnace.</param>
        /// <returns>True if the specified Object is equal to the this instance; otherwise, false</returns>
        public override bool Equals(object obj)
        {
            bool ret = false;
            if (obj is SIID)
            {
                SIID siid = (SIID)obj;
                // Equality compares all five fields, including the sub-number.
                if ((siid.netgroup == netgroup) && (siid.netnode == netnode) && (siid.sitype == sitype) && (siid.sinumber == sinumber) && (siid.sisubnumber == sisubnumber))
                {
                    ret = true;
                }
            }
            return ret;
        }
    } //end class SIID
}
