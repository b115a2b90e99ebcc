/*
 * Swaps its renderer's material among three assigned ones on request from ConfiguratorRenderer. If
 * componentIsInterior is set, highlighting this part first turns the visible parts transparent.
 */
using UnityEngine;

namespace Drarinia {
	public class ConfiguratorRenderableComponent : MonoBehaviour {

		public Material normalStateMaterial;
		public Material transparentMaterial; // используется для xRay режима
		public Material highlightedMaterial;

		public bool componentIsInterior;

		public void SetMaterialToNormal() {
			renderer.material = normalStateMaterial;
		}
		
		public void SetMaterialToTransparent() {
			renderer.material = transparentMaterial;
		}
		
		public void SetMaterialToHighlighted() {
			renderer.material = highlightedMaterial;

		}

	}

}
