/*
 * Drives a configurator button's look from press and hover messages. Hovering fades the hover
 * texture in, and leaving or clicking fades it out. A press held for one second counts as a long
 * press, which toggles the background mark. Current and previous states are both recorded, but
 * only the current one feeds UpdateTexture. The changeAppearance flags let ConfiguratorButton mute
 * the press or hover visuals, while SetButtonState applies its state regardless of them.
 */
using UnityEngine;
using System.Collections;

namespace Drarinia {
	
	public class ConfiguratorImageButton : Button {
		
		public UITexture backgroundSprite;
		public UITexture hoverSprite;

		private ConfiguratorButtonState currentButtonState;
		private ConfiguratorButtonState previousButtonState;
		
		public bool changeAppearanceOnPress = true;
		public bool changeAppearanceOnHover = true;
		
		public void Start() {
			currentButtonState = new ConfiguratorButtonState();
			previousButtonState = new ConfiguratorButtonState();
			currentButtonState.state = previousButtonState.state = ConfiguratorButtonState.States.IDLE;
		}
		
		/// <summary>
		/// A short click sets IDLE, and IDLE fades the hover texture out.
		/// </summary>
		protected override void OnCLickHandler() {
			if(changeAppearanceOnPress) {
				previousButtonState.state = currentButtonState.state;
				currentButtonState.state = ConfiguratorButtonState.States.IDLE;
				UpdateTexture();
			}
		}
		
		private void OnLongPress() {
			if(changeAppearanceOnPress) {
				previousButtonState.state = currentButtonState.state;
				currentButtonState.state = ConfiguratorButtonState.States.PRESSED;
				UpdateTexture();
			}
		}
		
		/// <summary>
		/// Pressing starts a one-second timer and releasing cancels it, so only a hold of at least
		/// one second reaches OnLongPress.
		/// </summary>
		private void OnPress(bool isPressed) {
			if(isPressed) {
				StartCoroutine("TimePress");
			}
			
			if(!isPressed) {
				StopCoroutine("TimePress");
			}
		}
		
		IEnumerator TimePress() {
			yield return new WaitForSeconds(1.0f);
			OnLongPress();
		}
		
		protected override void OnHoverHandler(bool isInside) {
			if(changeAppearanceOnHover) {
				previousButtonState.state = currentButtonState.state;
				if(isInside) {
					currentButtonState.state = ConfiguratorButtonState.States.HOVER;
				}
				else {
					currentButtonState.state = ConfiguratorButtonState.States.IDLE;
				}
				UpdateTexture();
			}
		}
		
		public ConfiguratorButtonState ButtonState() {
			return this.currentButtonState;
		}
		
		/// <summary>
		/// The state objects are created here in case this runs before Start. If it does, Start
		/// later replaces both with IDLE objects, while the faders keep the look set here.
		/// </summary>
		public void SetButtonState(ConfiguratorButtonState.States newState) {
			if(currentButtonState == null) {
				currentButtonState = new ConfiguratorButtonState();
			}
			
			if(previousButtonState == null) {
				previousButtonState = new ConfiguratorButtonState();
			}
			
			previousButtonState.state = currentButtonState.state;
			currentButtonState.state = newState;
			
			UpdateTexture();
		}
		
		private void UpdateTexture() {
			switch(currentButtonState.state) {
			case ConfiguratorButtonState.States.IDLE: 
				MarkHovered(false);
				break;
			case ConfiguratorButtonState.States.HOVER: 
				MarkHovered(true);
				break;
			// PRESSED toggles rather than sets. The fader's current state decides the result, so
			// two PRESSED updates in a row leave the background unmarked again.
			case ConfiguratorButtonState.States.PRESSED: 
				if(BackgroundIsMarked()) {
					MarkBackground(false);
				}
				else {
					MarkBackground(true);
				}
				break;
			}
		}
		
		private void MarkBackground(bool active) {
			ColorFader fader = backgroundSprite.GetComponent<ColorFader>();
			fader.Fade(active);
		}
		
		private bool BackgroundIsMarked() {
			ColorFader fader = backgroundSprite.GetComponent<ColorFader>();
			return fader.IsFadedIn();
		}
		
		
		private void MarkHovered(bool active) {
			TextureFader fader = hoverSprite.GetComponent<TextureFader>();
			fader.Fade(active);
		}
		
	}

}
