/*
 * Joins the image part and the logic part on the same GameObject into one button. It passes
 * logical state and the allow flags down to both parts, and re-raises the logic part's change
 * callback as configurationButtonStateHasChanged, with itself as sender. Component references are
 * fetched in Start and also lazily in most methods, so callers can use those methods before Start
 * runs. The NORMAL branch of SetButtonLogicalState uses the references without fetching them, so
 * it needs Start to have run.
 */
using UnityEngine;

namespace Drarinia
{
	public class ConfiguratorButton : MonoBehaviour
	{
	
		public delegate void ConfigurationButtonStateHasChanged(ConfiguratorButton button);
		public ConfigurationButtonStateHasChanged configurationButtonStateHasChanged;

		private ConfiguratorImageButton visualPart;
		private ConfiguratorLogicButton logicalPart;

		/// <summary>
		/// Sending PRESSED always shows the pressed look, and the pressed look flips the background
		/// mark. Sending PRESSED to a button that is already pressed therefore clears the mark
		/// while the logical state stays PRESSED.
		/// </summary>
		public void SetButtonLogicalState(ConfiguratorButtonLogicalState.LogicalStates newState) {
			if(newState == ConfiguratorButtonLogicalState.LogicalStates.NORMAL) {
				// сбрасываем кнопку иначе нет смысла
				// The pressed look toggles the mark, so only a pressed button gets it, to clear it.
				if(logicalPart.GetLogicalState() == ConfiguratorButtonLogicalState.LogicalStates.PRESSED) {
					visualPart.SetButtonState(ConfiguratorButtonState.States.PRESSED);
				}
				logicalPart.SetLogicalState(newState);
			}
			else if(newState == ConfiguratorButtonLogicalState.LogicalStates.PRESSED) {
				if(logicalPart == null)
					logicalPart = this.GetComponent<ConfiguratorLogicButton>();

				if(visualPart == null)
					visualPart = this.GetComponent<ConfiguratorImageButton>();

				visualPart.SetButtonState(ConfiguratorButtonState.States.PRESSED);
			}
				
			// For NORMAL this repeats the call above, but SetLogicalState ignores a value equal to
			// the current one, so the second call changes nothing.
			logicalPart.SetLogicalState(newState);
		}

		public ConfiguratorButtonLogicalState.LogicalStates GetButtonLogicalState() {
			if(logicalPart == null)
				logicalPart = this.GetComponent<ConfiguratorLogicButton>();
			return logicalPart.GetLogicalState();
		}

		public ConfiguratorComponentNames.Names GetButtonRelatedComponent() {
			if(logicalPart == null)
				logicalPart = this.GetComponent<ConfiguratorLogicButton>();
			return logicalPart.buttonRelatedComponent;
		}

		/// <summary>
		/// Turns on or off, together, both the pressed look and the logic callbacks that a long
		/// press causes.
		/// </summary>
		public void AllowButtonToPropogatePressEvents(bool allow) {
			// визуальная часть кнопки
			if(visualPart == null)
				visualPart = this.GetComponent<ConfiguratorImageButton>();
			visualPart.changeAppearanceOnPress = allow;

			// логическая часть кнопки
			if(logicalPart == null)
				logicalPart = this.GetComponent<ConfiguratorLogicButton>();
			logicalPart.propogateEventsOnPress = allow;
		}

		public void AllowButtonToPropogateHoverEvents(bool allow) {
			// визуальная часть кнопки
			if(visualPart == null)
				visualPart = this.GetComponent<ConfiguratorImageButton>();
			visualPart.changeAppearanceOnHover = allow;
			
			// логическая часть кнопки
			if(logicalPart == null)
				logicalPart = this.GetComponent<ConfiguratorLogicButton>();
			logicalPart.propogateEventsOnHover = allow;
		}

		public void Start() {
			visualPart = this.GetComponent<ConfiguratorImageButton>();
			logicalPart = this.GetComponent<ConfiguratorLogicButton>();

			// This is an assignment, not +=, so it replaces any callback set on the logic part
			// before.
			logicalPart.buttonLogicalStateHasChanged = HandleNewButtonLogicState;
		}

		/// <summary>
		/// The logic part's sender is dropped, and listeners always receive this wrapper instead.
		/// </summary>
		private void HandleNewButtonLogicState(ConfiguratorLogicButton button) {
			if(configurationButtonStateHasChanged != null) {
				configurationButtonStateHasChanged(this);
			}
		}

	}

}
