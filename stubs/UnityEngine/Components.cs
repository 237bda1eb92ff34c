// A plain stand-in for the Unity engine: the components that src/ uses, each computing from its
// transform what the project's code reads back. Only the members that src/ and the example call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A perspective camera on a 1080 x 1920 screen; camera space looks down -z.</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float orthographicSize = 5f;

        /// <summary>
        /// Fixed at 1080 by 1920 in this stub, whereas Unity reports the size of the camera's
        /// actual render target.
        /// </summary>
        public int pixelWidth { get { return 1080; } }

        public int pixelHeight { get { return 1920; } }

        /// <summary>The first active, enabled camera.</summary>
        public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled); } }

        public Matrix4x4 cameraToWorldMatrix
        {
            get { return new Matrix4x4(transform.right, transform.rotation * Vector3.up, -transform.forward, transform.position); }
        }

        float TanHalfFov { get { return MathF.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f); } }

        float Aspect { get { return (float)pixelWidth / pixelHeight; } }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            Vector3 local = new Vector3((2 * pos.x / pixelWidth - 1) * TanHalfFov * Aspect, (2 * pos.y / pixelHeight - 1) * TanHalfFov, 1);
            return new Ray(transform.position, transform.rotation * local);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(
                (local.x / (local.z * TanHalfFov * Aspect) + 1) * 0.5f * pixelWidth,
                (local.y / (local.z * TanHalfFov) + 1) * 0.5f * pixelHeight,
                local.z);
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    /// <summary>Draws the unit cube around its transform, scaled.</summary>
    public class Renderer : Component
    {
        Material m_material;

        /// <summary>
        /// Ignores rotation and any mesh, unlike Unity, whose bounds are the world-space box around
        /// the rendered mesh.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }

        /// <summary>This renderer's own material.</summary>
        public Material material { get { return m_material ?? (m_material = new Material()); } }
    }

    public class SkinnedMeshRenderer : Renderer
    {
        readonly Dictionary<int, float> m_weights = new Dictionary<int, float>();

        public void SetBlendShapeWeight(int index, float value) { m_weights[index] = value; }

        public float GetBlendShapeWeight(int index) { return m_weights.TryGetValue(index, out float w) ? w : 0; }
    }

    public class LineRenderer : Renderer
    {
        readonly Vector3[] m_positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) { m_positions[index] = position; }

        public Vector3 GetPosition(int index) { return m_positions[index]; }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// Only sets the flag, which stays true until Stop; in Unity, isPlaying turns false once a
        /// non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }
    }

    /// <summary>Unit inertia; a body that is not kinematic turns by its angular velocity each frame.</summary>
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 angularVelocity;

        public void AddTorque(Vector3 torque, ForceMode mode) { angularVelocity = angularVelocity + torque * Time.fixedDeltaTime; }

        /// <summary>
        /// No angular drag or angular velocity cap slows the spin here, unlike Unity, whose bodies
        /// have nonzero defaults for both.
        /// </summary>
        internal void Turn(float dt)
        {
            float speed = angularVelocity.magnitude;
            if (!isKinematic && speed > 0)
            {
                transform.rotation = Quaternion.AngleAxis(speed * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
            }
        }
    }

    /// <summary>The unit box around its transform, scaled and turned with it.</summary>
    public class Collider : Component
    {
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Quaternion inv = Quaternion.Inverse(transform.rotation);
            Vector3 o = inv * (ray.origin - transform.position);
            Vector3 d = inv * ray.direction;
            float[] origin = { o.x, o.y, o.z }, dir = { d.x, d.y, d.z };
            float[] half = { transform.localScale.x * 0.5f, transform.localScale.y * 0.5f, transform.localScale.z * 0.5f };
            float near = 0, far = maxDistance;
            for (int i = 0; i < 3; i++)
            {
                if (MathF.Abs(dir[i]) < 1e-8f)
                {
                    if (MathF.Abs(origin[i]) > half[i]) { return false; }
                    continue;
                }
                float t1 = (-half[i] - origin[i]) / dir[i], t2 = (half[i] - origin[i]) / dir[i];
                near = MathF.Max(near, MathF.Min(t1, t2));
                far = MathF.Min(far, MathF.Max(t1, t2));
                if (near > far) { return false; }
            }
            hitInfo.distance = near;
            hitInfo.point = ray.origin + ray.direction * near;
            return true;
        }
    }
}
