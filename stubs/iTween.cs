// Stand-in for iTween, the animation library the scripts use; no registry serves it. With no renderer there
// are no frames between to show, so a tween leaves its object at the tween's end, where it already stands.
using System.Collections;
using UnityEngine;

public class iTween
{
	public enum EaseType
	{
		linear,
		easeOutSine,
		easeOutBack,
		easeInOutBack
	}

	/// <summary>A Hashtable of the key/value pairs given one after the other.</summary>
	public static Hashtable Hash (params object[] args)
	{
		Hashtable h = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			h [args [i]] = args [i + 1];
		return h;
	}

	public static void MoveFrom (GameObject target, Hashtable args)
	{
	}

	public static void ScaleFrom (GameObject target, Hashtable args)
	{
	}

	public static void PunchScale (GameObject target, Hashtable args)
	{
	}
}
