/*
 * Spawns short-lived labels from textPrefab and moves each up by FLOAT_HEIGHT with iTween over its
 * time. _texts holds the seconds left for each label; Update counts them down by Time.deltaTime
 * and destroys a label once it reaches zero. GetInstance returns null until Start has run.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows a text that floats up and goes away.
/// </summary>
public class FloatingTextManager : MonoBehaviour {

	private const float FLOAT_HEIGHT = 100;

	public GameObject textPrefab;

	private static FloatingTextManager _instance;
	private Dictionary<GameObject, float> _texts = new Dictionary<GameObject, float>();

	void Start () {
		_instance = this;
	}

	public static FloatingTextManager GetInstance() {
		return _instance;
	}

	/// <summary>
	/// Destroys each text once its time is over.
	/// </summary>
	void Update () {
		// The keys are copied to a list because entries are removed during the loop.
		foreach(GameObject text in new List<GameObject>(_texts.Keys)) {
			_texts[text] -= Time.deltaTime;
			if(_texts[text] <= 0) {
				_texts.Remove(text);
				Destroy(text);
			}
		}
	}

	public void DisplayTextAt(Transform parent, float x, float y, string text) {
		DisplayTextAt(parent, x, y, text, 1.0f, 1.0f);
	}

	public void DisplayTextAt(Transform parent, float x, float y, string text, float scale, float time) {
		GameObject oText = Instantiate(textPrefab) as GameObject;
		oText.transform.parent = parent;
		oText.transform.localPosition = new Vector3(x, y, -3);
		oText.transform.localScale = new Vector3(scale, scale, scale);
		(oText.GetComponent(typeof(UILabel)) as UILabel).text = text;
		iTween.MoveTo(oText, iTween.Hash("position", new Vector3(x, y+FLOAT_HEIGHT, -3), "time", time, "islocal", true));
		_texts[oText] = time;
	}
}
