/*
 * Sways the object about its x axis within plus or minus 10 degrees. A random phase of up to 10
 * radians per instance keeps copies out of step.
 */
using System;
using UnityEngine;

[Serializable]
public class LightCone : MonoBehaviour
{
    public float AngleMove;
    public float Difference;

    void Start()
    {
        Difference = UnityEngine.Random.value;
    }

    void Update()
    {
        AngleMove = 0 - Mathf.Sin((Time.time + Difference * 10)) * 10f;
        transform.localEulerAngles = new Vector3(AngleMove, 0, 0);
    }
}
