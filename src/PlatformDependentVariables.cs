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
	/// The distribution the build runs as. Nothing sets it, so it stays Invalid, which reads the default value.
	/// </summary>
	public static Config.DistributionType s_current_distribution = Config.DistributionType.Invalid;

	public PlatformFloat()
	{
	}

	public PlatformFloat(float default_value, float ios_value, float android_value)
	{
		m_default = default_value;
		m_ios = ios_value;
		m_android = android_value;
	}

	/// <summary>
	/// The value for the current distribution: its own value when set, else the value of its
	/// operating system when set, else the default value.
	/// </summary>
	public float PlatformValue
	{
		get { return slot(); }
	}

	public static implicit operator float(PlatformFloat platform_value)
	{
		return platform_value.PlatformValue;
	}

	public static implicit operator PlatformFloat(float value)
	{
		return new PlatformFloat(value, INVALID_VALUE, INVALID_VALUE);
	}

	private ref float slot()
	{
		return ref pick(INVALID_VALUE, ref m_default, ref m_ios, ref m_iphone, ref m_iphone_pro, ref m_ipad, ref m_ipad_pro,
			ref m_android, ref m_google, ref m_amazon);
	}

	/// <summary>
	/// The field for the current distribution: its own when set, else its operating system's when set, else
	/// the default one. PlatformInt picks its field through it too.
	/// </summary>
	internal static ref T pick<T>(T invalid, ref T default_value, ref T ios, ref T iphone, ref T iphone_pro, ref T ipad,
		ref T ipad_pro, ref T android, ref T google, ref T amazon)
	{
		System.Collections.Generic.EqualityComparer<T> comparer = System.Collections.Generic.EqualityComparer<T>.Default;

		switch (s_current_distribution)
		{
			case Config.DistributionType.iPhone: if (!comparer.Equals(iphone, invalid)) { return ref iphone; } break;
			case Config.DistributionType.iPhonePro: if (!comparer.Equals(iphone_pro, invalid)) { return ref iphone_pro; } break;
			case Config.DistributionType.iPad: if (!comparer.Equals(ipad, invalid)) { return ref ipad; } break;
			case Config.DistributionType.iPadPro: if (!comparer.Equals(ipad_pro, invalid)) { return ref ipad_pro; } break;
			case Config.DistributionType.Google: if (!comparer.Equals(google, invalid)) { return ref google; } break;
			case Config.DistributionType.Amazon: if (!comparer.Equals(amazon, invalid)) { return ref amazon; } break;
		}

		if ((s_current_distribution & Config.DistributionType.iOS) != 0 && !comparer.Equals(ios, invalid))
		{
			return ref ios;
		}

		if ((s_current_distribution & Config.DistributionType.Android) != 0 && !comparer.Equals(android, invalid))
		{
			return ref android;
		}

		return ref default_value;
	}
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

	public PlatformInt()
	{
	}

	public PlatformInt(int default_value, int ios_value, int android_value)
	{
		m_default = default_value;
		m_ios = ios_value;
		m_android = android_value;
	}

	/// <summary>
	/// The value for the current distribution: its own value when set, else the value of its
	/// operating system when set, else the default value.
	/// </summary>
	public int Value
	{
		get { return slot(); }
		set { slot() = value; }
	}

	public static implicit operator int(PlatformInt platform_value)
	{
		return platform_value.Value;
	}

	public static implicit operator PlatformInt(int value)
	{
		return new PlatformInt(value, INVALID_VALUE, INVALID_VALUE);
	}

	public bool has_valid_value()
	{
		return slot() != INVALID_VALUE;
	}

	private ref int slot()
	{
		return ref PlatformFloat.pick(INVALID_VALUE, ref m_default, ref m_ios, ref m_iphone, ref m_iphone_pro, ref m_ipad, ref m_ipad_pro,
			ref m_android, ref m_google, ref m_amazon);
	}
} // PlatformInt
