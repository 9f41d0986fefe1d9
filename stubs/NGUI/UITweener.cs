// Stand-in for NGUI's UITweener (and its TweenScale): a tween plays
// while it is enabled, over game time (or unscaled time with ignoreTimeScale), sets its value on its target
// each frame and, when a one-shot tween ends, calls onFinished and eventReceiver's callWhenFinished and
// disables itself.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut }
	public enum Style { Once, Loop, PingPong }

	public delegate void OnFinished(UITweener tween);

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float duration = 1f;
	public float delay;
	public bool ignoreTimeScale = true;
	public GameObject eventReceiver;
	public string callWhenFinished;
	public OnFinished onFinished;

	private bool m_started;
	private float m_start_time;
	private float m_factor;
	private float m_amount_per_delta = 1f;
	private float m_real_time;

	// The change of the factor per second, its sign the direction of play.
	private float amount_per_delta
	{
		get
		{
			float amount = duration > 0f ? 1f / duration : 1000f;
			return m_amount_per_delta < 0f ? -amount : amount;
		}
	}

	private void OnEnable()
	{
		m_real_time = Time.realtimeSinceStartup;
	}

	private void Update()
	{
		float now = Time.realtimeSinceStartup;
		float delta = ignoreTimeScale ? Mathf.Min(now - m_real_time, 1f) : Time.deltaTime;
		float time = ignoreTimeScale ? now : Time.time;
		m_real_time = now;
		if (!m_started)
		{
			m_started = true;
			m_start_time = time + delay;
		}
		if (time < m_start_time) { return; }

		m_amount_per_delta = amount_per_delta;
		m_factor += m_amount_per_delta * delta;
		if (style == Style.Loop)
		{
			if (m_factor > 1f) { m_factor -= Mathf.Floor(m_factor); }
		}
		else if (style == Style.PingPong)
		{
			if (m_factor > 1f)
			{
				m_factor = 1f - (m_factor - Mathf.Floor(m_factor));
				m_amount_per_delta = -m_amount_per_delta;
			}
			else if (m_factor < 0f)
			{
				m_factor = -m_factor;
				m_factor -= Mathf.Floor(m_factor);
				m_amount_per_delta = -m_amount_per_delta;
			}
		}

		if (style == Style.Once && (m_factor > 1f || m_factor < 0f))
		{
			m_factor = Mathf.Clamp01(m_factor);
			Sample(m_factor, true);
			if (onFinished != null) { onFinished(this); }
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			{
				eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
			}
			if ((m_factor == 1f && m_amount_per_delta > 0f) || (m_factor == 0f && m_amount_per_delta < 0f)) { enabled = false; }
		}
		else
		{
			Sample(m_factor, false);
		}
	}

	// Sets the target to where the tween is at factor (0 the start, 1 the end), eased by the method.
	public void Sample(float factor, bool is_finished)
	{
		float value = Mathf.Clamp01(factor);
		if (method == Method.EaseIn)
		{
			value = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - value));
		}
		else if (method == Method.EaseOut)
		{
			value = Mathf.Sin(0.5f * Mathf.PI * value);
		}
		else if (method == Method.EaseInOut)
		{
			const float PI2 = Mathf.PI * 2f;
			value = value - Mathf.Sin(value * PI2) / PI2;
		}
		OnUpdate(value, is_finished);
	}

	// Plays forward (towards the end) or in reverse (towards the start) from where the tween is.
	public void Play(bool forward)
	{
		m_amount_per_delta = forward ? 1f : -1f;
		enabled = true;
	}

	// Back to the start of the direction it plays in, the target set there.
	public void Reset()
	{
		m_started = false;
		m_factor = m_amount_per_delta < 0f ? 1f : 0f;
		Sample(m_factor, false);
	}

	protected abstract void OnUpdate(float factor, bool is_finished);

	// The tween of type T on go (added if missing), set to play once forward over duration.
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) { comp = go.AddComponent<T>(); }
		comp.m_started = false;
		comp.duration = duration;
		comp.m_factor = 0f;
		comp.m_amount_per_delta = 1f;
		comp.style = Style.Once;
		comp.eventReceiver = null;
		comp.callWhenFinished = null;
		comp.onFinished = null;
		comp.enabled = true;
		return comp;
	}
} // UITweener

// NGUI's scale tween: the target's local scale from `from` to `to`.
public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor, bool is_finished)
	{
		transform.localScale = from * (1f - factor) + to * factor;
	}
} // TweenScale
