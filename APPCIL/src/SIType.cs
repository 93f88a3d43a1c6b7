/*
 * Wraps a single MP_SITypeEnum value that is set at construction and never changed; instances are
 * compared and printed by that value alone.
 */
using System;

namespace APPCIL
{
    [Serializable()]
    public class SIType
    {
        private MP_SITypeEnum value;

        #region Constructions
        public SIType(SIType copy)
        {
	        value = copy.value;
        }

        public SIType(MP_SITypeEnum siType)
        {
	        value = siType;
        }
        #endregion

        #region Properties
        public MP_SITypeEnum Value
        {
	        get { return value; }
        }
        #endregion

        #region Public methods
        public override bool Equals(System.Object obj)
        {
	        bool eql = false;
	        SIType type = obj as SIType;
	        if ((object)type != null)
	        {
		        eql = value == type.value;
	        }

	        return eql;
        }

        /// <summary>
        /// Returns false when either side is null, including when both are, so x == null is never
        /// true and null tests need a cast to object. As a result, != reports true for any null
        /// operand.
        /// </summary>
        public static bool operator ==(SIType p1, SIType p2)
        {
	        if ((object)p1 != null && (object)p2 != null)
	        {
		        return p1.value == p2.value;
	        }

	        return false;
        }

        public static bool operator !=(SIType p1, SIType p2)
        {
	        return !(p1 == p2);
        }

        public override string ToString()
        {
	        return value.ToString();
        }
        #endregion

    }
}
