/*
 * The status message widget of the main view; the ViewModel holds a reference to it.
 */
using UnityEngine;

public class StatusMessage : MonoBehaviour
{
} // StatusMessage
