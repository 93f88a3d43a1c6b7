using System;

namespace FSM5000FSIAPI.Version4
{
    /// <summary>
    /// Address of a monitored element; equality and hashing use all five fields.
    /// </summary>
    [Serializable]
  public class SIID
  {
     private byte netgroup;
     private byte netnode;
     private byte sitype;
     private UInt16 sinumber;
     private byte sisubnumber;

     public byte NetGroupNbr { get { return netgroup; } }
     public byte NetNodeNbr { get { return netnode; } }
     public SIType SIType { get { return (SIType)sitype; } }
     public UInt16 SINumber { get { return sinumber; } }
     public byte SISubNumber { get { return sisubnumber; } }

     public SIID(byte netGroupNbr, byte netNodeNbr, SIType siType, UInt16 siNumber, byte siSubNumber)
     {
        this.netgroup = netGroupNbr;
        this.netnode = netNodeNbr;
        this.sitype = (byte)siType;
        this.sinumber = siNumber;
        this.sisubnumber = siSubNumber;
     }

     public static bool CreateSIID(String address, out SIID siid)
     {
        bool bRet = false;
        char[] delimiters = {'-', '.'};
        // A null address throws here, outside the try block, instead of returning false.
        string[] arr = address.Split(delimiters);
        try
        {
           byte bgn = byte.Parse(arr[0]);
           byte bnn = byte.Parse(arr[1]);
           byte bit = byte.Parse(arr[2]);
           UInt16 ius = UInt16.Parse(arr[3]);
           // Fields past the fifth are ignored; missing or out-of-range fields land in the catch
           // and return false.
           byte bisn = (arr.Length > 4) ? byte.Parse(arr[4]) : (byte)0;

           siid = new SIID(bgn, bnn, (SIType)bit, ius, bisn);
           bRet = true;
        }
        catch
        {
           siid = null;
           bRet = false;
        }
        return bRet;
     }

     /// <summary>
     /// Subnumber zero is omitted, so the text round-trips through CreateSIID to an equal value.
     /// </summary>
     public override String ToString()
     {
      String str =String.Format("{0}-{1}.{2}.{3}", netgroup.ToString(), netnode.ToString(), sitype.ToString(), sinumber.ToString());
      if (sisubnumber != 0)
      {
        str += "." + sisubnumber.ToString();
      }
      return str;
     }

     public override int  GetHashCode()
     {
        // Uses the same fields as Equals so equal identifiers hash alike.
        return Tuple.Create<byte, byte, byte, ushort, byte>(this.netgroup, this.netnode, this.sitype, this.sinumber, this.sisubnumber).GetHashCode();
     }

     public override bool Equals(object obj)
     {
        bool bRet = false;

        if (obj is SIID) {
            SIID siid = (SIID)obj;
            if (siid.netgroup == this.netgroup
             && siid.netnode == this.netnode
             && siid.sitype == this.sitype
             && siid.sinumber == this.sinumber
             && siid.sisubnumber == this.sisubnumber)
            {
                bRet = true;
            }
        }
        return bRet;
     }
  }
}
