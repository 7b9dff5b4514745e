/*
 * Tests small scene scripts: the splash screen's timed scene load, a line through a list of
 * objects, the mask materials and sorting layer, a speed cap, and JsonHelper's array round trip.
 * Each test builds objects, runs frames and checks the result.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ZakladTests : Scena {
	[Fact]
	public void Splash_opens_the_menu_after_one_second () {
		new GameObject ("splash").AddComponent<load_scene> ();
		Engine.Frame (0.1f);
		// At 0.9 s the menu must not be loaded yet; at 1.2 s it must be, and the splash object
		// must be gone.
		Engine.Frame (0.8f);
		Assert.NotEqual ("_menu", SceneManager.GetActiveScene ().name);
		Engine.Frame (0.3f);
		Assert.Equal ("_menu", SceneManager.GetActiveScene ().name);
		Assert.True (GameObject.Find ("splash") == null);
	}

	[Fact]
	public void Line_runs_through_its_objects_and_drops_a_destroyed_one () {
		line_skript line = new GameObject ("ciara").AddComponent<line_skript> ();
		LineRenderer lr = line.gameObject.AddComponent<LineRenderer> ();
		lr.enabled = false;
		for (int i = 0; i < 3; i++) {
			GameObject bod = new GameObject ("bod");
			// Points at (i, 2i): the last one is (2,4).
			bod.transform.position = new Vector3 (i, 2 * i, 0);
			line.objekty.Add (bod);
		}
		Engine.Frame (0.1f);
		Assert.True (lr.enabled);
		Assert.Equal (3, lr.positionCount);
		Near (new Vector3 (2, 4, 0), lr.GetPosition (2));

		UnityEngine.Object.Destroy (line.objekty [1]);
		// Two frames run before the check, so the destroyed point has gone and the line has been
		// rebuilt from the two left.
		Engine.Frame (0.1f);
		Engine.Frame (0.1f);
		Assert.Equal (2, lr.positionCount);
		Near (new Vector3 (2, 4, 0), lr.GetPosition (1));
	}

	[Fact]
	public void Mask_gets_the_loaded_materials_and_the_back_layer () {
		int queue = Resources.Load<Material> ("maska/sprite_masked").renderQueue;
		SpriteRenderer[] masky = new SpriteRenderer[2];
		for (int i = 0; i < 2; i++) {
			GameObject sprite = new GameObject ("sprite");
			sprite.AddComponent<SpriteRenderer> ();
			maska_skript skript = sprite.AddComponent<maska_skript> ();
			skript.maska = masky [i] = Child (sprite, "maska").AddComponent<SpriteRenderer> ();
			skript.mask_visible = i == 0;
		}
		Engine.Frame (0.1f);
		Material masked = GameObject.Find ("sprite").GetComponent<SpriteRenderer> ().material;
		Assert.Equal ("sprite_masked", masked.name);
		// The masked sprite's material is expected to sit two places after the loaded material's
		// render queue.
		Assert.Equal (queue + 2, masked.renderQueue);
		Assert.Equal ("sprite_mask", masky [0].material.name);
		Assert.Equal ("sprite_mask_collor_off", masky [1].material.name);
		foreach (SpriteRenderer maska in masky) {
			Assert.Equal ("pozadie", maska.sortingLayerName);
			Assert.Equal (-9999, maska.sortingOrder);
		}
	}

	[Fact]
	public void Max_linear_velocity_caps_the_speed_and_keeps_the_direction () {
		Rigidbody rychle = Body ("rychle").GetComponent<Rigidbody> ();
		Rigidbody pomale = Body ("pomale").GetComponent<Rigidbody> ();
		// The fast body at speed 20 is cut to 10 in the same direction, (6,8). The slow body at
		// speed 5 stays as it is.
		rychle.velocity = new Vector3 (12, 16, 0);
		pomale.velocity = new Vector3 (3, 4, 0);
		rychle.gameObject.AddComponent<max_linear_velocity> ().max = 10;
		pomale.gameObject.AddComponent<max_linear_velocity> ().max = 10;
		Engine.Frame (0.1f);
		Near (new Vector3 (6, 8, 0), rychle.velocity);
		Near (new Vector3 (3, 4, 0), pomale.velocity);
	}

	/// <summary>
	/// Serializable with public fields, so the elements' fields are written.
	/// </summary>
	[Serializable]
	public class Polozka {
		public string meno;
		public int pocet;
	}

	[Fact]
	public void JsonHelper_turns_an_array_into_json_and_back () {
		Polozka[] polozky = { new Polozka { meno = "flasa", pocet = 2 }, new Polozka { meno = "mina", pocet = 5 } };
		string json = JsonHelper.ToJson (polozky);
		Assert.Contains ("\"Items\"", json);
		// The pretty-printed form is expected to read back the same array.
		Polozka[] spat = JsonHelper.FromJson<Polozka> (JsonHelper.ToJson (polozky, true));
		Assert.Equal (new[] { "flasa", "mina" }, Array.ConvertAll (spat, p => p.meno));
		Assert.Equal (5, spat [1].pocet);
	}
}
