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
} // PlatformInt
