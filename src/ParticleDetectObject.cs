/*
 * Logs a damage message when a particle collision reported to this object involves a GameObject
 * tagged Player.
 */
using UnityEngine;

public class ParticleDetectObject : MonoBehaviour
{

    private void OnParticleCollision(GameObject other)
    {
        if (other.transform.tag == "Player")
        {
            Debug.Log("Damage");
        }
    }


}
