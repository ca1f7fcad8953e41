// Stand-in for Unity's Instantiate: clones an object with its children and components, as the serializer does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.StandIn
{
	/// <summary>
	/// References that point inside the cloned hierarchy are re-pointed at the clone's own parts;
	/// public arrays and lists are copied, and a public list with no value becomes an empty one;
	/// private fields keep the values a new instance starts with.
	/// </summary>
	internal sealed class Cloner
	{
		readonly Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
		readonly List<(Component source, Component clone)> pairs = new List<(Component, Component)>();

		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Cloner cloner = new Cloner();
			GameObject root = cloner.CloneTree(source, null);
			foreach (var (src, clone) in cloner.pairs)
			{
				clone.CopyFrom(src, cloner);
			}
			root.name = source.name + "(Clone)";
			root.transform.position = position;
			root.transform.localEulerAngles = rotation.eulerAngles;
			Engine.Refresh(root);
			return (Object)cloner.Remap(original);
		}

		GameObject CloneTree(GameObject source, Transform parent)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go.activeState = source.activeState;
			go.transform.CopyPose(source.transform);
			map[source] = go;
			map[source.transform] = go.transform;
			if (parent != null)
			{
				go.transform.parentTransform = parent;
				parent.children.Add(go.transform);
			}
			foreach (Component c in source.components)
			{
				if (c is Transform)
				{
					continue;
				}
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(copy);
				map[c] = copy;
				pairs.Add((c, copy));
			}
			foreach (Transform child in source.transform.children)
			{
				CloneTree(child.gameObject, go.transform);
			}
			return go;
		}

		internal object Remap(object value)
		{
			return value != null && map.TryGetValue(value, out object clone) ? clone : value;
		}

		/// <summary>Copies the public fields of a script, as Unity's serializer does.</summary>
		internal void CopySerializedFields(Component source, Component target)
		{
			for (Type t = source.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || (f.FieldType.IsArray && f.FieldType.GetArrayRank() > 1))
					{
						continue;
					}
					f.SetValue(target, CopyValue(f.GetValue(source), f.FieldType));
				}
			}
		}

		object CopyValue(object value, Type type)
		{
			if (value is Array array)
			{
				Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					copy.SetValue(Remap(array.GetValue(i)), i);
				}
				return copy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(type);
				if (value != null)
				{
					foreach (object item in (IList)value)
					{
						copy.Add(Remap(item));
					}
				}
				return copy;
			}
			return Remap(value);
		}
	}
}
