// Stand-in for Unity 4's MonoBehaviour: messages, coroutines and invokes, run by the player loop in Engine.cs.
using System.Collections;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool isOn;
		internal bool started;

		internal override void OnEnabledChanged()
		{
			Engine.Refresh(owner);
		}

		internal override void CopyFrom(Component source, Cloner cloner)
		{
			base.CopyFrom(source, cloner);
			cloner.CopySerializedFields(source, this);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Scheduler.StartCoroutine(this, null, routine);
		}

		/// <summary>
		/// A method name the class lacks starts nothing and prints nothing, where Unity logs an
		/// error.
		/// </summary>
		public Coroutine StartCoroutine(string methodName)
		{
			return Scheduler.StartCoroutine(this, methodName, (IEnumerator)Messages.Call(this, methodName));
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			return Scheduler.StartCoroutine(this, methodName, (IEnumerator)Messages.Call(this, methodName, value));
		}

		/// <summary>Stops only the coroutines this behaviour started by that name.</summary>
		public void StopCoroutine(string methodName)
		{
			Scheduler.Stop(this, methodName, false);
		}

		public void StopAllCoroutines()
		{
			Scheduler.Stop(this, null, false);
		}

		public void Invoke(string methodName, float time)
		{
			Scheduler.Invoke(this, methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Scheduler.Invoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke(string methodName)
		{
			Scheduler.Stop(this, methodName, true);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	/// <summary>What StartCoroutine returns; the scripts never read it.</summary>
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal bool stopped;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
