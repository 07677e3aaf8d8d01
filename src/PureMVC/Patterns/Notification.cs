using System;
using PureMVC.Core;
using PureMVC.Interfaces;
namespace PureMVC.Patterns
{
    /// <summary>
    /// Carries a name, an optional body and an optional type; the name is fixed at construction,
    /// while Body and Type can still be changed afterwards.
    /// </summary>
    public class Notification : INotification
    {
        private string m_name;
        private object m_body;
        private string m_type;
        /// <summary>
        /// The shorter constructors chain to the three-argument one, so any omitted body or type is
        /// stored as null.
        /// </summary>
        public Notification(string name) : this(name, null, null)
        {

        }

        public Notification(string name, Object body) : this(name, body, null)
        {

        }

        public Notification(string name, Object body, string type)
        {
            m_name = name;
            m_body = body;
            m_type = type;
        }
        /// <summary>
        /// Get the string representation of the <c>INotification</c> instance.
        /// </summary>
        /// <returns>
        ///	a <c>string</c> that contains a concatenation of
        ///	the name, body and type of the notification instance. 
        /// </returns>
        public override string ToString()
        {
            // A null body or type is printed as the word "null", so ToString works for
            // notifications built with the shorter constructors.
            string msg = "Notification Name: " + Name;
            msg += "\nBody:" + ((Body == null) ? "null" : Body.ToString());
            msg += "\nType:" + ((Type == null) ? "null" : Type);
            return msg;
        }
        /// <summary>
        /// The name of the notification instance.
        /// <P>
        /// Notification names are multicast using string matching.</P>
        /// </summary>
        public string Name
        {
            get
            {
                return m_name;
            }
        }

        /// <summary>
        ///  The body of the notification instance as an <code>Object</code>.
        /// <P>
        /// This accessor also provides for setting an <code>Object</code> as the
        /// body of a Notification.</P>
        /// </summary>
        public Object Body
        {
            get
            {
                return m_body;
            }

            set
            {
                m_body = value;
            }
        }

        /// <summary>
        /// The type of the notification instance.
        /// </summary>
        /// <returns>
        /// A <code>String</code> indicating the intended receiver(s) of
        /// the notification. Can be used to further categorize the notification.
        /// <P>
        /// The type property is often used in circumstances where multiple
        /// implementors of a common responder interface might receive the
        /// same notification, but are expected to act upon it differently.</P>
        /// </returns>
        public string Type
        {
            get
            {
                return m_type;
            }

            set
            {
                m_type = value;
            }
        }
    }
}
