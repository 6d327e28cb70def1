/*
 * Holds a reference to a game master object; Awake does nothing.
 */
using UnityEngine;

public class Game_Master_Loader : MonoBehaviour {

    public GameObject game_master_for_loader;

    void Awake()
    {
    }
}
