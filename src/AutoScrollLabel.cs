/*
 * Scrolls this label's parent panel upward at a fixed speed until it reaches a set height.
 * Meanwhile it shifts the panel's clip range by the same amount in the opposite direction, so the
 * visible window stays put and the content moves through it. Start records the starting position
 * and clip, and the static accessor returns the last started instance. ScrollFromStart restores
 * those saved values and starts a new run.
 */
using UnityEngine;

public class AutoScrollLabel : MonoBehaviour {

	private static AutoScrollLabel _instance;
	// Use this for initialization
	void Start () {
	
 		_instance = this;
		_panelOrigPosition = transform.parent.localPosition;

		_panel = transform.parent.GetComponent(typeof(UIPanel)) as UIPanel;
		_origClipY = _panel.clipRange.y;

		_yGap = this._panelOrigPosition.y - _origClipY;
	}

	private bool scrolling = false;

	private Vector3 _panelOrigPosition;

	private UIPanel _panel;

	private float _origClipY;
	private float _yGap;

	private float scrollSpeed = 20;
	private float scrollYLevel = 760;
	// Update is called once per frame
	void Update () {
	
		if(scrolling) {
			// The snap happens on the frame after y passes 760, so the panel can overshoot by one
			// frame's step before it is pulled back. A run that starts above 760 is pulled down at
			// once.
			if(transform.parent.localPosition.y > scrollYLevel) {
				transform.parent.localPosition = new Vector3(transform.parent.localPosition.x,
				                                             scrollYLevel,
				                                             transform.parent.localPosition.z);
				scrolling = false;
			}
			else {
				transform.parent.localPosition = new Vector3(transform.parent.localPosition.x,
				                                             transform.parent.localPosition.y + scrollSpeed * Time.deltaTime,
				                                             transform.parent.localPosition.z);
			}
			// Follows every move, the snap included: after the panel has risen 100 units, clip y
			// is _origClipY - 100.
			_panel.clipRange = new Vector4(
			_panel.clipRange.x,
			_origClipY - (transform.parent.localPosition.y - _panelOrigPosition.y),
			_panel.clipRange.z,
			_panel.clipRange.w);
		}
	}

	public static AutoScrollLabel GetInstance() {
		return _instance;
	}

	public void ScrollFromStart() {
		// regain the origin scroll
		transform.parent.localPosition = _panelOrigPosition;
		_panel.clipRange = new Vector4(
			_panel.clipRange.x,
			_origClipY,
			_panel.clipRange.z,
			_panel.clipRange.w);

		scrolling = true;
	}
}
