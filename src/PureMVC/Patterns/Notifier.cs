using PureMVC.Core;
using PureMVC.Interfaces;
using System;
namespace PureMVC.Patterns
{
    /// <summary>
    /// Base for classes that send notifications; all three overloads forward their arguments
    /// unchanged to the same facade.
    /// </summary>
    public class Notifier : INotifier
    {
        /// <summary>
        /// Read from Facade.Instance once, when this object is constructed; subclasses reach that
        /// same reference through the Facade property.
        /// </summary>
        private IFacade m_facade = PureMVC.Patterns.Facade.Instance;

        /// <summary>
        /// Send a notification to all interested parties.
        /// </summary>
        /// <param name="notificationName">
        /// name of the notification 
        /// </param>
        public void SendNotification(string notificationName)
        {
            m_facade.SendNotification(notificationName);
        }

        /// <summary>
        /// Send a notification to all interested parties.
        /// </summary>
        /// <param name="notificationName">
        /// name of the notification 
        /// </param>
        /// <param name="body">
        /// body of the notification
        /// </param>
        public void SendNotification(string notificationName, Object body)
        {
            m_facade.SendNotification(notificationName, body);
        }

        /// <summary>
        /// Send a notification to all interested parties.
        /// </summary>
        /// <param name="notificationName">
        /// name of the notification 
        /// </param>
        /// <param name="body">
        /// body of the notification
        /// </param>
        /// <param name="type">
        /// type of the notification
        /// </param>
        public void SendNotification(string notificationName, Object body, String type)
        {
            m_facade.SendNotification(notificationName, body, type);
        }

        protected IFacade Facade
        {
            get
            {
                return m_facade;
            }
        }
    }
}
