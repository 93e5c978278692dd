using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


/// <summary>Simple Channel selector component. Attach to button prefab to access Channel name easily.</summary>
public class ChannelSelector : MonoBehaviour, IPointerClickHandler
{
    public string Channel;


    /// <summary>
    /// Needs a Text among the children to show the channel name.
    /// </summary>
    public void SetChannel(string channel)
    {
        this.Channel = channel;
        this.GetComponentInChildren<Text>().text = Channel;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Needs a ChatGui in the scene, or this throws on click.
        FindObjectOfType<ChatGui>().ShowChannel(this.Channel);
    }
}
