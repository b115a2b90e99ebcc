using UnityEngine;
using System.Collections;

namespace Drarinia
{
	/// <summary>
	/// Moves the local position of this object between fadeOutPosition and fadeInPosition.
	/// </summary>
	public class PositionFader : MonoBehaviour 
	{
		
		// external
		public Vector3 fadeOutPosition;
		public float fadeTime = 1f;
		public Vector3 fadeInPosition;
		
		
		public void Fade(bool fadeIn)
		{
			StartCoroutine(PerformFade(fadeIn ? fadeInPosition : fadeOutPosition));
		}
		
		
		public bool IsFadedIn()
		{
			// Reads the position itself, so a fade that has just started still reports the old
			// state.
			return transform.localPosition == fadeInPosition;
		}
		
		
		private IEnumerator PerformFade(Vector3 targetPosition)
		{	
			Vector3 initialPosition = transform.localPosition;
			
			for (float t = 0f; t < 1.0f; t += Time.deltaTime / fadeTime)
			{
				transform.localPosition = Vector3.Lerp(initialPosition, targetPosition, t);
				
				yield return null;
			}		
			
			transform.localPosition = targetPosition;
		}
	}	
}
