/*
 * Shows the parts of the model under prefabsParentObject that a preset needs, and keeps their
 * materials in step with x-ray mode and highlighting. Parts are found by the ConfiguratorComponent
 * name on their transform. A part counts as visible when the renderers in its subtree are enabled.
 * addedComponents remembers which names belong to the current preset, so that undoing a highlight
 * can hide a previewed part again. X-ray mode is toggled through the static ImageButton event and
 * makes every visible part transparent. The static Instance is set in Start and is null until
 * then.
 */
using UnityEngine;
using System.Collections.Generic;
using Galvotor;

namespace Drarinia {
	public class ConfiguratorRenderer : MonoBehaviour {

		public Material mainMaterial;

		/// <summary>
		/// Holds the names shown for the current preset plus those toggled by
		/// SwitchComponentPresense. It is created in Start and is null until then.
		/// </summary>
		private List<ConfiguratorComponentNames.Names> addedComponents;

		public ImageButton xRayButton;
		private bool isXRayEnabled;

		public Transform prefabsParentObject;

		public GameObject defaultPreset;

		private static ConfiguratorRenderer instance;

		void Start() {
			// The handler is added only when an x-ray button is assigned but is removed in
			// OnDestroy either way. Removing a handler that was never added leaves the event
			// unchanged.
			if(xRayButton != null) {
				ImageButton.imageStateHasChanged += HandleXraySwitching;
			}
			addedComponents = new List<ConfiguratorComponentNames.Names>();
			instance = this;
		}

		void OnDestroy() {
			ImageButton.imageStateHasChanged -= HandleXraySwitching;
		}

		public static ConfiguratorRenderer Instance {
			get { return instance; }
		}

		/// <summary>
		/// The order of steps matters: hide everything, show the environment and the preset's
		/// mandatory parts, then recolor. The recolor pass touches only renderers that are enabled
		/// by then, so it must come last.
		/// </summary>
		public void UpdateRenderableComponents(ref ConfiguratorPreset preset) {
			// сбрасываем флаги 
			addedComponents.Clear();
			// и скрываем все добавленные ранее модели 
			ShowOrHideElementAndItsChildren(false, prefabsParentObject);

			// The preset's color texture goes into the _Texture property of the shared main
			// material, so every renderer using that material changes at once.
			mainMaterial.SetTexture("_Texture", preset.relatedHelicopterColor);

			// активируем обстановку
			Transform obstanovkaTransform = FindComponentWithAName(ConfiguratorComponentNames.Names.GENERIC_ENVIRONMENT);
			// The environment must exist under the parent, because a missing name gives null here.
			ShowOrHideElementAndItsChildren(true, obstanovkaTransform);

			// активируем все новые элементы
			foreach(ConfiguratorComponentNames.Names name in preset.mandatoryComponents) {
				Transform componentTransform = FindComponentWithAName(name);
				ShowOrHideElementAndItsChildren(true, componentTransform);
				addedComponents.Add(name);
			}


			if(isXRayEnabled) {
				SetAllVisibleToTransaprent();
			}
			else {
				SetAllVisibleToNormal();
			}
		}

		/// <summary>
		/// GetComponentsInChildren returns the whole subtree, including the node itself, so the
		/// self check skips only the root. Each deeper node is therefore set once per ancestor,
		/// which gives the same end state.
		/// </summary>
		private void ShowOrHideElementAndItsChildren(bool doesShow, Transform obj) {
			if(obj.renderer != null)
				obj.renderer.enabled = doesShow;
			if(obj.childCount > 0) {
				Transform[] children = obj.GetComponentsInChildren<Transform>();
				foreach(Transform child in children) {
					if(child.gameObject != obj.gameObject) {
						ShowOrHideElementAndItsChildren(doesShow, child);
					}
				}
			}
		}

		/// <summary>
		/// Returns the first transform, in the order GetComponentsInChildren yields them, whose
		/// ConfiguratorComponent carries the name, or null if none matches.
		/// </summary>
		private Transform FindComponentWithAName(ConfiguratorComponentNames.Names componentName) {
			Transform foundComponent = null;
			Transform[] allComponents = prefabsParentObject.GetComponentsInChildren<Transform>();

			foreach(Transform component in allComponents) {
				if(component.gameObject != this.gameObject) {
					ConfiguratorComponent componentData = component.GetComponent<ConfiguratorComponent>();
					if(componentData != null && componentData.componentName == componentName) {
						foundComponent = component;
						break;
					}
				}
			}

			return foundComponent;
		}

		/// <summary>
		/// The name must exist under the parent, because component is used without a null check.
		/// Highlighting shows the part even if it is not in the preset. Undoing the highlight
		/// restores the materials and hides the part again unless it is in addedComponents, so a
		/// highlight can preview a part that the preset lacks.
		/// </summary>
		public void HighlightComponent(bool doesHighlight, ConfiguratorComponentNames.Names componentName) {
			Transform component = FindComponentWithAName(componentName);

			ConfiguratorRenderableComponent renderable = component.GetComponent<ConfiguratorRenderableComponent>();
			if(renderable != null) {
				if(doesHighlight) {
					if(renderable.componentIsInterior) {
						SetAllVisibleToTransaprent();
					}
					ShowOrHideElementAndItsChildren(true, component);
					SetComponentAndChildremMaterialToHighlighted(component);
				}
				else {
					SetAllVisibleToNormal();
					SetComponentAndChildremMaterialToNormal(component);
					if(!addedComponents.Contains(componentName)) {
						ShowOrHideElementAndItsChildren(false, component);
					}
				}
			}

		}

