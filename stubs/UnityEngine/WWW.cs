// Stand-ins for the Unity engine's WWW, which reads local files (file://) and, with no network here, reports any
// other address as failed, and for the on-screen keyboard's types, which the scripts name; nothing opens it.
using System;
using System.IO;

namespace UnityEngine
{
	public class WWW : YieldInstruction
	{
		public readonly string url;
		public readonly string error;
		public readonly byte[] bytes;

		public WWW(string url)
		{
			this.url = url;
			if (url.StartsWith("file://") && File.Exists(url.Substring(7))) { bytes = File.ReadAllBytes(url.Substring(7)); }
			else { error = "offline: " + url; }
		}

		public bool isDone { get { return true; } }
		public string text { get { return bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture { get { return new Texture2D(); } }
	} // WWW

	public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

	public class TouchScreenKeyboard { }
} // UnityEngine
