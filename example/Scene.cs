/*
 * Builds in code a scene with a helicopter model, two presets, a button panel, descriptions, a
 * preset menu, language buttons and several effects, then turns the host's click, hold and hover
 * commands into the messages NGUI would send. Player.Reset is called before anything is made.
 * Every object comes from Make, or from Prefab for templates, and its fields are set right after
 * AddComponent. Where a script's Awake looks up a widget, that widget is added to the object
 * first. Asset makes each texture, mesh and material from its name alone, so a dump shows every
 * slot by name.
 */
using System.Collections.Generic;
using UnityEngine;
using Drarinia;
using Galvotor;
using Names = Drarinia.ConfiguratorComponentNames.Names;

namespace Example {
	/// <summary>
	/// The host's part: builds in code the scene that the Unity editor would hold, and passes on
	/// NGUI's input messages. Textures, meshes and materials are placeholders that carry a name.
	/// </summary>
	public static class Scene {

		public static void Build(bool usesTouchInterface, bool keepOneButtonActive) {
			Player.Reset();
			Make("Translation").AddComponent<TranslationController>();

			// the model
			Material hull = Asset<Material>("Hull");
			Transform helicopter = Make("Helicopter").transform;
			// Environment's normal material is hull itself, the same object that becomes
			// configuratorRenderer.mainMaterial; every other part gets its own material named
			// after the part.
			Part(helicopter, "Environment", Names.GENERIC_ENVIRONMENT, false, hull);
			Renderer ballonets = Part(helicopter, "Ballonets", Names._1_balonety, false, null);
			Part(helicopter, "Seats", Names._2_kresla, true, null);
			Part(helicopter, "MedicalModule", Names._7_medical_module, true, null);
			Renderer doors = Part(helicopter, "Doors", Names._8_Sdvizhnye_dveri, false, null);
			Renderer sur = Part(helicopter, "SUR", Names._13_sur, false, null);
			// SURextra is a child of SUR and carries the same component name, _13_sur.
			// SURcontroller is handed both of these renderers and the ballonets renderer.
			Renderer surExtra = Part(sur.transform, "SURextra", Names._13_sur, false, null);
			SURcontroller surController = surExtra.gameObject.AddComponent<SURcontroller>();
			surController.sur = sur;
			surController.sur_extra = surExtra;
			surController.ballonets = ballonets;
			// MeshSubstitute gets both meshes and the two SUR renderers; the doors' MeshFilter
			// starts on initialMesh, so a dump of Doors shows mesh=doors.
			MeshSubstitute substitute = doors.gameObject.AddComponent<MeshSubstitute>();
			substitute.initialMesh = Asset<Mesh>("doors");
			substitute.meshSubstitute = Asset<Mesh>("doors_sur");
			substitute.sur = sur;
			substitute.sur_extra = surExtra;
			doors.gameObject.AddComponent<MeshFilter>().mesh = substitute.initialMesh;

			// The passenger preset requires _2_kresla and _8_Sdvizhnye_dveri and offers
			// _1_balonety and _13_sur.
			ConfiguratorPreset passenger = Preset(ConfiguratorPresetNames.Names.PASSENGER,
				new List<Names> { Names._2_kresla, Names._8_Sdvizhnye_dveri }, new List<Names> { Names._1_balonety, Names._13_sur });
			ConfiguratorPreset medical = Preset(ConfiguratorPresetNames.Names.MEDICAL,
				new List<Names> { Names._7_medical_module, Names._8_Sdvizhnye_dveri }, new List<Names> { Names._2_kresla, Names._1_balonety });

			// the buttons panel
			GameObject panel = Make("ButtonsPanel");
			panel.AddComponent<UIPanel>();
			panel.AddComponent<UIScrollView>();
			// The panel's background is its own UITexture, 150 high, which ResetScrollViewSize
			// receives below.
			UITexture panelBackground = panel.AddComponent<UITexture>();
			panelBackground.height = 150;
			ConfiguratorPresetVisualiser visualiser = panel.AddComponent<ConfiguratorPresetVisualiser>();
			// Fader leaves fadeInPosition at zero, so the panel starts at its fade-out spot
			// (0,-200,0). PositionFader.IsFadedIn reports false until a fade brings it to the
			// origin.
			Fader(panel, new Vector3(0f, -200f, 0f), new Vector3(0f, -200f, 0f));
			panel.AddComponent<ResetScrollViewSize>().backgroundTexture = panelBackground;
			PresetScroller scroller = panel.AddComponent<PresetScroller>();
			// Grid is the panel's only child; the scroll buttons below are separate roots.
			Make("Grid", panel.transform).AddComponent<UIGrid>();
			scroller.leftScroller = Make("ScrollLeft").AddComponent<ClickableButton>();
			scroller.rightScroller = Make("ScrollRight").AddComponent<ClickableButton>();

			// the descriptions
			GameObject description = Make("Description");
			ConfiguratorDescriptionController descriptions = description.AddComponent<ConfiguratorDescriptionController>();
			// The loop below fills this list, one entry per part except Ballonets.
			descriptions.descriptions = new List<ConfiguratorDescription>();
			// The description starts at the origin, which is its fade-in position, so it begins
			// shown and fades out to (0,-300,0).
			Fader(description, new Vector3(0f, -300f, 0f), Vector3.zero);
			Make("HiderArrow").AddComponent<HiderArrowController>().Description = description;

			GameObject presetControllerObject = Make("PresetController");
			ConfiguratorButtonsFactory factory = presetControllerObject.AddComponent<ConfiguratorButtonsFactory>();
			factory.buttons = new List<ConfiguratorButton>();
			// Each part gets a button prefab in the factory's list. The keys double as object
			// names, so "Seats" gives Button_Seats and Description_Seats.
			foreach(KeyValuePair<string, Names> part in new Dictionary<string, Names> {
				{ "Seats", Names._2_kresla }, { "Doors", Names._8_Sdvizhnye_dveri }, { "Ballonets", Names._1_balonety },
				{ "SUR", Names._13_sur }, { "MedicalModule", Names._7_medical_module } }) {
				factory.buttons.Add(ButtonPrefab(part.Key, part.Value));
				// Ballonets has a button but no description.
				if(part.Key != "Ballonets") {
					ConfiguratorDescription text = Prefab("Description_" + part.Key).AddComponent<ConfiguratorDescription>();
					text.componentName = part.Value;
					descriptions.descriptions.Add(text);
				}
			}
			ConfiguratorPresetController presetController = presetControllerObject.AddComponent<ConfiguratorPresetController>();
			// The same two preset objects serve as the available presets here and as the menu
			// labels below, with passenger also the default.
			presetController.availablePresets = new List<ConfiguratorPreset> { passenger, medical };
			presetController.defaultPreset = passenger;
			presetController.usesTouchInterface = usesTouchInterface;
			presetController.buttonsFactory = factory;
			presetController.visualiser = visualiser;
			ConfiguratorButtonExclusiveGroup group = presetControllerObject.AddComponent<ConfiguratorButtonExclusiveGroup>();
			// Without the keep-one argument, the group keeps the policy it starts with.
			if(keepOneButtonActive) {
				group.policy = ConfiguratorButtonExclusiveGroup.GroupPolicy.KEEP_ONE_BUTTON_ACTIVE;
			}

			ConfiguratorRenderer configuratorRenderer = Make("Renderer").AddComponent<ConfiguratorRenderer>();
			configuratorRenderer.mainMaterial = hull;
			configuratorRenderer.prefabsParentObject = helicopter;
			// The X-ray button takes the textures XRay_idle, XRay_hover, XRay_pressed and
			// XRay_pressed_hover.
			configuratorRenderer.xRayButton = MakeImageButton(Make("XRayButton"), "XRay");

			// the preset menu and its title
			GameObject title = Make("Title");
			SingleTextureTranslatableUnit titleUnit = title.AddComponent<SingleTextureTranslatableUnit>();
			titleUnit.targetTexture = title.AddComponent<UITexture>();
			// The chained assignment makes the title show the Russian passenger texture at first,
			// the same object as RUS_texture.
			titleUnit.targetTexture.mainTexture = titleUnit.RUS_texture = Asset<Texture2D>("Title_PASSENGER_RU");
			titleUnit.ENG_texture = Asset<Texture2D>("Title_PASSENGER_ENG");
			GameObject presetMenu = Make("PresetMenu");
			// Alpha 0 hides the menu; PanelFader fades in to 1, so IsFadedIn stays false until a
			// fade completes.
			presetMenu.AddComponent<UIPanel>().alpha = 0f;
			ConfiguratorSelectionContoller selection = presetMenu.AddComponent<ConfiguratorSelectionContoller>();
			selection.presetController = presetController;
			selection.selectedTitleHolder = title;
			// Fader sets fadeTime to 0.1, so both label faders are set to 0.25 afterwards.
			selection.labelsPositionFader = Fader(presetMenu, new Vector3(-400f, 0f, 0f), new Vector3(-400f, 0f, 0f));
			selection.labelsPositionFader.fadeTime = 0.25f;
			// The UIPanel was added above, before PanelFader, whose Awake looks it up.
			selection.labelsColorFader = presetMenu.AddComponent<PanelFader>();
			selection.labelsColorFader.fadeTime = 0.25f;
			// One label per preset, named Label_PASSENGER and Label_MEDICAL, each with textures
			// named after its preset and a hidden Hover sprite as its fader.
			foreach(ConfiguratorPreset preset in new[] { passenger, medical }) {
				GameObject label = Make("Label_" + preset.presetName, presetMenu.transform);
				ClickableButtonWithHoverSprite labelButton = label.AddComponent<ClickableButtonWithHoverSprite>();
				label.AddComponent<ConfiguratorPresetLabel>().relatedPresetName = preset.presetName;
				UpperLabel upperLabel = label.AddComponent<UpperLabel>();
				upperLabel.relatedTexture_RU = Asset<Texture2D>("Title_" + preset.presetName + "_RU");
				upperLabel.relatedTexture_ENG = Asset<Texture2D>("Title_" + preset.presetName + "_ENG");
				labelButton.fader = ColorMark(Make("Hover", label.transform));
			}

			// languages and the performances tab
			GameObject languages = Make("Languages");
			ImageButtonExclusiveController languageButtons = languages.AddComponent<ImageButtonExclusiveController>();
			// The two lists pair by index: button 0 stands for RUS and button 1 for ENG.
			languageButtons.buttons = new List<ImageButton> { MakeImageButton(Make("Lang_RUS", languages.transform), "Lang_RUS"), MakeImageButton(Make("Lang_ENG", languages.transform), "Lang_ENG") };
			languageButtons.buttonsLanguages = new List<TranslationController.Languages> { TranslationController.Languages.RUS, TranslationController.Languages.ENG };
			// Setting state directly raises no imageStateHasChanged and changes no texture; the
			// pressed look appears when ImageButton.Start calls ExplicitlyUpdateTexture.
			languageButtons.buttons[0].state = Galvotor.ImageButton.ButtonState.PRESSED;

			PerfomancesController performances = Make("PerformancesTab").AddComponent<PerfomancesController>();
			GameObject performancesButton = Make("PerformancesButton");
			// The button is built from the Russian textures. The translatable unit reuses those
			// same four objects as its RUS set, while its ENG set is new.
			performances.PerfomanceButton = MakeImageButton(performancesButton, "Performances_RUS");
			ImageButtonTranslatableUnit performancesUnit = performancesButton.AddComponent<ImageButtonTranslatableUnit>();
			performancesUnit.targetButton = performances.PerfomanceButton;
			performancesUnit.RUS_IdleTexture = performances.PerfomanceButton.IdleTexture;
			performancesUnit.RUS_HoverIdleTexture = performances.PerfomanceButton.HoverIdleTexture;
			performancesUnit.RUS_PressedTexture = performances.PerfomanceButton.PressedTexture;
			performancesUnit.RUS_PressedHoverTexture = performances.PerfomanceButton.PressedHoverTexture;
			performancesUnit.ENG_IdleTexture = Asset<Texture2D>("Performances_ENG_idle");
			performancesUnit.ENG_HoverIdleTexture = Asset<Texture2D>("Performances_ENG_hover");
			performancesUnit.ENG_PressedTexture = Asset<Texture2D>("Performances_ENG_pressed");
			performancesUnit.ENG_PressedHoverTexture = Asset<Texture2D>("Performances_ENG_pressed_hover");
			GameObject plate = Make("PerformancesPlate");
			// Like the preset menu, the plate starts hidden at alpha 0 and fades in 0.25 seconds.
			plate.AddComponent<UIPanel>().alpha = 0f;
			performances.performancePlateFader = plate.AddComponent<PanelFader>();
			performances.performancePlateFader.fadeTime = 0.25f;
			performances.presetMenuController = selection;

			// the debug seating menu
			menu seating = Make("DebugMenu").AddComponent<menu>();
			// Cabin is a root object. Each seating option is a prefab, so GameObject.Find never
			// returns it.
			seating.currentOptionParent = Make("Cabin").transform;
			seating.Option_13 = Prefab("Seating_13");
			seating.Option_14 = Prefab("Seating_14");
			seating.Option_12_1 = Prefab("Seating_12_1");
			seating.Option_12_2 = Prefab("Seating_12_2");
			seating.Option_11 = Prefab("Seating_11");
			seating.Option_10 = Prefab("Seating_10");
			seating.Option_9 = Prefab("Seating_9");
			seating.Option_8_1 = Prefab("Seating_8_1");
			seating.Option_8_2 = Prefab("Seating_8_2");

			// the rest
			ShadowController shadow = Make("ShadowController").AddComponent<ShadowController>();
			shadow.shadowPlane = Make("ShadowPlane");
			shadow.shadowOffsetedPosition = new Vector3(0f, -0.5f, 0f);
			GameObject glow = Make("Glow");
			// The second glow material gets the shader MaterialTextured instead of Diffuse.
			glow.AddComponent<Renderer>().sharedMaterials = new[] { Asset<Material>("Glow_base"), Asset<Material>("Glow_light", "MaterialTextured") };
			glow.AddComponent<MaterialFader>();
			GameObject hint = Make("Hint");
			// The hint's UITexture starts transparent and is added before its TextureFader.
			hint.AddComponent<UITexture>().alpha = 0f;
			hint.AddComponent<TextureFader>();
			Make("SiteLink").AddComponent<OpenExternalURL>();
		}

