/*
 * Fades every AudioSource on this object, or failing that on its parents, in or out according to
 * the bound boolean. The volume is scaled by an optional master-volume float property. Update
 * calls UpdateBinding each frame, which moves _volume toward 1 or 0 by FadeSpeed per second.
 */
using EZData;
using UnityEngine;

[System.Serializable]
[AddComponentMenu("NGUI/NData/Audible Binding")]
public class NguiAudibleBinding : NguiBooleanBinding {
	private bool _audible;
	private float _volume;
	private AudioSource[] _audioSources;
	private Property<float> _masterVolumeProperty;

	public string MasterVolume = "";
	public float FadeSpeed = 1;

	override public void UpdateBinding() {
		base.UpdateBinding();
		// Rebinds only when the path differs from the current property's ToString. It subscribes
		// ApplyVolume so master changes apply immediately.
		if ((MasterVolume != null) && 
		    (_masterVolumeProperty == null || MasterVolume != _masterVolumeProperty.ToString()) &&
		    (FindValidProperty<float>(MasterVolume, out _masterVolumeProperty))) {
					_masterVolumeProperty.OnChange += ApplyVolume;
					ApplyVolume();

		}
		if (_audible) {
			// For example, FadeSpeed 1 at 60 fps adds about 0.0167 per frame, so a full fade takes
			// one second.
			_volume = Mathf.Clamp01(_volume + FadeSpeed * Time.deltaTime);
		}
		else {
			_volume = Mathf.Clamp01(_volume - FadeSpeed * Time.deltaTime);
		}
		ApplyVolume();
	}

	private void ApplyVolume() {
		float masterVolume = 1;
		if (_masterVolumeProperty != null) {
			masterVolume = Mathf.Clamp01(_masterVolumeProperty.Get());
		}
		foreach (var audioSource in _audioSources) {
			audioSource.volume = masterVolume * _volume;
		}
	}

	override protected void ApplyNewValue(bool newValue) {
		if (_negate)
			newValue = !newValue;
		if (_if != ActivationBindingType.True)
			newValue = !newValue;

		_audible = newValue;
	}

	public override void Awake() {
		base.Awake();
		_audioSources = GetComponents<AudioSource>();
		if (_audioSources.Length == 0)
			_audioSources = GetComponentsInParent<AudioSource>();
		// With no source found the component disables itself, so Update stops running.
		if (_audioSources == null || _audioSources.Length == 0)
			enabled = false;
		_volume = 0;
		ApplyVolume();
	}

	void Update() {
		UpdateBinding();
	}
}
