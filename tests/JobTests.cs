using UnityEngine;
using Example;
using Xunit;

namespace Tests {
	/// <summary>
	/// One test a job: the example's scene, driven as the example's commands drive it.
	/// </summary>
	public class JobTests {

		private static GameObject Find(string name) {
			return GameObject.Find(name);
		}

		private static GameObject Start(bool usesTouchInterface = false, bool keepOneButtonActive = false) {
			Scene.Build(usesTouchInterface, keepOneButtonActive);
			Player.Run(1f);
			return Find("Helicopter");
		}

		[Fact]
		public void HiderArrowHidesThenShowsTheDescription() {
			Start();
			GameObject description = Find("Description");
			GameObject arrow = Find("HiderArrow");
			Assert.Equal(180f, arrow.transform.localRotation.eulerAngles.z);

			Scene.Click(arrow);
			Player.Run(0.5f);
			Assert.Equal(new Vector3(0f, -300f, 0f), description.transform.localPosition);
			Assert.Equal(0f, arrow.transform.localRotation.eulerAngles.z);

			Scene.Click(arrow);
			Player.Run(0.5f);
			Assert.Equal(Vector3.zero, description.transform.localPosition);
			Assert.Equal(180f, arrow.transform.localRotation.eulerAngles.z);
		}
	}
}
