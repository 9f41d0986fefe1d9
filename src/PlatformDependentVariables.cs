using UnityEngine;

[System.Serializable]
public class PlatformFloat
{
	private const float INVALID_VALUE = float.PositiveInfinity;	// A float value with a default value of this means
																// That the variable wasn't initialized.

	[SerializeField] private float m_default = INVALID_VALUE;
	[SerializeField] private float m_ios = INVALID_VALUE;
	[SerializeField] private float m_iphone = INVALID_VALUE;
	[SerializeField] private float m_iphone_pro = INVALID_VALUE;
	[SerializeField] private float m_ipad = INVALID_VALUE;
	[SerializeField] private float m_ipad_pro = INVALID_VALUE;

	[SerializeField] private float m_android = INVALID_VALUE;
	[SerializeField] private float m_google = INVALID_VALUE;
	[SerializeField] private float m_amazon = INVALID_VALUE;

	/// <summary>
	/// The distribution the build runs as; the game sets it at start. Invalid reads the default value.
	/// </summary>
	public static Config.DistributionType s_current_distribution = Config.DistributionType.Invalid;

	public PlatformFloat()
	{
	} // PlatformFloat()

	public PlatformFloat(float default_value, float ios_value, float android_value)
	{
		m_default = default_value;
		m_ios = ios_value;
		m_android = android_value;
	} // PlatformFloat()

	/// <summary>
	/// The value for the current distribution: its own value when set, else the value of its
	/// operating system when set, else the default value.
	/// </summary>
	public float PlatformValue
	{
		get { return get_slot(); }
		set { set_slot(value); }
	} // PlatformValue

	public static implicit operator float(PlatformFloat platform_value)
	{
		return platform_value.PlatformValue;
	} // operator float()

	public static implicit operator PlatformFloat(float value)
	{
		return new PlatformFloat(value, INVALID_VALUE, INVALID_VALUE);
	} // operator PlatformFloat()

	//==========================================================================================

	public bool has_valid_value()
	{
		return get_slot() != INVALID_VALUE;
	} // has_valid_value()

	//==========================================================================================

	private float get_slot()
	{
		switch (slot_index())
		{
			case 1: return m_iphone;
			case 2: return m_iphone_pro;
			case 3: return m_ipad;
			case 4: return m_ipad_pro;
			case 5: return m_google;
			case 6: return m_amazon;
			case 7: return m_ios;
			case 8: return m_android;
			default: return m_default;
		} // switch
	} // get_slot()

	//==========================================================================================

	private void set_slot(float value)
	{
		switch (slot_index())
		{
			case 1: m_iphone = value; break;
			case 2: m_iphone_pro = value; break;
			case 3: m_ipad = value; break;
			case 4: m_ipad_pro = value; break;
			case 5: m_google = value; break;
			case 6: m_amazon = value; break;
			case 7: m_ios = value; break;
			case 8: m_android = value; break;
			default: m_default = value; break;
		} // switch

		return;
	} // set_slot()

	//==========================================================================================

	/// <summary>
	/// Which of the fields holds the value for the current distribution (0 is the default).
	/// </summary>
	private int slot_index()
	{
		switch (s_current_distribution)
		{
			case Config.DistributionType.iPhone: if (m_iphone != INVALID_VALUE) { return 1; } break;
			case Config.DistributionType.iPhonePro: if (m_iphone_pro != INVALID_VALUE) { return 2; } break;
			case Config.DistributionType.iPad: if (m_ipad != INVALID_VALUE) { return 3; } break;
			case Config.DistributionType.iPadPro: if (m_ipad_pro != INVALID_VALUE) { return 4; } break;
			case Config.DistributionType.Google: if (m_google != INVALID_VALUE) { return 5; } break;
			case Config.DistributionType.Amazon: if (m_amazon != INVALID_VALUE) { return 6; } break;
		} // switch

		if ((s_current_distribution & Config.DistributionType.iOS) != 0 && m_ios != INVALID_VALUE)
		{
			return 7;
		} // if

		if ((s_current_distribution & Config.DistributionType.Android) != 0 && m_android != INVALID_VALUE)
		{
			return 8;
		} // if

		return 0;
	} // slot_index()
} // PlatformFloat

