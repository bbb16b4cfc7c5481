// Stand-in for the iTween animation library: ScaleTo sets the end scale at once.
using System.Collections;
using UnityEngine;

public class iTween
{
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hashtable = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hashtable[args[i]] = args[i + 1];
		}
		return hashtable;
	}

	/// <summary>
	/// Unlike iTween, which animates the scale over the hash's time and also accepts a scale
	/// vector, this stub sets the end scale at once and reads only the x, y and z keys.
	/// </summary>
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Vector3 scale = target.transform.localScale;
		scale.x = args.ContainsKey("x") ? System.Convert.ToSingle(args["x"]) : scale.x;
		scale.y = args.ContainsKey("y") ? System.Convert.ToSingle(args["y"]) : scale.y;
		scale.z = args.ContainsKey("z") ? System.Convert.ToSingle(args["z"]) : scale.z;
		target.transform.localScale = scale;
	}
}
