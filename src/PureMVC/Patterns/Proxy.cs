using PureMVC.Core;
using PureMVC.Interfaces;
using System;
namespace PureMVC.Patterns
{
    /// <summary>
    /// A base <c>IProxy</c> implementation.
    /// <P>
    /// In PureMVC, <c>Proxy</c> classes are used to manage parts of the 
    /// application's model data.</P>
    /// <P>
    /// A <c>Proxy</c> might simply manage a reference to a local data object, 
    /// in which case interacting with it might involve setting and
    /// getting of its data in synchronous fashion.</P>
    /// <P>
    /// <c>Proxy</c> classes are also used to encapsulate the application's 
    /// interaction with remote services to save or retrieve data, in which 
    /// case, we adopt an asynchronous idiom; setting data (or calling a 
    /// method) on the Proxy and listening for a <c>Notification</c> to be 
    /// sent when the <c>Proxy</c> has retrieved the data from the service.
    /// </P>
    /// </summary>
    public class Proxy : Notifier, IProxy
    {
        /// <summary>
        /// The default proxy name.
        /// </summary>
        public static string NAME = "Proxy";

        protected string m_proxyName;

        protected Object m_data;

        /// <summary>
        /// With no arguments the proxy takes the default NAME and holds no data.
        /// </summary>
        public Proxy() : this(NAME, null)
        {
        }

        public Proxy(string proxyName) : this(proxyName, null)
        {

        }

        public Proxy(string proxyName, Object data)
        {
            // A null name falls back to NAME, so ProxyName is never null.
            m_proxyName = (proxyName != null) ? proxyName : NAME;
            // A null data argument leaves m_data null; data can still be supplied later through
            // the Data setter.
            if (data != null)
            {
                m_data = data;
            }
        }

        /// <summary>
        /// OnRegister and OnRemove do nothing here; subclasses override them to react to being
        /// added to or removed from the model.
        /// </summary>
        public virtual void OnRegister()
        {

        }

        public virtual void OnRemove()
        {

        }

        public string ProxyName
        {
            get
            {
                return m_proxyName;
            }
        }

        public Object Data
        {
            get
            {
                return m_data;
            }

            set
            {
                m_data = value;
            }
        }
    }
}
