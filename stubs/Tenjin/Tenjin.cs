// Stand-in for the Tenjin analytics SDK: one instance per key, and Connect prints.
using System.Collections.Generic;
using UnityEngine;

public class Tenjin
{
	static Dictionary<string, Tenjin> instances = new Dictionary<string, Tenjin>();
	string apiKey;

	public static Tenjin getInstance(string apiKey)
	{
		Tenjin instance;
		if (!instances.TryGetValue(apiKey, out instance))
		{
			instance = new Tenjin { apiKey = apiKey };
			instances[apiKey] = instance;
		}
		return instance;
	}

	public void Connect()
	{
		Engine.print("tenjin: connect " + apiKey);
	}
}
