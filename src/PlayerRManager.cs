using UnityEngine;

/// <summary>
/// Keeps the player's coins.
/// </summary>
public class PlayerRManager : MonoBehaviour {

    public static PlayerRManager player;

    public int coins;

    private void Awake()
    {
        player = this;
    }

    public void setCoins(int value)
    {
        coins = value;
    }
}
