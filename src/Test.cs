using System;
using UnityEngine;

[Serializable]
public class Test : MonoBehaviour
{
    public int InputValue;
    public Transform Target;
    public Transform Final;
    public float diff;
    public float Speed;

    public virtual void FixedUpdate()
    {
        if (Mathf.Abs(InputValue) > Mathf.Abs(Speed)) Speed = InputValue;
        diff = 0 - transform.position.x;
        Debug.Log(diff);
        Speed += diff * 0.1f;
        float newX; Vector3 newPosition; newX = transform.position.x + Speed; newPosition = transform.position; newPosition.x = newX; transform.position = newPosition;
        Speed *= 0.2f;
        InputValue = 0;
    }
}