		// NGUI's input, as its camera sends it to the object under the pointer
		public static void Click(GameObject target) {
			// NGUI's order for a tap is press, release, then a click with no argument.
			Notify(target, "OnPress", true);
			Notify(target, "OnPress", false);
			Notify(target, "OnClick", null);
		}

		public static void Hold(GameObject target, float seconds) {
			Notify(target, "OnPress", true);
			// Release and click are sent only after Player.Run(seconds) returns.
			Player.Run(seconds);
			Notify(target, "OnPress", false);
			Notify(target, "OnClick", null);
		}

		public static void Hover(GameObject target, bool isOver) {
			Notify(target, "OnHover", isOver);
		}

		private static void Notify(GameObject target, string message, object argument) {
			// DontRequireReceiver stays silent when no script has the method, unlike Program's
			// send command, which warns.
			target.SendMessage(message, argument, SendMessageOptions.DontRequireReceiver);
		}

		private static GameObject Make(string name, Transform parent = null) {
			GameObject made = new GameObject(name);
			// A null parent leaves the object at the root.
			made.transform.parent = parent;
			return made;
		}

		private static GameObject Prefab(string name) {
			GameObject prefab = new GameObject(name);
			// Find skips any object whose IsAsset holds, which also covers children made under a
			// prefab.
			Player.MarkAsset(prefab);
			return prefab;
		}

