/*
 * Shows one waiting popup with a message and remembers which event it is waiting for. It removes
 * the popup once more wall-clock seconds than the given timeout have passed since it opened.
 */
using UnityEngine;
using System;

public class WaitingWindow : MonoBehaviour {

	public const int WAITING_REQUEST_PRODUCT = 1;
	public const int WAITING_BUY_PRODUCT = 2;

	public GameObject waitingWindowPrefab;

	private static WaitingWindow _instance;

	private GameObject _window;

	private int _waitEvent;
	private int _timeout;
	private DateTime _startTime;

	// Use this for initialization
	void Start () {
		_instance = this;

		_waitEvent = -1;
	}

	// Update is called once per frame
	void Update () {
	
		// Runs every frame, even with no window. Only the timeout path resets the wait event to
		// -1; HideWaitingWindow leaves it set, so the IsWaiting checks still report the old event
		// after a manual hide.
		if(((DateTime.Now).Subtract(_startTime)).TotalSeconds > _timeout) {
			// time out
			if(_window) {
				Destroy(_window);
				_window = null;

				_waitEvent = -1;
			}
		}
	}

	public static WaitingWindow GetInstance() {
		return _instance;
	}

	public void DisplayWaitingWindow(string message, int waitEvent, int timeout) {
		if(_window) {
			Destroy(_window);
		}
		
		_window = Instantiate(waitingWindowPrefab) as GameObject;
		
		UILabel oLabel = _window.transform.FindChild("WaitingLabel").GetComponent(typeof(UILabel)) as UILabel;
		
		oLabel.text = message;

		_waitEvent = waitEvent;
		_timeout = timeout;

		_startTime = DateTime.Now;
	}

	public void HideWaitingWindow() {
		if(_window) {
			Destroy(_window);
			_window = null;
		}
	}

	public bool IsWaitingRequestProductInfo() {
		return (_waitEvent == WAITING_REQUEST_PRODUCT);
	}

	public bool IsWaitingBuy() {
		return (_waitEvent == WAITING_BUY_PRODUCT);
	}

}
