/*
 * Initializes the Google billing plugin with a public key when this component starts.
 */
using UnityEngine;

public class GoogleIABInit : MonoBehaviour
{
	void Start ()
	{
		Debug.Log("GoogleIABEventListener  start  call query items");

		//Required to use GoogleIAB
		GoogleIAB.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
	}

	void Update()
	{
	}
}
