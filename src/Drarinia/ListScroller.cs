/*
 * Holds a LEFT or RIGHT direction and does nothing on click.
 */
using UnityEngine;

namespace Drarinia {
	public class ListScroller : MonoBehaviour {

		public enum ScrollDirection {
			LEFT, RIGHT
		}

		public ScrollDirection direction;

		private void OnClick() {
		}

	}

}
