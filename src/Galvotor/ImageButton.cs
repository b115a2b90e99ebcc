using UnityEngine;

namespace Galvotor {
	/// <summary>
	/// A toggle button on the UITexture of its object, drawn idle or pressed, with or without the
	/// pointer over it; NGUI calls OnClick and OnHover.
	/// </summary>
	public class ImageButton : MonoBehaviour {

		public enum ButtonState {
			IDLE, PRESSED
		}

		public delegate void ImageStateHasChanged(ImageButton sender);
		/// <summary>
		/// Static, so it is raised for every ImageButton and listeners compare the sender.
		/// </summary>
		public static ImageStateHasChanged imageStateHasChanged;

		public Texture IdleTexture;
		public Texture HoverIdleTexture;

		public Texture PressedTexture;
		public Texture PressedHoverTexture;

		public ButtonState state;
		private bool isHovered;

		void Start() {
			ExplicitlyUpdateTexture();
		}

		/// <summary>
		/// A click toggles the state and is the only change that raises the delegate.
		/// </summary>
		public void OnClick() {
			SetButtonState(state == ButtonState.IDLE ? ButtonState.PRESSED : ButtonState.IDLE);

			if(imageStateHasChanged != null) {
				imageStateHasChanged.Invoke(this);
			}
		}

		public void OnHover(bool isInside) {
			isHovered = isInside;
			ExplicitlyUpdateTexture();
		}

		public void SetButtonState(ButtonState newState) {
			state = newState;
			ExplicitlyUpdateTexture();
		}

		/// <summary>
		/// Looks the widget up on every call, so it works before Start.
		/// </summary>
		public void ExplicitlyUpdateTexture() {
			UITexture texture = GetComponent<UITexture>();
			if(state == ButtonState.IDLE) {
				texture.mainTexture = isHovered ? HoverIdleTexture : IdleTexture;
			}
			else {
				texture.mainTexture = isHovered ? PressedHoverTexture : PressedTexture;
			}
		}

	}

}
