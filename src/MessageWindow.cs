/*
 * Keeps at most one popup alive under this object. Each show method first destroys the current
 * popup, then instantiates a prefab as a child at unit scale and z -5, fills its labels, and
 * records a type code. Button scripts read that type through the static instance set in Start, so
 * Start must run before any of them. Hide removes the popup but keeps the type for those scripts.
 */
using UnityEngine;

public class MessageWindow : MonoBehaviour {

	public const int MESSAGE_WINDOW_NEW_GAME_CONFIRM = 1;
	public const int MESSAGE_WINDOW_BUY_CORNS_CONFIRM = 2;
	public const int MESSAGE_WINDOW_WARNING = 3;
	public const int MESSAGE_WINDOW_PRUCHASE_CORNS = 4;
	public const int MESSAGE_WINDOW_PURCHASE_IN_GAME = 5;
	public const int MESSAGE_WINDOW_CUSTOMER_REVIEW = 6;
	public const int MESSAGE_WINDOW_QUIT_GAME = 7;

	public GameObject messageWindowPrefab;
	public GameObject goldCornsPurchaseWindowPrefab;

	private GameObject _window;

	private static MessageWindow _instance;
	
	private int _type;

	// Use this for initialization
	void Start () {
		_instance = this;
	}

	public static MessageWindow GetInstance() {
		return _instance;
	}

	public bool IsMessageWindowOn() {
		// Becomes false as soon as Hide runs, because Hide nulls the field instead of waiting for
		// the deferred Destroy.
		if(_window != null)
			return true;

		return false;
	}
	
	public void ShowWarning(string message) {
		Hide();
		
		_window = Instantiate(messageWindowPrefab) as GameObject;
		_window.transform.parent = this.transform;
		_window.transform.localScale = new Vector3(1, 1, 1);
		_window.transform.localPosition = new Vector3(0, 0, -5f);
		
		UILabel oLabelMessage;
		UILabel oLabelTitle = _window.transform.FindChild("Label").GetComponent(typeof(UILabel)) as UILabel;
		oLabelMessage = _window.transform.FindChild("Message-Label").GetComponent(typeof(UILabel)) as UILabel;

		oLabelMessage.text = message;
		oLabelTitle.text = string.Empty;

		UIImageButton oOKButton = _window.transform.FindChild("OKButton").GetComponent(typeof(UIImageButton)) as UIImageButton;

		UIImageButton oNOButton = _window.transform.FindChild("NOButton").GetComponent(typeof(UIImageButton)) as UIImageButton;

		// Scaling the OK button to zero hides it. The NO button is relabelled OK, so the single
		// visible button only closes the window.
		oOKButton.transform.localScale = new Vector3(0, 0, 0);

		UILabel oButtonLabel = oNOButton.transform.FindChild("Label").GetComponent(typeof(UILabel)) as UILabel;
		oButtonLabel.text = "OK";
		
		_type = MESSAGE_WINDOW_WARNING;
	}

	public void ShowMessage(string title, string message, int type) {
		Hide();
		
		_window = Instantiate(messageWindowPrefab) as GameObject;
		_window.transform.parent = this.transform;
		_window.transform.localScale = new Vector3(1, 1, 1);
		_window.transform.localPosition = new Vector3(0, 0, -5f);

		UILabel oLabelMessage;
		UILabel oLabelTitle = _window.transform.FindChild("Label").GetComponent(typeof(UILabel)) as UILabel;
		oLabelMessage = _window.transform.FindChild("Message-Label").GetComponent(typeof(UILabel)) as UILabel;

		oLabelMessage.text = message;
		oLabelTitle.text = title;

		// The buttons stay as the prefab made them, and the type is stored as given without
		// checking it against the constants.
		_type = type;
	}

	public void PurchaseGoldCorns() {
		Hide();
		
		_window = Instantiate(goldCornsPurchaseWindowPrefab) as GameObject;
		_window.transform.parent = this.transform;
		_window.transform.localScale = new Vector3(1, 1, 1);
		_window.transform.localPosition = new Vector3(0, 0, -5f);

		_type = MESSAGE_WINDOW_PRUCHASE_CORNS;

	}


	public void Hide() {
		if(_window != null) {
			Destroy(_window);
			_window = null;
		}
	}

	public int Type {
		get{
			// Returns 0 if no window has been shown yet.
			return _type;
		}
	}
}
