// The missing part of the PureMVC framework, written from what src/PureMVC calls: the Facade, whose
// SendNotification makes a Notification and hands it to the observers of its name.
using System;
using PureMVC.Core;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
	public class Facade : IFacade
	{
		private static Facade m_instance;
		private View m_view = new View();

		public static Facade Instance
		{
			get
			{
				if (m_instance == null)
					m_instance = new Facade();
				return m_instance;
			}
		}

		public void RegisterObserver(string notificationName, Action<INotification> observer)
		{
			m_view.RegisterObserver(notificationName, observer);
		}

		public void SendNotification(string notificationName)
		{
			SendNotification(notificationName, null, null);
		}

		public void SendNotification(string notificationName, Object body)
		{
			SendNotification(notificationName, body, null);
		}

		public void SendNotification(string notificationName, Object body, string type)
		{
			m_view.NotifyObservers(new Notification(notificationName, body, type));
		}
	}
}
