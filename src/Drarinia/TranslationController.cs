/*
 * Holds the current language and broadcasts each change through the static
 * languageHasChangedDelegate. Changes arrive from the static event of
 * ImageButtonExclusiveController, which is hooked in Start and unhooked in OnDestroy.
 */
using UnityEngine;
using Galvotor;

namespace Drarinia {
	public class TranslationController : MonoBehaviour {

		public enum Languages {
			RUS, ENG
		}

		public delegate void LanguageHasChanged(Languages newLang);
		public static LanguageHasChanged languageHasChangedDelegate;

		/// <summary>
		/// The language starts as RUS, the enum's first value, and no broadcast is sent for this
		/// starting value.
		/// </summary>
		private Languages currentLanguage;

		private static TranslationController instance;

		void Start() {
			instance = this;

			ImageButtonExclusiveController.languageHasChanged += ChangeApplicationLanguage;
		}

		void OnDestroy() {
			ImageButtonExclusiveController.languageHasChanged -= ChangeApplicationLanguage;
		}

		public static TranslationController Instance {
			get { return instance; }
		}

		/// <summary>
		/// The change is broadcast even when the new language equals the current one.
		/// </summary>
		public void ChangeApplicationLanguage(Languages newLang)  {
			currentLanguage = newLang;

			if(languageHasChangedDelegate != null) {
				languageHasChangedDelegate.Invoke(currentLanguage);
			}
		}

		public Languages GetCurrentLanguage() {
			return currentLanguage;
		}

	}

}
