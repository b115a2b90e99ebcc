/*
 * Raises the click delegate with itself on each click and ignores hover.
 */
using UnityEngine;

namespace Drarinia {
	public class ClickableButton : Button {
		
		protected override void OnCLickHandler() {
			CallClickDelegate(this);
		}
		
	}

}
