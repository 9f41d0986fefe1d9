/*
 * Device layer: the platform implementation of the running device, holding the values the
 * game reads from the hardware, such as the accelerometer magnitude that counts as a shake.
 */
namespace K2Device
{
	public static class Root
	{
		public class DevicePlatformImplementation
		{
			private const float DEFAULT_ACCELEROMETER_SENSITIVITY = 2.0f;

			private static DevicePlatformImplementation s_instance = null;

			private float m_accelerometer_sensitivity = DEFAULT_ACCELEROMETER_SENSITIVITY;

			public static DevicePlatformImplementation Instance
			{
				get
				{
					if (s_instance == null)
					{
						s_instance = new DevicePlatformImplementation();
					} // if

					return s_instance;
				}
			}

			public float AccelerometerSensitivity
			{
				get { return m_accelerometer_sensitivity; }
				set { m_accelerometer_sensitivity = value; }
			}
		} // DevicePlatformImplementation
	} // Root
} // K2Device