		/// <summary>
		/// A placeholder asset that carries only its name.
		/// </summary>
		private static T Asset<T>(string name, string shader = "Diffuse") where T : Object, new() {
			// Only a Material gets more than its name: a Shader named by shader, "Diffuse" unless
			// given.
			T asset = new T { name = name };
			Material material = asset as Material;
			// Casting to object makes this a plain reference check that bypasses Object's ==
			// operator.
			if((object)material != null) {
				material.shader = new Shader { name = shader };
			}
			return asset;
		}

		private static Renderer Part(Transform parent, string name, Names component, bool interior, Material normal) {
			GameObject part = Make(name, parent);
			Renderer renderer = part.AddComponent<Renderer>();
			part.AddComponent<ConfiguratorComponent>().componentName = component;
			ConfiguratorRenderableComponent look = part.AddComponent<ConfiguratorRenderableComponent>();
			// Part(helicopter, "Seats", ...) gives Seats_normal, Seats_xray and Seats_highlight; a
			// non-null normal replaces only the first of these.
			look.normalStateMaterial = normal ?? Asset<Material>(name + "_normal");
			look.transparentMaterial = Asset<Material>(name + "_xray");
			look.highlightedMaterial = Asset<Material>(name + "_highlight");
			look.componentIsInterior = interior;
			renderer.material = look.normalStateMaterial;
			return renderer;
		}

