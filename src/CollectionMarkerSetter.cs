using UnityEngine;

/// <summary>
/// This class must be placed in a child of a parent with box collider and a sprite
/// The class will then make the collider the same size as the sprite.
/// </summary>
public class CollectionMarkerSetter : MonoBehaviour {
	void Start () {
		GameObject sprite_object = NGUITools.FindInParents<UISprite>(transform).gameObject;
		BoxCollider parent_collider = sprite_object.GetComponentInChildren<BoxCollider>();
		Vector3 scale  = sprite_object.transform.localScale;
		parent_collider.center = scale/2;
		parent_collider.size =scale;
		
	}
}
