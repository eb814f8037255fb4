/*
 * Sets trukdo on the parent's OpponentMovement while the player's child object is inside this
 * trigger. This happens only while the second joystick component is disabled, and entry also needs
 * the opponent to hold the ball.
 */
using UnityEngine;

public class TrukdymoTrajektorija : MonoBehaviour {
    GameObject player;
    GameObject ball, opponent;
	void Start () {
        // GetChild(2) is the player's third child, and that object, not the player root, is what
        // this trigger reacts to.
        player = Refs.Instance.playerOBJ.transform.GetChild(2).gameObject;
        ball = Refs.Instance.ballOBJ;
        opponent = Refs.Instance.opponentOBJ;
    }
	void OnTriggerEnter(Collider other)
    {
        // Holding means the ball's transform parent is the opponent.
        if(other.gameObject == player && ball.transform.parent == opponent.transform && !Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().enabled) { 
        transform.parent.transform.GetComponent<OpponentMovement>().trukdo = true;
            }
    }
	void OnTriggerExit(Collider other)
    {
        // The player leaving clears trukdo, even if the opponent lost the ball before the exit.
        if (other.gameObject == player && !Refs.Instance.joystick2OBJ.GetComponent<Player2Joystick>().enabled)
        {
            transform.parent.transform.GetComponent<OpponentMovement>().trukdo = false;
        }
    }
}
