/*
 * Turns a click on any child button into loading that button's preset. The handler sets the upper
 * title texture for the current language and hands both language textures to the title's
 * translatable unit, so a later language switch can update the title. It then asks
 * presetController to load the preset and toggles the label panel.
 */
using UnityEngine;
using Galvotor;

namespace Drarinia {
	public class ConfiguratorSelectionContoller : MonoBehaviour {

		public ConfiguratorPresetController presetController;

		public PositionFader labelsPositionFader;
		public PanelFader labelsColorFader;

		public GameObject selectedTitleHolder;

		public void Start() {
			// GetComponentsInChildren skips inactive children by default, so only buttons that are
			// active at Start get hooked.
			Button[] buttons = GetComponentsInChildren<Button>();
			foreach(Button button in buttons) {
				button.buttonIsClickedDelegate += HandleImageButtonNewState;
			}
		}

		public void RevealOrHidePanel() {
			// The position fader's state decides the direction for both faders.
			bool isFadedIn = labelsPositionFader.IsFadedIn();
			labelsPositionFader.Fade(!isFadedIn);
			labelsColorFader.Fade(!isFadedIn);
		}

		public void HidePanel() {
			bool isFadedIn = labelsPositionFader.IsFadedIn();
			if(isFadedIn) {
				labelsPositionFader.Fade(false);
				labelsColorFader.Fade(false);
			}
		}

		/// <summary>
		/// Each clicked button needs ConfiguratorPresetLabel and UpperLabel components beside it.
		/// </summary>
		private void HandleImageButtonNewState(Button button) {
			ConfiguratorPresetLabel labelData = button.GetComponent<ConfiguratorPresetLabel>();
			UpperLabel upperLabelData = button.GetComponent<UpperLabel>();

			// меняем верхний лейбл на нужный
			UITexture upperLabel = selectedTitleHolder.GetComponent<UITexture>();
			TranslationController tController = TranslationController.Instance;
			if(tController.GetCurrentLanguage() == TranslationController.Languages.RUS) {
				upperLabel.mainTexture = upperLabelData.relatedTexture_RU;
			}
			else if(tController.GetCurrentLanguage() == TranslationController.Languages.ENG) {
				upperLabel.mainTexture = upperLabelData.relatedTexture_ENG;
			}

			SingleTextureTranslatableUnit translatableUnit = selectedTitleHolder.GetComponent<SingleTextureTranslatableUnit>();
			translatableUnit.RUS_texture = upperLabelData.relatedTexture_RU;
			translatableUnit.ENG_texture = upperLabelData.relatedTexture_ENG;

			presetController.LoadNewPreset(labelData.relatedPresetName);

			RevealOrHidePanel();
		}

	}

}
