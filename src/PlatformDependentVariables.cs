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
		get { return slot(); }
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
		return slot() != INVALID_VALUE;
	} // has_valid_value()

	//==========================================================================================

	private ref float slot()
	{
		switch (s_current_distribution)
		{
			case Config.DistributionType.iPhone: if (m_iphone != INVALID_VALUE) { return ref m_iphone; } break;
			case Config.DistributionType.iPhonePro: if (m_iphone_pro != INVALID_VALUE) { return ref m_iphone_pro; } break;
			case Config.DistributionType.iPad: if (m_ipad != INVALID_VALUE) { return ref m_ipad; } break;
			case Config.DistributionType.iPadPro: if (m_ipad_pro != INVALID_VALUE) { return ref m_ipad_pro; } break;
			case Config.DistributionType.Google: if (m_google != INVALID_VALUE) { return ref m_google; } break;
			case Config.DistributionType.Amazon: if (m_amazon != INVALID_VALUE) { return ref m_amazon; } break;
		} // switch

		if ((s_current_distribution & Config.DistributionType.iOS) != 0 && m_ios != INVALID_VALUE)
		{
			return ref m_ios;
		} // if

		if ((s_current_distribution & Config.DistributionType.Android) != 0 && m_android != INVALID_VALUE)
		{
			return ref m_android;
		} // if

		return ref m_default;
	} // slot()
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
		get { return slot(); }
		set { slot() = value; }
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
		return slot() != INVALID_VALUE;
	} // has_valid_value()

	//==========================================================================================

	private ref int slot()
	{
		switch (s_current_distribution)
		{
			case Config.DistributionType.iPhone: if (m_iphone != INVALID_VALUE) { return ref m_iphone; } break;
			case Config.DistributionType.iPhonePro: if (m_iphone_pro != INVALID_VALUE) { return ref m_iphone_pro; } break;
			case Config.DistributionType.iPad: if (m_ipad != INVALID_VALUE) { return ref m_ipad; } break;
			case Config.DistributionType.iPadPro: if (m_ipad_pro != INVALID_VALUE) { return ref m_ipad_pro; } break;
			case Config.DistributionType.Google: if (m_google != INVALID_VALUE) { return ref m_google; } break;
			case Config.DistributionType.Amazon: if (m_amazon != INVALID_VALUE) { return ref m_amazon; } break;
		} // switch

		if ((s_current_distribution & Config.DistributionType.iOS) != 0 && m_ios != INVALID_VALUE)
		{
			return ref m_ios;
		} // if

		if ((s_current_distribution & Config.DistributionType.Android) != 0 && m_android != INVALID_VALUE)
		{
			return ref m_android;
		} // if

		return ref m_default;
	} // slot()
} // PlatformInt
