/*
 * Writes the bound string into a Unity TextMesh, optionally through _textFormat. It shrinks the
 * character size for long text when m_max_length_before_resize is positive and _textFormat is null.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("NGUI/NData/Unity Text Binding (GC)")]
[RequireComponent (typeof (TextMesh))]
public class NguiUnityTextBinding : NguiTextBinding {
	[SerializeField] 
	int m_max_length_before_resize = 0;

	TextMesh m_text_mesh;
	float m_original_character_size;

	override public void Awake()
	{
		base.Awake();
		
		m_text_mesh = GetComponent<TextMesh>();
		m_original_character_size = m_text_mesh.characterSize;
	}
	
	override protected void ApplyNewValue(string new_value)
	{
		if (_textFormat != null)
		{
			m_text_mesh.text = string.Format(_textFormat, new_value); 
		}
		else
		{
			m_text_mesh.text = new_value;
		}
		if (m_max_length_before_resize > 0 && _textFormat == null)
        {
            adjust_character_size_from_max_string_length(m_text_mesh.text, m_max_length_before_resize,
                m_original_character_size, m_text_mesh);
        }
	}
	
	static void adjust_character_size_from_max_string_length(string text, int max_string_length, float original_character_size, TextMesh text_mesh) {
		// Scales the size captured in Awake in proportion to the length. For example, max 10 with
		// a 20-character text halves the original size, while 9 characters keeps it unchanged.
		text_mesh.characterSize = text.Length < max_string_length ? original_character_size : original_character_size * (max_string_length / (float) text.Length);
	}
}
