/*
 * Eases a slider toward a target value by STEP each frame and snaps to the target once within STEP
 * of it.
 */
using UnityEngine;

public class NumberSlider : MonoBehaviour {
	private const float STEP = 0.01f;
	private UISlider _slider;
	private UISlicedSprite _foreground;
	
	/// <summary>
	/// SetValue accepts only 0 to 1, so these -2 values stay until a first valid call.
	/// </summary>
	private float _value = -2;
	private float _targetValue = -2;
	
	void	Start() {
		_slider = gameObject.GetComponent(typeof(UISlider)) as UISlider;
		_foreground = transform.FindChild("Foreground").GetComponent(typeof(UISlicedSprite)) as UISlicedSprite;
	}
	
	void	Update() {
		
		// Going from 0 to 0.5 takes about 50 frames; each branch marks the foreground changed and
		// forces an update so the sprite redraws that frame.
		if(Mathf.Abs(_targetValue-_slider.sliderValue)<=STEP)
		{
			_slider.sliderValue = _targetValue;
			_foreground.MarkAsChanged();
			_slider.ForceUpdate();
		}else if(_targetValue < _slider.sliderValue) {
			_slider.sliderValue -= STEP;
			_foreground.MarkAsChanged();
			_slider.ForceUpdate();
		}else if(_targetValue > _slider.sliderValue) {
			_slider.sliderValue += STEP;
			_foreground.MarkAsChanged();
			_slider.ForceUpdate();
		}
	}
	
	public	void SetValue(float v) {
		// Out-of-range values are ignored, keeping the previous target.
		if(v<0||v>1)
			return;
		_targetValue = v;
	}
}
