/*
 * While Splash(true) is set, flashes the sprite: white every fourth frame, tinted blue on the
 * other three. Splash(false) leaves it at its last color.
 */
using UnityEngine;

public class ScoreFactorSplash : MonoBehaviour {
	int _splashIndex = 0;
	UISprite _sprite;
	bool _splash;
	void	Start() {
		_sprite = gameObject.GetComponent(typeof(UISprite)) as UISprite;
		_splash = false;
	}
	
	void	Update() {
		if(!_splash) return;
		
		_splashIndex ++;
		if(_splashIndex%4==0){
			_sprite.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		}else{
			_sprite.color = new Color(0.5f, 0.5f, 1.0f, 1.0f );
		}
	}
	
	public	void Splash(bool v) {
		_splash = v;
	}
}
