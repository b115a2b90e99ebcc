using UnityEngine;
using System.Collections.Generic;
using Drarinia;

namespace Galvotor {
	/// <summary>
	/// Keeps one button of the group pressed; each button stands for the language at the same index
	/// in buttonsLanguages.
	/// </summary>
	public class ImageButtonExclusiveController : MonoBehaviour {

		public List<ImageButton> buttons;
		public List<TranslationController.Languages> buttonsLanguages;

		public static TranslationController.LanguageHasChanged languageHasChanged;

		void Start() {
			ImageButton.imageStateHasChanged += HandleImageButtonNewState;
		}

		void OnDestroy() {
			ImageButton.imageStateHasChanged -= HandleImageButtonNewState;
		}

		private void HandleImageButtonNewState(ImageButton sender) {
			int index = buttons.IndexOf(sender);
			// The event is static, so buttons of other groups raise it too.
			if(index < 0) {
				return;
			}

			// The clicked button has toggled itself; it is set pressed again even if it was pressed.
			foreach(ImageButton button in buttons) {
				button.SetButtonState(button == sender ? ImageButton.ButtonState.PRESSED : ImageButton.ButtonState.IDLE);
			}

			if(languageHasChanged != null) {
				languageHasChanged.Invoke(buttonsLanguages[index]);
			}
		}

	}

}
