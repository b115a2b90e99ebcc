/*
 * When the language changes, copies the four state textures for RUS or ENG into targetButton and
 * then calls its ExplicitlyUpdateTexture. Unlike SingleTextureTranslatableUnit, it assigns
 * textures even when they are null.
 */
using UnityEngine;
using Galvotor;

namespace Drarinia {
	public class ImageButtonTranslatableUnit : AbstractTranslatableUnit {

		public ImageButton targetButton;

		public Texture RUS_IdleTexture;
		public Texture RUS_HoverIdleTexture;

		public Texture RUS_PressedTexture;
		public Texture RUS_PressedHoverTexture;

		public Texture ENG_IdleTexture;
		public Texture ENG_HoverIdleTexture;

		public Texture ENG_PressedTexture;
		public Texture ENG_PressedHoverTexture;

		/// <summary>
		/// Any language other than RUS or ENG leaves the textures as they were but still triggers
		/// the update call.
		/// </summary>
		protected override void UpdateTextures (TranslationController.Languages newLang) {
			if(newLang == TranslationController.Languages.RUS) {
				targetButton.IdleTexture = RUS_IdleTexture;
				targetButton.HoverIdleTexture = RUS_HoverIdleTexture;
				targetButton.PressedTexture = RUS_PressedTexture;
				targetButton.PressedHoverTexture = RUS_PressedHoverTexture;
			}
			else if(newLang == TranslationController.Languages.ENG) {
				targetButton.IdleTexture = ENG_IdleTexture;
				targetButton.HoverIdleTexture = ENG_HoverIdleTexture;
				targetButton.PressedTexture = ENG_PressedTexture;
				targetButton.PressedHoverTexture = ENG_PressedHoverTexture;
			}

			targetButton.ExplicitlyUpdateTexture();
		}

	}

}
