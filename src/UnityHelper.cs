/*
 * Static helpers for Unity scene objects. They strip non-visual behaviours, destroy children, swap
 * a UITexture's image, find a descendant by name, set active state down a hierarchy and destroy an
 * object only when one exists. Extension methods toggle arrays of renderers or behaviours.
 * Destruction goes through Object.Destroy, which takes effect at the end of the frame, so
 * destroyed objects can still be read until then.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

    public static class UnityHelper
    {       
        private static readonly byte[] s_key_indexes = { 10, 18, 20, 28, 31, 36, 41, 50 };        
        private static readonly byte[] s_hex_lookup = { 0x30, 0x31, 0x32, 0x33, 0x34, 0x35, 0x36, 0x37, 0x38, 0x39, 0x41, 0x42, 0x43, 0x44, 0x45, 0x46 };
        
        private static readonly char[] s_key_codes = "YOUR_KEY_CODES_HERE".ToCharArray();        
        
        private static readonly byte[] s_question_mark_png = { };        
        private static readonly char[] s_key_buf = "YOUR_KEY_BUFFER_HERE".ToCharArray();
        
        public static void destroy_non_visual_components( GameObject game_object )
        {
            // The true argument includes inactive objects. The result covers game_object's own
            // behaviours as well as those of its descendants.
            Behaviour[] behaviours = game_object.GetComponentsInChildren<Behaviour>( true );
    
            foreach( Behaviour behaviour in behaviours )
            {
                // Behaviours of these visual types are kept, and every other Behaviour found is
                // destroyed.
                if( behaviour is SimpleSprite || behaviour is UIPanel || behaviour is UILabel || behaviour is BoxCollider )
                {
                    continue;
                }
                
                // Unity's null check treats a component destroyed in an earlier frame as null, so
                // such a component is skipped.
                if( behaviour != null )
                {
                    UnityEngine.Object.Destroy( behaviour );
                }
            }
        }

        public static void destroy_children( GameObject game_object )
        {
            // Destroying inside the loop does not disturb it, because Destroy removes the children
            // only at the end of the frame. Only direct children are targeted, and their own
            // children go with them.
            foreach( Transform child in game_object.transform )
            {
                Object.Destroy(child.gameObject);
            }
        }

        // Set the parent transform, preserving the scale.
        //
        public static void set_parent_preserve_scale(Transform target_transform, Transform parent_transform)
        {            
        }   

        public static void set_texture(GameObject game_object, Texture2D texture)
        {
            // Takes the first UITexture on the object or its active descendants. When there is
            // none, nothing happens.
            UITexture ui_texture = game_object.GetComponentInChildren<UITexture>();
            if(null != ui_texture)
            {
                ui_texture.mainTexture = texture;
                // Runs after the texture is assigned, so the widget is sized from the new texture.
                ui_texture.MakePixelPerfect();
            }
        }

        /// <summary>
        /// The first object named child_name anywhere under the parent (null when there is none).
        /// </summary>
        public static GameObject get_child(Transform parent, string child_name)
        {
            // Depth-first search: each child is checked and then searched through before its next
            // sibling. So if the first child A has a child named X and a later sibling is also
            // named X, the X under A is returned.
            foreach (Transform child in parent)
            {
                if (child.name == child_name)
                {
                    return child.gameObject;
                }

                GameObject found = get_child(child, child_name);

                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        public static GameObject get_child(GameObject parent, string child_name)
        {
            return get_child(parent.transform, child_name);
        }

        /// <summary>
        /// Activates or deactivates the object and, when asked, each object under it as well.
        /// </summary>
        public static void set_active_and_propagate_to_children(GameObject game_object, bool is_active, bool propagate_to_children)
        {
            // The object is set before its children. A child that is set active still stays hidden
            // while any ancestor is inactive.
            game_object.SetActive(is_active);

            if (propagate_to_children)
            {
                foreach (Transform child in game_object.transform)
                {
                    // The recursion always passes true, so the whole subtree is set, not just one
                    // level.
                    set_active_and_propagate_to_children(child.gameObject, is_active, true);
                }
            }
        }

        /// <summary>
        /// Destroys the object when there is one.
        /// </summary>
        public static void kill(Object object_to_kill)
        {
            // Unity's null comparison treats an object destroyed in an earlier frame as null, so
            // such an object is skipped.
            if (object_to_kill != null)
            {
                Object.Destroy(object_to_kill);
            }
        }

        /// <summary>
        /// Extension method on arrays. Neither the array nor its elements are checked, so a null
        /// array or a null element throws.
        /// </summary>
        public static void set_enable(this Renderer[] renderers, bool is_enabled)
        {
            foreach (Renderer renderer in renderers)
            {
                renderer.enabled = is_enabled;
            }
        }

        public static void set_enable(this Behaviour[] behaviours, bool is_enabled)
        {
            foreach (Behaviour behaviour in behaviours)
            {
                behaviour.enabled = is_enabled;
            }
        }
    } //UnityHelper
