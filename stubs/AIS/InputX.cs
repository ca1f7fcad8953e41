// Small working replacement of the AIS library's input layer: InputX reads the device, ButtonXExtension dispatches button actions.
using UnityEngine;
using UnityEngine.StandIn;

namespace AIS
{
	/// <summary>The device's state for the current frame; while disabled it reports nothing.</summary>
	public static class InputX
	{
		static bool on = true;

		static InputX()
		{
			Engine.Resetting += () => on = true;
		}

		public static bool enabled
		{
			get { return on; }
			set { on = value; }
		}

		public static Vector3 mousePosition
		{
			get { return Device.TouchPosition; }
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return on && Device.GetKeyUp(key);
		}

		public static bool GetMouseButtonUp(int button)
		{
			return on && button == 0 && Device.TouchEnded;
		}

		internal static bool GetMouseButtonDown(int button)
		{
			return on && button == 0 && Device.TouchBegan;
		}
	}

	public static class ButtonXExtension
	{
		/// <summary>
		/// When a touch begins on a button, calls Action_NAME_TouchDown on the behaviour; when it ends
		/// on one, Action_NAME. A button is the object under the point, as seen through the camera.
		/// </summary>
		public static void ProcessInput(this MonoBehaviour behaviour, Camera cam)
		{
			if (InputX.GetMouseButtonDown(0))
			{
				Dispatch(behaviour, cam, "_TouchDown");
			}
			if (InputX.GetMouseButtonUp(0))
			{
				Dispatch(behaviour, cam, "");
			}
		}

		static void Dispatch(MonoBehaviour behaviour, Camera cam, string suffix)
		{
			GameObject hit = Engine.HitTest(cam, InputX.mousePosition);
			if (hit != null)
			{
				Messages.Call(behaviour, "Action_" + hit.name + suffix);
			}
		}
	}
}
