// Stand-in for the Unity engine (not Unity itself): the value types, time, coroutine waits, URL
// opening and IMGUI calls that the scripts use.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public static readonly Vector3 zero = new Vector3(0f, 0f, 0f);
		public static readonly Vector3 one = new Vector3(1f, 1f, 1f);

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 Lerp(Vector3 from, Vector3 to, float t) {
			return new Vector3(Mathf.Lerp(from.x, to.x, t), Mathf.Lerp(from.y, to.y, t), Mathf.Lerp(from.z, to.z, t));
		}

		// Approximate, as in Unity.
		public static bool operator ==(Vector3 a, Vector3 b) {
			float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
			return dx * dx + dy * dy + dz * dz < 1e-10f;
		}

		public static bool operator !=(Vector3 a, Vector3 b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return other is Vector3 && this == (Vector3)other;
		}

		public override int GetHashCode() {
			return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode();
		}
	}

	public struct Vector4 {
		public float x, y, z, w;
	}

	/// <summary>
	/// Holds the Euler angles it was made from; no rotation maths is needed here.
	/// </summary>
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static readonly Quaternion identity = new Quaternion();

		public static Quaternion Euler(float x, float y, float z) {
			return new Quaternion { eulerAngles = new Vector3(x, y, z) };
		}
	}

	public struct Color {
		public float r, g, b, a;

		public static readonly Color white = new Color(1f, 1f, 1f, 1f);

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color Lerp(Color from, Color to, float t) {
			return new Color(Mathf.Lerp(from.r, to.r, t), Mathf.Lerp(from.g, to.g, t), Mathf.Lerp(from.b, to.b, t), Mathf.Lerp(from.a, to.a, t));
		}

		// Approximate, as in Unity.
		public static bool operator ==(Color first, Color second) {
			float dr = first.r - second.r, dg = first.g - second.g, db = first.b - second.b, da = first.a - second.a;
			return dr * dr + dg * dg + db * db + da * da < 1e-10f;
		}

		public static bool operator !=(Color first, Color second) {
			return !(first == second);
		}

		public override bool Equals(object other) {
			return other is Color && this == (Color)other;
		}

		public override int GetHashCode() {
			return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode() ^ a.GetHashCode();
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class Mathf {
		public static float Lerp(float from, float to, float t) {
			return from + (to - from) * Math.Max(0f, Math.Min(1f, t));
		}
	}

	/// <summary>
	/// Set by the player loop each frame.
	/// </summary>
	public static class Time {
		public static float time;
		public static float deltaTime = 0.02f;
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Application {
		/// <summary>
		/// Nothing is opened here: the URL is written to the standard output.
		/// </summary>
		public static void OpenURL(string url) {
			Console.WriteLine("OpenURL " + url);
		}
	}

	public static class GUI {
		/// <summary>
		/// Draws nothing here.
		/// </summary>
		public static void Box(Rect position, string text) {
		}

		/// <summary>
		/// True while the host's pending click lies in position.
		/// </summary>
		public static bool Button(Rect position, string text) {
			return Player.click.HasValue && position.Contains(Player.click.Value);
		}
	}
}
