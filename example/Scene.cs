// The start's part of the engine: what the editor's scenes and prefabs would hold. Scene builders make the
// objects with the game's scripts, link the inspector fields, and give every art-only field a blank
// placeholder, the way the engine's serialisation and a designer would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scene
{
	public const int DefaultLength = 24;

	public static GameObject Obj(string name, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (tag != null) go.tag = tag;
		go.AddComponent<Renderer>();
		return go;
	}

	public static T Add<T>(string name, string tag = null) where T : Component
	{
		return Obj(name, tag).AddComponent<T>();
	}

	public static GameObject Prefab(string name, string tag = null)
	{
		GameObject go = Runtime.NewPrefab(name);
		if (tag != null) go.tag = tag;
		go.AddComponent<Renderer>();
		return go;
	}

	// Fills every null public field of a script: objects and components get blank placeholders named
	// "Script.Field" ("Script.Field[i]" in arrays, `length` of them, DefaultLength when not given);
	// strings become "", lists new lists, value-type arrays arrays of `length` (empty when not given).
	public static void Fill(Component c, params (string field, int length)[] sizes)
	{
		string owner = c.GetType().Name;
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.GetValue(c) != null || f.IsInitOnly) continue;
			Type t = f.FieldType;
			int length = -1;
			foreach (var s in sizes) if (s.field == f.Name) length = s.length;
			string name = owner + "." + f.Name;
			if (t == typeof(string)) f.SetValue(c, "");
			else if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)) f.SetValue(c, Placeholder(t, name));
			else if (t.IsArray)
			{
				Type e = t.GetElementType();
				bool objects = e == typeof(GameObject) || typeof(Component).IsAssignableFrom(e);
				if (length < 0) length = objects ? DefaultLength : 0;
				Array arr = Array.CreateInstance(e, length);
				if (objects) for (int i = 0; i < length; i++) arr.SetValue(Placeholder(e, name + "[" + i + "]"), i);
				f.SetValue(c, arr);
			}
			else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
		}
	}

	// Makes the parts (objects, components, or arrays of them) children of the group, so that hiding the group
	// hides them, as a panel's labels and buttons are in the editor's scenes.
	public static void Under(GameObject group, params object[] parts)
	{
		foreach (object part in parts)
			foreach (object o in part as Array ?? new[] { part })
				(o as GameObject ?? ((Component)o).gameObject).transform.parent = group.transform;
	}

	// Fills the script as Fill does, with its placeholders as children of its own object: a unit that shows and
	// hides whole.
	public static void FillUnder(Component c)
	{
		Fill(c);
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			if (f.GetValue(c) is GameObject || f.GetValue(c) is Component) Under(c.gameObject, f.GetValue(c));
	}

	// The groups the game shows on demand (a confirm, a pop-up, a dialog, a panel) start hidden.
	public static void Hide(params GameObject[] groups)
	{
		foreach (GameObject group in groups) group.SetActive(false);
	}

	static object Placeholder(Type t, string name)
	{
		GameObject go = Obj(name);
		if (t == typeof(GameObject)) return go;
		if (t == typeof(Transform)) return go.transform;
		return go.GetComponent(t) ?? go.AddComponent(t);
	}
}
