/*
 * At start, sets the panel's clip region to 1600 wide and to the background texture's height, with
 * 150 horizontal softness. ResetScrollViewOffsets zeroes the clip offset and refreshes the panel.
 */
using UnityEngine;

namespace Drarinia
{	
	public class ResetScrollViewSize : MonoBehaviour {

	    public UITexture backgroundTexture;
		
		void Start () 
		{
			UIPanel panel = GetComponent<UIPanel>();
			Vector4 clipRegion = panel.baseClipRegion;
			
			clipRegion.z = 1600f;
			clipRegion.w = backgroundTexture.height;
						
			panel.baseClipRegion = clipRegion;

			panel.clipSoftness = new Vector2(150, 0);
		}
		
		public void ResetScrollViewOffsets()
		{
			UIPanel panel = GetComponent<UIPanel>();
			Vector2 contentOffset = panel.clipOffset;
			contentOffset.x = 0;
			contentOffset.y = 0;

			panel.clipOffset = contentOffset;
			panel.Refresh();
		}
	}
}
