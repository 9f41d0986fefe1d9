/*
 * Plays the game's sound effects through one shared AudioSource, chosen by the SoundFX enum, and
 * keeps the player's effect volume. Awake stores this object as the static instance and its
 * AudioSource as the shared source. It then fills a clip table indexed by the enum, moves old
 * volume settings into the current key and loads the volume. Most play calls start a coroutine
 * that sets the source's volume, waits out a delay and plays the clip only if the source is idle,
 * then disables the source and restores the earlier volume. Because the state is static, the last
 * Sound to wake owns the source.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
public class Sound : MonoBehaviour {
	#region SoundFX enum
	/// <summary>
	/// Each value's int is an index into m_sounds, so adding a value needs a matching clip field
	/// and an assignment in setup_audio_array.
	/// </summary>
	public enum SoundFX { Sell = 0, LevelUp, MaxCoinsPlaced, CannotSell, CollectionRelocked,
		CollectionUnlocked, TierUpgrade, CannotActivate, CoinDrop1, CoinDrop2, CoinDrop3, 
		CoinLandingA, CoinLandingB, CoinLandingC, CoinSideDrop, GiantCoinLanding, GiftCoinLanding,
		ManyCoinsClanging, Barriers, CreateSpecialCoin, GiantCoinFalling, NewPrizeAppears,
		CoinRegenerating, PrizeReceived, GutterPrize, CoinGift, PrizeBox, CoinBox, Special, Button, DialogPopup};

	/// <summary>
	/// Whether play_sound_for_state starts or stops the sound of a state.
	/// </summary>
	public enum PlayAction { start, stop };
	#endregion

	#region Constants
	private const string SOUND_ENABLED_LEGACY_PLAYER_PREF = "sound_onoff";
	private const string VOLUME_LEGACY_PLAYER_PREF = "volume";
	private const string VOLUME_PLAYER_PREF = "volume2";
	/// <summary>
	/// Legacy volume was stored as an int from 0 to 10; multiplying by this gives 0 to 1, e.g. 5
	/// becomes 0.5.
	/// </summary>
	private const float LEGACY_VOLUME_SETTING_SCALE = 0.1f;
	private const float DEFAULT_VOLUME_LEVEL = 0.7f;

	public const string SOUND_PLAYER_PREF_KEY = SettingParams.VOLUME_OPTION;
	public const string MUSIC_PLAYER_PREF_KEY = "music_volume";
	#endregion

	#region Serialized Variables
	[SerializeField] private AudioClip SFX_COIN_DROP_1;
	[SerializeField] private AudioClip SFX_COIN_DROP_2;
	[SerializeField] private AudioClip SFX_COIN_DROP_3;
	[SerializeField] private AudioClip SFX_SELL;
	[SerializeField] private AudioClip SFX_BARRIERS;
	[SerializeField] private AudioClip SFX_CREATE_SPECIAL_COIN;
	[SerializeField] private AudioClip SFX_COIN_SIDE_DROP;
	[SerializeField] private AudioClip SFX_GIANT_COIN_FALLING;
	[SerializeField] private AudioClip SFX_GIANT_COIN_LANDING;
	[SerializeField] private AudioClip SFX_GIFT_COIN_LANDING;
	[SerializeField] private AudioClip SFX_NEW_COIN_LANDING_A;
	[SerializeField] private AudioClip SFX_NEW_COIN_LANDING_B;
	[SerializeField] private AudioClip SFX_NEW_COIN_LANDING_C;
	[SerializeField] private AudioClip SFX_MANY_COINS_CLANGING;
	[SerializeField] private AudioClip SFX_MAX_COINS_PLACED;
	[SerializeField] private AudioClip SFX_NEW_PRIZE_APPEARS;
	[SerializeField] private AudioClip SFX_CANT_SELL;
	[SerializeField] private AudioClip SFX_COIN_REGENERATING;
	[SerializeField] private AudioClip SFX_PRIZE_RECIEVED;
	[SerializeField] private AudioClip SFX_COLLECTION_RELOCKED;
	[SerializeField] private AudioClip SFX_GUTTER_PRIZE;
	[SerializeField] private AudioClip SFX_COLLECTION_UNLOCKED;
	[SerializeField] private AudioClip SFX_COIN_GIFT;
	[SerializeField] private AudioClip SFX_LEVEL_UP;
	[SerializeField] private AudioClip SFX_TIER_UPGRADE;
	[SerializeField] private AudioClip SFX_PRIZE_BOX;
    [SerializeField] private AudioClip m_coin_box;
    [SerializeField] private AudioClip m_cannot_activate;
	[SerializeField] private AudioClip SFX_SPECIAL;
	[SerializeField] private AudioClip SFX_BUTTON;
	[SerializeField] private AudioClip SFX_DIALOG_POPUP;

	/// <summary>
	/// The sound effect that plays while the game is in a screen state.
	/// </summary>
	[System.Serializable]
	private class StateSound
	{
		public ScreenType m_state;
		public SoundFX m_sound;
	}

	/// <summary>
	/// Empty by default, so play_sound_for_state does nothing until entries are set in the
	/// inspector.
	/// </summary>
	[SerializeField] private StateSound[] m_state_sounds = new StateSound[0];
    /// <summary>
    /// Used as the volume when no saved volume key exists.
    /// </summary>
    [SerializeField] private float m_default_editor_volume = Sound.DEFAULT_VOLUME_LEVEL;
	#endregion
    #region Private Variables
	/// <summary>
	/// Shared by every Sound and set in Awake, so play calls need an Awake to have run first.
	/// </summary>
	private static AudioSource s_audio_source = null;

	public static Sound instance = null;

	private AudioClip[] m_sounds;
	/// <summary>
	/// Static, so the volume outlives any one instance; the Volume setter changes it without
	/// touching the source's current volume.
	/// </summary>
	private static float s_volume = DEFAULT_VOLUME_LEVEL;
	#endregion

	#region Properties
	public static float Volume {
		get {
			return s_volume;
		}
		set {
			s_volume = value;
		}
	}
	#endregion

	[System.Diagnostics.Conditional("UNITY_EDITOR")]
    private void validity_checks()
    {
		if (m_sounds.Length != System.Enum.GetValues(typeof(Sound.SoundFX)).Length)
			Debug.LogWarning("the SoundFX enum count does not match the m_sounds array, the list has been updated or reordered without matching the enum");
    }

    void Awake()
    {
		Sound.instance = this;
        setup_audio_array();
        var audio_source_comp = GetComponent<AudioSource>();
		// The source stays disabled until a clip plays; the coroutine and play_oneshot enable it.
		audio_source_comp.enabled = false;
		audio_source_comp.playOnAwake = false;
		audio_source_comp.rolloffMode = AudioRolloffMode.Linear;
        audio_source_comp.maxDistance = 100;
        audio_source_comp.priority = (GetInstanceID() % 128);
        s_audio_source = audio_source_comp;

		// Legacy keys are migrated before loading, so the load sees the converted value.
		update_legacy_values();
		load_saved_volume_level();

    }

	private void update_legacy_values()
	{
		//support legacy changes
		if (PlayerPrefs.HasKey(SOUND_ENABLED_LEGACY_PLAYER_PREF))
		{
			// A legacy off flag becomes volume 0, and the key is then deleted so this migration
			// runs only once.
			if (PlayerPrefs.GetInt(SOUND_ENABLED_LEGACY_PLAYER_PREF) == 0)
				PlayerPrefs.SetFloat (SettingParams.VOLUME_OPTION, 0);

			PlayerPrefs.DeleteKey(SOUND_ENABLED_LEGACY_PLAYER_PREF);
		}
		
		if (PlayerPrefs.HasKey(VOLUME_LEGACY_PLAYER_PREF))
		{
			// When both legacy keys exist this runs second, so the converted legacy volume
			// replaces the 0 set above.
			PlayerPrefs.SetFloat(SettingParams.VOLUME_OPTION, LEGACY_VOLUME_SETTING_SCALE * PlayerPrefs.GetInt(VOLUME_LEGACY_PLAYER_PREF, (int)(10*DEFAULT_VOLUME_LEVEL)));

			PlayerPrefs.DeleteKey(VOLUME_LEGACY_PLAYER_PREF);
		}
	}

	private void load_saved_volume_level()
	{
		// The presence of VOLUME_PLAYER_PREF decides the branch, but the value is read from
		// SettingParams.VOLUME_OPTION; without the key the inspector default is used.
		s_volume = PlayerPrefs.HasKey(VOLUME_PLAYER_PREF) ? PlayerPrefs.GetFloat(SettingParams.VOLUME_OPTION)
                                                          : m_default_editor_volume;
	}

	private void setup_audio_array()
	{
		//make sure that the AudioClip array is set exactly like the enum
		m_sounds = new AudioClip[System.Enum.GetValues(typeof(SoundFX)).Length];
		// Each clip goes to its enum value's slot, so field order does not matter; a field left
		// empty leaves a null slot.
		m_sounds[(int)(SoundFX.CoinDrop1)] = SFX_COIN_DROP_1;
		m_sounds[(int)(SoundFX.CoinDrop2)] = SFX_COIN_DROP_2;
		m_sounds[(int)(SoundFX.CoinDrop3)] = SFX_COIN_DROP_3;
		m_sounds[(int)(SoundFX.Sell)] = SFX_SELL;
		m_sounds[(int)(SoundFX.Barriers)] = SFX_BARRIERS;
		m_sounds[(int)(SoundFX.CreateSpecialCoin)] = SFX_CREATE_SPECIAL_COIN;
		m_sounds[(int)(SoundFX.CoinSideDrop)] = SFX_COIN_SIDE_DROP;
		m_sounds[(int)(SoundFX.GiantCoinFalling)] = SFX_GIANT_COIN_FALLING;
		m_sounds[(int)(SoundFX.GiantCoinLanding)] = SFX_GIANT_COIN_LANDING;
		m_sounds[(int)(SoundFX.GiftCoinLanding)] = SFX_GIFT_COIN_LANDING;
		m_sounds[(int)(SoundFX.CoinLandingA)] = SFX_NEW_COIN_LANDING_A;
		m_sounds[(int)(SoundFX.CoinLandingB)] = SFX_NEW_COIN_LANDING_B;
		m_sounds[(int)(SoundFX.CoinLandingC)] = SFX_NEW_COIN_LANDING_C;
		m_sounds[(int)(SoundFX.ManyCoinsClanging)] = SFX_MANY_COINS_CLANGING;
		m_sounds[(int)(SoundFX.MaxCoinsPlaced)] = SFX_MAX_COINS_PLACED;
		m_sounds[(int)(SoundFX.NewPrizeAppears)] = SFX_NEW_PRIZE_APPEARS;
		m_sounds[(int)(SoundFX.CannotSell)] = SFX_CANT_SELL;
		m_sounds[(int)(SoundFX.CoinRegenerating)] = SFX_COIN_REGENERATING;
		m_sounds[(int)(SoundFX.PrizeReceived)] = SFX_PRIZE_RECIEVED;
		m_sounds[(int)(SoundFX.CollectionRelocked)] = SFX_COLLECTION_RELOCKED;
		m_sounds[(int)(SoundFX.GutterPrize)] = SFX_GUTTER_PRIZE;
		m_sounds[(int)(SoundFX.CollectionUnlocked)] = SFX_COLLECTION_UNLOCKED;
		m_sounds[(int)(SoundFX.CoinGift)] = SFX_COIN_GIFT;
		m_sounds[(int)(SoundFX.LevelUp)] = SFX_LEVEL_UP;
		m_sounds[(int)(SoundFX.TierUpgrade)] = SFX_TIER_UPGRADE;
		m_sounds[(int)(SoundFX.PrizeBox)] = SFX_PRIZE_BOX;
        m_sounds[(int)(SoundFX.CoinBox)] = m_coin_box;
        m_sounds[(int)(SoundFX.CannotActivate)] = m_cannot_activate;
		m_sounds[(int)(SoundFX.Special)] = SFX_SPECIAL;
		m_sounds[(int)(SoundFX.Button)] = SFX_BUTTON;
		m_sounds[(int)(SoundFX.DialogPopup)] = SFX_DIALOG_POPUP;
    }

    /// <summary>
    /// Plays the sound specified by <paramref name="sound_to_play"/> {<see cref="SoundFX"/>}
    /// </summary>
    /// <param name="sound_to_play">The sound to play.</param>
    /// <param name="delay">Time delay in playing the sound once call is made.</param>
	public void play_sfx(SoundFX sound_to_play, float delay = 0f)
    {
		// Uses full volume scale; the coroutine does the actual playing.
		StartCoroutine(S_play_sfx_delayed(s_audio_source, delay, 1f, sound_to_play));
    }

	/// <summary>
	/// Applies the saved volume to the audio source.
	/// </summary>
	public void init()
	{
		// Coroutines set their own volume and then restore the one they found, so the value set
		// here is what they return to.
		s_audio_source.volume = s_volume;
	}

	public void play_button_sfx()
	{
		play_sfx(SoundFX.Button);
	}

	/// <summary>
	/// Plays a clip that is not one of the SoundFX once, at the current volume.
	/// </summary>
	public void play_oneshot(AudioClip clip)
	{
		s_audio_source.enabled = true;
		// PlayOneShot's volume scale multiplies the source's own volume, and the clip plays even
		// while a coroutine's clip is already playing.
		s_audio_source.PlayOneShot(clip, s_volume);
	}

	/// <summary>
	/// Lowers the volume of the audio source to the fraction of the set volume.
	/// </summary>
	public void TurnDown(float volume_scale)
	{
		// s_volume itself is unchanged, so init brings back the full level.
		s_audio_source.volume = s_volume * volume_scale;
	}

	/// <summary>
	/// Starts or stops the sound set for the screen state.
	/// </summary>
	public void play_sound_for_state(ScreenType state, PlayAction action)
	{
		// Every entry for the state is handled, so one state can start several sounds.
		foreach (StateSound state_sound in m_state_sounds)
		{
			if (state_sound.m_state != state)
			{
				continue;
			}

			if (action == PlayAction.start)
			{
				play_sfx(state_sound.m_sound);
			}
			else if (s_audio_source.clip == m_sounds[(int)state_sound.m_sound])
			{
				// Stop only halts the source if its current clip is this state's sound, so a
				// different sound that is playing is left alone.
				s_audio_source.Stop();
			}
		}
	}

	public void play_sfx_custom_volume(SoundFX sound_to_play, float volume_scale)
    {
		StartCoroutine(S_play_sfx_delayed(s_audio_source, 0f, volume_scale, sound_to_play));
    }

	/// <summary>
	/// Plays a random sound with a pitch ranging from 0.95 to 1.05
	/// </summary>
	public void play_random_coin_drop_sound()
	{
		// Random.Range with ints excludes the maximum, so the offset is 0, 1 or 2, giving
		// CoinDrop1 to CoinDrop3.
		play_sfx(SoundFX.CoinDrop1 + Random.Range(0, 3));
        var audioSource = GetComponent<AudioSource>();
        if (audioSource != null) {
            audioSource.pitch = Random.Range(0.95f, 1.05f);
        }
	}

    /// <summary>
    /// This plays a random landing sound on the currently plays the new coin landing
    /// in any subsequent calls within 0.2 seconds.
    /// </summary>
    public void play_random_coin_landing_sound() {
        SoundFX sound;
        GameObject obj = s_audio_source.gameObject;
        if (obj != null) {
            var sounds = new Sound.SoundFX[3] { Sound.SoundFX.CoinLandingA, Sound.SoundFX.CoinLandingB, Sound.SoundFX.CoinLandingC };
            // Rerolls while the pick matches the name stored in SoundFXLoaderComponent.SoundToLoad
            // and the source is less than 0.2 seconds into its clip; with three choices a
            // different one soon comes up.
            while (true) {
                sound = sounds[Random.Range(0, 3)];
                var last_sound = obj.GetComponent<SoundFXLoaderComponent>().SoundToLoad;
                if ((!last_sound.Equals(sound.ToString())) || (Sound.s_audio_source.time >= 0.2f)) {
                    break;
                }
            }
            play_sfx(sound);
        }
    }

    #region Coroutines
    private IEnumerator S_play_sfx_delayed(AudioSource audio_source,float delay, float clip_volume, SoundFX sound_to_play)
	{
        //Alter the comp source, but store the original volume for use later
        var currentVolume = audio_source.volume;
        var currentPitch = audio_source.pitch;
		// Volume is the requested scale times the stored volume, e.g. 0.5 × 0.7 = 0.35.
		audio_source.volume = clip_volume * s_volume;
		// WaitForSeconds waits at least one frame, even for a delay of 0.
		yield return new WaitForSeconds(delay);
        audio_source.pitch = 1f;
		// If the source is already playing, the requested sound is dropped rather than queued.
		if (!audio_source.isPlaying)
		{
			audio_source.enabled = true;
			audio_source.clip = m_sounds[(int)(sound_to_play)]; //found that using clip here is better than calling playOnShot, which checks the array index bounds
			audio_source.Play();
			while (audio_source.isPlaying)
				yield return null;
			// Disabling the source and clearing the clip after the sound ends lets the next
			// request find an idle source.
			audio_source.enabled = false;
			audio_source.clip = null;
		}

        currentPitch = audio_source.pitch;
        // Restores the volume read before the wait, whether or not a sound played.
        audio_source.volume = currentVolume;
        audio_source.pitch = currentPitch;
	}
    #endregion
}
