/*
 * Plays the start-up logo. After a short delay it spawns one dot every few frames, and each dot
 * flies from a random point below toward its slot in StartUPLogo.logoDotsPosition. It then holds
 * the finished shape, fades all dots, and loads level 1 once none remain. A touch that ends before
 * the fade skips straight to level 1.
 */
using UnityEngine;

public class FireLogo : MonoBehaviour {
	
	private const int DELAY_FRAME_COUNT = 30;
	private const int LAST_FRAME_COUNT = 100;
	private const int DOT_TIME_GAPE_BY_FRAME = 5;
	private const float START_Y_POSITION = -7.0f;
	private const float START_X_POSITION = -3.0f;

	public GameObject logoDotPrefab;
	private GameObject[] logoDots;

	// Use this for initialization
	void Start () {
	
		logoDots = new GameObject[StartUPLogo.LOGO_DOTS_NUM];
	}
	
	// count from -DELAY_FRAME_COUNT 
	private int frame_index = (0 - DELAY_FRAME_COUNT);

	private bool rampDown = false;
	// Update is called once per frame
	void Update () {
	
		// wait until the index is positive.
		if(frame_index <= 0) {
			// Waits 31 frames (-30 through 0) before any dot spawns.
			frame_index ++;
			return;
		}

		// fire dots one by one.
		if(frame_index <= DOT_TIME_GAPE_BY_FRAME * StartUPLogo.LOGO_DOTS_NUM && frame_index % DOT_TIME_GAPE_BY_FRAME == 0) {
			
			GameObject oLogoDot = Instantiate(logoDotPrefab) as GameObject; 

			// Frame 5 fills slot 0 and frame 10 fills slot 1, continuing up to frame 5 *
			// LOGO_DOTS_NUM for the last slot.
			logoDots[frame_index / DOT_TIME_GAPE_BY_FRAME - 1] = oLogoDot;
			DotMoveTo oDotMove = oLogoDot.GetComponent(typeof(DotMoveTo)) as DotMoveTo;
			oDotMove.SetTarget(StartUPLogo.logoDotsPosition[frame_index / DOT_TIME_GAPE_BY_FRAME - 1, 0],
			                   StartUPLogo.logoDotsPosition[frame_index / DOT_TIME_GAPE_BY_FRAME - 1, 1],
			                   0);
						
			oLogoDot.transform.localScale = new Vector3(1f, 1f, 1f);
			float xPos = Random.Range(-START_X_POSITION, START_X_POSITION);
			oLogoDot.transform.localPosition = new Vector3(xPos, START_Y_POSITION, 0);
		}


		// last frame after shape ready.
		if(frame_index > DOT_TIME_GAPE_BY_FRAME * StartUPLogo.LOGO_DOTS_NUM + LAST_FRAME_COUNT && ! rampDown) {
			
			for(int i = 0; i < StartUPLogo.LOGO_DOTS_NUM; i ++)
			{
				DotMoveTo oDotMove = logoDots[i].GetComponent(typeof(DotMoveTo)) as DotMoveTo;
				oDotMove.RampDown();
			}
			
			rampDown = true;
		}
		
		if(rampDown) {
			// Dots destroy themselves 150 frames after RampDown, so the level loads only when no
			// clone by this name is left.
			GameObject firstLogoDot = GameObject.Find("LogoDot(Clone)");
			if(firstLogoDot == null) {
				Debug.Log("Load Level 1");
				Application.LoadLevel(1);
			}
			return;
		}
		
		{
			frame_index ++;
			// Other type device (Android)
			if(Input.touchCount > 0)
			{
				Touch touch = Input.GetTouch(0);
				if(touch.phase == TouchPhase.Ended)
				{
					Application.LoadLevel(1);
				}
			}		
		}
	}
}
