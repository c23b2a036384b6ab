/*
 * Pulls this object's x back toward zero like a damped spring; InputValue gives a one-step kick
 * when it outweighs the current speed, then is cleared.
 */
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
        Vector3 newPosition = transform.position; newPosition.x = transform.position.x + Speed; transform.position = newPosition;
        Speed *= 0.2f;
        InputValue = 0;
    }
}
