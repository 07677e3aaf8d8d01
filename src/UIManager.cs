using UnityEngine;

/// <summary>
/// Shows one view at a time: the shown one is moved to the centre and the others out of sight;
/// all of them stay active.
/// </summary>
public class UIManager : MonoBehaviour {

	public enum VIEW_INDEX {
		ViewMainPanel = 1,
		ViewGemCollectPanel,
		ViewStageClearPanel,
		ViewStagePanel = 6
	}

	/// <summary>
	/// views[0] is view index 1.
	/// </summary>
	public GameObject[] views;

	private static UIManager _instance;

	void Start () {
		_instance = this;
		ShowView((int)(VIEW_INDEX.ViewMainPanel));
	}

	public static UIManager GetInstance() {
		return _instance;
	}

	public void ShowView(int index) {
		Debug.Log("UIManager  ShowView  index="+index);
		for(int i = 0; i < views.Length; i ++) {
			if(i == index-1) {
				views[i].transform.localPosition = new Vector3(0, 0, 0);
			}
			else {
				views[i].transform.localPosition = new Vector3(-768*2, 0, 0);
			}
		}
	}
}
