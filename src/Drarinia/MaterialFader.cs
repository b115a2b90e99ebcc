/*
 * Fades one float shader property on this object's renderer materials between 0 and 0.6 over a
 * quarter second. Fade picks the direction and starts one coroutine for each material whose shader
 * name equals either configured name. Each coroutine interpolates from the property's current
 * value, so a fade started midway continues from wherever the value is. IsFadedIn reads the same
 * property back and needs the exact activation value that a finished fade-in writes.
 */
using UnityEngine;
using System.Collections;

namespace Drarinia
{
	public class MaterialFader : MonoBehaviour 
	{					
		
		// internal variables
		private float normalParameter = 0f;			
		/// <summary>
		/// Seconds per fade; t grows by deltaTime / fadeTime each frame, so at 60 fps a fade takes
		/// about 15 frames.
		/// </summary>
		private float fadeTime = 0.25f;

		// public settings
		public string AnimatableShaderName_1 = "test";		
		public string AnimatableShaderName_2 = "MaterialTextured";
		/// <summary>
		/// Read and written by name on every matching material, so the shader must expose a float
		/// under this name.
		/// </summary>
		public string materialPropertyMame = "_alpha";		// alpha or emission
		private float activationParameter = 0.6f;

		// public functions


		public void Fade(bool fadeIn)
		{
			if (fadeIn)
			{
				Material[] mat = renderer.materials; // acquire materials 
				
				foreach (Material material in mat)
				{	
					if (material.shader.name == AnimatableShaderName_1 || material.shader.name == AnimatableShaderName_2)
					{
						StartCoroutine(PerformFadeIn(material));
					}
				}
			}
			else
			{
				Material[] mat = renderer.materials; // acquire materials 
				
				foreach (Material material in mat)
				{
					if (material.shader.name == AnimatableShaderName_1 || material.shader.name == AnimatableShaderName_2)
					{
						StartCoroutine(PerformFadeOut(material));
					}
				}				
				
			}
		}
		
		public bool IsFadedIn()
		{
			foreach (Material material in renderer.materials)
			{
				// Exact float comparison: a material left midway, say at 0.3, makes this false;
				// with no matching materials the method returns true.
				if ((material.shader.name == AnimatableShaderName_1 || material.shader.name == AnimatableShaderName_2) && material.GetFloat(materialPropertyMame) != activationParameter)
				{
					return false;
				}
			}
			return true;
		}


		// coroutines 
		
		private IEnumerator PerformFadeIn(Material material)
		{	
			// Starting from the current value lets a fade in the other direction pick up where the
			// previous one stopped.
			float initialParameterValue = material.GetFloat(materialPropertyMame); 
			float newParameterValue = initialParameterValue;
			
			
			// fading cycle to normalized t value
			for (float t = 0f; t < 1.0f; t += Time.deltaTime / fadeTime)
			{
				// interpolate values
				
				newParameterValue = Mathf.Lerp(initialParameterValue, activationParameter, t);
				
				// write values
				material.SetFloat(materialPropertyMame, newParameterValue);

				yield return null;
			}		
			
			// The last interpolated t stays below 1, so the exact target is written here.
			material.SetFloat(materialPropertyMame, activationParameter);
		}
		
		
		private IEnumerator PerformFadeOut(Material material)
		{	
			float initialParameterValue = material.GetFloat(materialPropertyMame); 
			float newParameterValue = initialParameterValue;

			// fading cycle to normalized t value
			for (float t = 0f; t < 1.0f; t += Time.deltaTime / fadeTime)
			{
				// interpolate values
				
				newParameterValue = Mathf.Lerp(initialParameterValue, normalParameter, t);
				
				// write values
				material.SetFloat(materialPropertyMame, newParameterValue);
				
				yield return null;
			}		
			
			// Exact end value, matching the fade-in's final write.
			material.SetFloat(materialPropertyMame, normalParameter);
		}
	}	
}
