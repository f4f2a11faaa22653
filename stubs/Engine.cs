// Stand-in for the Unity engine: the frame loop, contacts and scene loading, run frame by frame by the host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        /// <summary>Builds the scene of a build index; registered by the host.</summary>
        public static Action<int> SceneLoader;
        internal static readonly List<Object> doomed = new List<Object>();
        internal static int? sceneToLoad;
        static float physicsTime;
        static readonly List<(Collider2D a, Collider2D b)> contacts = new List<(Collider2D, Collider2D)>();
        static readonly List<(Collider2D a, Collider2D b, bool start)> changes = new List<(Collider2D, Collider2D, bool)>();

        /// <summary>There is no geometry: the host says when two colliders start and stop touching.</summary>
        public static void Touch(Collider2D a, Collider2D b) => changes.Add((a, b, true));
        public static void Leave(Collider2D a, Collider2D b) => changes.Add((a, b, false));

        /// <summary>One frame in the engine's order: no physics step, or several, as the time since the last one asks;
        /// events, such as a UI click, come before Update.</summary>
        public static void Frame(Action events = null)
        {
            foreach (var behaviour in Behaviours().Where(b => !b.started && b.gameObject.activeSelf))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            for (physicsTime += Time.deltaTime; physicsTime >= Time.fixedDeltaTime; physicsTime -= Time.fixedDeltaTime)
            {
                Broadcast("FixedUpdate");
                foreach (var (a, b) in contacts.ToList()) Contact(a, b, "Stay");
                foreach (var (a, b, start) in changes)
                {
                    if (start) contacts.Add((a, b));
                    else if (!contacts.Remove((a, b))) continue;
                    Contact(a, b, start ? "Enter" : "Exit");
                }
                changes.Clear();
            }
            events?.Invoke();
            Broadcast("Update");
            Broadcast("LateUpdate");
            doomed.ForEach(Kill);
            doomed.Clear();
            if (sceneToLoad is int index) Load(index);
            Input.pressed.Clear();
        }

        /// <summary>Destroys the current scene's objects and builds the scene of that build index, with no physics time pending.</summary>
        public static void Load(int index)
        {
            sceneToLoad = null;
            physicsTime = 0;
            Objects.ToList().ForEach(Kill);
            SceneLoader(index);
        }

        static void Kill(Object obj)
        {
            obj.destroyed = true;
            if (!(obj is GameObject gameObject)) return;
            Objects.Remove(gameObject);
            gameObject.components.ForEach(c => c.destroyed = true);
            contacts.RemoveAll(c => c.a.destroyed || c.b.destroyed);
        }

        static List<MonoBehaviour> Behaviours() => Objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        static void Broadcast(string message) => Behaviours().ForEach(b => Send(b, message));

        static void Contact(Collider2D a, Collider2D b, string phase)
        {
            bool trigger = a.isTrigger || b.isTrigger;
            foreach (var (self, other) in new[] { (a, b), (b, a) })
                foreach (var component in self.gameObject.components.ToList())
                    Send(component, (trigger ? "OnTrigger" : "OnCollision") + phase + "2D",
                        trigger ? other : new Collision2D { collider = other });
        }

        /// <summary>Calls a script's message method by name, only on an active object.</summary>
        internal static void Send(Component component, string message, object argument = null)
        {
            var method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null && component.gameObject.activeSelf)
                method.Invoke(component, BindingFlags.DoNotWrapExceptions, null,
                    method.GetParameters().Length == 0 ? null : new[] { argument }, null);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Carried out at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;
    }
}
