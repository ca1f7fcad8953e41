// Stand-in for Unity 4's assets and Resources: the art is missing, so every asset is a blank placeholder with a name.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Material()
		{
		}

		public Material(Material source)
		{
			name = source.name + " (Instance)";
			mainTexture = source.mainTexture;
			color = source.color;
		}

		public Texture mainTexture { get; set; }

		public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class RuntimeAnimatorController : Object
	{
	}

	public static class Resources
	{
		static readonly Dictionary<string, Texture2D> loaded = new Dictionary<string, Texture2D>();

		/// <summary>A blank placeholder texture named by the path, the same one each time.</summary>
		public static Object Load(string path)
		{
			Texture2D texture;
			if (!loaded.TryGetValue(path, out texture))
			{
				texture = new Texture2D { name = path };
				loaded[path] = texture;
			}
			return texture;
		}

		public static void UnloadUnusedAssets()
		{
		}
	}
}
