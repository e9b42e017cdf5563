using UnityEngine;

public class GameManager : MonoBehaviour {

    /// <summary>
    /// Static, so the count outlives scene rebuilds, and tests compare before and after.
    /// </summary>
    public static int soldier_killed;      //soldiers killed in this mission
}
