/*
 * Keeps, in PlayerPrefs, a count of each GiftType the player holds, an inbox of gifts received
 * while logged out of Facebook, the users gifts were sent to, and how many of each prize were
 * earned. The first read of instance builds the singleton, which loads those records and
 * subscribes to Facebook request, request-finished and login events. An incoming gift request
 * becomes record_gift_received, which credits at once when logged in or inboxes the gift
 * otherwise; a successful login redeems the inbox. Prizes and dozer dollar gifts go straight to
 * DozerDollarManager, and a combo count tracks coins collected within a second of each other.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using PelraRel.HitItRich.Metrics;
using P31RestKit;

public class GiftManager
{
    /// <summary>
    /// MaxGiftTypes is the count: it sizes m_gift_amounts and bounds the type parsed from requests.
    /// </summary>
    public enum GiftType
    {
        FriendCoin = 0,
        MaxGiftTypes
    }
    
    class InboxGift
    {
        public string from_user;
        public GiftType gift_type;
        public int gift_amount;
    }

    /// <summary>
    /// Saved as one comma-joined string under SENT_USER_IDS_KEY.
    /// </summary>
    private List<String> m_pending_send_user_ids;
    /// <summary>
    /// One count per GiftType, indexed by its number.
    /// </summary>
    private int[] m_gift_amounts;

    private const string FACEBOOK_REQUEST_TYPE_GIFT = "GIFT";
    private const string SENT_USER_IDS_KEY = "GiftManager:SentUserIDs";
    /// <summary>
    /// Followed by a user id; holds the UTC ticks of the last send to that user.
    /// </summary>
    private const string SENT_USER_ID_TIME_KEY = "GiftManager:Sent:";
    /// <summary>
    /// Followed by the type's number, e.g. GiftManager:GiftType:0 for FriendCoin.
    /// </summary>
    private const string GIFT_AMOUNT_KEY = "GiftManager:GiftType:";
    private const string GIFT_REQUEST_TITLE = "Send a Gift";
    private const string GIFT_REQUEST_MESSAGE = "Here's a Gift Coin just for you!";
    private const string RECEIVED_GIFTS_RESET_DATE_KEY = "GiftManager:ReceivedGiftsResetDate";
    private const string GIFTS_RECEIVED_IN_INTERVAL_KEY = "GiftManager:GiftsReceivedInInterval";
    /// <summary>
    /// The inbox is stored as a size plus one type, amount and sender entry per index under the
    /// three prefixes below.
    /// </summary>
    private const string INBOX_GIFT_SIZE_KEY = "GIFT_INBOX_SIZE";
    private const string INBOX_GIFT_DATA_TYPE_KEY = "INBOX_GIFT_TYPE:";
    private const string INBOX_GIFT_DATA_AMOUNT_KEY = "INBOX_GIFT_AMOUNT:";
    private const string INBOX_GIFT_FROM_KEY = "INBOX_GIFT_FROM:";
    private const string LESTER_TESTER_USER_ID = "100000000000001";

    /// <summary>
    /// Keys into a request's data; process_gift_request_listener reads the type and amount ones.
    /// </summary>
    private const string GIFT_REQUEST_REQUEST_TYPE_KEY = "rt";
    private const string GIFT_REQUEST_VERSION_KEY = "gv";
    private const string GIFT_REQUEST_TYPE_KEY = "gt";
    private const string GIFT_REQUEST_AMOUNT_KEY = "ga";

    private const int GIFT_SEND_INTERVAL_IN_DAYS = 1;
    private const int FACEBOOK_REQUEST_GIFT_VERSION = 1;
    /// <summary>
    /// A gift arriving while logged out with five already inboxed is not stored, though it still
    /// counts toward the received totals and raises on_gifts_received_event.
    /// </summary>
    private const int MAX_GIFT_INBOX_SIZE = 5;
    private const int GIFTS_INBOX_RESET_INTERVAL_IN_DAYS = 1;
    private const double REQUEST_TIMEOUT_SECONDS = 10.0d;
    private const double SEND_GIFT_COOLDOWN_EXTRA_SECONDS = 5.0d;

    private const string PRIZES_EARNED_KEY = "GiftManager:PrizesEarned:";
    // Prizes that complete the dozer dollar collection.
    private const int DOZER_DOLLAR_COLLECTION_SIZE = 5;
    // Wait before a given dozer dollar gift starts falling, so its graphic follows the bonus.
    private const float GIVE_DOZER_DOLLAR_DELAY_SECONDS = 1.0f;

    /// <summary>
    /// Null until the constructor's load assigns it; save_gift_received_data and the inbox code
    /// read it.
    /// </summary>
    private static List<InboxGift> s_gift_inbox = null;
    private static int s_gifts_received_in_interval;
    /// <summary>
    /// Not saved, so it counts from 0 in each run.
    /// </summary>
    private static int s_gifts_received_in_session;

    private bool m_enable_unlimited_gifting;

    private static GiftManager s_instance = null;

    private const float COMBO_SECONDS = 1.0f;
    private int m_combo_count = 0;
    /// <summary>
    /// Starts at float.MinValue so the first collected coin always begins a new row.
    /// </summary>
    private float m_last_combo_time = float.MinValue;

    public static event System.Action on_gift_amounts_updated_event = delegate { };
    public static event System.Action<int> on_gifts_sent_event = delegate { };
    public static event System.Action<int> on_gifts_received_event = delegate { };

    private GiftManager()
    {
        // The array and list must exist before the loads below, which fill them.
        m_gift_amounts = new int[(int)GiftType.MaxGiftTypes];
        m_pending_send_user_ids = new List<String>();
        load_gift_amount_data();
        load_gift_sent_data();
        load_gift_received_data();

        // Gifts come as Facebook requests; the inbox is redeemed once the player is logged in.
        GCFacebook.s_request_received_event += process_gift_request_listener;
        GCFacebook.s_finished_processing_requests_event += finished_processing_gifts_listener;
        GCFacebook.add_login_succeeded_event(redeem_all_gifts);
    }

    public static GiftManager instance
    {
        get
        {
            // Built on first access; later reads return the same object.
            if (s_instance == null)
            {
                s_instance = new GiftManager();
            }

            return s_instance;
        }
    }

    // Coins collected in a row.
    public int combo_count
    {
        get { return m_combo_count; }
    }

    // True while gifts are waiting to fall; a gift is credited as it is given, so none waits.
    public bool falling_gift
    {
        get { return false; }
    }

    /// <summary>
    /// Example: coins at 0.0, 0.5 and 1.2 seconds give 1, 2 and 3; one at 2.5 comes 1.3 seconds
    /// later and restarts at 1. A gap of exactly one second continues the row.
    /// </summary>
    public void increment_combo_count()
    {
        // A coin collected longer than COMBO_SECONDS from the one before begins a new row.
        if (Mathf.Abs(Time.time - m_last_combo_time) > COMBO_SECONDS)
        {
            m_combo_count = 0;
        }

        ++m_combo_count;
        m_last_combo_time = Time.time;
    }

    // Gives quantity gifts of the prize: dozer dollars are credited to the player's balance, which the game saves.
    public void add_gift(int quantity, GiftSaveKeys.Prizes prize)
    {
        // The prize name goes along as the earn description.
        DozerDollarManager.instance.add_dozer_dollars(quantity, DozerDollarManager.EarnType.Gift, prize.ToString());
    }

    // True until the player has earned the whole dozer dollar collection.
    public bool collection_dozer_dollar_can_be_earned()
    {
        // Example: with 4 earned the check passes, try_to_earn_prize stores 5, and every later
        // check fails.
        return get_prizes_earned(GiftSaveKeys.Prizes.dozer_dollar) < DOZER_DOLLAR_COLLECTION_SIZE;
    }

    // Earns one prize toward its collection and gives it as a gift.
    public void try_to_earn_prize(GiftSaveKeys.Prizes prize)
    {
        // Only dozer_dollar has a cap; any other prize is always counted and given.
        if (prize == GiftSaveKeys.Prizes.dozer_dollar && !collection_dozer_dollar_can_be_earned())
        {
            return;
        }

        // The count is stored before the gift is given.
        PlayerPrefs.SetInt(PRIZES_EARNED_KEY + prize, get_prizes_earned(prize) + 1);
        add_gift(1, prize);
    }

    // After a short wait, gives amount dozer dollars as gifts.
    public IEnumerator delayed_give_and_graphic_dozer_dollar(int amount)
    {
        // GiftManager is no MonoBehaviour, so a MonoBehaviour must run this through
        // StartCoroutine; the wait uses scaled game time.
        yield return new WaitForSeconds(GIVE_DOZER_DOLLAR_DELAY_SECONDS);

        add_gift(amount, GiftSaveKeys.Prizes.dozer_dollar);
    }

    private int get_prizes_earned(GiftSaveKeys.Prizes prize)
    {
        // Key is the prefix plus the prize name; 0 when never earned.
        return PlayerPrefs.GetInt(PRIZES_EARNED_KEY + prize, 0);
    }

    /// <summary>
    /// Record that a gift has been received. Gifts are only redeemable during facebook connect sessions.
    /// So if we're logged into facebook, subtract gift count immediately. If not, inbox it.
    /// </summary>
    public void record_gift_received(GiftType type, int amount = 1)
    {
        // Both counters rise whether the gift is credited, inboxed or not kept.
        s_gifts_received_in_interval += amount;
        s_gifts_received_in_session += amount;

        if (FB.IsLoggedIn)
        {
            update_gift_amount(type, m_gift_amounts[(int)type] + amount);
        }
        else if (s_gift_inbox.Count < MAX_GIFT_INBOX_SIZE)
        {
            InboxGift gift = new InboxGift();
            gift.gift_type = type;
            gift.gift_amount = amount;
            s_gift_inbox.Add(gift);
        }

        // Saves the inbox and interval count on every call.
        save_gift_received_data();
        on_gifts_received_event(amount);
    }

    public void consume_gift_by_type(GiftType type, int amount = 1)
    {
        // No lower bound: holding 1 and consuming 3 stores -2.
        update_gift_amount(type, m_gift_amounts[(int)type] - amount);
    }

    public void update_gift_amount(GiftType type, int new_amount)
    {
        // Each change saves every type's count and raises on_gift_amounts_updated_event.
        m_gift_amounts[(int)type] = new_amount;
        save_gift_amount_data();
        on_gift_amounts_updated_event();
    }

    private void send_gift_to_facebook_users(List<String> users, GiftType gift_type, int gift_amount)
    {
    }

    private void dialog_failed_listener(string error)
    {
    }

    private void dialog_did_not_complete_listener()
    {
    }

    private void dialog_completed_with_url_listener(string data)
    {
    }

    // A gift request names its gift type and amount in its data.
    private void process_gift_request_listener(FacebookReceivedRequest request)
    {
        // Requests of any other type are ignored.
        if (request.facebook_request_type != FACEBOOK_REQUEST_TYPE_GIFT)
        {
            return;
        }

        string gift_type;
        string gift_amount;
        request.data.TryGetValue(GIFT_REQUEST_TYPE_KEY, out gift_type);
        request.data.TryGetValue(GIFT_REQUEST_AMOUNT_KEY, out gift_amount);

        int type;
        int amount;
        // Example: type "0" with amount "3" records three FriendCoin gifts; type "1" is rejected
        // since MaxGiftTypes is 1, and a missing or non-numeric field fails TryParse.
        if (int.TryParse(gift_type, out type) && type >= 0 && type < (int)GiftType.MaxGiftTypes && int.TryParse(gift_amount, out amount))
        {
            record_gift_received((GiftType)type, amount);
        }
    }

    private static void finished_processing_gifts_listener()
    {
        save_gift_received_data();
    }

    // The users sent a gift, each with the time it was sent.
    private void record_gift_sent_to_users(List<String> user_ids)
    {
        // A user appears once in the list, but every send refreshes their timestamp.
        foreach (string user_id in user_ids)
        {
            if (!m_pending_send_user_ids.Contains(user_id))
            {
                m_pending_send_user_ids.Add(user_id);
            }
            PlayerPrefs.SetString(SENT_USER_ID_TIME_KEY + user_id, DateTime.UtcNow.Ticks.ToString());
        }

        save_sent_gift_data();
    }

    private void save_sent_gift_data()
    {
        PlayerPrefs.SetString(SENT_USER_IDS_KEY, string.Join(",", m_pending_send_user_ids.ToArray()));
    }

    private void load_gift_sent_data()
    {
        m_pending_send_user_ids.Clear();
        // An empty saved string splits into one empty id, which the length check skips.
        foreach (string user_id in PlayerPrefs.GetString(SENT_USER_IDS_KEY, string.Empty).Split(','))
        {
            if (user_id.Length > 0)
            {
                m_pending_send_user_ids.Add(user_id);
            }
        }
    }

    private void save_gift_amount_data()
    {
        for (int type = 0; type < m_gift_amounts.Length; ++type)
        {
            PlayerPrefs.SetInt(GIFT_AMOUNT_KEY + type, m_gift_amounts[type]);
        }
    }

    private void load_gift_amount_data()
    {
        for (int type = 0; type < m_gift_amounts.Length; ++type)
        {
            m_gift_amounts[type] = PlayerPrefs.GetInt(GIFT_AMOUNT_KEY + type, 0);
        }
    }

    private void redeem_gift(InboxGift gift)
    {
        update_gift_amount(gift.gift_type, m_gift_amounts[(int)gift.gift_type] + gift.gift_amount);
    }

    // The gifts kept in the inbox while the player was logged out.
    private void redeem_all_gifts()
    {
        // Each redeem saves the counts; the cleared inbox is then saved with size 0.
        foreach (InboxGift gift in s_gift_inbox)
        {
            redeem_gift(gift);
        }

        s_gift_inbox.Clear();
        save_gift_received_data();
    }

    private static void save_gift_received_data()
    {
        // Entries at indexes past a smaller size stay in PlayerPrefs, but loading reads only up to
        // the saved size.
        PlayerPrefs.SetInt(INBOX_GIFT_SIZE_KEY, s_gift_inbox.Count);
        for (int index = 0; index < s_gift_inbox.Count; ++index)
        {
            PlayerPrefs.SetInt(INBOX_GIFT_DATA_TYPE_KEY + index, (int)s_gift_inbox[index].gift_type);
            PlayerPrefs.SetInt(INBOX_GIFT_DATA_AMOUNT_KEY + index, s_gift_inbox[index].gift_amount);
            // A null sender is saved as an empty string.
            PlayerPrefs.SetString(INBOX_GIFT_FROM_KEY + index, s_gift_inbox[index].from_user ?? string.Empty);
        }

        PlayerPrefs.SetInt(GIFTS_RECEIVED_IN_INTERVAL_KEY, s_gifts_received_in_interval);
    }

    private static void load_gift_received_data()
    {
        // Replaces any existing inbox; absent entries load as FriendCoin with amount 0.
        s_gift_inbox = new List<InboxGift>();
        int inbox_size = PlayerPrefs.GetInt(INBOX_GIFT_SIZE_KEY, 0);
        for (int index = 0; index < inbox_size; ++index)
        {
            InboxGift gift = new InboxGift();
            gift.gift_type = (GiftType)PlayerPrefs.GetInt(INBOX_GIFT_DATA_TYPE_KEY + index, 0);
            gift.gift_amount = PlayerPrefs.GetInt(INBOX_GIFT_DATA_AMOUNT_KEY + index, 0);
            gift.from_user = PlayerPrefs.GetString(INBOX_GIFT_FROM_KEY + index, string.Empty);
            s_gift_inbox.Add(gift);
        }

        s_gifts_received_in_interval = PlayerPrefs.GetInt(GIFTS_RECEIVED_IN_INTERVAL_KEY, 0);
    }

    //Debug Functions
    public void enable_unlimited_gifting_debug()
    {
        m_enable_unlimited_gifting = true;
    }

    public void add_gift_debug()
    {
        // Gives one dozer dollar directly, without the collection cap try_to_earn_prize applies.
        add_gift(1, GiftSaveKeys.Prizes.dozer_dollar);
    }
}
