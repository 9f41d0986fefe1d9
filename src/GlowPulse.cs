/*
 * A component that requires a Renderer and holds inspector settings for a glow: the glow material,
 * a pulse interval and a minimum and maximum alpha; calls to validity_checks are kept only when
 * UNITY_EDITOR is defined.
 */
using UnityEngine;
using System.Diagnostics;

[RequireComponent(typeof(Renderer))]
public class GlowPulse : MonoBehaviour
{
    [SerializeField] private Material m_glow_material;
    [SerializeField] private float m_pulse_interval; //How long the glow fade should take in seconds
    [SerializeField] private float m_alpha_min;
    [SerializeField] private float m_alpha_max;
    Renderer m_renderer;
    Material m_renderer_material;
    private const float DEFAULT_PULSE_INTERVAL = 1.75f;

    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    private void validity_checks()
    {
    }

    void Awake()
    {
    }

    void Start()
    {
    }

    void OnDestroy()
    {
    }

    void OnDisable()
    {
    }

    private void free_material()
    {
    }

    void Update()
    {
    }

    public void enable_glow(bool is_enabled)
    {
    }

    private void set_glow_alpha(float alpha)
    {
    }
}
