using UnityEngine;

/// <summary>
/// The share button is shown or hidden through its sprite's alpha; the object stays active.
/// </summary>
public class FacebookShareButton : MonoBehaviour {

	private static FacebookShareButton _instance;
	private UISprite _sprite;

	void Start () {
		_instance = this;
		_sprite = gameObject.GetComponent(typeof(UISprite)) as UISprite;
	}

	public static FacebookShareButton GetInstance() {
		return _instance;
	}

	public bool Enabled {
		set {
			_sprite.alpha = value ? 1.0f : 0.0f;
			_sprite.MarkAsChanged();
		}
	}
}
