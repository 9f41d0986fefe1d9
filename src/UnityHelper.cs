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
            Behaviour[] behaviours = game_object.GetComponentsInChildren<Behaviour>( true );
    
            foreach( Behaviour behaviour in behaviours )
            {
                if( behaviour is SimpleSprite || behaviour is UIPanel || behaviour is UILabel || behaviour is BoxCollider )
                {
                    continue;
                }
                
                if( behaviour != null )
                {
                    UnityEngine.Object.Destroy( behaviour );
                }
            }
        }

        public static void destroy_children( GameObject game_object )
        {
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
            UITexture ui_texture = game_object.GetComponentInChildren<UITexture>();
            if(null != ui_texture)
            {
                ui_texture.mainTexture = texture;
                ui_texture.MakePixelPerfect();
            }
        }
    } //UnityHelper
