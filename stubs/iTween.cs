// Stand-in for iTween (not iTween's code): ScaleTo and MoveTo change the local scale or position
// over their time in frames, then send onComplete to onCompleteTarget (default: the tweened object).
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private bool _scale;
	private bool _stopped;
	private bool _local = true;
	private Vector3 _from;
	private Vector3 _to;
	private float _time;
	private float _elapsed;
	private string _onComplete;
	private GameObject _onCompleteTarget;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, true, (Vector3)args["scale"]);
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, false, (Vector3)args["position"]);
	}

	/// <summary>
	/// A new tween of the same kind on the object replaces the running one.
	/// </summary>
	private static void Launch(GameObject target, Hashtable args, bool scale, Vector3 to)
	{
		foreach (iTween old in target.GetComponents(typeof(iTween)))
		{
			if (old._scale != scale)
				continue;
			old._stopped = true;
			Destroy(old);
		}
		iTween tween = target.AddComponent(typeof(iTween)) as iTween;
		tween._scale = scale;
		tween._to = to;
		tween._time = System.Convert.ToSingle(args["time"]);
		if (args.ContainsKey("islocal"))
			tween._local = (bool)args["islocal"];
		tween._onComplete = args["onComplete"] as string;
		tween._onCompleteTarget = args.ContainsKey("onCompleteTarget") ? (GameObject)args["onCompleteTarget"] : target;
		tween._from = tween.Current;
	}

	private Vector3 Current
	{
		get { return _scale ? transform.localScale : (_local ? transform.localPosition : transform.position); }
		set
		{
			if (_scale)
				transform.localScale = value;
			else if (_local)
				transform.localPosition = value;
			else
				transform.position = value;
		}
	}

	void Update()
	{
		if (_stopped)
			return;
		_elapsed += Time.deltaTime;
		float t = _time <= 0 ? 1 : System.Math.Min(1, _elapsed / _time);
		Current = _from + (_to - _from) * t;
		if (t < 1)
			return;
		_stopped = true;
		Destroy(this);
		if (_onComplete != null)
			_onCompleteTarget.SendMessage(_onComplete);
	}
}
