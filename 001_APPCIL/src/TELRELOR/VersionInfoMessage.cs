using System;
using System.Runtime.InteropServices;

using System.Runtime.ExceptionServices;

namespace APPCIL.TELRELOR
{
    public class VersionInfoMessage : IDisposable
    {
        /// <summary>
        /// Takes ownership of the native buffer. It is deleted and freed on Dispose, so the caller
        /// must not free it as well.
        /// </summary>
        public unsafe VersionInfoMessage(APP.TELRELOR.Builder.VersionInfoVectorC* versionInfoBuffer)
        {
            mVersionInfoVector = versionInfoBuffer;
            mVersionInfo = null;
        }

        void Cleanup()
        {
            cleanup();
        }

        //use the same clean up function to delete any allocated stuff
        unsafe void cleanup()
        {
            APP.TELRELOR.Builder.VersionInfoVectorC* tempBuf = mVersionInfoVector;
            if (tempBuf != null)
            {
                // Must run before the struct itself is freed, while the pointer is still valid.
                APP.TELRELOR.Builder.VersionInfoVectorC_DeleteVersionInfoVector(tempBuf);
                SE.NM.Memory.MemoryMgr.Delete(tempBuf);
                // Clearing the pointer makes a second Dispose do nothing, so the memory is never
                // freed twice.
                mVersionInfoVector = null;
            }
        }

        public unsafe byte[] Buffer
        {
            get 
            {
                byte[] databuffer = SE.NM.Memory.MemoryMgr.ByteArrayFromCharStarUnsafe(APP.TELRELOR.Builder.VersionInfoVectorC_GetBuffer(mVersionInfoVector));
                return databuffer;
            }
        }

        //Protected implementation of Dispose pattern.         
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            // Both paths release the native memory.
            if (disposing)
            {
                cleanup();
            }
            else
            {
                cleanup();
            }
        }

        // Implement IDisposable.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        private unsafe APP.TELRELOR.Builder.VersionInfoVectorC* mVersionInfoVector = null;
        private VersionInfo mVersionInfo = null;
    }
}
