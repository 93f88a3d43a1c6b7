/*
 * Answers state conversion for a fixed set of function types itself and passes every other type on
 * to the mapper it wraps.
 */
using FSM5000FSIAPI.Version4;

namespace VeltaRio.BISOPC
{
    internal class DefaultStateMapper : IStateMapper
    {
        public enum DefaultG0 : ushort
        {
            LOOP_SET = 0x36,

            WT_GROUP = 0x37,

            BYPASS_GROUP = 0x39,
            BLOCK_GROUP = 0x3A,
            INPUT_GROUP = 0x3B,
            OUTPUT_GROUP = 0x3C,
        }

        private IStateMapper FurtherStateMapper;

        public DefaultStateMapper(IStateMapper furtherStateMapper)
        {
            this.FurtherStateMapper = furtherStateMapper;
        }

        public LzStateChangeData DoStateConversion(FunctionType ftype, byte compoundState)
        {
            LzStateChangeData lzData = null;

            ushort fTypeValue = (ushort)ftype;
            // The cast to ushort matters because Enum.IsDefined throws unless the value's type
            // matches the enum's underlying type. Example: ftype 0x37 is listed, so compoundState
            // is ignored and the wrapped mapper is not called.
            if (System.Enum.IsDefined(typeof(DefaultG0), fTypeValue))
            {
                lzData = new LzStateChangeData(5);
            }

            if (lzData == null)
            {
                lzData = FurtherStateMapper.DoStateConversion(ftype, compoundState);
            }

            return lzData;
        }
    }
}
