// Small working replacement of the AIS library's tweens: moves a transform's local position to a target.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;

namespace AIS
{
	/// <summary>Only a type passed to DoAnimate; the tweens move at an even pace.</summary>
	[Serializable]
	public class AISAnimationCurve
	{
	}

	public static class Animation2D
	{
		public enum AnimationMode
		{
			MoveToPosition,
			Local,
			XY,
			MoveFromGivenPos,
			PingPong,
			MoveToRelative,
			GoUpDown
		}

		sealed class Tween
		{
			public Transform target;
			public Vector3 from;
			public Vector3 to;
			public float delay;
			public float time;
			public float elapsed;
			public bool loop;
			public bool started;
		}

		static readonly List<Tween> tweens = new List<Tween>();

		static Animation2D()
		{
			Engine.Tweening += Step;
			Engine.Resetting += () => tweens.Clear();
		}

		public static void CacheAnimation2D(int count)
		{
		}

		public static void StopAndRemoveAllAnimations(Transform target)
		{
			tweens.RemoveAll(t => ReferenceEquals(t.target, target));
		}

		/// <summary>
		/// Moves localPosition from where it is to the target in time seconds, after delay, landing
		/// exactly on the target; with loop it goes back and forth until stopped.
		/// </summary>
		public static void DoAnimate(Transform target, Vector3 to, AnimationMode mode, bool loop, float delay, AISAnimationCurve curve, float time, Vector3 scale)
		{
			tweens.Add(new Tween { target = target, to = to, loop = loop, delay = delay, time = time });
		}

		static void Step()
		{
			foreach (Tween t in tweens.ToList())
			{
				if (!t.target)
				{
					tweens.Remove(t);
					continue;
				}
				if (t.delay > 0)
				{
					t.delay -= Time.deltaTime;
					continue;
				}
				if (!t.started)
				{
					t.started = true;
					t.from = t.target.localPosition;
				}
				t.elapsed += Time.deltaTime;
				if (t.elapsed + 1e-5f < t.time)
				{
					float f = t.elapsed / t.time;
					t.target.localPosition = new Vector3(t.from.x + (t.to.x - t.from.x) * f, t.from.y + (t.to.y - t.from.y) * f, t.from.z + (t.to.z - t.from.z) * f);
					continue;
				}
				t.target.localPosition = t.to;
				if (t.loop)
				{
					Vector3 back = t.from;
					t.from = t.to;
					t.to = back;
					t.elapsed = 0;
				}
				else
				{
					tweens.Remove(t);
				}
			}
		}
	}
}
