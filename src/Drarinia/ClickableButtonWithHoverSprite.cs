/*
 * Raises the click delegate on click, and fades its fader in on hover and out when the pointer
 * leaves.
 */
using UnityEngine;

namespace Drarinia {
	public class ClickableButtonWithHoverSprite : Button {

		public ColorFader fader;

		protected override void OnCLickHandler() {
			CallClickDelegate(this);
		}
		
		protected override void OnHoverHandler(bool isInside) {
			fader.Fade(isInside);
		}



	}

}
