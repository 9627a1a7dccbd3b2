/*
 * Tests the standalone scene components one at a time on bare GameObjects. Fields are set through
 * Add before Awake runs, and behaviour is checked after one or more frames through Host. Screen
 * size, input, gyro and gravity values are written directly on Screen, Input and Physics. Panel
 * and Arrow build the RectTransform panels and image buttons that the switcher and instructions
 * tests need.
 */
using fenlaro.unity.gyro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Ayo.Tests
{
	public class SceneComponentTests : EngineTest
	{
		/// <summary>
		/// The alpha of 0.5 lets the image case show that the colour is made opaque.
		/// </summary>
		static readonly Color red = new Color(1, 0, 0, 0.5f);

		[Fact]
		public void AttractScriptPullsTheBodyTowardsItsTargetOutsideTheNullZone()
		{
			var target = new GameObject("target");
			target.transform.position = new Vector3(3, 0, 0);
			var go = new GameObject("seed", typeof(Rigidbody));
			Add<AttractScript>(go, ("attractedTo", target.transform));
			Host.Frame(0.02f);
			var body = go.GetComponent<Rigidbody>();
			// With the target 3 units along x, one frame gives the body a positive x velocity and
			// no y velocity.
			Assert.True(body.velocity.x > 0);
			Assert.Equal(0, body.velocity.y);

			target.transform.position = new Vector3(0.1f, 0, 0);
			body.velocity = Vector3.zero;
			Host.Frame(0.02f);
			// A target only 0.1 away falls inside the null zone, so the velocity stays zero.
			Assert.Equal(Vector3.zero, body.velocity);
		}

		[Fact]
		public void RandomColorTintsTheRendererOrTheOpaqueImageAndRemovesItself()
		{
			var shared = new Material();
			var prefab = new GameObject("prefab", typeof(Renderer));
			prefab.GetComponent<Renderer>().sharedMaterial = shared;
			Add<RandomColor>(prefab, ("_colors", new[] { red }));
			// The renderer's own material turns red while the shared material stays white, so the
			// prefab's material is not tinted.
			Assert.Equal(red, prefab.GetComponent<Renderer>().material.color);
			Assert.Equal(Color.white, shared.color);
			Host.Frame(0.02f);
			Assert.Null(prefab.GetComponent<RandomColor>());

			var image = new GameObject("image", typeof(Image));
			Add<RandomColor>(image, ("_colors", new[] { red }));
			// On an Image the red keeps its RGB values but its alpha becomes 1.
			Assert.Equal(new Color(1, 0, 0, 1), image.GetComponent<Image>().color);
		}

		[Fact]
		public void RandomRotationReplacesOnlyTheChosenAxes()
		{
			var go = new GameObject("go");
			go.transform.localRotation = Quaternion.Euler(new Vector3(10, 0, 20));
			Add<RandomRotation>(go, ("_axis", RandomRotation.AXIS.Y));
			Host.Frame(0.02f);
			var angles = go.transform.localRotation.eulerAngles;
			// Only Y is replaced, so the starting 10 on x and 20 on z survive.
			Assert.Equal(10, angles.x);
			Assert.Equal(20, angles.z);
			Assert.InRange(angles.y, 0, 360);
		}

		[Fact]
		public void RandomSpritePicksOneOfItsSprites()
		{
			var sprite = new Sprite();
			var go = new GameObject("go", typeof(Image));
			Add<RandomSprite>(go, ("_sprites", new[] { sprite }));
			Host.Frame(0.02f);
			Assert.Same(sprite, go.GetComponent<Image>().sprite);
		}

		[Fact]
		public void ScaleChildScalesFromASixteenByNineDesign()
		{
			Screen.width = 2160;
			Screen.height = 1080;
			var go = new GameObject("go");
			var child = new GameObject("child", typeof(RectTransform));
			child.transform.localScale = new Vector3(2, 2, 2);
			Add<ScaleChild>(go, ("_childTransform", child.transform));
			Host.Frame(0.02f);
			Screen.width = 1920;
			// The scale was set in the frame at 2160 by 1080. 2 × (2160/1080) ÷ (16/9) = 2 × 1.125
			// = 2.25, and the later width change is not applied without another frame.
			Assert.Equal(2.25f, child.transform.localScale.x, 3);
		}

		[Fact]
		public void ScaleSpriteFitOrthoCoversTheScreen()
		{
			new GameObject("camera", typeof(Camera)).GetComponent<Camera>().orthographicSize = 5;
			var go = new GameObject("go", typeof(SpriteRenderer));
			go.GetComponent<SpriteRenderer>().sprite = new Sprite { bounds = new Bounds(Vector3.zero, new Vector3(4, 3, 0)) };
			go.AddComponent<ScaleSpriteFitOrtho>();
			Host.Frame(0.02f);
			// An orthographic size of 5 gives a view 10 high and 10 × 16/9 ≈ 17.8 wide. The ratios
			// are 17.8/4 ≈ 4.44 and 10/3 ≈ 3.33, and the larger one is expected, so the sprite
			// covers the screen.
			Assert.Equal(10f * 16 / 9 / 4, go.transform.localScale.x, 3);
		}

		[Fact]
		public void SliderIncrementStepsTheSliderUpToItsLimit()
		{
			var slider = new GameObject("slider", typeof(Slider)).GetComponent<Slider>();
			slider.value = 0.95f;
			var go = new GameObject("button");
			Add<SliderIncrement>(go, ("_slider", slider));
			Host.Frame(0.02f);
			// The test adds no Button, so the one clicked here comes with SliderIncrement.
			go.GetComponent<Button>().onClick.Invoke();
			// The step from 0.95 stops at the slider's maximum of 1.
			Assert.Equal(1, slider.value);
		}

		[Fact]
		public void WebButtonClickOpensItsUrl()
		{
			var go = new GameObject("button");
			Add<WebButtonClick>(go, ("_url", "http://site.example/"));
			Host.Frame(0.02f);
			// Opening the link is observed through what is written to standard output.
			Assert.Contains("http://site.example/", Output(go.GetComponent<Button>().onClick.Invoke));
		}

		[Fact]
		public void EventColliderPassesItselfToItsListeners()
		{
			var go = new GameObject("well", typeof(Collider), typeof(EventCollider));
			EventCollider sender = null;
			go.GetComponent<EventCollider>().MouseUpAsButton += c => sender = c;
			// SendMessage delivers the mouse-up without a real click, and the handler receives the
			// component itself.
			go.SendMessage("OnMouseUpAsButton");
			Assert.Same(go.GetComponent<EventCollider>(), sender);
		}

		[Fact]
		public void ImageParallaxSnapsToTheTiltThenEasesTowardsIt()
		{
			Input.gyro.enabled = false;
			Input.acceleration = new Vector3(0.2f, 0, 0);
			var go = new GameObject("image", typeof(RectTransform));
			go.transform.localPosition = new Vector3(100, 0, 0);
			Add<ImageParallax>(go, ("rectXOffset", 50f));
			Host.Frame(0.02f);
			// With the gyro off, the acceleration is used: 100 + 0.2 × 50 = 110, reached in the
			// first frame.
			Assert.Equal(110, go.transform.localPosition.x, 3);
			Input.acceleration = Vector3.zero;
			Host.Frame(0.02f);
			// Once the tilt is gone, a 0.02 s frame moves the image 1 of the 10 units back towards
			// 100.
			Assert.Equal(109, go.transform.localPosition.x, 3);
		}

		[Fact]
		public void GravityGyroSteersGravityAndRestoresItWhenDestroyed()
		{
			var original = Physics.gravity;
			Input.gyro.enabled = true;
			Input.gyro.gravity = new Vector3(0.5f, 0.25f, 0);
			var go = new GameObject("gyro");
			Add<GravityGyro>(go, ("tiltStrength", 2f));
			Host.Frame(0.02f);
			// x = 0.5 × 2 and z = 0.25 × 2, with y kept from the original gravity.
			Assert.Equal(new Vector3(1, original.y, 0.5f), Physics.gravity);
			Object.Destroy(go);
			Host.Frame(0.02f);
			Input.gyro.enabled = false;
			// Destroying the component and running a frame restores the gravity it started with.
			Assert.Equal(original, Physics.gravity);
		}

		[Fact]
		public void PanelButtonSlidesItsPanelInAndTheOthersOutThenHidesThem()
		{
			var root = new GameObject("switcher");
			var home = Panel(root, "home");
			var instructions = Panel(root, "instructions");
			var button = new GameObject("button");
			button.transform.SetParent(home.transform);
			Add<PanelButton>(button, ("_panelName", "instructions"));
			Add<PanelSwitcher>(root, ("panels", Scene.Panels(("home", home), ("instructions", instructions))));
			Host.Advance(1);
			Assert.True(home.activeSelf);
			Assert.False(instructions.activeSelf);
			// The hidden panel rests 1080 below the y of 540 that a shown panel holds.
			Assert.Equal(540 - 1080, instructions.transform.position.y);

			button.GetComponent<Button>().onClick.Invoke();
			Host.Advance(0.4f);
			Assert.True(home.activeSelf);
			// Mid-slide, both panels stay active and the incoming one is between the two rests.
			Assert.InRange(instructions.transform.position.y, -540, 540);
			Host.Advance(0.6f);
			Assert.Equal(540, instructions.transform.position.y);
			Assert.Equal(-540, home.transform.position.y);
			// When the slide ends, the incoming panel is at 540 and the old one at -540 and
			// deactivated.
			Assert.False(home.activeSelf);
		}

		[Fact]
		public void InstructionsButtonPagesThroughAndOpensHomePastEitherEnd()
		{
			var root = new GameObject("switcher");
			var home = Panel(root, "home");
			var panel = Panel(root, "instructions");
			var switcher = Add<PanelSwitcher>(root, ("panels", Scene.Panels(("home", home), ("instructions", panel))));
			Sprite picture = new Sprite(), homeSprite = new Sprite(), arrow = new Sprite();
			var text = new GameObject("text", typeof(Text)).GetComponent<Text>();
			var image = new GameObject("image", typeof(Image)).GetComponent<Image>();
			var animator = new GameObject("animation", typeof(Animator)).GetComponent<Animator>();
			Button back = Arrow("back", arrow), next = Arrow("next", arrow);
			// There are two pages but only one sprite, and the second animation is empty, so page
			// two hides the image and the animator.
			Add<InstructionsButton>(panel, ("_text", text), ("_instructions", new[] { "one", "two" }), ("_sprites", new[] { picture }),
				("_animations", new[] { "spin", "" }), ("backButton", back), ("nextButton", next), ("homeSprite", homeSprite),
				("panelSwitcher", switcher), ("imageHolder", image), ("animator", animator));
			Host.Frame(0.02f);

			switcher.OpenPanel("instructions");
			// On the first page the back button shows the home sprite and the next button shows
			// the arrow.
			Assert.Equal(new object[] { "one", picture, true, "spin", homeSprite, arrow }, new object[] { text.text, image.sprite, image.enabled, animator.state, back.image.sprite, next.image.sprite });
			next.onClick.Invoke();
			// On the last page the sprites swap, and a further Next opens the home panel.
			Assert.Equal(new object[] { "two", false, false, arrow, homeSprite }, new object[] { text.text, image.enabled, animator.gameObject.activeSelf, back.image.sprite, next.image.sprite });
			next.onClick.Invoke();
			Host.Advance(1);
			Assert.True(home.activeSelf);
			Assert.False(panel.activeSelf);

			switcher.OpenPanel("instructions");
			Assert.Equal("one", text.text);
			// Back on the first page leaves the instructions panel as well.
			back.onClick.Invoke();
			Host.Advance(1);
			Assert.False(panel.activeSelf);
		}

		static Button Arrow(string name, Sprite sprite)
		{
			var button = new GameObject(name, typeof(Button), typeof(Image)).GetComponent<Button>();
			// The button's image is set to its own Image so that sprite changes can be read back
			// from it.
			button.image = button.GetComponent<Image>();
			button.image.sprite = sprite;
			return button;
		}

		static GameObject Panel(GameObject root, string name)
		{
			var panel = new GameObject(name, typeof(RectTransform));
			panel.transform.SetParent(root.transform);
			return panel;
		}
	}
}
