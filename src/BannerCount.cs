/*
 * Hands its inspector-assigned banners to AdSystem.internal_banner_setup in Start, which runs
 * after the Awake calls of objects loaded with the scene.
 */
using UnityEngine;

public class BannerCount : MonoBehaviour {
	[SerializeField] private GameObject[] m_internal_banners;
    
    /********** Monobehavior Callbacks Start **********/
    
    private void Start()
    {
		AdSystem.instance.internal_banner_setup(this.m_internal_banners);
    }

    /********** Monobehavior Callbacks End **********/
}
