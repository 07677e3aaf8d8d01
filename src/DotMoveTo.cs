/*
 * Eases a particle dot toward the target given to SetTarget. After RampDown it fades the dot's
 * emission to zero and then destroys the dot.
 */
using UnityEngine;

public class DotMoveTo : MonoBehaviour {

	const float DEFAULT_X_SPEED = 0.05f;
	const float DEFAULT_Y_SPEED = 0.1f;

	const float SPEED_X_FACTOR = 0.05f;
	const float SPEED_Y_FACTOR = 0.1f;
	
	private Vector3 _dest;
	private float _xSpeed;
	private float _ySpeed;

	private bool rampDownFlag;
	private int rampDownFrameCount = 0;
	private float origMinEmission;
	private float origMaxEmission;

	// used for fade out or in particles at the end
	private float rampDownTime = 1.0f;

	// Use this for initialization
	void Start () {
	
		_xSpeed = DEFAULT_X_SPEED;
		_ySpeed = DEFAULT_Y_SPEED;
		
		origMinEmission = particleEmitter.minEmission;
		origMaxEmission = particleEmitter.maxEmission;
	}
	
	// Update is called once per frame
	void Update () {
	
		// Each frame closes 5% of the remaining x gap and 10% of the y gap, so the approach slows
		// geometrically and depends on frame rate. For example, a 10-unit x gap moves 0.5 and then
		// 0.475.
		float deltaX = (_dest.x - this.transform.localPosition.x) * SPEED_X_FACTOR;
		float deltaY = (_dest.y - this.transform.localPosition.y) * SPEED_Y_FACTOR;

		this.transform.Translate(deltaX * 1.0f, deltaY * 1.0f, 0);

		if(rampDownFlag) {

			rampDownFrameCount ++;

			// Emission uses the factor from before this frame's decrement, so it falls from full
			// to zero over about one second of deltaTime and is then clamped at zero.
			particleEmitter.minEmission = origMinEmission * rampDownTime;
			particleEmitter.maxEmission = origMaxEmission * rampDownTime;
			rampDownTime -= Time.deltaTime;
			if(rampDownTime < 0) {
				rampDownTime = 0;
			}

			// Destruction counts frames rather than time: it happens after 150 ramp frames,
			// whether or not the fade has finished.
			if(rampDownFrameCount == 150) {
				Debug.Log ("Destroy dots");
				Destroy(this.transform.gameObject);
			}
		};
	}

	public void SetTarget(float x, float y, float z)
	{
		_dest = new Vector3(x, y, z);
	}

	public void RampDown() 
	{
		rampDownFlag = true;
	}
}
