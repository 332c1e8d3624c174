/*
 * Registers one builder per scene index with the host and gives those builders helpers that make
 * UI trees from slash-separated paths. Node walks the path, reusing or creating each segment, and
 * Add reuses or attaches a component on the last node. Label, Sprite, Texture and Widget each set
 * one property on that component, so calling one again with the same parent and path updates the
 * widget already there.
 */
using UnityEngine;

// The scenes the Unity editor would have made, built in code: 0 loading, 1 menu, 2 game.
public static partial class Scenes
{
	public static void Register()
	{
		Host.RegisterScene(0, Loading);
		Host.RegisterScene(1, Menu);
		Host.RegisterScene(2, Game);
	}

	public static GameObject Node(string path)
	{
		return Node(null, path);
	}

	/// <summary>
	/// A new segment takes the parent's layer and sits at the parent's local origin, since
	/// SetParent is passed false. With a null parent nothing is searched, so each call makes a new
	/// root: calling Node("a") twice gives two objects named a.
	/// </summary>
	public static GameObject Node(Transform parent, string path)
	{
		foreach (string part in path.Split('/')) {
			Transform child = parent == null ? null : parent.Find(part);
			if (child == null) {
				GameObject go = new GameObject(part);
				if (parent != null) {
					go.transform.SetParent(parent, false);
					go.layer = parent.gameObject.layer;
				}
				child = go.transform;
			}
			parent = child;
		}
		return parent.gameObject;
	}

	public static T Add<T>(Transform parent, string path) where T : Component
	{
		GameObject go = Node(parent, path);
		T c = go.GetComponent<T>();
		return c != null ? c : go.AddComponent<T>();
	}

	public static UILabel Label(Transform parent, string path, string text = "")
	{
		UILabel label = Add<UILabel>(parent, path);
		label.text = text;
		return label;
	}

	public static UISprite Sprite(Transform parent, string path, string spriteName = "")
	{
		UISprite sprite = Add<UISprite>(parent, path);
		sprite.spriteName = spriteName;
		return sprite;
	}

	public static UITexture Texture(Transform parent, string path)
	{
		UITexture texture = Add<UITexture>(parent, path);
		// Each call gives the widget a new blank 2 by 2 texture.
		texture.mainTexture = new Texture2D(2, 2);
		return texture;
	}

	public static UIWidget Widget(Transform parent, string path, int width = 960)
	{
		UIWidget widget = Add<UIWidget>(parent, path);
		widget.width = width;
		return widget;
	}

	public static GameObject Button(Transform parent, string path, string caption = null)
	{
		GameObject go = Sprite(parent, path).gameObject;
		go.AddComponent<UIButton>();
		if (caption != null) {
			Label(go.transform, "label", caption);
		}
		return go;
	}
}
