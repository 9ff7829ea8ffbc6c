// Stand-in for iTween, the tween library: Hash builds the argument table, and MoveTo puts the
// object's transform at its "position" at once, where the real one moves it over "time".
using System.Collections;
using UnityEngine;

public class iTween
{
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		target.transform.position = (Vector3)args["position"];
	}
}
