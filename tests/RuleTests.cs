/*
 * Checks the rules behind the example's jobs through the JobTests helpers, imported with using
 * static. These cover event order on long and short presses, toggled and kept looks, highlighting
 * under xray, missing templates and textures, an unassigned scroll arrow, and buttons that must
 * not trigger each other. Tests that change the setup call Scene.Build, edit the scene, then run
 * frames, since Start first runs in those frames.
 */
using System.Collections.Generic;
using UnityEngine;
using Drarinia;
using Example;
using Xunit;
using static Tests.JobTests;
using States = Drarinia.ConfiguratorButtonLogicalState.LogicalStates;

namespace Tests {
	/// <summary>
	/// The rules, branches and error paths that the jobs rest on.
	/// </summary>
	public class RuleTests {

		/// <summary>
		/// Records the button's logical state each time its change event fires; the handler is
		/// never removed here, and the list grows until a test clears it.
		/// </summary>
		private static List<States> RecordEvents(string button) {
			List<States> events = new List<States>();
			Find(button).GetComponent<ConfiguratorButton>().configurationButtonStateHasChanged += sender => events.Add(sender.GetButtonLogicalState());
			return events;
		}

		[Fact]
		public void LogicButtonReportsHoverAroundALongPressAndAlternatesOnClicks() {
			Start();
			List<States> events = RecordEvents("Button_SUR(Clone)");
			Hold("Button_SUR(Clone)");
			// A one-second hold reports hover in, the press, then HOVERED_OUT twice.
			Assert.Equal(new[] { States.HOVERED_IN, States.PRESSED, States.HOVERED_OUT, States.HOVERED_OUT }, events);

			events.Clear();
			Click("Button_SUR(Clone)");
			Click("Button_SUR(Clone)");
			// Two plain clicks raise only hover in and out, never PRESSED.
			Assert.Equal(new[] { States.HOVERED_IN, States.HOVERED_OUT }, events);

			events.Clear();
			// A half-second hold raises only HOVERED_IN, and SUR's mark still reads 1.
			Do(target => Scene.Hold(target, 0.5f), "Button_SUR(Clone)", 1f);
			Assert.Equal(new[] { States.HOVERED_IN }, events);
			Assert.Equal(1f, Mark("Button_SUR(Clone)"));
		}

		[Fact]
		public void ImageButtonPressedTogglesTheMarkAndLockedButtonsKeepTheirLook() {
			Start();
			ConfiguratorImageButton image = Find("Button_SUR(Clone)").GetComponent<ConfiguratorImageButton>();
			image.SetButtonState(ConfiguratorButtonState.States.PRESSED);
			Player.Run(0.5f);
			image.SetButtonState(ConfiguratorButtonState.States.PRESSED);
			Player.Run(0.5f);
			// PRESSED set twice toggles the mark back off.
			Assert.Equal(0f, Mark("Button_SUR(Clone)"));

			Scene.Hover(Find("Button_Seats(Clone)"), true);
			Do(Scene.Click, "Button_Seats(Clone)");
			Assert.Equal(1f, Mark("Button_Seats(Clone)", "Hover"));
		}

		[Fact]
		public void HighlightRespectsXRayAndInteriorParts() {
			Start();
			Click("Button_Doors(Clone)");
			// Highlighting the doors leaves the environment on Hull, while selecting the seats
			// switches it to xray.
			Assert.Equal("Hull", Material("Environment"));
			Click("Button_Doors(Clone)");

			Click("XRayButton");
			Click("Button_Seats(Clone)");
			Click("Button_Seats(Clone)");
			// With xray on, deselecting the seats returns them to xray, and the environment stays
			// transparent.
			Assert.Equal("Environment_xray", Material("Environment"));
			Assert.Equal("Seats_xray", Material("Seats"));
		}

		[Fact]
		public void MissingTemplatesAreSkipped() {
			Scene.Build(false, false);
			ConfiguratorButtonsFactory factory = Find("PresetController").GetComponent<ConfiguratorButtonsFactory>();
			// SUR's entry is removed after Build but before any frame, so no Start has run yet.
			factory.buttons.RemoveAll(button => button.GetButtonRelatedComponent() == ConfiguratorComponentNames.Names._13_sur);
			Player.Run(1f);
			Assert.Equal(new[] { "Button_Seats(Clone)", "Button_Doors(Clone)", "Button_Ballonets(Clone)" }, GridButtons());

			Click("Button_Ballonets(Clone)");
			// The ballonets button gets no description child, yet its part is still highlighted.
			Assert.Equal(0, Find("Description").transform.childCount);
			Assert.Equal("Ballonets_highlight", Material("Ballonets"));
		}

		[Fact]
		public void TitleKeepsItsTextureWhenTheLanguageHasNone() {
			Start();
			Find("Title").GetComponent<SingleTextureTranslatableUnit>().ENG_texture = null;
			Click("Lang_ENG");
			// With no English texture, the title keeps its Russian one.
			Assert.Equal("Title_PASSENGER_RU", Texture("Title"));
		}

		[Fact]
		public void PresetScrollerWorksWithOneArrowUnassigned() {
			Scene.Build(false, false);
			Find("ButtonsPanel").GetComponent<PresetScroller>().leftScroller = null;
			Player.Run(1f);
			Click("ScrollLeft");
			Click("ScrollRight");
			// The right arrow still adds 50, and ScrollLeft with no left arrow leaves the offset
			// alone.
			Assert.Equal(50f, Find("ButtonsPanel").GetComponent<UIPanel>().clipOffset.x);
		}

		[Fact]
		public void KeepAllButtonsActiveLeavesTheOtherButtonsAlone() {
			Start();
			Hold("Button_Ballonets(Clone)");
			Click("Button_Ballonets(Clone)");
			Click("Button_SUR(Clone)");
			// Without keepOneButtonActive, selecting SUR leaves the held Ballonets button marked.
			Assert.Equal(1f, Mark("Button_Ballonets(Clone)"));
		}

		[Fact]
		public void StaticImageButtonEventsReachOnlyTheirOwnListeners() {
			Start();
			Click("Lang_ENG");
			// Each click reaches only its own listeners: language leaves xray off, and xray leaves
			// the plate closed.
			Assert.Equal("Hull", Material("Environment"));
			Click("XRayButton");
			Assert.Equal(0f, Find("PerformancesPlate").GetComponent<UIPanel>().alpha);
			Assert.Equal("Lang_ENG_pressed", Texture("Lang_ENG"));
		}
	}
}
