/*
 * Drives the example scene through Scene and the Player loop, then checks what each step leaves
 * behind: object names, renderer flags and first materials, panel and texture alphas, and
 * transform values. Each test builds the scene with Start, which then runs a second of frames. It
 * acts through Do, which finds the target by name at that moment, applies an input and runs frames
 * afterwards. Time moves only when Run or Frame is called, so every assertion reads the state
 * after a whole number of frames. The helpers are internal and static so RuleTests can share them.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Drarinia;
using Galvotor;
using Example;
using Xunit;

namespace Tests {
	/// <summary>
	/// One test a job of DESIGN.md: the example's scene, driven as the example's commands drive it.
	/// </summary>
	public class JobTests {

		internal static GameObject Find(string name) {
			return GameObject.Find(name);
		}

		/// <summary>
		/// Builds the scene and runs past the default preset's loading.
		/// </summary>
		internal static void Start(bool usesTouchInterface = false, bool keepOneButtonActive = false) {
			Scene.Build(usesTouchInterface, keepOneButtonActive);
			// At the default step of 0.02 seconds, one second is Math.Round(1 / 0.02) = 50 frames,
			// and Start, Update and OnGUI are called only inside those frames.
			Player.Run(1f);
		}

		/// <summary>
		/// The target is looked up only when the input is applied, so a button rebuilt by a preset
		/// load is found afresh; the default half second is 25 frames.
		/// </summary>
		internal static void Do(Action<GameObject> input, string name, float seconds = 0.5f) {
			input(Find(name));
			Player.Run(seconds);
		}

		internal static void Click(string name) {
			Do(Scene.Click, name);
		}

		/// <summary>
		/// RuleTests shows that 0.5f instead of 1f raises no PRESSED event, so this length decides
		/// whether the input counts as a long press.
		/// </summary>
		internal static void Hold(string name) {
			Do(target => Scene.Hold(target, 1f), name);
		}

		internal static void Send(string name, string method, object value = null) {
			Do(target => target.SendMessage(method, value), name);
		}

		/// <summary>
		/// The label click runs a full second because PresetMenuLoadsTheChosenPresetOnce shows that
		/// 0.16 seconds is not enough for the load to finish.
		/// </summary>
		internal static void ChoosePreset(string preset) {
			Send("PresetMenu", "RevealOrHidePanel");
			Do(Scene.Click, "Label_" + preset, 1f);
		}

		internal static Renderer Part(string name) {
			return Find(name).GetComponent<Renderer>();
		}

		/// <summary>
		/// Reads sharedMaterials, which returns a copy of the slot array; reading materials would
		/// replace the renderer's slots with copies on first use.
		/// </summary>
		internal static string Material(string part) {
			return Part(part).sharedMaterials[0].name;
		}

		internal static string[] GridButtons() {
			Transform grid = Find("Grid").transform;
			// Names come in child order, so the assertions check the order of the grid's children
			// as well as which buttons exist.
			return Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).name).ToArray();
		}

		/// <summary>
		/// Reads the alpha of the first UITexture under the button whose name matches sprite; First
		/// throws if none matches, which fails the test.
		/// </summary>
		internal static float Mark(string button, string sprite = "Background") {
			return Find(button).transform.GetComponentsInChildren<UITexture>().First(texture => texture.name == sprite).alpha;
		}

		internal static ConfiguratorButtonLogicalState.LogicalStates Logic(string button) {
			return Find(button).GetComponent<ConfiguratorLogicButton>().GetLogicalState();
		}

		internal static string Texture(string name) {
			return Find(name).GetComponent<UITexture>().mainTexture.name;
		}

		[Fact]
		public void StartupLoadsTheDefaultPreset() {
			Start();
			// The (Clone) suffix is the one Player.Clone gives to the root of a copied hierarchy.
			Assert.Equal(new[] { "Button_Seats(Clone)", "Button_Doors(Clone)", "Button_Ballonets(Clone)", "Button_SUR(Clone)" }, GridButtons());
			Assert.Equal(ConfiguratorButtonLogicalState.LogicalStates.PRESSED, Logic("Button_Seats(Clone)"));
			Assert.Equal(1f, Mark("Button_Doors(Clone)"));
			Assert.Equal(0f, Mark("Button_SUR(Clone)"));
			Assert.Equal(new[] { true, false, true, false, true, false, false },
				new[] { "Environment", "Ballonets", "Seats", "MedicalModule", "Doors", "SUR", "SURextra" }.Select(part => Part(part).enabled));
			Assert.Equal("Hull_PASSENGER", Part("Environment").sharedMaterials[0].textures["_Texture"].name);
			// Vector3 equality is approximate, with squared distance below 1e-10, so a panel that
			// has eased back to zero passes despite float rounding.
			Assert.Equal(Vector3.zero, Find("ButtonsPanel").transform.localPosition);
		}

		[Fact]
		public void PresetMenuLoadsTheChosenPresetOnce() {
			Start();
			Click("Button_Seats(Clone)");
			Send("PresetMenu", "RevealOrHidePanel");
			Assert.Equal(1f, Find("PresetMenu").GetComponent<UIPanel>().alpha);

			// 0.16 seconds is 8 frames: the title has already changed by then, but the buttons
			// panel has not yet returned to zero.
			Do(Scene.Click, "Label_MEDICAL", 0.16f);
			Assert.Equal("Title_MEDICAL_RU", Texture("Title"));
			Assert.NotEqual(Vector3.zero, Find("ButtonsPanel").transform.localPosition);
			// A further 50 frames let the load finish: the description moves down to y -300, the
			// panel comes back and the grid holds the medical buttons.
			Player.Run(1f);
			Assert.Equal(new Vector3(0f, -300f, 0f), Find("Description").transform.localPosition);
			Assert.Equal(Vector3.zero, Find("ButtonsPanel").transform.localPosition);
			Assert.Equal(new[] { "Button_MedicalModule(Clone)", "Button_Doors(Clone)", "Button_Seats(Clone)", "Button_Ballonets(Clone)" }, GridButtons());
			Assert.True(Part("MedicalModule").enabled);
			Assert.False(Part("Seats").enabled);
			Assert.Equal(0f, Find("PresetMenu").GetComponent<UIPanel>().alpha);

			GameObject firstButton = Find("Button_MedicalModule(Clone)");
			ChoosePreset("MEDICAL");
			// Choosing the preset already shown keeps the very same button object, so the grid was
			// not rebuilt.
			Assert.Same(firstButton, Find("Button_MedicalModule(Clone)"));
		}

		[Fact]
		public void ClickShowsThenHidesTheDescriptionAndHighlight() {
			Start();
			Click("Button_Seats(Clone)");
			Assert.Equal("Description_Seats(Clone)", Find("Description").transform.GetChild(0).name);
			Assert.Equal(Vector3.zero, Find("Description").transform.localPosition);
			Assert.Equal("Seats_highlight", Material("Seats"));
			Assert.Equal("Environment_xray", Material("Environment"));

			Click("Button_Seats(Clone)");
			Assert.Equal(new Vector3(0f, -300f, 0f), Find("Description").transform.localPosition);
			Assert.Equal("Seats_normal", Material("Seats"));
			Assert.Equal("Hull", Material("Environment"));
		}

		[Fact]
		public void LongPressSwitchesOptionalPartsOnly() {
			Start();
			Hold("Button_SUR(Clone)");
			Assert.True(Part("SUR").enabled);
			Assert.Equal(1f, Mark("Button_SUR(Clone)"));
			Assert.Equal(ConfiguratorButtonLogicalState.LogicalStates.PRESSED, Logic("Button_SUR(Clone)"));
			// Turning SUR on changes the doors' mesh; the plain doors mesh comes back when SUR is
			// turned off below.
			Assert.Equal("doors_sur", Find("Doors").GetComponent<MeshFilter>().mesh.name);

			Hold("Button_Doors(Clone)");
			Assert.True(Part("Doors").enabled);
			Assert.Equal(1f, Mark("Button_Doors(Clone)"));
			Assert.Equal(ConfiguratorButtonLogicalState.LogicalStates.PRESSED, Logic("Button_Doors(Clone)"));

			Hold("Button_SUR(Clone)");
			Assert.False(Part("SUR").enabled);
			Assert.Equal(0f, Mark("Button_SUR(Clone)"));
			Assert.Equal("doors", Find("Doors").GetComponent<MeshFilter>().mesh.name);
		}

		[Fact]
		public void HoverChangesTheLooks() {
			Start();
			// Hover is set on, then off, over three kinds of button; each pass runs 25 frames
			// before reading the Hover sprites and the XRay texture.
			foreach(bool isOver in new[] { true, false }) {
				Scene.Hover(Find("Button_Seats(Clone)"), isOver);
				Scene.Hover(Find("Label_MEDICAL"), isOver);
				Scene.Hover(Find("XRayButton"), isOver);
				Player.Run(0.5f);
				float shown = isOver ? 1f : 0f;
				Assert.Equal(shown, Mark("Button_Seats(Clone)", "Hover"));
				Assert.Equal(shown, Mark("Label_MEDICAL", "Hover"));
				Assert.Equal(isOver ? "XRay_hover" : "XRay_idle", Texture("XRayButton"));
			}
		}

		[Fact]
		public void TouchTapTakesTheHoverOffThePreviousButton() {
			// With the touch interface, a tap on another button ends the previous selection:
			// Ballonets goes back to disabled and the description shows the doors.
			Start(usesTouchInterface: true);
			Click("Button_Ballonets(Clone)");
			Assert.Equal("Ballonets_highlight", Material("Ballonets"));
			Click("Button_Doors(Clone)");
			Assert.False(Part("Ballonets").enabled);
			Assert.Equal("Doors_highlight", Material("Doors"));
			Assert.Equal("Description_Doors(Clone)", Find("Description").transform.GetChild(0).name);
		}

		[Fact]
		public void KeepOneButtonActiveResetsThePreviousButton() {
			Start(keepOneButtonActive: true);
			// a button that was only clicked is not given the pressed look by the reset
			Click("Button_Ballonets(Clone)");
			Click("Button_SUR(Clone)");
			Assert.Equal(0f, Mark("Button_Ballonets(Clone)"));

			// After the hold, the click leaves Ballonets with the pressed look, and the click on
			// SUR then resets it to NORMAL with its mark at 0.
			Hold("Button_Ballonets(Clone)");
			Click("Button_Ballonets(Clone)");
			Assert.Equal(1f, Mark("Button_Ballonets(Clone)"));
			Click("Button_SUR(Clone)");
			Assert.Equal(0f, Mark("Button_Ballonets(Clone)"));
			Assert.Equal(ConfiguratorButtonLogicalState.LogicalStates.NORMAL, Logic("Button_Ballonets(Clone)"));
		}

		[Fact]
		public void XRayTogglesTransparentMaterialsOnVisibleParts() {
			Start();
			Click("XRayButton");
			// Ballonets is disabled by the default preset, so it keeps its normal material while
			// the visible parts switch to xray ones.
			Assert.Equal(new[] { "Environment_xray", "Ballonets_normal", "Seats_xray", "Doors_xray" }, new[] { "Environment", "Ballonets", "Seats", "Doors" }.Select(Material));
			Assert.Equal("XRay_pressed", Texture("XRayButton"));
			Click("XRayButton");
			Assert.Equal(new[] { "Hull", "Seats_normal", "Doors_normal" }, new[] { "Environment", "Seats", "Doors" }.Select(Material));
		}

		[Fact]
		public void LanguageSwitchesTitlesAndButtonTextures() {
			Start();
			Click("Lang_ENG");
			Assert.Equal("Title_PASSENGER_ENG", Texture("Title"));
			Assert.Equal("Performances_ENG_idle", Texture("PerformancesButton"));
			Assert.Equal(ImageButton.ButtonState.IDLE, Find("Lang_RUS").GetComponent<ImageButton>().state);
			ChoosePreset("MEDICAL");
			Assert.Equal("Title_MEDICAL_ENG", Texture("Title"));

			Click("Lang_RUS");
			// A click on the language already chosen leaves its button PRESSED and changes nothing
			// else.
			Click("Lang_RUS");
			Assert.Equal(ImageButton.ButtonState.PRESSED, Find("Lang_RUS").GetComponent<ImageButton>().state);
			Assert.Equal("Title_MEDICAL_RU", Texture("Title"));
			Assert.Equal("Performances_RUS_idle", Texture("PerformancesButton"));
			Click("Lang_ENG");
			Assert.Equal("Title_MEDICAL_ENG", Texture("Title"));

			// a destroyed title no longer follows the language
			UITexture title = Find("Title").GetComponent<UITexture>();
			// Destruction takes effect only at the end of a frame, so one Frame runs before the
			// click; the kept reference still reads its last texture.
			UnityEngine.Object.Destroy(title.gameObject);
			Player.Frame();
			Click("Lang_RUS");
			Assert.Equal("Title_MEDICAL_ENG", title.mainTexture.name);
		}

		[Fact]
		public void PerformancesButtonTogglesThePlateAndHidesThePresetMenu() {
			Start();
			Send("PresetMenu", "RevealOrHidePanel");
			Click("PerformancesButton");
			Assert.Equal(1f, Find("PerformancesPlate").GetComponent<UIPanel>().alpha);
			Assert.Equal(0f, Find("PresetMenu").GetComponent<UIPanel>().alpha);
			Click("PerformancesButton");
			Assert.Equal(0f, Find("PerformancesPlate").GetComponent<UIPanel>().alpha);

			Click("PerformancesButton");
			// ExplicitlyHideDialog closes the plate from outside the button and also returns the
			// button to its idle texture.
			Send("PerformancesTab", "ExplicitlyHideDialog");
			Assert.Equal(0f, Find("PerformancesPlate").GetComponent<UIPanel>().alpha);
			Assert.Equal("Performances_RUS_idle", Texture("PerformancesButton"));
		}

		[Fact]
		public void HiderArrowHidesThenShowsTheDescription() {
			Start();
			GameObject arrow = Find("HiderArrow");
			// Quaternion here only keeps the Euler angles it was built from, so z reads back as
			// exactly 180 or 0.
			Assert.Equal(180f, arrow.transform.localRotation.eulerAngles.z);

			Click("HiderArrow");
			Assert.Equal(new Vector3(0f, -300f, 0f), Find("Description").transform.localPosition);
			Assert.Equal(0f, arrow.transform.localRotation.eulerAngles.z);

			Click("HiderArrow");
			Assert.Equal(Vector3.zero, Find("Description").transform.localPosition);
			Assert.Equal(180f, arrow.transform.localRotation.eulerAngles.z);
		}

		[Fact]
		public void SurWithBallonetsSwapsToTheExtraAndDoorsGetTheirMeshBack() {
			Start();
			Hold("Button_Ballonets(Clone)");
			Hold("Button_SUR(Clone)");
			Assert.False(Part("SUR").enabled);
			Assert.True(Part("SURextra").enabled);
			// SURextra is shown by scale as well as by its renderer: one while it replaces SUR,
			// zero once the ballonets are off again.
			Assert.Equal(Vector3.one, Find("SURextra").transform.localScale);

			Hold("Button_Ballonets(Clone)");
			Assert.True(Part("SUR").enabled);
			Assert.False(Part("SURextra").enabled);
			Assert.Equal(Vector3.zero, Find("SURextra").transform.localScale);

			ChoosePreset("MEDICAL");
			Assert.Equal("doors", Find("Doors").GetComponent<MeshFilter>().mesh.name);
		}

		[Fact]
		public void DebugMenuSwapsTheSeatingVariant() {
			Start();
			Assert.Equal("Seating_14(Clone)", Find("Cabin").transform.GetChild(0).name);
			// OnGUI sees this point in the next frame only, because Frame clears click after
			// OnGUI; GUI.Button is true when the point lies in its Rect.
			Player.click = new Vector2(40f, 65f);
			// 0.1 seconds is 5 frames; the replaced variant is destroyed at the end of its frame,
			// which leaves the cabin with one child.
			Player.Run(0.1f);
			Assert.Equal(1, Find("Cabin").transform.childCount);
			Assert.Equal("Seating_13(Clone)", Find("Cabin").transform.GetChild(0).name);
		}

		[Fact]
		public void ScrollButtonsMoveTheClipOffsetUntilTheNextPreset() {
			Start();
			UIPanel panel = Find("ButtonsPanel").GetComponent<UIPanel>();
			Assert.Equal(1600f, panel.baseClipRegion.z);
			Assert.Equal(150f, panel.baseClipRegion.w);
			// Each scroll click moves the offset by 50: right gives 50, two lefts give -50, and a
			// preset load puts it back to 0.
			Click("ScrollRight");
			Assert.Equal(50f, panel.clipOffset.x);
			Click("ScrollLeft");
			Click("ScrollLeft");
			Assert.Equal(-50f, panel.clipOffset.x);
			ChoosePreset("MEDICAL");
			Assert.Equal(0f, panel.clipOffset.x);
		}

		[Fact]
		public void SiteLinkOpensItsUrl() {
			Start();
			TextWriter output = Console.Out;
			StringWriter written = new StringWriter();
			// OpenURL only writes to the standard output, so output is captured here; finally
			// restores it even if the click throws.
			Console.SetOut(written);
			try {
				Click("SiteLink");
			}
			finally {
				Console.SetOut(output);
			}
			Assert.Contains("OpenURL www.vendor-site.example", written.ToString());
		}

		[Fact]
		public void ShadowPlaneMovesBetweenItsPositions() {
			Start();
			Send("ShadowController", "MoveShadowPlaneToOffsetPosition");
			Assert.Equal(new Vector3(0f, -0.5f, 0f), Find("ShadowPlane").transform.localPosition);
			Send("ShadowController", "MoveShadowPlaneToNormalPosition");
			Assert.Equal(Vector3.zero, Find("ShadowPlane").transform.localPosition);
		}

		[Fact]
		public void MaterialFaderFadesTheMatchingMaterialsOnly() {
			Start();
			MaterialFader fader = Find("Glow").GetComponent<MaterialFader>();
			Send("Glow", "Fade", true);
			Assert.True(fader.IsFadedIn());
			// GetFloat returns 0 for a property never set, so the next line checks that the first
			// material got no _alpha at all.
			Assert.Equal(new[] { 0f, 0.6f }, Part("Glow").sharedMaterials.Select(material => material.GetFloat("_alpha")));
			Assert.DoesNotContain("_alpha", Part("Glow").sharedMaterials[0].floats.Keys);
			Send("Glow", "Fade", false);
			Assert.False(fader.IsFadedIn());
			Assert.Equal(0f, Part("Glow").sharedMaterials[1].GetFloat("_alpha"));
		}

		[Fact]
		public void HintFadesInAndOut() {
			Start();
			global::TextureFader fader = Find("Hint").GetComponent<global::TextureFader>();
			Send("Hint", "FadeIn", true);
			Assert.False(fader.IsVisible());
			// After the message's 25 frames the hint is still fading in; 30 more frames bring it
			// to full alpha.
			Player.Run(0.6f);
			Assert.True(fader.IsVisible());
			Assert.Equal(1f, Find("Hint").GetComponent<UITexture>().alpha);
			Send("Hint", "FadeIn", false);
			Player.Run(0.6f);
			Assert.False(fader.IsVisible());
			Assert.Equal(0f, Find("Hint").GetComponent<UITexture>().alpha);
		}
	}
}
