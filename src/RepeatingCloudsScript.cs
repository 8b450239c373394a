/*
 * Wraps a cloud back to where it sat at Start once it passes left of or below endPosition. Start
 * copies the current position into startPosition, overwriting the inspector value.
 */
using UnityEngine;
public class RepeatingCloudsScript : MonoBehaviour
{
    public Vector3 startPosition = new Vector3(0.0f, 0.0f, 0.0f);
    public Vector3 endPosition = new Vector3(0.0f, 0.0f, 0.0f);


    [SerializeField]
    bool startMove;

    void Start()
    {

        startPosition.x = transform.position.x;
        startPosition.y = transform.position.y;
        startPosition.z = transform.position.z;

     
    }

    void FixedUpdate()
    {

        // With endPosition at its default of zero, any negative x or y triggers the reset.
        if (transform.position.x < endPosition.x || transform.position.y < endPosition.y)
        {
            RepositionBackground();
        }
    }
    private void RepositionBackground()
    {
        transform.position = startPosition;
    }

    public void StartMove()
    {
        startMove = true;
    }
}