		/// <summary>
		/// In x-ray mode the subtree is not touched directly. Instead the whole visible model is
		/// set transparent, which covers this subtree while it is shown.
		/// </summary>
		private void SetComponentAndChildremMaterialToNormal(Transform component) {
			if(!isXRayEnabled) {
				ConfiguratorRenderableComponent renderable = component.GetComponent<ConfiguratorRenderableComponent>();
				if(renderable != null) {
					renderable.SetMaterialToNormal();
				}

				if(component.childCount > 0) {
					Transform[] children = component.GetComponentsInChildren<Transform>();
					foreach(Transform child in children) {
						if(child.gameObject != component.gameObject) {
							SetComponentAndChildremMaterialToNormal(child);
						}
					}
				}
			}
			else {
				SetAllVisibleToTransaprent();
			}
		}
		
		private void SetComponentAndChildremMaterialToHighlighted(Transform component) {
			ConfiguratorRenderableComponent renderable = component.GetComponent<ConfiguratorRenderableComponent>();
			if(renderable != null) {
				renderable.SetMaterialToHighlighted();
			}
			
			if(component.childCount > 0) {
				Transform[] children = component.GetComponentsInChildren<Transform>();
				foreach(Transform child in children) {
					if(child.gameObject != component.gameObject) {
						SetComponentAndChildremMaterialToHighlighted(child);
					}
				}
			}
		}

		/// <summary>
		/// Does nothing in x-ray mode, so ending a highlight keeps the model transparent.
		/// </summary>
		private void SetAllVisibleToNormal() {
			if(!isXRayEnabled) {
				Transform[] allComponents = prefabsParentObject.GetComponentsInChildren<Transform>();
				foreach(Transform component in allComponents) {
					if(component.renderer != null && component.renderer.enabled) {
						ConfiguratorRenderableComponent renderable = component.GetComponent<ConfiguratorRenderableComponent>();
						if(renderable != null) {
							renderable.SetMaterialToNormal();
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Only enabled renderers change, so hidden parts keep the material they had.
		/// </summary>
		private void SetAllVisibleToTransaprent() {
			Transform[] allComponents = prefabsParentObject.GetComponentsInChildren<Transform>();
			foreach(Transform component in allComponents) {
				if(component.renderer != null && component.renderer.enabled) {
					ConfiguratorRenderableComponent renderable = component.GetComponent<ConfiguratorRenderableComponent>();
					if(renderable != null) {
						renderable.SetMaterialToTransparent();
					}
				}
			}
		}

		/// <summary>
		/// Only toggles membership and does not show or hide the part. Membership decides whether
		/// ending a highlight hides the part.
		/// </summary>
		public void SwitchComponentPresense(ConfiguratorComponentNames.Names componentName) {
			if(!addedComponents.Contains(componentName)) {
				addedComponents.Add(componentName);
			}
			else {
				addedComponents.Remove(componentName);
			}
		}

		/// <summary>
		/// Every ImageButton state change calls this, so it reacts only to the assigned x-ray
		/// button, and each change of that button flips the mode.
		/// </summary>
		public void HandleXraySwitching(ImageButton thisButton) {
			if(thisButton == xRayButton) { 
				isXRayEnabled = !isXRayEnabled; // переключаем xRay режим
				if(isXRayEnabled) {
					SetAllVisibleToTransaprent();
				}
				else {
					SetAllVisibleToNormal();
				}
			}
		}

		/// <summary>
		/// When _13_sur is in addedComponents, the _8_Sdvizhnye_dveri part and every MeshSubstitute
		/// in its subtree get their substitute mesh; otherwise they get their initial mesh back.
		/// GetComponentsInChildren also returns the part's own MeshSubstitute, so the root is set
		/// twice with the same mesh.
		/// </summary>
		public void CheckComponentSubstitutes() {
			if(addedComponents.Contains(ConfiguratorComponentNames.Names._13_sur)) {
				Transform component = FindComponentWithAName(ConfiguratorComponentNames.Names._8_Sdvizhnye_dveri);
				if(component != null) {
					MeshFilter filter = component.GetComponent<MeshFilter>();
					MeshSubstitute substitute = component.GetComponent<MeshSubstitute>();
					if(substitute != null) {
						filter.mesh = substitute.meshSubstitute;
					}

					// хардкод из-за нашей X-RAY-quad системы
					MeshSubstitute[] childrenSubstitutes = component.GetComponentsInChildren<MeshSubstitute>();
					foreach(MeshSubstitute substitutor in childrenSubstitutes) {
						MeshFilter childrenFilter = substitutor.gameObject.GetComponent<MeshFilter>();
						childrenFilter.mesh = substitutor.meshSubstitute;
					}
				}
			}
			else {
				Transform component = FindComponentWithAName(ConfiguratorComponentNames.Names._8_Sdvizhnye_dveri);
				if(component != null) {
					MeshFilter filter = component.GetComponent<MeshFilter>();
					MeshSubstitute substitute = component.GetComponent<MeshSubstitute>();
					if(substitute != null) {
						filter.mesh = substitute.initialMesh;
					}
					
					// хардкод из-за нашей X-RAY-quad системы
					MeshSubstitute[] childrenSubstitutes = component.GetComponentsInChildren<MeshSubstitute>();
					foreach(MeshSubstitute substitutor in childrenSubstitutes) {
						MeshFilter childrenFilter = substitutor.gameObject.GetComponent<MeshFilter>();
						childrenFilter.mesh = substitutor.initialMesh;
					}
				}
			}

		}

	}

}
