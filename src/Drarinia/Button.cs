/*
 * Base for clickable widgets: OnClick and OnHover pass straight to virtual handlers that do
 * nothing here, so each subclass decides whether to raise buttonIsClickedDelegate or
 * buttonIsHoveredDelegate through the protected Call helpers.
 */
using UnityEngine;

namespace Drarinia {
	public class Button : MonoBehaviour {
		
		public delegate void ButtonIsClicked(Button button);
		public ButtonIsClicked buttonIsClickedDelegate;

		public delegate void ButtonIsHovered(Button button);
		public ButtonIsHovered buttonIsHoveredDelegate;

		public void OnClick() {
			OnCLickHandler();
		}

		protected virtual void OnCLickHandler() {
		}

		public void OnHover(bool isInside) {
			OnHoverHandler(isInside);
		}

		protected virtual void OnHoverHandler(bool isInside) {
		}

		/// <summary>
		/// The call is skipped when no listener is attached.
		/// </summary>
		protected void CallClickDelegate(Button clickedButton) {
			if(buttonIsClickedDelegate != null) {
				buttonIsClickedDelegate.Invoke(clickedButton);
			}
		}

		protected void CallHoverDelegate(Button hoveredButton) {
			if(buttonIsHoveredDelegate != null) {
				buttonIsHoveredDelegate.Invoke(hoveredButton);
			}
		}

	}

}
