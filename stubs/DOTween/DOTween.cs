// Stand-in for the DOTween tweening plug-in (namespace DG.Tweening): tweens of a transform that advance
// with game time every frame, end exactly on their end value, then call their OnComplete.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public abstract class Tween
	{
		internal Transform target;
		internal float duration, elapsed;
		internal bool begun, done;
		internal Action begin;
		internal Action<float> apply;
		internal TweenCallback onStart, onComplete;

		public bool IsPlaying()
		{
			return !done;
		}
	}

	public sealed class Tweener : Tween { }

	public static class TweenSettingsExtensions
	{
		public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onStart = action;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
		{
			Vector3 from = Vector3.zero;
			return DOTween.Add(target, duration, () => from = target.position,
				t => target.position = t >= 1f ? endValue : from + (endValue - from) * t);
		}

		public static Tweener DOMoveX(this Transform target, float endValue, float duration)
		{
			float from = 0f;
			return DOTween.Add(target, duration, () => from = target.position.x,
				t => target.position = new Vector3(t >= 1f ? endValue : from + (endValue - from) * t, target.position.y, target.position.z));
		}

		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
		{
			Quaternion from = Quaternion.identity, to = Quaternion.Euler(endValue);
			return DOTween.Add(target, duration, () => from = target.rotation,
				t => target.rotation = t >= 1f ? to : Quaternion.Lerp(from, to, t));
		}

		// Random offsets within strength, fading out, and back to the start at the end.
		public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato, float randomness, bool snapping)
		{
			Vector3 from = Vector3.zero;
			// This stub ignores vibrato, randomness and snapping and draws a new offset every
			// frame, whereas in DOTween vibrato sets how often it shakes and snapping rounds to
			// whole values.
			return DOTween.Add(target, duration, () => from = target.position, t => target.position = t >= 1f ? from
				: from + new Vector3(strength.x * UnityEngine.Random.Range(-1f, 1f), strength.y * UnityEngine.Random.Range(-1f, 1f),
					strength.z * UnityEngine.Random.Range(-1f, 1f)) * (1f - t));
		}
	}

	public static class DOTween
	{
		static readonly List<Tween> tweens = new List<Tween>();

		internal static Tweener Add(Transform target, float duration, Action begin, Action<float> apply)
		{
			Tweener t = new Tweener { target = target, duration = duration, begin = begin, apply = apply };
			tweens.Add(t);
			return t;
		}

		internal static void Update()
		{
			foreach (Tween t in tweens.ToList())
			{
				if (t.target == null)
				{
					t.done = true;
					tweens.Remove(t);
					continue;
				}
				try
				{
					if (!t.begun)
					{
						t.begun = true;
						t.begin();
						if (t.onStart != null)
							t.onStart();
					}
					t.elapsed += Time.deltaTime;
					// k grows linearly with elapsed time, so every tween here runs at a constant
					// speed, unlike DOTween, whose default ease, OutQuad, slows toward the end.
					float k = t.duration > 0f ? Mathf.Clamp01(t.elapsed / t.duration) : 1f;
					t.apply(k);
					if (k < 1f)
						continue;
					t.done = true;
					tweens.Remove(t);
					if (t.onComplete != null)
						t.onComplete();
				}
				catch (Exception e)
				{
					tweens.Remove(t);
					UnityEngine.Debug.LogError(e);
				}
			}
		}

		internal static void Clear()
		{
			tweens.Clear();
		}
	}
}
