using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
    public Transform Player;
    public Vector3 PlayerVector;
    // Update is called once per frame
    void Update()
    {
        if (Player != null)
        {
            // Keeps a fixed offset from the player and holds still when no player is assigned.
            transform.position = Player.position + PlayerVector;
        }
    }
}
