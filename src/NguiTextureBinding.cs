/*
 * Shows a bound Texture2D property in a UITexture. UpdateBinding resolves the property and moves
 * the OnChange subscription whenever the property changes, so only the current one drives the
 * widget. OnChange assigns the texture and sizes the widget according to alignment.
 */
using EZData;
using UnityEngine;

[System.Serializable]
[AddComponentMenu("NGUI/NData/Texture Binding")]
public class NguiTextureBinding : NguiBinding
{
    public enum ALIGNMENT
    {
        STRETCH,
        UNIFORM_STRETCH,
        SOURCE_SIZE,
        NONE
    };

    private Property<Texture2D> _texture;
    private UITexture _uiTexture;

    /// <summary>
    /// Target box for UNIFORM_STRETCH and NONE. Both start at 0.
    /// </summary>
    public float width = 0;
    public float height = 0;
    
    public ALIGNMENT alignment = ALIGNMENT.SOURCE_SIZE;
    
    override public void Awake() {
        base.Awake();
        _uiTexture = GetComponent<UITexture>();
    }

    override public void UpdateBinding()
    {
        base.UpdateBinding();

        Property<Texture2D> texture = _valueProperty as Property<Texture2D>;
        UpdateFromOwner(ref texture);

        if (texture == null)
            return;

        if (_texture != texture)
        {
            if (_texture != null)
                _texture.OnChange -= OnChange;

            _texture = texture;

            _texture.OnChange += OnChange;
        }
    }

    public void OnChange()
    {
        if (_uiTexture == null)
            return;

        _uiTexture.mainTexture = _texture.Get();
        // A null texture collapses the widget to 0x0 regardless of alignment.
        if (_texture.Get() == null)
        {
            _uiTexture.width = 0;
            _uiTexture.height = 0;
            return;
        }

        switch (alignment)
        {
            case ALIGNMENT.STRETCH:
                break;
            case ALIGNMENT.UNIFORM_STRETCH:
                // Scales by the smaller ratio so the texture fits inside width x height with its
                // aspect kept. For example, a 256x128 texture in a 100x100 box gives r of about
                // 0.39, so the result is 100x50.
                float rw = width / _uiTexture.mainTexture.width;
                float rh = height / _uiTexture.mainTexture.height;
                float r = Mathf.Min(rw, rh);
                _uiTexture.width = Mathf.RoundToInt(_uiTexture.mainTexture.width * r);
                _uiTexture.height = Mathf.RoundToInt(_uiTexture.mainTexture.height * r);
                break;
            case ALIGNMENT.SOURCE_SIZE:
                // Takes the texture's own size, whereas STRETCH leaves the current size untouched.
                _uiTexture.MakePixelPerfect();
                break;
            default: // case ALIGNMENT.NONE:
                _uiTexture.width = (int)width;
                _uiTexture.height = (int)height;
                break;
        }
    }
}
