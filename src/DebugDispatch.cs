using System.Diagnostics;

public class DebugDispatch {
    public delegate void OnRegisterMessage(string msg);
    public static OnRegisterMessage m_register_message_event = null;

    public static void log(string message) {
#if !DRATANEX_FINAL
        if (DebugDispatch.m_register_message_event != null) {
            DebugDispatch.m_register_message_event(message);
        }
        UnityEngine.Debug.Log(message);
#endif
    }

    public static void log_warning(string message) {
#if !DRATANEX_FINAL
        if (DebugDispatch.m_register_message_event != null) {
            DebugDispatch.m_register_message_event(message);
        }
        UnityEngine.Debug.LogWarning(message);
#endif
    }

    public static void log_error(string message) {
#if !DRATANEX_FINAL
        if (DebugDispatch.m_register_message_event != null) {
            DebugDispatch.m_register_message_event(message);
        }
        UnityEngine.Debug.LogError(message);
#endif
    }

    public static void log_error_format(string format, params object[] args) {
        log_error(string.Format(format, args));
    }

    /// <summary>
    /// Reports the message as an error when the condition does not hold.
    /// </summary>
    public static void assert(bool condition, string message) {
        if (!condition) {
            log_error("Assertion failed: " + message);
        }
    }
}
