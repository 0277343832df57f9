/*
 * Wraps a native GUICore pointer and frees it through NativeMethods.UICore_Destroy. ReleaseCore,
 * Destroy and Dispose(true) all follow the same steps: read the field, free the pointer if it is
 * non-null, then set the field to null, so a second call does nothing.
 */
using System;

namespace Suitcase.UICoreInterface
{
    public class UICore : IDisposable
    {
        private MessageRouterDelegate MessageRouter;

		/// <summary>
		/// The message name, its data and an opaque context pointer are passed as raw pointers.
		/// </summary>
		public  unsafe delegate void UICoreCallbackDelegate(std.w * messageName, std.w * data, void * context);
        
        public UICore()
        {
        }
        
        private unsafe void ReleaseCore()
        {
            GUICore * lUICore = mUICore;
            if(lUICore != null)
            {
                NativeMethods.UICore_Destroy(lUICore);
                // Nulling the field stops a later Destroy or Dispose from freeing the same pointer
                // twice.
                mUICore = null;
            }
        }
        
        public unsafe void Destroy()
        {
            GUICore * lUICore = mUICore;
            if(lUICore != null)
            {
                NativeMethods.UICore_Destroy(lUICore);
                mUICore = null;
            }
        }
        
        /// <summary>
        /// When disposing is false, the native pointer is left as it is.
        /// </summary>
        protected virtual unsafe void Dispose(bool disposing)
        {
            if(disposing)
            {
                GUICore * lUICore = mUICore;
                if(lUICore != null)
                {
                    NativeMethods.UICore_Destroy(lUICore);
                    mUICore = null;
                }
            }
        }

        private unsafe GUICore * mUICore;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
