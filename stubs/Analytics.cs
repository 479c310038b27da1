// Plain stand-in of the analytics plug-in: sends nothing anywhere; each hit is logged and kept in
// hits, for the tests to read.
using System.Collections.Generic;
using UnityEngine;

public class Analytics
{
	public static Analytics gua = new Analytics();
	public static List<string> hits = new List<string>();

	public static void changeScreen(string screen) { Hit("screen " + screen); }
	public void sendEventHit(string category, string action, string label, int value) { Hit("event " + category + " " + action); }

	static void Hit(string hit)
	{
		hits.Add(hit);
		Debug.Log("analytics " + hit);
	}
}
