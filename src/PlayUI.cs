using UnityEngine;

/// <summary>
/// The in-game screen; shows the player's coins.
/// </summary>
public class PlayUI : MonoBehaviour {

    public static PlayUI playUIScript;

    public string coinsText;

    private void Awake()
    {
        playUIScript = this;
    }

    public void updatePlayData()
    {
        coinsText = PlayerRManager.player.coins.ToString();
    }
}
