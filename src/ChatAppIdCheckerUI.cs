/*
 * Shows a red warning in Description while the Photon Chat AppId in PhotonServerSettings is empty,
 * and clears the text once an AppId is set.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Runs in the editor too, so the warning appears without entering Play mode.
/// </summary>
[ExecuteInEditMode]
public class ChatAppIdCheckerUI : MonoBehaviour
{
    public Text Description;

    public void Update()
    {
        if (string.IsNullOrEmpty(Photon.Pun.PhotonNetwork.PhotonServerSettings.AppSettings.AppIdChat))
        {
            if(Description!=null)
            {
				Description.text = "<Color=Red>WARNING:</Color>\nPlease setup a Chat AppId in the PhotonServerSettings file.";
			}
           
        }
        else if (Description != null)
        {
            Description.text = string.Empty;
        }
    }
}