[System.Serializable]
public class PlatformInt
{
	private const int INVALID_VALUE = int.MaxValue;	// An int value with a default value of this means
													// That the variable wasn't initialized.

	[SerializeField] private int m_default = INVALID_VALUE;
	[SerializeField] private int m_ios = INVALID_VALUE;
	[SerializeField] private int m_iphone = INVALID_VALUE;
	[SerializeField] private int m_iphone_pro = INVALID_VALUE;
	[SerializeField] private int m_ipad = INVALID_VALUE;
	[SerializeField] private int m_ipad_pro = INVALID_VALUE;

	[SerializeField] private int m_android = INVALID_VALUE;
	[SerializeField] private int m_google = INVALID_VALUE;
	[SerializeField] private int m_amazon = INVALID_VALUE;

	/// <summary>
	/// The distribution the build runs as; the game sets it at start. Invalid reads the default value.
	/// </summary>
	public static Config.DistributionType s_current_distribution = Config.DistributionType.Invalid;

	public PlatformInt()
	{
	} // PlatformInt()

	public PlatformInt(int default_value, int ios_value, int android_value)
	{
		m_default = default_value;
		m_ios = ios_value;
		m_android = android_value;
	} // PlatformInt()

	/// <summary>
	/// The value for the current distribution: its own value when set, else the value of its
	/// operating system when set, else the default value.
	/// </summary>
	public int Value
	{
		get { return get_slot(); }
		set { set_slot(value); }
	} // Value

	public static implicit operator int(PlatformInt platform_value)
	{
		return platform_value.Value;
	} // operator int()

	public static implicit operator PlatformInt(int value)
	{
		return new PlatformInt(value, INVALID_VALUE, INVALID_VALUE);
	} // operator PlatformInt()

	//==========================================================================================

	public bool has_valid_value()
	{
		return get_slot() != INVALID_VALUE;
	} // has_valid_value()

	//==========================================================================================

	private int get_slot()
	{
		switch (slot_index())
		{
			case 1: return m_iphone;
			case 2: return m_iphone_pro;
			case 3: return m_ipad;
			case 4: return m_ipad_pro;
			case 5: return m_google;
			case 6: return m_amazon;
			case 7: return m_ios;
			case 8: return m_android;
			default: return m_default;
		} // switch
	} // get_slot()

	//==========================================================================================

	private void set_slot(int value)
	{
		switch (slot_index())
		{
			case 1: m_iphone = value; break;
			case 2: m_iphone_pro = value; break;
			case 3: m_ipad = value; break;
			case 4: m_ipad_pro = value; break;
			case 5: m_google = value; break;
			case 6: m_amazon = value; break;
			case 7: m_ios = value; break;
			case 8: m_android = value; break;
			default: m_default = value; break;
		} // switch

		return;
	} // set_slot()

	//==========================================================================================

	/// <summary>
	/// Which of the fields holds the value for the current distribution (0 is the default).
	/// </summary>
	private int slot_index()
	{
		switch (s_current_distribution)
		{
			case Config.DistributionType.iPhone: if (m_iphone != INVALID_VALUE) { return 1; } break;
			case Config.DistributionType.iPhonePro: if (m_iphone_pro != INVALID_VALUE) { return 2; } break;
			case Config.DistributionType.iPad: if (m_ipad != INVALID_VALUE) { return 3; } break;
			case Config.DistributionType.iPadPro: if (m_ipad_pro != INVALID_VALUE) { return 4; } break;
			case Config.DistributionType.Google: if (m_google != INVALID_VALUE) { return 5; } break;
			case Config.DistributionType.Amazon: if (m_amazon != INVALID_VALUE) { return 6; } break;
		} // switch

		if ((s_current_distribution & Config.DistributionType.iOS) != 0 && m_ios != INVALID_VALUE)
		{
			return 7;
		} // if

		if ((s_current_distribution & Config.DistributionType.Android) != 0 && m_android != INVALID_VALUE)
		{
			return 8;
		} // if

		return 0;
	} // slot_index()
} // PlatformInt
