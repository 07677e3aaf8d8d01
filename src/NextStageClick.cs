/*
 * Labels the next-stage panel and, when clicked outside timed play, lets GameView shrink the panel
 * and start the next stage.
 */
using UnityEngine;

public class NextStageClick : MonoBehaviour {
	
	void Start () {
	}
	
	void Update () {
		
	}
	
	void	OnClick() 
	{		
		if (GameEngine.GetInstance().GameTimePlaying()) 
		{
			return;
		}
        GameView.GetInstance().NextStage();
	}

    public void SetStage(int stage)
    {
        UILabel label = transform.FindChild("Label").GetComponent(typeof(UILabel)) as UILabel;
        
        // Splits a one-based stage into world and city: with 5 per stage, stage 7 gives 2-2 and
        // stage 10 gives 2-5, because a zero remainder maps to the last city.
        int w = (stage-1) / MapPanel.GetInstance().CityNumPerStage +1;
        int c = stage % MapPanel.GetInstance().CityNumPerStage;
        if(c == 0)
        {
            c = MapPanel.GetInstance().CityNumPerStage;
        }
        
        label.text = "Stage "+w+"-"+c;
    }
}
