/*
 * Returns to view 1 when its widget receives a click.
 */
using UnityEngine;

public class AboutBackButton : MonoBehaviour {

	void OnClick () {

		UIManager.GetInstance().ShowView(1);
	}
}
