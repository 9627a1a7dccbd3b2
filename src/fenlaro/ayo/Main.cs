/*
 * Starts the app. Start initialises crash reporting and then builds a Robotlegs context. It
 * installs the MVCS and fallback bundles plus the page controller, sound, social, tracker and
 * other platform extensions. It then applies AyoGameConfig and finally sets this object's
 * transform as the context view.
 */
using UnityEngine.CrashLog;
using fenlaro.extensions.facebook;
using fenlaro.extensions.social;
using fenlaro.extensions.sound;
using fenlaro.extensions.tracker;
using fenlaro.ayo.config;
using dorlavan.extensions.pagecontroller;
using robotlegs.bender.bundles;
using robotlegs.bender.framework.api;
using robotlegs.bender.framework.impl;
using robotlegs.bender.platforms.unity.extensions.contextview.impl;
using UnityEngine;

namespace fenlaro.ayo
{
	public class Main : MonoBehaviour
	{
		IContext context;

		void Start()
		{
			CrashReporting.Init("YOUR_CRASHLOG_APP_ID", string.Empty, string.Empty);

			context = new Context();
			context.Install(typeof(UnityMVCSBundle));
			context.Install(typeof(PageControllerExtension));
			context.Install(typeof(SoundExtension));
			context.Install(typeof(UnityFallbackBundle));
			context.Install(typeof(GooglePlayExtension));
			context.Install(typeof(SocialExtension));
			context.Install(typeof(FacebookExtension));
			context.Install(typeof(TrackerExtension));
			context.Configure(typeof(AyoGameConfig));
			context.Configure(new TransformContextView(transform));
		}
	}
}
