/*
 * Moves the shadow plane between two assigned local positions on request. The static Instance is
 * set in Start, so callers that reach it earlier get null, and a second controller would replace
 * the first.
 */
using UnityEngine;
using Galvotor;

namespace Drarinia {
	public class ShadowController : MonoBehaviour {

		public GameObject shadowPlane;
		public Vector3 shadowNormalPosition;
		public Vector3 shadowOffsetedPosition;

		private static ShadowController instance;

		void Start() {
			instance = this;
		}

		public static ShadowController Instance {
			get { return instance; }
		}

		public void MoveShadowPlaneToOffsetPosition() {
			shadowPlane.transform.localPosition = shadowOffsetedPosition;
		}

		public void MoveShadowPlaneToNormalPosition() {
			shadowPlane.transform.localPosition = shadowNormalPosition;
		}

	}

}
