/*
 * Keeps a configurator button's logical state and reports it through buttonLogicalStateHasChanged.
 * HOVERED_IN and HOVERED_OUT are never kept: each is set only while the callback runs, and then
 * the prior state is restored, so a listener sees it only during its call. A press held one second
 * sends HOVERED_IN, toggles between NORMAL and PRESSED, then sends HOVERED_OUT. isInside decides
 * whether a plain click sends HOVERED_IN or HOVERED_OUT.
 */
using UnityEngine;
using System.Collections;

namespace Drarinia
{
	public class ConfiguratorLogicButton : MonoBehaviour
	{
		public delegate void ButtonLogicalStateHasChanged(ConfiguratorLogicButton button);
		public ButtonLogicalStateHasChanged buttonLogicalStateHasChanged;

		public ConfiguratorComponentNames.Names buttonRelatedComponent;

		/// <summary>
		/// This field is never assigned in this code, so Awake starts from the enum's default
		/// value.
		/// </summary>
		private ConfiguratorButtonLogicalState.LogicalStates defaultButtonState;

		private ConfiguratorButtonLogicalState buttonLogicalState;

		/// <summary>
		/// isInside starts true, so the first click sends HOVERED_IN. Each click flips it, a long
		/// press sets it false, and RemoveHover sets it true.
		/// </summary>
		private bool isInside = true;
		
		public bool propogateEventsOnHover = true;
		public bool propogateEventsOnPress = true;

		public void Awake()  {
			buttonLogicalState = new ConfiguratorButtonLogicalState();
			buttonLogicalState.state = defaultButtonState;
		} 

		/// <summary>
		/// Any state other than NORMAL becomes NORMAL, and NORMAL becomes PRESSED. Clearing
		/// isInside makes the next click send HOVERED_OUT.
		/// </summary>
		public void OnLongPress() {
			if(buttonLogicalState.state == ConfiguratorButtonLogicalState.LogicalStates.NORMAL) {
				buttonLogicalState.state = ConfiguratorButtonLogicalState.LogicalStates.PRESSED;
			} 
			else {
				buttonLogicalState.state = ConfiguratorButtonLogicalState.LogicalStates.NORMAL;
			}
			
			if(propogateEventsOnPress) {
				PropogateRelatedCallbacks();
			}

			isInside = false;
		}

		private void OnPress(bool isPressed) {
			if(isPressed) {
				StartCoroutine("TimePress");
			}
			
			if(!isPressed) {
				StopCoroutine("TimePress");
			}
		}
		
		/// <summary>
		/// Example: a NORMAL button held for one second with both flags on first sends HOVERED_IN.
		/// It then becomes PRESSED and fires the press callback, sends HOVERED_OUT, and ends
		/// PRESSED.
		/// </summary>
		IEnumerator TimePress() {
			yield return new WaitForSeconds(1.0f);

			// вход в состояние наведения
			ConfiguratorButtonLogicalState.LogicalStates stateBeforeHovering = buttonLogicalState.state;
			buttonLogicalState.state = ConfiguratorButtonLogicalState.LogicalStates.HOVERED_IN;
			
			if(propogateEventsOnHover) {
				PropogateRelatedCallbacks();
			}

			// сброс состояния
			buttonLogicalState.state = stateBeforeHovering;
			OnLongPress();
			// A long press that is passed on keeps its new state; otherwise the old one comes back.
			if(propogateEventsOnPress) {
				stateBeforeHovering = buttonLogicalState.state;
			}

			// выход из состояния наведения
			buttonLogicalState.state = ConfiguratorButtonLogicalState.LogicalStates.HOVERED_OUT;
			if(propogateEventsOnHover) {
				PropogateRelatedCallbacks();
			}

			// сброс состояния
			buttonLogicalState.state = stateBeforeHovering;
		}

		/// <summary>
		/// Sends HOVERED_OUT without changing the kept state, and resets isInside so that the next
		/// click sends HOVERED_IN.
		/// </summary>
		public void RemoveHover() {
			ConfiguratorButtonLogicalState.LogicalStates stateBeforeHovering = buttonLogicalState.state;
			buttonLogicalState.state = ConfiguratorButtonLogicalState.LogicalStates.HOVERED_OUT;
			if(propogateEventsOnHover) {
				PropogateRelatedCallbacks();
			}

			// сброс состояния
			buttonLogicalState.state = stateBeforeHovering;
			isInside = true;
		}

		public void OnClick()  {
			if(isInside) {
				ConfiguratorButtonLogicalState.LogicalStates stateBeforeHovering = buttonLogicalState.state;
				buttonLogicalState.state = ConfiguratorButtonLogicalState.LogicalStates.HOVERED_IN;
				if(propogateEventsOnHover) {
					PropogateRelatedCallbacks();
				}
				
				// сброс состояния
				buttonLogicalState.state = stateBeforeHovering;
			}
			else {
				ConfiguratorButtonLogicalState.LogicalStates stateBeforeHovering = buttonLogicalState.state;
				buttonLogicalState.state = ConfiguratorButtonLogicalState.LogicalStates.HOVERED_OUT;
				if(propogateEventsOnHover) {
					PropogateRelatedCallbacks();
				}
				
				// сброс состояния
				buttonLogicalState.state = stateBeforeHovering;
			}

			// Flipping isInside makes successive clicks alternate between HOVERED_IN and
			// HOVERED_OUT.
			if(isInside) {
				isInside = false;
			}
			else if(!isInside){
				isInside = true;
			}
		}

		public ConfiguratorButtonLogicalState.LogicalStates GetLogicalState() {
			return this.buttonLogicalState.state;
		}

		/// <summary>
		/// Writes the state without raising the callback, so a state set from outside is not
		/// reported to listeners.
		/// </summary>
		public void SetLogicalState(ConfiguratorButtonLogicalState.LogicalStates newState) {
			if(newState != buttonLogicalState.state) {
				buttonLogicalState.state = newState;
			}
		}

		private void PropogateRelatedCallbacks() {
			if(buttonLogicalStateHasChanged != null) {
				buttonLogicalStateHasChanged(this);
			}
		}
	}
}
