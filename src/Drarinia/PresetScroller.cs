/*
 * Scrolls the UIScrollView on this object by a fixed amount when either assigned Button reports a
 * click, both buttons sharing one handler.
 */
using UnityEngine;

namespace Drarinia
{
	public class PresetScroller : MonoBehaviour 
	{
		// external refereces
		public Button leftScroller;
		public Button rightScroller;

		// internal varaibles
		UIScrollView scollView;


		public void Start()
		{
			scollView = this.GetComponent<UIScrollView>();

			// Unassigned buttons are skipped and never subscribed.
			if (leftScroller)
			{
				leftScroller.buttonIsClickedDelegate += ClickedButtonHandler;
			}

			if (rightScroller)
			{
				rightScroller.buttonIsClickedDelegate += ClickedButtonHandler;
			}
		}
		
		/// <summary>
		/// Left gives -0.5, right gives 0.5; any other button is ignored.
		/// </summary>
		private void ClickedButtonHandler(Button button)
		{
			if (button == leftScroller)
			{
				scollView.Scroll(-0.5f);
			}
			else if (button == rightScroller)
			{
				scollView.Scroll(0.5f);
			}			
		}		
	}
}
