using UnityEngine;

public class HardwareButtonInputManager : MonoBehaviour
{
    [SerializeField] private CoinCountPromptBinding m_coin_count_popup;

    private static HardwareButtonInputManager s_instance = null;

    void Awake()
    {
    }
}
