/*
 * Gives a falling object a sideways sway while its Rigidbody2D handles the fall. Awake picks a
 * direction sign and a speed, and Start randomizes drag, gravity scale and mass within the
 * inspector ranges. FixedUpdate then shifts only the x position along a sine of time while
 * MoveLikeParachute is true. Enabling the component wakes the body and turns the sway on, and
 * disabling puts the body to sleep and turns the sway off.
 */
using UnityEngine;
/// <summary>
/// Script for control movement, when player catch a parashut
/// </summary>
public class ParashuteMovementScript : MonoBehaviour
{
    [Header("Direction")]
    public Directions[] directions;

    [System.Serializable]
    public class Directions
    {
        public string Direction;
        public int value;
    }
    float _startPosition;

    float movementSpeed;
    [Header("Linear drag")]
    [SerializeField]
    float LinearDragMin; // parashute linear drag min
    Rigidbody2D rb2d;

    public bool MoveLikeParachute
    {
        get { return moveLikeParachute; }
        set { moveLikeParachute = value; }
    }

    [Header("Movement Speed")]
    [SerializeField]
    private float movementSpeedMin = 1.0f;
    [SerializeField]
    private float movementSpeedMax = 3.0f;
    [SerializeField]
    private bool randomDirection = true;
    public int directionX = 1;


    [Header("Mass")]
    [SerializeField]
    private float MassMin = 1f;
    [SerializeField]
    private float MassMax = 2f;

    [SerializeField]
    private float LinearDragMax = 10;

    [Header("GravityScale")]
    [SerializeField]
    private float GravityScalegMin = 1f;
    [SerializeField]
    private float GravityScaleMax = 2f;

    [Header("Move like parachute")]
    [SerializeField]
    private bool moveLikeParachute = true;


    private void Awake()
    {
        rb2d = GetComponent<Rigidbody2D>();

        if (randomDirection)
        {
            // Random.Range with int arguments excludes the upper bound, so only the first two
            // entries can be picked, and directions needs at least two elements.
            directionX = directions[Random.Range(0, 2)].value;
        }
        movementSpeed = Random.Range(movementSpeedMin, movementSpeedMax);
    }

    void Start()
    {

        _startPosition = gameObject.transform.position.x;

        rb2d.drag = Random.Range(LinearDragMin, LinearDragMax);
        rb2d.gravityScale = Random.Range(GravityScalegMin, GravityScaleMax);
        rb2d.mass = Random.Range(MassMin, MassMax);
    }

    void FixedUpdate()
    {

        if (MoveLikeParachute == true)
        {
            // _startPosition is advanced in place and reused as the running x, so each step adds
            // sin(time)*deltaTime*speed*directionX to the previous x, while y and z stay with the
            // physics body.
            transform.position = new Vector3(_startPosition += Mathf.Sin(Time.time) * Time.deltaTime * movementSpeed
        * directionX, transform.position.y, transform.position.z);
        }
    }

    void OnEnable()
    {

        rb2d.WakeUp();
        MoveLikeParachute = true;
    }

    void OnDisable()
    {
        rb2d.Sleep();
        MoveLikeParachute = false;
    }
}
