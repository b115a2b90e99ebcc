using UnityEngine;
using System.Collections;

namespace Drarinia
{
	/// <summary>
	/// Fades the alpha of the UIPanel on this object between fadeOutValue and fadeInValue.
	/// </summary>
	public class PanelFader : MonoBehaviour 
	{
		
		// external
		public float fadeOutValue = 0.0f;
		public float fadeTime = 1f;
		public float fadeInValue = 1f;

		// internal		
		private UIPanel thisPanel;
		
		
		public void Awake()
		{
			thisPanel = this.GetComponent<UIPanel>();
		}
		
		public void Fade(bool fadeIn)
		{
			StartCoroutine(PerformFade(fadeIn ? fadeInValue : fadeOutValue));
		}
		
		
		public bool IsFadedIn()
		{
			// Exact float comparison, as in TextureFader.
			return thisPanel.alpha == fadeInValue;
		}
		
		
		private IEnumerator PerformFade(float targetAlpha)
		{	
			float initialPanelAlpha = thisPanel.alpha;
			
			for (float t = 0f; t < 1.0f; t += Time.deltaTime / fadeTime)
			{
				thisPanel.alpha = Mathf.Lerp(initialPanelAlpha, targetAlpha, t);
				
				yield return null;
			}		
			
			thisPanel.alpha = targetAlpha;
		}
	}	
}
