using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Scene-building helpers. A builder makes its objects inactive, adds the scripts, points the fields
/// that matter at real objects, then Fill gives every other Unity-object field a blank placeholder
/// (an empty child with the component the field's type names) and Show activates the objects, so
/// Awake runs after the wiring as in a loaded Unity scene.
/// </summary>
public static class Wire
{
	static readonly HashSet<string> runtime = new HashSet<string>();

	/// <summary>Fields of type t that the code itself sets while it runs (null means "not yet"): Fill leaves them null.</summary>
	public static void Runtime(Type t, params string[] fields)
	{
		foreach (string f in fields)
			runtime.Add(t.Name + "." + f);
	}

	/// <summary>A new inactive object, under parent when one is given.</summary>
	public static GameObject Obj(string name, Transform parent = null, string tag = null)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		if (parent != null)
			go.transform.parent = parent;
		if (tag != null)
			go.tag = tag;
		return go;
	}

	/// <summary>A new inactive object carrying script T.</summary>
	public static T Script<T>(string name, Transform parent = null, string tag = null) where T : Component
	{
		return Obj(name, parent, tag).AddComponent<T>();
	}

	/// <summary>
	/// Fills the placeholders of the object's tree and activates it, but for the objects the scene
	/// keeps inactive until the code shows them (their scripts wake then).
	/// </summary>
	public static GameObject Show(GameObject root, params GameObject[] inactive)
	{
		Fill(root);
		Activate(root, inactive);
		root.SetActive(true);
		return root;
	}

	/// <summary>Activates the objects under an inactive root, but for the ones listed.</summary>
	static void Activate(GameObject root, GameObject[] inactive)
	{
		foreach (Transform t in root.GetComponentsInChildren<Transform>(true))
			if (t.gameObject != root && Array.IndexOf(inactive, t.gameObject) < 0)
				t.gameObject.SetActive(true);
	}

	/// <summary>An inactive template the code instantiates: scripts added, placeholders filled.</summary>
	public static GameObject Prefab(string name, params Type[] scripts)
	{
		GameObject go = Obj(name);
		foreach (Type t in scripts)
			go.AddComponent(t);
		return Template(go);
	}

	/// <summary>A prefab from an inactive tree built by hand: placeholders filled, its children active as in the asset.</summary>
	public static GameObject Template(GameObject root)
	{
		Activate(Fill(root), new GameObject[0]);
		return Engine.MakePrefab(root);
	}

	/// <summary>Every null Unity-object field of the game's scripts in the tree gets a blank placeholder.</summary>
	public static GameObject Fill(GameObject root)
	{
		foreach (MonoBehaviour script in root.GetComponentsInChildren<MonoBehaviour>(true))
			if (script.GetType().Assembly == typeof(TagMgr).Assembly)
				FillScript(script);
		return root;
	}

	static void FillScript(MonoBehaviour script)
	{
		for (Type t = script.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				if (!Engine.Serialized(f) || runtime.Contains(t.Name + "." + f.Name))
					continue;
				if (typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType)) {
					if (f.GetValue(script) as UnityEngine.Object == null)
						f.SetValue(script, Placeholder(f.FieldType, f.Name, script.transform));
				} else if (f.FieldType.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType.GetElementType())) {
					Array a = (Array)f.GetValue(script);
					for (int i = 0; a != null && i < a.Length; i++)
						if (a.GetValue(i) as UnityEngine.Object == null)
							a.SetValue(Placeholder(f.FieldType.GetElementType(), f.Name + i, script.transform), i);
				}
			}
	}

	static UnityEngine.Object Placeholder(Type type, string name, Transform parent)
	{
		if (type.IsAbstract)
			return null;
		if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
			return (UnityEngine.Object)Activator.CreateInstance(type);
		GameObject go = Obj(name, parent);
		if (type == typeof(GameObject))
			return go;
		if (type == typeof(Transform))
			return go.transform;
		Component c = go.AddComponent(type);
		if (c is MonoBehaviour mb && type.Assembly == typeof(TagMgr).Assembly)
			FillScript(mb);
		return c;
	}
}
