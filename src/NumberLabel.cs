/*
 * Rolls its label toward a target number a step per frame, so changes count up or down instead of
 * jumping.
 */
using UnityEngine;

public class NumberLabel : MonoBehaviour {
	private int _number = 0;
	private int _targetNumber = 0;
	private UILabel _label;
	
	void	Start() {
		_label = gameObject.GetComponent(typeof(UILabel)) as UILabel;
	}
	
	void	Update() {
		int stepSize = 1;
		// The step grows with the gap: over 300 moves 20, over 150 moves 10, over 10 moves 4, else
		// 1; from 0 to 12 it shows 4, then 5 to 12. Each step is smaller than the gap that picks
		// it, so it never overshoots.
		if(Mathf.Abs(_targetNumber-_number)>300)
		{
			stepSize = 20;
		}else if(Mathf.Abs(_targetNumber-_number)>150)
		{
			stepSize = 10;
		}else if(Mathf.Abs(_targetNumber-_number)>10) {
			stepSize = 4;
		}else{
			stepSize = 1;
		}
		
		if(_number > _targetNumber)
		{
			_number-=stepSize;
			_label.text = _number.ToString();
		} else if(_number < _targetNumber) {
			_number+=stepSize;
			_label.text = _number.ToString();
		} else {
			_label.text = _number.ToString();
		}
	}
	
	public	void SetNumber(int number) {
		_targetNumber = number;
	}
	
	/// <summary>
	/// Setting both values skips the rolling and shows the number on the next frame.
	/// </summary>
	public	void SetNumberIm(int number) {
		_number = _targetNumber = number;
	}
}
