/*
 * Spins the object about z by angle degrees on every physics step while EnableRotate is true, so
 * the speed depends on the fixed timestep.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour
{
    public float angle = 50;

    private bool enableRotate = true;

  public  bool EnableRotate
    {
        get { return enableRotate; }
        set { enableRotate = value; }
    }

    void FixedUpdate()
    {
        if(EnableRotate)
        {

        transform.Rotate(0, 0, angle);
        }


    }
}
