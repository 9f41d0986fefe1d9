/*
 * Activates either the high-poly or the low-poly object on Awake, following the MPTKMeshRenderer
 * static flags.
 */
using UnityEngine;

public class MeshSwapExample : MonoBehaviour {

    public GameObject highPolyObject;
    public GameObject lowPolyObject;

    void Awake () {
        highPolyObject.SetActive(MPTKMeshRenderer.highPoly);
        lowPolyObject.SetActive(MPTKMeshRenderer.lowPoly);
    }
}
