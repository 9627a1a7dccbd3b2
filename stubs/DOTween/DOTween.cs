// Small replacement for the DOTween library (DG.Tweening), which no registry serves: the tween
// calls that the project makes. Tweens run on scaled game time from a hidden GameObject's Update.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
	public class Tweener
	{
		private readonly float duration;
		private readonly Func<Action<float>> begin;
		private Action<float> apply;
		private Action onComplete;
		private float delay, elapsed;
		internal bool killed;

		internal Tweener(float duration, Func<Action<float>> begin)
		{
			this.duration = duration;
			this.begin = begin;
		}

		public Tweener SetDelay(float delay)
		{
			this.delay = delay;
			return this;
		}

		public Tweener OnComplete(Action action)
		{
			onComplete = action;
			return this;
		}

		/// <summary>
		/// A killed tween neither sets its value again nor completes.
		/// </summary>
		public void Kill()
		{
			killed = true;
		}

		/// <summary>
		/// The start value is read when the delay ends; the end value is reached at the duration.
		/// </summary>
		internal void Step(float seconds)
		{
			elapsed += seconds;
			if (killed || elapsed < delay)
				return;
			if (apply == null)
				apply = begin();
			float t = duration > 0 ? Math.Min(1, (elapsed - delay) / duration) : 1;
			apply(t);
			if (t < 1)
				return;
			killed = true;
			if (onComplete != null)
				onComplete();
		}
	}

	public static class DOTween
	{
		static readonly List<Tweener> tweens = new List<Tweener>();
		static Runner runner;

		public static Tweener To(Func<Color> getter, Action<Color> setter, Color to, float duration)
		{
			return Add(new Tweener(duration, () => {
				var from = getter();
				return t => setter(Color.Lerp(from, to, t));
			}));
		}

		public static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 to, float duration)
		{
			return Add(new Tweener(duration, () => {
				var from = getter();
				return t => setter(Vector3.Lerp(from, to, t));
			}));
		}

		public static void KillAll()
		{
			tweens.ForEach(t => t.Kill());
			tweens.Clear();
		}

		static Tweener Add(Tweener tween)
		{
			if (runner == null)
				runner = new GameObject("[DOTween]").AddComponent<Runner>();
			tweens.Add(tween);
			return tween;
		}

		class Runner : MonoBehaviour
		{
			void Update()
			{
				foreach (var tween in tweens.ToList())
					tween.Step(Time.deltaTime);
				tweens.RemoveAll(t => t.killed);
			}

			void OnDestroy()
			{
				KillAll();
				runner = null;
			}
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform transform, Vector3 to, float duration)
		{
			return DOTween.To(() => transform.position, v => transform.position = v, to, duration);
		}

		public static Tweener DOMoveY(this Transform transform, float to, float duration)
		{
			var p = transform.position;
			return DOTween.To(() => transform.position, v => transform.position = new Vector3(transform.position.x, v.y, transform.position.z), new Vector3(p.x, to, p.z), duration);
		}

		public static Tweener DOLocalMove(this Transform transform, Vector3 to, float duration)
		{
			return DOTween.To(() => transform.localPosition, v => transform.localPosition = v, to, duration);
		}
	}
}
