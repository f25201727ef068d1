using UnityEngine;

/// <summary>
/// Shows a short message to the player.
/// </summary>
public class ShowMessage : MonoBehaviour {

    public static ShowMessage msg;

    public string text;

    private void Awake()
    {
        msg = this;
    }

    public void showMsg(string message)
    {
        Debug.Log("+++ShowMessage: " + message);
        text = message;
    }
}
