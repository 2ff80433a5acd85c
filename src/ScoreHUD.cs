/*
 * Shows the score as "local - visiting", rewritten each LateUpdate from the InGameState_Script
 * found at Start.
 */
using UnityEngine;

public class ScoreHUD : MonoBehaviour
{
    InGameState_Script inGame;
    // Use this for initialization 
    void Start()
    {
        inGame = (InGameState_Script)FindObjectOfType(typeof(InGameState_Script));
    }
    void LateUpdate()
    {
        gameObject.GetComponent<UILabel>().text = inGame.score_local + " - " + inGame.score_visiting;
    }
}
