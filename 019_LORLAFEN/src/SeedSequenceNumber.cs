using System;
using System.Runtime.ExceptionServices;

namespace LORLAFEN
{
    public class SeedSequenceNumber : IDisposable
    {
        unsafe SeedSequenceNumberC* unmanaged;
        /// <summary>
        /// Always false.
        /// </summary>
        static public bool Is32Bit
        {
            get
            {
                bool tempretval = false;
                return tempretval;
            }
        }
        public unsafe bool IsValid
        {
            get
            {
                unsafe
                {
                    bool tempretval = Module1.gt(unmanaged);
                    return tempretval;
                }
            }
        }
        unsafe private void ReleaseUnmanaged()
        {
            unsafe
            {
                Module1.delete(unmanaged);
            }
        }
        unsafe private void __ExceptionSafeDispose()
        {
            unsafe
            {
                Module1.delete(unmanaged);
            }
        }
        /// <summary>
        /// Both operands must be non-null, because each one's native pointer is read directly.
        /// </summary>
        public static bool operator <(SeedSequenceNumber first, SeedSequenceNumber second)
        {
            unsafe
            {
                SeedSequenceNumberC* local = second.unmanaged;
                bool tempretval = Module1.go(first.unmanaged, local);
                return tempretval;
            }
        }
        public static bool operator >(SeedSequenceNumber first, SeedSequenceNumber second)
        {
            unsafe
            {
                SeedSequenceNumberC* local = second.unmanaged;
                bool tempretval = Module1.gp(first.unmanaged, local);
                return tempretval;
            }
        }
        /// <summary>
        /// Starts as null and stands for the absence of a number.
        /// </summary>
        public static SeedSequenceNumber invalidSSN = null;
        public override bool Equals(object obj)
        {
            unsafe
            {
                bool tempretval = false;
                // Null or non-SeedSequenceNumber arguments give false without touching native
                // memory.
                SeedSequenceNumber asType = obj as SeedSequenceNumber;
                if (asType != null)
                {
                    SeedSequenceNumberC* local1 = asType.unmanaged;
                    tempretval = Module1.gq(unmanaged, local1);
                }
                return tempretval;
            }
        }
        /// <summary>
        /// The pointer stays owned by this object and is freed when it is disposed, so callers must
        /// not use it after that.
        /// </summary>
        public unsafe SeedSequenceNumberC* GetUnmanaged()
        {
            return unmanaged;
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose(bool A_0)
        {
            if (A_0)
            {
                Module1.delete(unmanaged);
                return;
            }
            __ExceptionSafeDispose();
        }
	public void Dispose()
	{
	    Dispose(true);
	    // Native memory was already freed by Dispose(true), so the finalizer must not run.
	    GC.SuppressFinalize(this);
	}
    }
}
