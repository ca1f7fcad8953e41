// Plain stand-in for the analytics service: it keeps and prints each screen hit.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;

public class GALevel
{
	public GALevel(string name)
	{
		Name = name;
	}

	public string Name { get; private set; }
}

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;

	public readonly List<string> Hits = new List<string>();

	void Awake()
	{
		instance = this;
	}

	public void Add(GALevel hit)
	{
		Hits.Add(hit.Name);
		Engine.Print("analytics: " + hit.Name);
	}
}
