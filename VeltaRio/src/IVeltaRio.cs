using System;
using System.Runtime.InteropServices;

namespace VeltaRio
{
    [Guid("075BBAAF-6666-1661-BBAA-FAAE77BB8200")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IVeltaRio
    {
        /// <summary>
        /// The methods the OPC host calls; the dual interface exposes them to both early- and
        /// late-bound COM clients.
        /// </summary>
        uint Startup();
        uint Shutdown();
        uint Register();
        uint UnRegister();
    }
}
