/*
 * Relays one static event: code subscribes to on_post_init_event, and send_post_init_event calls
 * every subscriber. The empty default delegate lets it fire when there are none.
 */
using System;

public class CoinDozerSessionManager {
    private static Action s_on_post_init_event = delegate {};

    public static event Action on_post_init_event {
        add { s_on_post_init_event += value; }
        remove { s_on_post_init_event -= value; }
    }

    public static void send_post_init_event() {
        s_on_post_init_event();
    }
}
