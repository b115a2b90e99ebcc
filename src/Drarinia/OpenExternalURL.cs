/*
 * Opens the configured URL through Unity's Application.OpenURL when clicked.
 */
using UnityEngine;

namespace Drarinia
{
	public class OpenExternalURL : MonoBehaviour 
	{
		// settings
		public string URL = "www.vendor-site.example";	   

		// public functions
		public void OnClick()
		{			
			Application.OpenURL(URL);
		}
	}
}
