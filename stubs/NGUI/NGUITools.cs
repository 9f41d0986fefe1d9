// Stand-in for NGUI's NGUITools: activation, finding a component up the hierarchy, and colors as hex text.
using System.Globalization;
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) { go.SetActive(state); }
	}

	public static bool GetActive(GameObject go)
	{
		return go != null && go.activeInHierarchy;
	}

	// The component on the object itself or on the nearest parent that has one.
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) { return null; }
		return FindInParents<T>(go.transform);
	}

	public static T FindInParents<T>(Transform trans) where T : Component
	{
		for (Transform t = trans; t != null; t = t.parent)
		{
			T found = t.GetComponent<T>();
			if (found != null) { return found; }
		}
		return null;
	}

	// "RRGGBB".
	public static string EncodeColor(Color c)
	{
		return byte_of(c.r).ToString("X2") + byte_of(c.g).ToString("X2") + byte_of(c.b).ToString("X2");
	}

	// "RRGGBB" or "RRGGBBAA" at offset, a leading '#' skipped.
	public static Color ParseColor(string text, int offset = 0)
	{
		if (offset < text.Length && text[offset] == '#') { offset++; }
		float r = hex(text, offset) / 255f;
		float g = hex(text, offset + 2) / 255f;
		float b = hex(text, offset + 4) / 255f;
		float a = text.Length >= offset + 8 ? hex(text, offset + 6) / 255f : 1f;
		return new Color(r, g, b, a);
	}

	private static int byte_of(float channel) { return Mathf.RoundToInt(Mathf.Clamp01(channel) * 255f); }

	private static int hex(string text, int at)
	{
		return int.Parse(text.Substring(at, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
	}
} // NGUITools
