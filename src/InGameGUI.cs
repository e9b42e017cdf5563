/*
 * Writes the static kill count into the Text on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGameGUI : MonoBehaviour {

    public void update_soldier_killed() {

        GetComponent<Text>().text = GameManager.soldier_killed.ToString();        //show the kill count
    }
}
