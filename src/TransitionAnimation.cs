/*
 * A component that moves an object in and out between a start and an end position, with one
 * coroutine for each direction and a time modifier that defaults to 0.35.
 */
using UnityEngine;
using System.Collections;

public class TransitionAnimation : MonoBehaviour
{
    [SerializeField]
    private float m_time_modifer = 0.35f;

    /// <summary>
    /// Records whether one of the animation coroutines is running.
    /// </summary>
    private bool m_animation_coroutine_active = false;

    public TransitionAnimation() { }

    public void init() { }

    public void set_start_position(Vector3 position) { }
    public void set_end_position(Vector3 position) { }
    public void animate_in() { }
    public void animate_out() { }
    public void restore_original_size() { }

    //////////////////////////////
    // Coroutines
    //////////////////////////////
    private IEnumerator animate_in_coroutine() { yield break; }
    private IEnumerator animate_out_coroutine() { yield break; }
}
