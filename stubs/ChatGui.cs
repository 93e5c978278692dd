// Stand-in for ChatGui, the Photon Chat demo's window (outside code, not here): ShowChannel selects
// that channel and shows its name in CurrentChannelText, a Text that the host part gives it.
using UnityEngine;
using UnityEngine.UI;

public class ChatGui : MonoBehaviour
{
    public Text CurrentChannelText;
    public string selectedChannelName;

    public void ShowChannel(string channelName)
    {
        selectedChannelName = channelName;
        CurrentChannelText.text = channelName;
    }
}
