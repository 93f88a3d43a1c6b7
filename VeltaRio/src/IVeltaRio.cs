using System;
using System.Runtime.InteropServices;

namespace VeltaRio
{
    [Guid("075BBAAF-6666-1661-BBAA-FAAE77BB8200")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IVeltaRio
    {
        /// <summary>
        /// Startup is implemented elsewhere in the partial class; the dual interface exposes these
        /// methods to both early- and late-bound COM clients.
        /// </summary>
        uint Startup();
        uint Shutdown();
        uint Register();
        uint UnRegister();
    }
}