		private static ConfiguratorPreset Preset(ConfiguratorPresetNames.Names name, List<Names> mandatory, List<Names> optional) {
			// The object is named after the enum value, such as PASSENGER, and the hull texture
			// after it, such as Hull_PASSENGER.
			ConfiguratorPreset preset = Make(name.ToString()).AddComponent<ConfiguratorPreset>();
			preset.presetName = name;
			preset.relatedHelicopterColor = Asset<Texture2D>("Hull_" + name);
			preset.mandatoryComponents = mandatory;
			preset.optionalComponents = optional;
			return preset;
		}

		private static ConfiguratorButton ButtonPrefab(string part, Names component) {
			GameObject prefab = Prefab("Button_" + part);
			ConfiguratorButton button = prefab.AddComponent<ConfiguratorButton>();
			ConfiguratorImageButton image = prefab.AddComponent<ConfiguratorImageButton>();
			// The logic button carries the component name that ties this button to a part.
			prefab.AddComponent<ConfiguratorLogicButton>().buttonRelatedComponent = component;
			// The background is a hidden ColorMark sprite; the hover sprite is a separate hidden
			// UITexture with a 0.2 second TextureFader.
			image.backgroundSprite = ColorMark(Make("Background", prefab.transform)).GetComponent<UITexture>();
			GameObject hover = Make("Hover", prefab.transform);
			image.hoverSprite = hover.AddComponent<UITexture>();
			image.hoverSprite.alpha = 0f;
			hover.AddComponent<Drarinia.TextureFader>().fadeTime = 0.2f;
			return button;
		}

