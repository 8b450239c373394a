using UnityEngine;

public class ParashuteRotationScript : MonoBehaviour
{
    Vector3 _startRotation;

    [SerializeField]
    private float rotatioinSpeedMin = 6f;
    [SerializeField]
    private float rotatioinSpeedMax = 18f;

    [SerializeField]
    float RandomNumber = 6;


    void Awake()
    {
        // Replaces the serialized value, so each parachute gets its own swing amplitude.
        RandomNumber = Random.Range(rotatioinSpeedMin, rotatioinSpeedMax);
    }

    void Start()
    {
        _startRotation = transform.localRotation.eulerAngles;
    }

    void FixedUpdate()
    {
        Debug.Log("Parachute rotation is activated" + gameObject.name);
        // Z tilts up to RandomNumber degrees each way, on top of the rotation it started with.
        transform.localRotation = Quaternion.Euler(_startRotation + new Vector3(0, 0, Mathf.Sin(Time.time) * RandomNumber));
    }
}
