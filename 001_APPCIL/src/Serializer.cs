using System;

namespace APPCIL
{
    public class Serializer
    {
        /// <summary>
        /// Static and non-readonly, so one value is shared by every Serializer and can be
        /// reassigned.
        /// </summary>
        private static UInt32 MAX_BUFFER_SIZE = 2039;

        public Serializer() { }
    }
}
