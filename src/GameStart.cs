/*
 * Calls Construct on the assigned settings menu once, when this object starts.
 */
using UnityEngine;

public class GameStart : MonoBehaviour
{
    [SerializeField]
    public SettingsMenu SettingsMenu;

    void Start(){
        this.SettingsMenu.Construct();
    }
}