		/// <summary>
		/// A sprite that a ColorFader shows or hides; it starts hidden.
		/// </summary>
		private static ColorFader ColorMark(GameObject sprite) {
			// UITexture goes on before ColorFader because ColorFader.Awake fetches it.
			sprite.AddComponent<UITexture>().alpha = 0f;
			ColorFader fader = sprite.AddComponent<ColorFader>();
			fader.fadeTime = 0.2f;
			return fader;
		}

		/// <summary>
		/// Sets only fadeOutPosition and the start position. fadeInPosition stays at zero, so start
		/// decides whether the object begins shown.
		/// </summary>
		private static PositionFader Fader(GameObject target, Vector3 fadeOut, Vector3 start) {
			PositionFader fader = target.AddComponent<PositionFader>();
			fader.fadeOutPosition = fadeOut;
			fader.fadeTime = 0.1f;
			target.transform.localPosition = start;
			return fader;
		}

		private static ImageButton MakeImageButton(GameObject target, string textures) {
			// The UITexture is added before ImageButton, whose ExplicitlyUpdateTexture writes its
			// mainTexture.
			target.AddComponent<UITexture>();
			ImageButton button = target.AddComponent<ImageButton>();
			button.IdleTexture = Asset<Texture2D>(textures + "_idle");
			button.HoverIdleTexture = Asset<Texture2D>(textures + "_hover");
			button.PressedTexture = Asset<Texture2D>(textures + "_pressed");
			button.PressedHoverTexture = Asset<Texture2D>(textures + "_pressed_hover");
			return button;
		}
	}
}
