using UnityEngine;

/// <summary>
/// The store screen; shows the player's coins.
/// </summary>
public class Store : MonoBehaviour {

    public static Store storeScript;

    public string coinsText;

    private void Awake()
    {
        storeScript = this;
    }

    public void UpdateStore()
    {
        coinsText = PlayerRManager.player.coins.ToString();
    }
}
