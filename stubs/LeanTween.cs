// A small working replacement for LeanTween (outside code that cannot be had here): only
// delayedCall, fired by the stand-in engine's frames.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LeanTween {
	static List<(float cas, Action akcia)> cakajuce = new List<(float, Action)> ();

	public static void delayedCall (float delayTime, Action callback) => cakajuce.Add ((Time.time + delayTime, callback));

	/// <summary>
	/// Runs the calls whose time has come; as in Unity, an exception is printed and the rest go on.
	/// </summary>
	internal static void Tick () {
		List<(float cas, Action akcia)> na_rade = cakajuce.FindAll (c => Time.time >= c.cas);
		cakajuce.RemoveAll (c => Time.time >= c.cas);
		foreach ((float cas, Action akcia) c in na_rade) {
			try {
				c.akcia ();
			} catch (Exception e) {
				MonoBehaviour.print (e);
			}
		}
	}

	internal static void Reset () => cakajuce.Clear ();
}
