/*
 * Moves an object along y through its Rigidbody2D velocity: Start leaves it still, and StartMove
 * sets either Objectspeed or a given speed until StopMove sets the velocity to zero.
 */
using UnityEngine;
public class ScrollingObjectNew : MonoBehaviour
{
    /// <summary>
    /// Движение объектов на экран сцены
    /// </summary>
  
   Rigidbody2D rb2d;

    [SerializeField]
    public float Objectspeed = -1.5f;  
    

    void Awake()
    {
        rb2d = GetComponent<Rigidbody2D>();
    }

    void Start()
    {
         StopMove();     
    }

    public void StopMove()
    {
        rb2d.velocity = Vector2.zero;
    }

    public void StartMove()
    {
      
        rb2d.velocity = new Vector2(0, Objectspeed);
        
    }

    internal void StartMove(float scrollSpeed)
    {
        rb2d.velocity = new Vector2(0, scrollSpeed);
    }

}
