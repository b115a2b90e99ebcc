// Replacement for the NGUI members that the scripts call (not NGUI itself): widgets and panels
// keep their state in public fields, the grid lays out its children, the scroll view moves the
// panel's clip offset. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UITexture : MonoBehaviour {
	public Color color = Color.white;
	public Texture mainTexture;
	public int height = 100;

	public float alpha {
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UIPanel : MonoBehaviour {
	public float alpha = 1f;
	public Vector4 baseClipRegion;
	public Vector2 clipSoftness;
	public Vector2 clipOffset;

	/// <summary>
	/// Nothing is drawn here, so there is nothing to rebuild.
	/// </summary>
	public void Refresh() {
	}
}

public class UIGrid : MonoBehaviour {
	public float cellWidth = 200f;
	private readonly List<Transform> removed = new List<Transform>();

	/// <summary>
	/// The children that the grid lays out, in order.
	/// </summary>
	public List<Transform> GetChildList() {
		List<Transform> list = new List<Transform>();
		for(int i = 0; i < transform.childCount; i++) {
			if(!removed.Contains(transform.GetChild(i))) {
				list.Add(transform.GetChild(i));
			}
		}
		return list;
	}

	/// <summary>
	/// The grid stops laying the child out; the child stays where it is.
	/// </summary>
	public void RemoveChild(Transform child) {
		removed.Add(child);
	}

	/// <summary>
	/// Puts the children in a row of cells cellWidth wide.
	/// </summary>
	public void Reposition() {
		List<Transform> list = GetChildList();
		for(int i = 0; i < list.Count; i++) {
			list[i].localPosition = new Vector3(i * cellWidth, 0f, 0f);
		}
	}
}

public class UIScrollView : MonoBehaviour {
	public float scrollStep = 100f;

	/// <summary>
	/// Moves the clip offset of the UIPanel on this object by delta steps.
	/// </summary>
	public void Scroll(float delta) {
		GetComponent<UIPanel>().clipOffset.x += delta * scrollStep;
	}
}

public static class NGUITools {
	public static void Destroy(Object obj) {
		Object.Destroy(obj);
	}
}
