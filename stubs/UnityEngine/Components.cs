// Stand-in for the engine's built-in components (Animator, Rigidbody, colliders, AudioSource,
// Terrain): they keep the state that the scripts set and read, with no rendering, sound or physics
// beyond impulses moving a body.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps the state machine's parameters by name.
    /// </summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            return floats.TryGetValue(name, out float value) ? value : 0f;
        }
    }

    public enum ForceMode
    {
        Impulse = 1
    }

    /// <summary>
    /// A body that is not kinematic moves by its velocity each frame.
    /// </summary>
    public class Rigidbody : Component
    {
        public float mass = 1f;
        public Vector3 velocity;
        public bool isKinematic;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            // An impulse changes the velocity at once; a kinematic body ignores forces.
            if (!isKinematic)
            {
                velocity = velocity + force * (1f / mass);
            }
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
    }

    public class AudioSource : Behaviour
    {
    }

    /// <summary>
    /// Flat ground at Height, which the scene sets.
    /// </summary>
    public class Terrain : Behaviour
    {
        public float Height;

        public static Terrain activeTerrain
        {
            get
            {
                foreach (GameObject obj in EngineHost.Objects)
                {
                    Terrain terrain = obj.GetComponent<Terrain>();
                    if (terrain != null && terrain.enabled && obj.activeInHierarchy)
                    {
                        return terrain;
                    }
                }
                return null;
            }
        }

        public float SampleHeight(Vector3 worldPosition)
        {
            return Height;
        }
    }
}
