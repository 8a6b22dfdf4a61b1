// Stands in for the Unity engine's immediate-mode GUI and Resources: nothing is drawn, but what the last frame drew
// is kept for the host to print, and textures and skins are read from the Resources folder beside the program.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public static class GUI {
		/// <summary>
		/// depth is stored but never orders drawing or clicks here, unlike Unity.
		/// </summary>
		public static int depth;
		public static GUISkin skin;
		public static bool enabled = true;
		public static readonly List<string> drawn = new List<string>();

		public static void Label(Rect position, string text) {
			drawn.Add("label \"" + text + "\" " + position);
		}

		public static void DrawTexture(Rect position, Texture2D image) {
			drawn.Add("texture " + (image == null ? "" : image.name) + " " + position);
		}

		public static void DrawTextureWithTexCoords(Rect position, Texture2D image, Rect texCoords) {
			DrawTexture(position, image);
		}

		// True in the mouse-down event of a click inside it; GUI y runs down from the top of the screen.
		public static bool Button(Rect position, string text) {
			Texture2D image = skin == null ? null : skin.button.normal.background;
			drawn.Add("button " + (image == null ? text : image.name) + " " + position);
			float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
			// A press counts here on mouse-down; Unity's GUI.Button returns true when the mouse is
			// released over it.
			return enabled && Event.current.type == EventType.MouseDown && x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height;
		}
	}

	public enum EventType { MouseDown, Repaint, Layout }

	// OnGUI runs once for each event of a frame: layout, a click's mouse-down, then repaint.
	public class Event {
		public static readonly Event current = new Event();
		public EventType type;
	}

	public class GUISkin : Object {
		public GUIStyle label = new GUIStyle();
		public GUIStyle button = new GUIStyle();
	}

	public class GUIStyle {
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
	}

	public class GUIStyleState {
		public Texture2D background;
	}

	public class Texture2D : Object {
		public int width, height;
	}

	// A texture is Resources/<path>.png; a skin is Resources/<path>.guiskin, one line naming the texture its buttons show.
	public static class Resources {
		internal static bool constructing;

		public static Object Load(string path, Type type) {
			if (constructing) throw new InvalidOperationException("Resources.Load is not allowed in a MonoBehaviour constructor: call it in Awake or Start");
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (type == typeof(GUISkin) && File.Exists(file + ".guiskin")) {
				GUISkin skin = new GUISkin { name = path };
				string texture = File.ReadAllText(file + ".guiskin").Trim();
				skin.button.normal.background = skin.button.active.background = texture == "" ? null : (Texture2D)Load(texture, typeof(Texture2D));
				return skin;
			}
			if (type == typeof(Texture2D) && File.Exists(file + ".png")) {
				byte[] png = File.ReadAllBytes(file + ".png");
				return new Texture2D { name = path, width = png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19], height = png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23] };
			}
			return null;
		}
	}
}
