// Stand-in for the phone: its touch screen and back key, the text screen that stands in for the renderer, and the console that drives both.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine.StandIn
{
	/// <summary>One touch and the keys, as read in the current frame; changes queue for the next frame.</summary>
	public static class Device
	{
		static readonly List<Action> queued = new List<Action>();
		static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

		public static bool Touching { get; private set; }

		/// <summary>True in the frame the touch began.</summary>
		public static bool TouchBegan { get; private set; }

		/// <summary>True in the frame the touch ended.</summary>
		public static bool TouchEnded { get; private set; }

		/// <summary>Where the touch is, or was last, in screen pixels.</summary>
		public static Vector3 TouchPosition { get; private set; }

		public static void TouchDown(Vector3 screenPoint)
		{
			queued.Add(() =>
			{
				Touching = true;
				TouchBegan = true;
				TouchPosition = screenPoint;
			});
		}

		public static void TouchUp()
		{
			queued.Add(() =>
			{
				if (Touching)
				{
					Touching = false;
					TouchEnded = true;
				}
			});
		}

		public static void ReleaseKey(KeyCode key)
		{
			queued.Add(() => keysUp.Add(key));
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return keysUp.Contains(key);
		}

		internal static void BeginFrame()
		{
			TouchBegan = false;
			TouchEnded = false;
			keysUp.Clear();
			foreach (Action change in queued.ToList())
			{
				change();
			}
			queued.Clear();
		}

		internal static void Clear()
		{
			queued.Clear();
			keysUp.Clear();
			Touching = false;
			TouchBegan = false;
			TouchEnded = false;
			TouchPosition = new Vector3(0f, 0f, 0f);
		}
	}

	/// <summary>
	/// Reads one command a line and prints what the stand-ins show. Stand-ins add their own commands
	/// (a language menu, an ad dialog) to Commands.
	/// </summary>
	public static class EngineConsole
	{
		public static readonly Dictionary<string, Action<string>> Commands = new Dictionary<string, Action<string>>();

		const float Cell = 0.6f;

		public static void Loop(TextReader input)
		{
			string line;
			while ((line = input.ReadLine()) != null)
			{
				if (!Execute(line))
				{
					return;
				}
			}
		}

		/// <summary>Runs one command; false for quit. The screen is printed again when the camera moved.</summary>
		public static bool Execute(string line)
		{
			string[] parts = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0)
			{
				return true;
			}
			string verb = parts[0].ToLowerInvariant();
			string rest = parts.Length > 1 ? parts[1].Trim() : "";
			Vector3 before = CameraPosition();
			switch (verb)
			{
				case "quit":
					return false;
				case "tap":
					if (Press(rest))
					{
						Release();
					}
					break;
				case "press":
					Press(rest);
					break;
				case "release":
					Release();
					break;
				case "escape":
					Device.ReleaseKey(KeyCode.Escape);
					Engine.Step();
					break;
				case "wait":
					float seconds;
					if (float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
					{
						Engine.Run(seconds);
					}
					else
					{
						Engine.Print("wait takes a number of seconds");
					}
					break;
				case "show":
					Show();
					return true;
				default:
					Action<string> command;
					if (Commands.TryGetValue(verb, out command))
					{
						try
						{
							command(rest);
						}
						catch (Exception e)
						{
							Engine.Report(e, verb);
						}
					}
					else
					{
						Engine.Print("commands: tap NAME, press NAME, release, escape, wait SECONDS, show, "
							+ string.Join(", ", Commands.Keys.Select(k => k + " ...")) + (Commands.Count > 0 ? ", " : "") + "quit");
					}
					break;
			}
			if (!(CameraPosition() == before))
			{
				Show();
			}
			return true;
		}

		static Vector3 CameraPosition()
		{
			Camera cam = Camera.main;
			return cam != null ? cam.transform.position : new Vector3(0f, 0f, 0f);
		}

		/// <summary>Touches down on the object of that name that shows (a picture or a text) and runs the frame.</summary>
		public static bool Press(string name)
		{
			GameObject target = Visible().FirstOrDefault(go => go.name == name && (go.renderer != null || go.GetComponent<TextMesh>() != null));
			if (target == null)
			{
				Engine.Print("nothing named " + name + " is on the screen");
				return false;
			}
			Device.TouchDown(Camera.main.WorldToScreenPoint(target.transform.position));
			Engine.Step();
			return true;
		}

		public static void Release()
		{
			Device.TouchUp();
			Engine.Step();
		}

		/// <summary>Active objects the main camera sees whose renderer, if they have one, is on.</summary>
		static List<GameObject> Visible()
		{
			Camera cam = Camera.main;
			return Engine.Objects.Where(go => cam != null && go.activeInHierarchy && cam.Sees(go.transform.position)
				&& (go.renderer == null || go.renderer.enabled) && go.GetComponent<Camera>() == null).ToList();
		}

		/// <summary>
		/// Prints the camera's position, a map of what it sees (one character per 0.6 units, each
		/// object as the first letter of its name, the nearest on top, backdrops behind z 0.5 left
		/// blank), then the buttons, texts and pictures in view.
		/// </summary>
		public static void Show()
		{
			Camera cam = Camera.main;
			if (cam == null)
			{
				Engine.Print("no camera");
				return;
			}
			Vector3 c = cam.transform.position;
			int cols = (int)Math.Ceiling(2 * Camera.HalfWidth / Cell);
			int rows = (int)Math.Ceiling(2 * Camera.HalfHeight / Cell);
			char[,] map = new char[rows, cols];
			for (int r = 0; r < rows; r++)
			{
				for (int k = 0; k < cols; k++)
				{
					map[r, k] = '.';
				}
			}
			List<GameObject> visible = Visible();
			foreach (GameObject go in visible.Where(g => g.renderer != null && g.transform.position.z < 0.5f).OrderByDescending(g => g.transform.position.z))
			{
				Draw(map, go, c, rows, cols);
			}
			StringBuilder text = new StringBuilder();
			text.AppendLine("camera (" + Number(c.x) + ", " + Number(c.y) + ")");
			for (int r = 0; r < rows; r++)
			{
				for (int k = 0; k < cols; k++)
				{
					text.Append(map[r, k]);
				}
				text.AppendLine();
			}
			foreach (GameObject go in visible.Where(g => g.collider != null && g.collider.enabled))
			{
				text.AppendLine("button " + go.name + Picture(go));
			}
			foreach (GameObject go in visible.Where(g => g.GetComponent<TextMesh>() != null))
			{
				text.AppendLine("text " + go.name + " \"" + go.GetComponent<TextMesh>().text + "\"");
			}
			var pictures = visible.Where(g => (g.collider == null || !g.collider.enabled) && g.renderer != null && Picture(g) != "")
				.GroupBy(g => g.name.TrimStart("0123456789".ToCharArray()) + Picture(g));
			foreach (var group in pictures)
			{
				GameObject go = group.First();
				text.AppendLine("picture " + go.name.TrimStart("0123456789".ToCharArray()) + (group.Count() > 1 ? " x" + group.Count() : "") + Picture(go));
			}
			Engine.Print(text.ToString().TrimEnd());
		}

		static void Draw(char[,] map, GameObject go, Vector3 cam, int rows, int cols)
		{
			char letter = go.name.FirstOrDefault(char.IsLetter);
			if (letter == '\0')
			{
				letter = '#';
			}
			Vector3 p = go.transform.position;
			Vector3 s = go.transform.localScale;
			float halfX = Math.Abs(s.x) > 1.2f ? Math.Abs(s.x) / 2 : 0f;
			float halfY = Math.Abs(s.y) > 1.2f ? Math.Abs(s.y) / 2 : 0f;
			int k0 = (int)Math.Floor((p.x - halfX - cam.x + Camera.HalfWidth) / Cell);
			int k1 = (int)Math.Floor((p.x + halfX - cam.x + Camera.HalfWidth) / Cell);
			int r0 = (int)Math.Floor((cam.y + Camera.HalfHeight - (p.y + halfY)) / Cell);
			int r1 = (int)Math.Floor((cam.y + Camera.HalfHeight - (p.y - halfY)) / Cell);
			for (int r = Math.Max(0, r0); r <= Math.Min(rows - 1, r1); r++)
			{
				for (int k = Math.Max(0, k0); k <= Math.Min(cols - 1, k1); k++)
				{
					map[r, k] = letter;
				}
			}
		}

		static string Picture(GameObject go)
		{
			Renderer r = go.renderer;
			string picture = r != null && r.enabled ? r.Picture : null;
			if (picture == null)
			{
				return "";
			}
			Material m = r is SpriteRenderer ? null : r.sharedMaterial;
			return " [" + picture + (m != null && m.color.a < 1f ? ", alpha " + Number(m.color.a) : "") + "]";
		}

		static string Number(float f)
		{
			return f.ToString("0.##", CultureInfo.InvariantCulture);
		}
	}
}
