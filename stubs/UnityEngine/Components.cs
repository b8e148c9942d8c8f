// Stands in for the Unity engine: renderers, the animator, the camera and 2D bodies and colliders, plainly.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
    }

    // Keeps the parameters that the scripts set, for the start to read.
    public class Animator : Component
    {
        readonly Dictionary<string, int> parameters = new Dictionary<string, int>();

        public void SetBool(string name, bool value) => parameters[name] = value ? 1 : 0;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out var value) ? value : 0;
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;

        public static Camera main => GameObject.FindObjectsOfType<Camera>().FirstOrDefault();

        // Orthographic: the camera's position is the middle of the screen, orthographicSize units above it its top.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float pixelsPerUnit = Screen.height / (2 * orthographicSize);
            return new Vector3((position.x - transform.position.x) * pixelsPerUnit + Screen.width / 2f,
                               (position.y - transform.position.y) * pixelsPerUnit + Screen.height / 2f,
                               position.z - transform.position.z);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        Vector2? movingTo;

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        // Takes effect at the next physics step.
        public void MovePosition(Vector2 target) => movingTo = target;

        // A force in the body's own frame, over one fixed step, on a body of mass 1.
        public void AddRelativeForce(Vector2 force)
        {
            double angle = transform.eulerAngles.z * Math.PI / 180;
            velocity.x += (float)(force.x * Math.Cos(angle) - force.y * Math.Sin(angle)) * Time.deltaTime;
            velocity.y += (float)(force.x * Math.Sin(angle) + force.y * Math.Cos(angle)) * Time.deltaTime;
        }

        public bool IsSleeping() => movingTo == null && velocity.x == 0 && velocity.y == 0;

        internal void Step()
        {
            position = movingTo ?? new Vector2(position.x + velocity.x * Time.deltaTime, position.y + velocity.y * Time.deltaTime);
            movingTo = null;
        }
    }

    public abstract class Collider2D : Component
    {
        public bool isTrigger;
        public abstract Bounds bounds { get; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public override Bounds bounds => new Bounds(transform.position, size);
    }
}
