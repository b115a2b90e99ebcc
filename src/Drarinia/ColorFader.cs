using UnityEngine;
using System.Collections;

namespace Drarinia
{
	/// <summary>
	/// Fades the colour of the UITexture on this object between fadeOutColor and fadeInColor.
	/// </summary>
	public class ColorFader : MonoBehaviour 
	{
		
		// external
		public Color fadeOutColor = new Color(1f, 1f, 1f, 0f);
		public float fadeTime = 1f;
		public Color fadeInColor = Color.white;

		// internal		
		private UITexture thisTexture;
		
		
		// Awake, not Start: buttons are set pressed right after they are instantiated.
		public void Awake()
		{
			thisTexture = this.GetComponent<UITexture>();
		}
		
		public void Fade(bool fadeIn)
		{
			StartCoroutine(PerformFade(fadeIn ? fadeInColor : fadeOutColor));
		}
		
		
		public bool IsFadedIn()
		{
			return thisTexture.color == fadeInColor;
		}
		
		
		private IEnumerator PerformFade(Color targetColor)
		{	
			Color initialColor = thisTexture.color;
			
			for (float t = 0f; t < 1.0f; t += Time.deltaTime / fadeTime)
			{
				thisTexture.color = Color.Lerp(initialColor, targetColor, t);
				
				yield return null;
			}		
			
			thisTexture.color = targetColor;
		}
	}	
}
