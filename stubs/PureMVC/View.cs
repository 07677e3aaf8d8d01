// The missing part of the PureMVC framework, written from what src/PureMVC calls: the observers
// that the Facade notifies, by notification name.
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Core
{
	public class View
	{
		private Dictionary<string, List<Action<INotification>>> m_observers = new Dictionary<string, List<Action<INotification>>>();

		public void RegisterObserver(string notificationName, Action<INotification> observer)
		{
			if (!m_observers.ContainsKey(notificationName))
				m_observers[notificationName] = new List<Action<INotification>>();
			m_observers[notificationName].Add(observer);
		}

		public void NotifyObservers(INotification notification)
		{
			List<Action<INotification>> list;
			if (!m_observers.TryGetValue(notification.Name, out list))
				return;
			foreach (Action<INotification> observer in list.ToArray())
				observer(notification);
		}
	}
}
