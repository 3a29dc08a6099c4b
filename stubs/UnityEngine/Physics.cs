// Stand-in for the Unity engine: gravity, moving bodies, box colliders hit by rays and an
// orthographic camera. Bodies never collide with each other here.
using System;

namespace UnityEngine;

public static class Physics
{
    public static Vector3 gravity = new Vector3(0, -9.81f, 0);

    public static void IgnoreLayerCollision(int layer1, int layer2) { }

    // The nearest enabled collider of an active object that the ray enters within distance.
    public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
    {
        hitInfo = new RaycastHit();
        foreach (GameObject go in Engine.scene)
        {
            Collider collider = go.GetComponent<Collider>();
            if (collider == null || !collider.enabled || !go.activeSelf)
                continue;
            float enter = collider.Enter(ray);
            if (enter >= 0 && enter <= distance)
            {
                distance = enter;
                hitInfo.point = ray.origin + ray.direction * enter;
                hitInfo.collider = collider;
            }
        }
        return hitInfo.collider != null;
    }
}

public struct Ray
{
    public Vector3 origin, direction;

    public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
}

public struct RaycastHit
{
    public Vector3 point;
    public Collider collider;
}

// The box of its transform's position and localScale.
public class Collider : Component
{
    public bool enabled = true;

    // How far along the ray it enters the box, or -1 when it misses.
    internal float Enter(Ray ray)
    {
        float near = 0, far = float.MaxValue;
        for (int i = 0; i < 3; i++)
        {
            float min = transform.position[i] - transform.localScale[i] / 2;
            float max = transform.position[i] + transform.localScale[i] / 2;
            if (ray.direction[i] == 0)
            {
                if (ray.origin[i] < min || ray.origin[i] > max)
                    return -1;
                continue;
            }
            float t1 = (min - ray.origin[i]) / ray.direction[i], t2 = (max - ray.origin[i]) / ray.direction[i];
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
        }
        return near <= far ? near : -1;
    }
}

public class Rigidbody : Component
{
    public Vector3 velocity;
    public float mass = 1;

    // Unity's default force mode over one fixed step of 0.02 s.
    public void AddForce(Vector3 force) { velocity = velocity + force / mass * 0.02f; }

    internal void Move(float deltaTime)
    {
        velocity = velocity + Physics.gravity * deltaTime;
        transform.position = transform.position + velocity * deltaTime;
    }
}

public class Camera : Behaviour
{
    public float orthographicSize = 5;

    float unit { get { return orthographicSize * 2 / Screen.height; } }

    public Ray ScreenPointToRay(Vector3 position)
    {
        Vector3 offset = new Vector3((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, 0);
        return new Ray(transform.position + transform.rotation * offset, transform.rotation * new Vector3(0, 0, 1));
    }

    public Vector3 WorldToScreenPoint(Vector3 position)
    {
        Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
        return new Vector3(local.x / unit + Screen.width / 2f, local.y / unit + Screen.height / 2f, local.z);
    }
}
