/*
 * Loops a background vertically: once its y drops below endPosition.y, it is moved back up to
 * startPosition.y.
 */
using UnityEngine;

public class RepeatingBackground : MonoBehaviour
{
    public Vector3 startPosition = new Vector3(0.0f, 15.07f, 0.0f);
    public Vector3 endPosition = new Vector3(0.0f, -11.73f, 0.0f);

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.y < endPosition.y)
        {
            RepositionBackground();
        }
    }
    private void RepositionBackground()
    {
        // Building a Vector2 here sets x to 0 and z to 0 and ignores startPosition.x.
        transform.position = new Vector2(0, startPosition.y);
    }
}
