/*
 * Connects a scene object to its GameUnit, forwarding Unity's per-frame Update and stat lookups.
 */
using UnityEngine;

public class GameUnitConnector : MonoBehaviour {

    public GameUnit gameUnit;

    // Update is called once per frame
    void Update () {
        if (gameUnit != null)
        {
            gameUnit.Update();
        }
    }
    public StatGroup this[string key] {
        get {
            return gameUnit[key];
        }
    }
}
