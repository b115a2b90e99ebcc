/*
 * Builds the scene from two flags, then runs one command per line of standard input until input
 * ends. Each line loses everything from the first '#', is split on spaces and tabs, and is skipped
 * if no words remain. Run picks the action by the first word and looks up the object named by the
 * second. Numbers are read with the invariant culture, and a bad number or a missing word prints
 * "bad arguments" before the next line is read. The dump command prints the hierarchy through
 * Dump, one indented line per object.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Drarinia;

namespace Example {
	/// <summary>
	/// The start: builds the scene, then reads the host's commands from standard input, one a line.
	/// Arguments: touch (usesTouchInterface), keep-one (KEEP_ONE_BUTTON_ACTIVE).
	/// </summary>
	public static class Program {

		public static void Main(string[] args) {
			// Each flag counts if the word appears anywhere among the arguments, in any position.
			Scene.Build(args.Contains("touch"), args.Contains("keep-one"));
			string line;
			while((line = Console.ReadLine()) != null) {
				// For example "hold Seats 1.5 # wait" gives hold, Seats and 1.5, while a line
				// holding only a comment gives no words.
				string[] words = line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if(words.Length > 0) {
					try {
						Run(words);
					}
					catch(Exception error) when(error is FormatException || error is IndexOutOfRangeException) {
						// Only parse errors and missing words are caught, so "hold Seats" (no
						// words[2]) lands here; any other exception leaves Main.
						Console.WriteLine("bad arguments: " + line);
					}
				}
			}
		}

		private static void Run(string[] words) {
			// Find ignores destroyed objects and any object whose IsAsset holds, so prefabs cannot
			// be targeted; wait and gui also look up their second word, but nothing uses the
			// result.
			GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
			bool needsTarget = words[0] == "click" || words[0] == "hold" || words[0] == "hover" || words[0] == "send" || (words[0] == "dump" && words.Length > 1);
			// A bare "click" has no words[1], so building this message throws
			// IndexOutOfRangeException and Main reports bad arguments.
			if(needsTarget && target == null) {
				Console.WriteLine("unknown object " + words[1]);
				return;
			}
			switch(words[0]) {
			case "wait":
				Player.Run(Number(words[1]));
				break;
			case "click":
				Scene.Click(target);
				break;
			case "hold":
				Scene.Hold(target, Number(words[2]));
				break;
			case "hover":
				Scene.Hover(target, words[2] == "on");
				break;
			case "send":
				// An optional fourth word becomes a bool argument; this call requires a receiver
				// and prints a line when no script has the method.
				target.SendMessage(words[2], words.Length > 3 ? (object)bool.Parse(words[3]) : null);
				break;
			case "gui":
				Player.click = new Vector2(Number(words[1]), Number(words[2]));
				break;
			case "dump":
				// With no name given, every object from Player.Roots() is dumped at depth 0.
				foreach(GameObject root in target != null ? new[] { target } : Player.Roots()) {
					Dump(root, 0);
				}
				break;
			default:
				Console.WriteLine("unknown command " + words[0]);
				break;
			}
		}

		private static float Number(string word) {
			return float.Parse(word, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Two decimals in the invariant culture, so -200 becomes "-200.00".
		/// </summary>
		private static string F(float value) {
			return value.ToString("0.00", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// V(0f, -200f, 0f) gives "(0.00,-200.00,0.00)".
		/// </summary>
		private static string V(params float[] values) {
			return "(" + string.Join(",", values.Select(F)) + ")";
		}

		/// <summary>
		/// Writes the name indented two spaces per level, adds a token only where a value differs
		/// from a fresh object, then recurses into each child at depth + 1; the panel built by
		/// Scene starts as "ButtonsPanel pos=(0.00,-200.00,0.00)".
		/// </summary>
		private static void Dump(GameObject target, int depth) {
			List<string> tokens = new List<string> { new string(' ', depth * 2) + target.name };
			Transform transform = target.transform;
			if(transform.localPosition != Vector3.zero) {
				tokens.Add("pos=" + V(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z));
			}
			if(transform.localScale != Vector3.one) {
				tokens.Add("scale=" + V(transform.localScale.x, transform.localScale.y, transform.localScale.z));
			}
			// Only the z angle is reported.
			if(transform.localRotation.eulerAngles.z != 0f) {
				tokens.Add("rot=" + F(transform.localRotation.eulerAngles.z));
			}
			Renderer renderer = target.GetComponent<Renderer>();
			if(renderer != null) {
				tokens.Add("renderer=" + (renderer.enabled ? "on" : "off"));
				// Materials are joined by '+', each name followed directly by its texture and
				// float entries; a missing texture prints as an empty name after '='.
				tokens.Add("material=" + string.Join("+", renderer.sharedMaterials.Select(material =>
					material.name + string.Concat(material.textures.Select(pair => pair.Key + "=" + pair.Value?.name))
					+ string.Concat(material.floats.Select(pair => pair.Key + "=" + F(pair.Value))))));
			}
			MeshFilter filter = target.GetComponent<MeshFilter>();
			if(filter != null && filter.mesh != null) {
				tokens.Add("mesh=" + filter.mesh.name);
			}
			UITexture texture = target.GetComponent<UITexture>();
			if(texture != null) {
				if(texture.mainTexture != null) {
					tokens.Add("texture=" + texture.mainTexture.name);
				}
				tokens.Add("color=" + V(texture.color.r, texture.color.g, texture.color.b, texture.color.a));
			}
			UIPanel panel = target.GetComponent<UIPanel>();
			if(panel != null) {
				tokens.Add("panel=" + F(panel.alpha));
				tokens.Add("clip=" + V(panel.clipOffset.x, panel.clipOffset.y));
			}
			ConfiguratorLogicButton logic = target.GetComponent<ConfiguratorLogicButton>();
			if(logic != null) {
				tokens.Add("logic=" + logic.GetLogicalState());
			}
			Console.WriteLine(string.Join(" ", tokens));
			for(int i = 0; i < transform.childCount; i++) {
				Dump(transform.GetChild(i).gameObject, depth + 1);
			}
		}
	}
}
