using UnityEngine;

public class OriginalMachine : Machine
{
	private CoinWall[] m_walls;
	private AutoCoinDropper m_auto_coin_dropper;
	private FloorFriction m_floor_friction;
	private BonusTestTimer m_bonus_test_timer;
	private BonusItemsManager m_bonus_items_manager;
	private BonusItemSlideInButtonsManager m_bonus_item_button_manager;

	public override bool IsAutodropOn
	{
		set { m_auto_coin_dropper.IsOn = value; }
	}

	public override void init(SmartValue<float> barrier_duration, BonusSystem bonus_system,
							  CoinDropSystem coin_drop_system, BonusItemsManager bonus_items_manager,
							  BonusItemSlideInButtonsManager bonus_item_button_manager)
	{
		base.init(barrier_duration, bonus_system, coin_drop_system, bonus_items_manager, bonus_item_button_manager);

		m_bonus_items_manager = bonus_items_manager;
		m_bonus_item_button_manager = bonus_item_button_manager;

		// The machine's parts
		m_walls = GetComponentsInChildren<CoinWall>();
		m_auto_coin_dropper = GetComponentInChildren<AutoCoinDropper>();
		m_floor_friction = GetComponentInChildren<FloorFriction>();
		m_bonus_test_timer = GetComponentInChildren<BonusTestTimer>();

		foreach (CoinWall wall in m_walls)
		{
			wall.init(barrier_duration);
		}

		// The drop zones the player taps to drop a coin
		GetComponentInChildren<CoinDropButton>().init();

		on_gutter_collider_event += on_gutter_collider_listener;
		on_collect_collider_event += on_collect_collider_listener;

		// The front tray hands on what it collects, the side gutters what they lose
		foreach (Pan_Player pan_player in GetComponentsInChildren<Pan_Player>())
		{
			pan_player.on_collider_event += (Collider collider) => on_collect_collider_event(collider);
		}
		foreach (Pan_Carnie pan_carnie in GetComponentsInChildren<Pan_Carnie>())
		{
			pan_carnie.on_collider_event += (Collider collider) => on_gutter_collider_event(collider);
		}

		return;
	} // init

	// An item lost into a gutter leaves the board.
	private void on_gutter_collider_listener(Collider collider)
	{
		prepare_for_deletion(collider);
		Destroy(collider.gameObject);

		return;
	} // on_gutter_collider_listener()

	// An item collected into the tray leaves the board.
	private void on_collect_collider_listener(Collider collider)
	{
		prepare_for_deletion(collider);
		Destroy(collider.gameObject);

		return;
	} // on_collect_collider_listener()

	// An item that leaves the board leaves the saved board too.
	private void prepare_for_deletion(Collider collider)
	{
		ItemCollectable item_collectable = collider.GetComponent<ItemCollectable>();
		if (item_collectable != null)
		{
			item_collectable.prepare_for_deletion();
		}

		return;
	} // prepare_for_deletion()

	private void on_drop_coin_button_listener(Vector3 intersection_point_vector3) {}

	public override void shutdown() {}

	public override void pause(bool on_off) {}

	// The coin walls rise, for the barrier duration.
	public override void raise_walls()
	{
		foreach (CoinWall wall in m_walls)
		{
			wall.raise();
		}

		return;
	} // raise_walls()

	public override void set_total_coins(int total_coins)
	{
		return;
	} // set_total_coins()
} // public class OriginalMachine : Machine
