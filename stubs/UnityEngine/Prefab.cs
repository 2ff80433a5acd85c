// Stand-in for Unity's Resources and prefab assets: Resources/<path>.xml holds a prefab
// (a GameObject element, see README.md) or, for any other root element, a TextAsset.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path)
		{
			// Unlike Unity, which loads assets built from the project's Resources folders, this
			// stub reads an XML file under the program's directory; a missing file gives null in
			// both.
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".xml");
			if (!File.Exists(file)) return null;
			XElement root = XDocument.Load(file).Root;
			if (root.Name.LocalName != "GameObject") return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
			// A prefab comes back here as a Prefab object, where Unity gives the prefab's
			// GameObject, so its components and children can't be read before it is instantiated.
			return new Prefab { xml = root, name = root.Attribute("name").Value };
		}
	}

	internal sealed class Prefab : Object
	{
		internal XElement xml;
		private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

		internal GameObject Instantiate()
		{
			List<Tuple<Component, XAttribute>> fields = new List<Tuple<Component, XAttribute>>();
			EngineLoop.building++;
			GameObject root;
			try
			{
				root = Build(xml, null, fields);
				root.name = name + "(Clone)";
				foreach (var field in fields) Inspector.Set(field.Item1, field.Item2.Name.LocalName, field.Item2.Value, root);
			}
			finally { EngineLoop.building--; }
			EngineLoop.AwakeTree(root);
			return root;
		}

		private static GameObject Build(XElement e, Transform parent, List<Tuple<Component, XAttribute>> fields)
		{
			GameObject go = new GameObject(e.Attribute("name").Value);
			go.transform.parent = parent;
			if (e.Attribute("tag") != null) go.tag = e.Attribute("tag").Value;
			if (e.Attribute("active") != null) go.SetActive(bool.Parse(e.Attribute("active").Value));
			foreach (XElement child in e.Elements())
			{
				if (child.Name.LocalName == "GameObject") { Build(child, go.transform, fields); continue; }
				Component c = go.AddComponent(FindType(child.Name.LocalName));
				foreach (XAttribute a in child.Attributes()) fields.Add(Tuple.Create(c, a));
			}
			return go;
		}

		/// <summary>A component class by its name, or with anyClass any class.</summary>
		internal static Type FindType(string name, bool anyClass = false)
		{
			string key = anyClass ? "class " + name : name;
			if (!types.ContainsKey(key))
				types[key] = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(a => a.GetExportedTypes())
					.First(t => t.Name == name && (anyClass || typeof(Component).IsAssignableFrom(t)));
			return types[key];
		}
	}

	/// <summary>Sets a component's public field or property from text, as the engine's inspector does.</summary>
	public static class Inspector
	{
		/// <summary>"Component.member" of the object, as the host's set command names it.</summary>
		public static void Set(GameObject go, string componentMember, string value)
		{
			string[] parts = componentMember.Split('.');
			Component c = Named(go, parts[0]);
			if (c != null) Set(c, parts[1], value, go.transform.root.gameObject);
		}

		/// <summary>The value of "Component.member" as text, or null where the object has no such component.</summary>
		public static string Get(GameObject go, string componentMember)
		{
			string[] parts = componentMember.Split('.');
			Component c = Named(go, parts[0]);
			return c == null ? null : Text(Value(c.GetType(), c, parts[1]));
		}

		/// <summary>"Class.member", a static field or property, as the host's set names it.</summary>
		public static void SetStatic(string classMember, string value)
		{
			string[] parts = classMember.Split('.');
			Assign(Prefab.FindType(parts[0], true), null, parts[1], value, null);
		}

		public static string GetStatic(string classMember)
		{
			string[] parts = classMember.Split('.');
			return Text(Value(Prefab.FindType(parts[0], true), null, parts[1]));
		}

		private static Component Named(GameObject go, string componentName)
		{
			Component c = go.GetComponent(Prefab.FindType(componentName));
			if (c == null) Console.WriteLine("no " + componentName + " on " + go.name);
			return c;
		}

		public static void Set(Component c, string member, string value, GameObject root)
		{
			if (member == "onClick" || member == "onPress" || member == "onRelease")
			{
				string[] parts = value.Split('.');
				MonoBehaviour target = (MonoBehaviour)Find(root, Prefab.FindType(parts[0]));
				((List<EventDelegate>)c.GetType().GetField(member).GetValue(c)).Add(new EventDelegate(target, parts[1]));
				return;
			}
			Assign(c.GetType(), c, member, value, root);
		}

		/// <summary>The value of a field or property; target null for a static one.</summary>
		private static object Value(Type type, object target, string member)
		{
			FieldInfo f = type.GetField(member);
			return f != null ? f.GetValue(target) : type.GetProperty(member).GetValue(target);
		}

		/// <summary>A value as the inspector shows it: an object by its name, None for no object.</summary>
		private static string Text(object value)
		{
			if (value == null || (value is Object && (Object)value == null)) return "None";
			if (value is Object) return ((Object)value).name;
			return System.Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		private static void Assign(Type type, object target, string member, string value, GameObject root)
		{
			FieldInfo f = type.GetField(member);
			PropertyInfo p = f == null ? type.GetProperty(member) : null;
			object v = Convert(f != null ? f.FieldType : p.PropertyType, value, root);
			if (f != null) f.SetValue(target, v); else p.SetValue(target, v);
		}

		private static object Convert(Type type, string value, GameObject root)
		{
			if (type == typeof(string)) return value;
			if (type == typeof(int)) return int.Parse(value, CultureInfo.InvariantCulture);
			if (type == typeof(float)) return float.Parse(value, CultureInfo.InvariantCulture);
			if (type == typeof(bool)) return bool.Parse(value);
			if (type.IsEnum) return Enum.Parse(type, value);
			if (value == "None" && typeof(Object).IsAssignableFrom(type)) return null;
			if (type == typeof(Vector3))
			{
				float[] n = value.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
				return new Vector3(n[0], n[1], n[2]);
			}
			if (type == typeof(GameObject)) return Path(root, value);
			if (typeof(Component).IsAssignableFrom(type)) return Path(root, value).GetComponent(type);
			Object blank = (Object)Activator.CreateInstance(type);
			blank.name = value;
			return blank;
		}

		/// <summary>A path of names below the root, such as Countries/0/Button.</summary>
		private static GameObject Path(GameObject root, string path)
		{
			Transform t = root.transform;
			foreach (string part in path.Split('/')) t = t.children.First(x => x.gameObject.name == part);
			return t.gameObject;
		}

		private static Component Find(GameObject go, Type type)
		{
			return go.GetComponent(type) ?? go.transform.children.Select(t => Find(t.gameObject, type)).FirstOrDefault(x => (object)x != null);
		}
	}
}
