/*
 * Offerwall provider flags and the interface each provider implements: setup, callbacks, showing
 * the wall, point queries and storage, and events for points received and for closing.
 */
using System;

public enum OfferWallProviders
{
    /// <summary>
    /// Bit-flag values that combine with |; All sets the low 16 bits.
    /// </summary>
    None = 0x0,
    TapJoy = 0x1,
    NativeX = 0x2,
    Aarki = 0x4,
    All = 0xffff
}

public interface IOfferWall 
{
    event Action<int, OfferWallProviders> on_points_received_event;
    event Action on_offerwall_closed_event;

    OfferWallProviders get_provider();

    void initialize(AdvertisingConfiguration config);
    void shutdown();
    void register_callbacks();
    void unregister_callbacks();

    void show_offerwall();
    void start_point_query();
    void restore_point_data();
    void save_point_data();
    void action_complete(string action_id);
}
