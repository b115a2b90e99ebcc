/*
 * On a language change, sets targetTexture to the RUS or ENG texture. A null texture leaves the
 * current one in place, so a missing translation keeps showing the previous language.
 */
using UnityEngine;
using Galvotor;

namespace Drarinia {
	public class SingleTextureTranslatableUnit : AbstractTranslatableUnit {

		public UITexture targetTexture;

		public Texture RUS_texture;
		public Texture ENG_texture;

		protected override void UpdateTextures (TranslationController.Languages newLang) {
			if(newLang == TranslationController.Languages.RUS) {
				if(RUS_texture != null) {
					targetTexture.mainTexture = RUS_texture;
				}
			}
			else if(newLang == TranslationController.Languages.ENG) {
				if(ENG_texture != null) {
					targetTexture.mainTexture = ENG_texture;
				}
			}

		}

	}

}
