/*
 * Base for network messages, where subclasses supply a type code and override process, which run
 * invokes.
 */
namespace xio
{
    using System;
    using com.syvanex.io;
    using UnityEngine;

    public abstract class Protocol : Marshal
    {
        public ConnectionObject connectionObject;
        /// <summary>
        ///     task execution, overridden by subclass
        /// </summary>
        protected virtual void process()
        {
        }

        public void run()
        {
            try
            {
                // The connection's OnReceiveMessage callback, when set, fires before process, and
                // any exception from either is logged rather than rethrown.
                if (this.connectionObject != null && this.connectionObject.OnReceiveMessage != null)
                {
                    this.connectionObject.OnReceiveMessage();
                }
                process();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        public abstract int getType();
    }
}
