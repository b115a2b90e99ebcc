// Stand-in for the Unity engine (not Unity itself): renderers, meshes, materials and textures.
// Nothing is drawn; assets carry a name and the values set on them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class Mesh : Object {
	}

	public class Shader : Object {
	}

	public class Material : Object {
		public Shader shader;
		internal readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		internal readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public float GetFloat(string propertyName) {
			float value;
			floats.TryGetValue(propertyName, out value);
			return value;
		}

		public void SetFloat(string propertyName, float value) {
			floats[propertyName] = value;
		}

		public void SetTexture(string propertyName, Texture texture) {
			textures[propertyName] = texture;
		}

		internal Material Copy() {
			Material copy = new Material { name = name, shader = shader };
			foreach(KeyValuePair<string, float> pair in floats) {
				copy.floats[pair.Key] = pair.Value;
			}
			foreach(KeyValuePair<string, Texture> pair in textures) {
				copy.textures[pair.Key] = pair.Value;
			}
			return copy;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		private Material[] slots = new Material[1];
		private bool ownCopies;

		public Material[] sharedMaterials {
			get { return (Material[])slots.Clone(); }
			set { slots = (Material[])value.Clone(); }
		}

		/// <summary>
		/// Sets the first material.
		/// </summary>
		public Material material {
			set { slots[0] = value; }
		}

		/// <summary>
		/// The renderer's own copies of its materials, made on the first call.
		/// </summary>
		public Material[] materials {
			get {
				if(!ownCopies) {
					ownCopies = true;
					slots = slots.Select(shared => shared.Copy()).ToArray();
				}
				return (Material[])slots.Clone();
			}
		}

		internal override void CopyFrom(Component source, Dictionary<Object, Object> map) {
			Renderer original = (Renderer)source;
			enabled = original.enabled;
			slots = (Material[])original.slots.Clone();
		}
	}

	public class MeshFilter : Component {
		public Mesh mesh;

		internal override void CopyFrom(Component source, Dictionary<Object, Object> map) {
			mesh = ((MeshFilter)source).mesh;
		}
	}
}
