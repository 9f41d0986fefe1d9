using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ScreenResourceLoader : MonoBehaviour
{
    [System.Serializable]
    private class ScreenResourceData
    {
        [SerializeField]
        private ScreenType m_screen;
        public ScreenType Screen { get { return m_screen; } private set { m_screen = value; } }

        [SerializeField]
        private ResourceManager.ResourceId m_resource_id;
        public ResourceManager.ResourceId ResourceId { get { return m_resource_id; } private set { m_resource_id = value; } }

        [SerializeField]
        private ResourceLoader m_or_resource_loader;
        public ResourceLoader ResourceLoader { get { return m_or_resource_loader; } private set { m_or_resource_loader = value; } }

        [SerializeField]
        private Config.DistributionType m_distribution_type;
        public Config.DistributionType DistributionType { get { return m_distribution_type; } private set { m_distribution_type = value; } }
        [SerializeField]
        private bool m_is_dialog;
        public bool IsDialog { get { return m_is_dialog; } private set { m_is_dialog = value; } }

    }

    [SerializeField]
    private Transform m_screen_parent; //this is the parent, we will contain all loaded screens here

    [SerializeField]
    private ScreenResourceData[] m_screen_resource_data;

    private Dictionary<ScreenType, ResourceLoader> m_active_screens;

    private static DialogManager s_dialog_manager = null;

    private void Awake()
    {
        m_active_screens = new Dictionary<ScreenType, ResourceLoader>();
#if UNITY_EDITOR
        //validate that we dont have any empty ScreenResourceLoader references and dont have any Array elements with Null ScreenTypes
		validity_checks();
#endif
        Menus.on_before_screen_change_event += on_before_screen_change_listener;
    }

    public static void set_handlers(DialogManager dialog_manager)
    {
        s_dialog_manager = dialog_manager;
    }

    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    private void validity_checks()
    {
        //make sure we never have an empty Null screen check in the inspector
        //make sure that we never have an empty ResourceLoader field in the inspector
        //make sure the m_screen_resource_data has no empty references and has at least 1 element in it
        for (int q = 0; q < m_screen_resource_data.Length; ++q)
        {
            //make sure there is no null values
            if (m_screen_resource_data[q].ResourceLoader == null)
                Debug.LogError("The ResourceLoader field is empty for element [" + q + "] for the gameObject: " + gameObject.name);

            //make sure there is no "Null" values in the inspector
            if (m_screen_resource_data[q].Screen == ScreenType.Invalid)
                Debug.LogError("The element [" + q + "] is set to the Null type for the gameObject: " + gameObject.name);
        }
    }

    private void on_before_screen_change_listener(ScreenType screen_before_change, ScreenType screen_after_change, bool forced_transition)
    {
        //destroy the gameobject if and only if 
        //we are cleaning up the dialog screen and
        //from anything else other than settings
        //that rules this:  "from Dialog to Not settings, pop the dialog" of the table UX spec
        //op is short for open popup
        var op_dialogs_cleanup = (screen_before_change == ScreenType.Dialog &&
				!(screen_after_change == ScreenType.DialogSettings || 
				screen_after_change == ScreenType.DialogAbout ||
  				 screen_after_change == ScreenType.DialogBadHardwareLockout ||
                                  // Unfortunately, we don't know if we are going to one of the special gift dialogs when we first get the Messenger message... 
				 screen_after_change == ScreenType.DialogSpecialGiftReceivedNoBias ||
				screen_after_change == ScreenType.DialogSpecialGiftReceivedSmallBias||
				screen_after_change == ScreenType.DialogSpecialGiftReceivedMediumBias||
				screen_after_change == ScreenType.DialogSpecialGiftReceivedLargeBias)) &&
		    s_dialog_manager.DatDialogReferences.Count == 0;
        //this is a stupid exception, the special gift animation plays over top the regular dialog and you dont changes screens (it's all part of the dialog screen)
		//so when the special gift is open, you dont want to clean up the dialog screen at all

        if (op_dialogs_cleanup)
        {
            if (m_active_screens.ContainsKey(screen_before_change))
            {
                m_active_screens[screen_before_change].dispose();
                m_active_screens.Remove(screen_before_change);
            }
        }

        if (m_active_screens.ContainsKey(screen_after_change))
            //if we have it already, dont open it again
            return;

        for (int q = 0; q < m_screen_resource_data.Length; ++q)
        {
            if (m_screen_resource_data[q].Screen == screen_after_change)
            {
                if (m_screen_resource_data[q].DistributionType == Config.DistributionType.EXPRESSION)
                {
                    //ScreenType.Profile and ScreenType.InGame need to turn off and on depending on the A/B distribution..
                    if (m_screen_resource_data[q].Screen == ScreenType.Profile && Config.should_show_tilt)
                    {
                        continue;
                    }
                    else if (m_screen_resource_data[q].Screen == ScreenType.InGame && !Config.should_show_tilt)
                    {
                        continue;
                    }
                }

                int index = q;
                ScreenType screen_type;
                ResourceLoader res = new ResourceLoader(m_screen_resource_data[q].ResourceId, m_screen_resource_data[q].ResourceLoader);
                res.on_completed_event += (id, bundle) =>
                {
                    Transform t = (Instantiate(res.ObjectToLoad) as GameObject).transform;
                    t.parent = m_screen_parent;
                    t.localScale = UnityEngine.Vector3.one;
                    t.localPosition = UnityEngine.Vector3.zero;
                    res.screen = t.gameObject;
                    if (m_screen_resource_data[index].IsDialog)
                    {
                        DialogManager.initialize_dialog_reference(t, null, m_screen_resource_data[index].Screen);
                        screen_type = ScreenType.Dialog;
                    }
                    else
                    {
                        DialogManager.initialize_dialog_reference_for_non_dialog(t, m_screen_resource_data[index].Screen);
                        screen_type = m_screen_resource_data[index].Screen;
                    }
                    m_active_screens[screen_type] = res;
                    if (s_dialog_manager != null) // Do not (ever) want to crash, just leak memory or something..
                    {
                        s_dialog_manager.Dispatcher.Dispatch<ScreenType, ResourceLoader>(ScreenResourceLoadDispatcher.SCREEN_LOAD_COMPLETED, screen_type, res);
                       EventManager.get_global_event_delegate_list().fire_event_on_screen_resource_load_completed_event(screen_type, res);
                    }

                };
                res.start_loading();

            }
        }
    }



}
