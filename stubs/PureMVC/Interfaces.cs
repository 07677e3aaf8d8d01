// The missing part of the PureMVC framework, written from what src/PureMVC calls: its interfaces.
using System;

namespace PureMVC.Interfaces
{
	public interface INotification
	{
		string Name { get; }
		Object Body { get; set; }
		string Type { get; set; }
		string ToString();
	}

	public interface INotifier
	{
		void SendNotification(string notificationName);
		void SendNotification(string notificationName, Object body);
		void SendNotification(string notificationName, Object body, string type);
	}

	public interface IFacade : INotifier
	{
	}

	public interface IProxy
	{
		string ProxyName { get; }
		Object Data { get; set; }
		void OnRegister();
		void OnRemove();
	}
}
