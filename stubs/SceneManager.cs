// Stand-in for the Unity engine: the host's part. Scenes are methods that build their objects in
// code, registered by build index; one call runs a frame. Physics is not rebuilt: the host
// delivers trigger and collision messages with SendMessage.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.AI;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly List<System.Action> scenes = new List<System.Action>();

        /// <summary>
        /// Removes the previous scene's objects, builds the scene, then wakes it: Awake and
        /// OnEnable run only once the whole scene is built and wired.
        /// </summary>
        public static void LoadScene(int buildIndex)
        {
            foreach (var g in GameObject.all.ToArray())
            {
                g.Kill();
            }
            scenes[buildIndex]();
            foreach (var g in GameObject.all.Where(g => g.transform.parent == null).ToArray())
            {
                Wake(g);
            }
        }

        /// <summary>
        /// Moves rigidbodies and agents, then runs Start where it is due and Update on every
        /// enabled MonoBehaviour of an active object.
        /// </summary>
        public static void RunFrame(float step)
        {
            Time.deltaTime = step * Time.timeScale;
            foreach (var g in GameObject.all.Where(g => g.activeInHierarchy).ToArray())
            {
                var body = g.GetComponent<Rigidbody>();
                if (body != null)
                {
                    g.transform.position += body.velocity * Time.deltaTime;
                }
                g.GetComponent<NavMeshAgent>()?.Move();
            }
            var live = GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
            foreach (var m in live.Where(Runs))
            {
                if (!m.started)
                {
                    m.started = true;
                    m.Call("Start");
                }
            }
            foreach (var m in live.Where(m => m.started && Runs(m)))
            {
                m.Call("Update");
            }
        }

        static bool Runs(MonoBehaviour m) => m && m.enabled && m.gameObject.activeInHierarchy;

        // Awake once, then OnEnable, on an object that has become active and on its children.
        internal static void Wake(GameObject g)
        {
            if (!g.activeInHierarchy)
            {
                return;
            }
            foreach (var m in g.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!m.awake)
                {
                    m.awake = true;
                    m.Call("Awake");
                }
                if (m.enabled)
                {
                    m.Call("OnEnable");
                }
            }
            foreach (var child in g.transform.children.ToArray())
            {
                Wake(child.gameObject);
            }
        }
    }
}

namespace UnityEngine.AI
{
    /// <summary>
    /// No navmesh: the frame moves the agent straight toward its destination at its speed.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed;
        Vector3 destination;
        bool going;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            going = true;
            return true;
        }

        internal void Move()
        {
            if (!going)
            {
                return;
            }
            var to = destination - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = to.magnitude <= step ? destination : transform.position + to.normalized * step;
        }
    }
}
