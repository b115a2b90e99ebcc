/*
 * Fades the alpha of this object's UITexture toward fadeInValue or fadeOutValue over fadeTime
 * seconds, one coroutine per Fade call, starting from the current alpha. Start caches the texture,
 * so it must run before Fade or IsFadedIn.
 */
using UnityEngine;
using System.Collections;

namespace Drarinia
{
	public class TextureFader : MonoBehaviour 
	{
		
		// external
		public float fadeOutValue = 0.0f;
		public float fadeTime = 1f;
		public float fadeInValue = 1f;

		// internal		
		private UITexture thisTexture;
		
		
		public void Start()
		{
			thisTexture = this.GetComponent<UITexture>();
		}
		
		public void Fade(bool fadeIn)
		{
			if (fadeIn)
			{
				StartCoroutine(PerformFadeIn());
			}
			else
			{
				StartCoroutine(PerformFadeOut());
			}
		}
		
		
		public bool IsFadedIn()
		{
			// Exact equality, so it holds only after a fade-in completes or when the alpha was
			// already set to that value.
			return thisTexture.alpha == fadeInValue;
		}
		
		
		private IEnumerator PerformFadeIn()
		{	
			float initialWidgetAlpha = thisTexture.alpha;
			float newAlphaValue = initialWidgetAlpha;
			
			
			// t grows by deltaTime / fadeTime each frame; with fadeTime 1 at 30 fps that is about
			// 30 frames.
			for (float t = 0f; t < 1.0f; t += Time.deltaTime / fadeTime)
			{
				newAlphaValue = Mathf.Lerp(initialWidgetAlpha, fadeInValue, t);
				
				thisTexture.alpha = newAlphaValue;
				
				yield return null;
			}		
			
			// Writes the exact target, since the loop ends with t below 1.
			thisTexture.alpha = fadeInValue;
		}
		
		
		private IEnumerator PerformFadeOut()
		{	
			float initialWidgetAlpha = thisTexture.alpha;
			float newAlphaValue = initialWidgetAlpha;
			
			
			for (float t = 0f; t < 1.0f; t += Time.deltaTime / fadeTime)
			{
				newAlphaValue = Mathf.Lerp(initialWidgetAlpha, fadeOutValue, t);
				
				thisTexture.alpha = newAlphaValue;
				
				yield return null;
			}		
			
			thisTexture.alpha = fadeOutValue;
		}	
	}	
}
