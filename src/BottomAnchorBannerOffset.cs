/*
 * Each enable sets the shared banner state to the bottom offset.
 */
using UnityEngine;

public class BottomAnchorBannerOffset : MonoBehaviour {
	void OnEnable () {
		fenmero.Hub.BannerDisplay.CurrentBannerState = BannerDisplay.BannerState.Offset_Bottom;
	}
}
