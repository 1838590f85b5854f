// Stand-in for NGUI (not NGUI): the widgets' alpha and text, and TweenAlpha's fade.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public float alpha = 1;
}

public class UILabel : UIWidget {
	public string text;
}

public class UI2DSprite : UIWidget {}

public class TweenAlpha : MonoBehaviour {
	public float from, to, duration;
	float _elapsed;

	/// <summary>Fades the alpha of the widget on go to alpha over duration seconds of scaled time.</summary>
	public static TweenAlpha Begin(GameObject go, float duration, float alpha){
		TweenAlpha tween = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
		tween.from = go.GetComponent<UIWidget>().alpha;
		tween.to = alpha;
		tween.duration = duration;
		tween._elapsed = 0;
		return tween;
	}

	void Update(){
		if(_elapsed >= duration) return;
		_elapsed += Time.deltaTime;
		GetComponent<UIWidget>().alpha = from + (to - from) * System.Math.Min(_elapsed / duration, 1);
	}
}
