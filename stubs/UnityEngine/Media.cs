// A plain stand-in for the Unity engine's GUI, art, sound and UI types (not the engine itself): nothing
// is drawn or heard; a drawn texture and a played sound each print one line of what would be seen or heard.
using System;

namespace UnityEngine
{
	public class GUISkin : Object { }

	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D (int width, int height){ this.width = width; this.height = height; }
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static void DrawTexture (Rect position, Texture2D image){
			Console.WriteLine ("draw " + image.name + " at " + position.x + ", " + position.y);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public void PlayOneShot (AudioClip clip, float volumeScale){ Console.WriteLine ("sound " + clip.name); }
	}

	/// A straight line from (time0, value0) to (time1, value1), held level outside it.
	public class AnimationCurve
	{
		float time0, value0, time1, value1;
		public static AnimationCurve Linear (float time0, float value0, float time1, float value1){
			return new AnimationCurve { time0 = time0, value0 = value0, time1 = time1, value1 = value1 };
		}
		public float Evaluate (float time){
			float t = Math.Clamp ((time - time0) / (time1 - time0), 0f, 1f);
			return value0 + (value1 - value0) * t;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
		public Color color;
	}
}

namespace UnityScript.Lang
{
	public class Array { }
}
