/*
 * Registers itself in Start as the instance GetInstance returns, which is null until that Start
 * has run.
 */
using UnityEngine;

public class GameWindow : MonoBehaviour {
	
	private static GameWindow _instance;
	
	void Start()
	{
		_instance = this;
	}
	
	public static GameWindow GetInstance()
    {
        return _instance;
    }
	
	public void DisplaySystemMenuPanel(bool flag)
	{
		if(flag)
		{
			
		}
		else
		{
			
		}
	}

}
