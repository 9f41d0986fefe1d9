using PixelCrushers.DialogueSystem;
using UnityEngine;

public class ResourceLoader : MonoBehaviour
{
    //required on a per sound mapping basis for loading assets
    private GameObject m_cached_object = null;
    [SerializeField]
    private bool m_is_caching;

    [SerializeField]
    private ResourceManager.ResourceId m_resource_id;
    [SerializeField]
    private string m_or_resource_path; // use this when prefab is loaded via AssetBundles, where PrefabReplacer ( with modify_prefab_update() ) won't kick in
    [SerializeField]
    private GameObject m_or_prefab; // use this when prefab is availabe as an object, in a component where PrefabReplacer wants to modify prefab based on device

    [SerializeField]
    private bool m_destroy_on_unload;

    public GameObject CachedResource
    {
        set { m_cached_object = value; }
    }

    public bool IsCaching
    {
        set { m_is_caching = value; }
    }

    public ResourceManager.ResourceId ResourceId
    {
        set { m_resource_id = value; }
    }

    public string ResourcePath
    {
        set { m_or_resource_path = value; }
    }

    public GameObject Prefab
    {
        set { m_or_prefab = value; }
    }

    public bool DestroyLoaderOnUnload
    {
        set { m_destroy_on_unload = value; }
    }
    
    public void unload()
    {
        if (m_destroy_on_unload && FastParenting.IsDestroying == false)
        {
            GameObject.Destroy(this.gameObject);
        }
    }
}
