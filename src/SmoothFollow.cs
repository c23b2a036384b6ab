/*
 * Camera rig that, each LateUpdate, sits distance behind the target along an eased yaw at an eased
 * height, then looks at the target and copies its roll.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public float distance = 10.0f;
    public float height = 5.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;

    public virtual void LateUpdate()
    {
        if (!target) return;
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;
        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;
        // Damping times deltaTime is the lerp fraction; with rotationDamping 3 at 60 fps each
        // frame closes 5% of the yaw gap.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
        transform.position = target.position;
        // Horizontal placement is recomputed from the target every frame; only yaw and height lag.
        transform.position = transform.position - currentRotation * Vector3.forward * distance;

        Vector3 newPosition = transform.position; newPosition.y = currentHeight; transform.position = newPosition;
        transform.LookAt(target);
        Vector3 newAngles = transform.eulerAngles; newAngles.z = target.eulerAngles.z; transform.eulerAngles = newAngles;
    }
}
