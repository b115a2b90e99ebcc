/*
 * Holds two meshes for its object, and on every frame in which both the sur and sur_extra
 * renderers are disabled, puts the initial mesh back.
 */
using UnityEngine;

namespace Drarinia {
	public class MeshSubstitute : MonoBehaviour {
		
		public Mesh initialMesh;
		public Mesh meshSubstitute;
		
		public Renderer sur;
		public Renderer sur_extra;
		
		void Update() {
			if(!sur.renderer.enabled && !sur_extra.renderer.enabled) {
				MeshFilter filter = this.gameObject.GetComponent<MeshFilter>();
				filter.mesh = initialMesh;
			}
		}
		
	}

}
