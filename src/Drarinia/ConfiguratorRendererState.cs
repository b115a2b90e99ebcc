/*
 * Holds only the nested State enum with NORMAL and DIM.
 */
using UnityEngine;
using Galvotor;

namespace Drarinia {
	public class ConfiguratorRendererState  {

		public enum State {
			NORMAL, DIM
		}

	}

}
