/*
 * Scene component of the case studies, referenced by Main.
 */
using UnityEngine;

public class CaseStudyManager : MonoBehaviour
{
} // CaseStudyManager
