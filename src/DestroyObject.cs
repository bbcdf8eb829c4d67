/*
 * Destroys its own game object when it collides or overlaps with anything not tagged Money or
 * Ball.
 */
using UnityEngine;

public class DestroyObject : MonoBehaviour
{
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.tag != "Money" && collision.collider.tag != "Ball")
        {
            Destroy(this.gameObject);
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag != "Money" && other.tag != "Ball")
        {
            Destroy(this.gameObject);
        }
    }
}
