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

    private static readonly System.Collections.Generic.Dictionary<ResourceManager.ResourceId, System.Collections.Generic.List<GameObject>> s_pools =
        new System.Collections.Generic.Dictionary<ResourceManager.ResourceId, System.Collections.Generic.List<GameObject>>();

    /// <summary>
    /// When the resource is loaded: immediate loads it at once in start_loading.
    /// </summary>
    public ResourceSchedule.Priority priority = ResourceSchedule.Priority.normal;

    /// <summary>
    /// The screen made from the resource, set by the code that instantiates it.
    /// </summary>
    public GameObject screen = null;

    /// <summary>
    /// Sent with the resource id and the loaded object once the resource is loaded.
    /// </summary>
    public event System.Action<ResourceManager.ResourceId, GameObject> on_completed_event;

    public ResourceLoader()
    {
    }

    /// <summary>
    /// A loader for the resource id that takes the path and prefab of the template loader, if any.
    /// </summary>
    public ResourceLoader(ResourceManager.ResourceId resource_id, ResourceLoader template_loader)
    {
        m_resource_id = resource_id;

        if (template_loader != null)
        {
            m_or_resource_path = template_loader.m_or_resource_path;
            m_or_prefab = template_loader.m_or_prefab;
            m_is_caching = template_loader.m_is_caching;
            m_destroy_on_unload = template_loader.m_destroy_on_unload;
        }
    }

    /// <summary>
    /// The object the loader loads: its prefab, else the object at its path, else its resource id's.
    /// </summary>
    public GameObject ObjectToLoad
    {
        get
        {
            if (m_cached_object != null)
            {
                return m_cached_object;
            }

            GameObject loaded_object = m_or_prefab;

            if (loaded_object == null && !string.IsNullOrEmpty(m_or_resource_path))
            {
                loaded_object = Resources.Load<GameObject>(m_or_resource_path);
            }

            if (loaded_object == null)
            {
                loaded_object = ResourceManager.load<GameObject>(m_resource_id);
            }

            if (m_is_caching)
            {
                m_cached_object = loaded_object;
            }

            return loaded_object;
        }
    }

    /// <summary>
    /// Loads the resource and tells the listeners of on_completed_event.
    /// </summary>
    public void start_loading()
    {
        GameObject loaded_object = ObjectToLoad;

        if (on_completed_event != null)
        {
            on_completed_event(m_resource_id, loaded_object);
        }
    }

    /// <summary>
    /// Loads the resource and hands it to on_loaded.
    /// </summary>
    public void LoadResource(System.Action<GameObject> on_loaded)
    {
        GameObject loaded_object = ObjectToLoad;

        if (loaded_object != null)
        {
            on_loaded(loaded_object);
        }
    }

    /// <summary>
    /// An instance of the resource of the id: an inactive one from the pool when there is one,
    /// else a new one that joins the pool. The instance is returned active.
    /// </summary>
    public GameObject LoadResourceFromPool(ResourceManager.ResourceId resource_id)
    {
        System.Collections.Generic.List<GameObject> pool;

        if (!s_pools.TryGetValue(resource_id, out pool))
        {
            pool = new System.Collections.Generic.List<GameObject>();
            s_pools[resource_id] = pool;
        }

        pool.RemoveAll(pooled_object => pooled_object == null);

        foreach (GameObject pooled_object in pool)
        {
            if (!pooled_object.activeSelf)
            {
                pooled_object.SetActive(true);
                return pooled_object;
            }
        }

        GameObject instance = (GameObject)Object.Instantiate(ResourceManager.load<GameObject>(resource_id));
        pool.Add(instance);

        return instance;
    }

    /// <summary>
    /// Destroys the screen made from the resource and lets go of the cached object.
    /// </summary>
    public void dispose()
    {
        if (screen != null)
        {
            Object.Destroy(screen);
            screen = null;
        }

        m_cached_object = null;
    }
}
