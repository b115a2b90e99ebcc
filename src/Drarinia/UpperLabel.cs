/*
 * Holds two texture references, one per language-suffixed field, with no behaviour.
 */
using UnityEngine;

namespace Drarinia
{
	public class UpperLabel : MonoBehaviour 
	{
		// text textures
		public Texture relatedTexture_RU;
		public Texture relatedTexture_ENG;
	}
}
