using VeltaRio.BISOPC;

namespace VeltaRio.BISOPC
{
}
