// Stand-in for the engine's player loop: the world of objects, the lifecycle messages called by
// name, coroutines, fixed steps, destruction at the end of the frame and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Behaviour> pending = new List<Behaviour>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<(Object obj, float at)> delayedDestroys = new List<(Object, float)>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        internal static bool inFrame, inFixed, quit;
        internal static double time, unscaledTime, fixedTime;
        internal static float deltaTime, fixedDeltaTime = 0.02f, timeScale = 1f;
        internal static int frameCount;
        static double fixedAccumulator;
        internal static string sceneToLoad;
        internal static Scene activeScene;
        /// <summary>
        /// Every frame advances exactly 1/60 s of unscaled time in this stub, however much real
        /// time has passed; Unity measures deltaTime from the real length of each frame.
        /// </summary>
        internal const float FrameTime = 1f / 60f;

        // ---- messages ----
        static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

        static MethodInfo[] Methods(Type type, string name)
        {
            if (methodCache.TryGetValue((type, name), out var found)) return found;
            var list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition));
            return methodCache[(type, name)] = list.ToArray();
        }

        /// <summary>Calls a message by name; a method that returns IEnumerator runs as a coroutine.</summary>
        internal static bool Call(Behaviour target, string name, object arg = null, bool hasArg = false)
        {
            if (!(target is MonoBehaviour mb)) return false;
            MethodInfo[] methods = Methods(target.GetType(), name);
            if (methods.Length == 0) return false;
            MethodInfo m = methods.FirstOrDefault(x => x.GetParameters().Length == (hasArg ? 1 : 0)) ?? methods[0];
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
            object result = null;
            try { result = m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            if (result is IEnumerator routine) StartCoroutine(mb, routine);
            return true;
        }

        // ---- lifecycle ----
        internal static void Register(Component c, bool wakeNow)
        {
            if (!(c is Behaviour b)) return;
            behaviours.Add(b);
            if (wakeNow && b.owner.activeInHierarchy) Activate(b);
            else pending.Add(b);
        }

        /// <summary>Awake, once, when the behaviour's object is first active.</summary>
        static void Activate(Behaviour b)
        {
            if (b.destroyed || b.awakened) return;
            b.awakened = true;
            pending.Remove(b);
            // Only Awake is sent when a behaviour is activated. This stub never sends OnEnable,
            // and disabling or deactivating sends no OnDisable, unlike Unity, which sends both.
            Call(b, "Awake");
        }

        /// <summary>Wakes a copy made by Instantiate at once.</summary>
        internal static void Wake(GameObject root)
        {
            foreach (var b in root.GetComponentsInChildren<Behaviour>(true))
                if (b.owner.activeInHierarchy) Activate(b);
        }

        internal static void SetActive(GameObject go, bool value)
        {
            Behaviour[] subtree = go.GetComponentsInChildren<Behaviour>(true);
            bool[] was = subtree.Select(b => b.owner.activeInHierarchy).ToArray();
            go.activeSelfFlag = value;
            for (int i = 0; i < subtree.Length; i++)
            {
                bool now = subtree[i].owner.activeInHierarchy;
                if (!was[i] && now) Activate(subtree[i]);
                else if (was[i] && !now) StopCoroutines(subtree[i]);
            }
        }

        static void ProcessPending()
        {
            foreach (var b in pending.ToArray())
                if (!b.destroyed && b.owner.activeInHierarchy) Activate(b);
        }

        static bool Runs(Behaviour b) => b is MonoBehaviour && !b.destroyed && b.awakened && b.enabledFlag && b.owner.activeInHierarchy;

        static void Send(string message)
        {
            foreach (var b in behaviours.ToArray())
            {
                if (!Runs(b)) continue;
                if (!b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                    if (!Runs(b)) continue;
                }
                if (message != null) Call(b, message);
            }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.owner.activeInHierarchy)
            {
                Debug.LogError($"StartCoroutine on '{owner.name}' refused: the object is not active.");
                return null;
            }
            var co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        /// <summary>Runs the coroutine to its next yield: a WaitForSeconds or, for anything else, the next frame.</summary>
        static void Step(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (co.done) return;
            co.done = !more;
            co.yieldFrame = frameCount;
            // Only WaitForSeconds delays the resume. Any other yielded value resumes on the next
            // frame after Update, including null, WaitForFixedUpdate, WaitForEndOfFrame, another
            // IEnumerator or a Coroutine. Unity instead waits for the nested routine to finish or
            // for the named point of the loop.
            co.resumeAt = more && co.routine.Current is WaitForSeconds w ? time + w.seconds : 0;
        }

        internal static void StopCoroutines(Behaviour owner)
        {
            foreach (var c in coroutines) if (c.owner == (object)owner) c.done = true;
        }

        static void ResumeCoroutines()
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.owner.activeInHierarchy) { co.done = true; continue; }
                if (frameCount > co.yieldFrame && time >= co.resumeAt - 1e-5) Step(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        // ---- destruction ----
        internal static void DestroyLater(Object obj, float at) => delayedDestroys.Add((obj, at));

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform) DestroyNow(child.gameObject);
                foreach (var c in go.components.ToArray()) DestroyComponent(c);
                go.destroyed = true;
                go.transform.parent?.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (obj is Transform) Debug.LogError("A Transform goes only with its object; destroy the object instead.");
            else if (obj is Component c)
            {
                DestroyComponent(c);
                c.owner.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is Behaviour b)
            {
                StopCoroutines(b);
                behaviours.Remove(b);
                pending.Remove(b);
            }
            // No OnDestroy message is sent to a destroyed behaviour in this stub; Unity sends
            // OnDestroy.
            c.destroyed = true;
        }

        static void ProcessDestroys()
        {
            foreach (var d in delayedDestroys.ToArray())
                if (time >= d.at - 1e-5) { delayedDestroys.Remove(d); destroyQueue.Add(d.obj); }
            while (destroyQueue.Count > 0)
            {
                Object[] batch = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (var o in batch) DestroyNow(o);
            }
        }

        // ---- the frame ----
        internal static void Frame()
        {
            inFrame = true;
            frameCount++;
            Input.BeginFrame();
            unscaledTime += FrameTime;
            deltaTime = FrameTime * timeScale;
            time += deltaTime;
            ProcessPending();
            Send(null);

            fixedAccumulator += deltaTime;
            while (fixedAccumulator >= fixedDeltaTime - 1e-6)
            {
                fixedAccumulator -= fixedDeltaTime;
                fixedTime += fixedDeltaTime;
                inFixed = true;
                Send("FixedUpdate");
                Physics2D.Step(fixedDeltaTime);
                inFixed = false;
            }

            // LateUpdate is never sent in this stub; Unity sends it each frame after Update and
            // the coroutines.
            Send("Update");
            ResumeCoroutines();
            ProcessDestroys();
            inFrame = false;
            if (sceneToLoad != null) LoadScene();
        }

        static void LoadScene()
        {
            string name = sceneToLoad;
            sceneToLoad = null;
            foreach (var go in objects.ToArray())
                if (go.transform.parent == null && !go.keptOnLoad) DestroyNow(go);
            activeScene = new Scene(name);
            SceneManager.OnLoaded(activeScene, LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            foreach (var go in objects.ToArray())
            {
                foreach (var c in go.components) c.destroyed = true;
                go.destroyed = true;
            }
            objects.Clear(); behaviours.Clear(); pending.Clear(); destroyQueue.Clear(); delayedDestroys.Clear();
            coroutines.Clear();
            inFrame = inFixed = quit = false;
            time = unscaledTime = fixedTime = fixedAccumulator = 0;
            deltaTime = 0; fixedDeltaTime = 0.02f; timeScale = 1f; frameCount = 0;
            sceneToLoad = null;
            activeScene = default;
            SceneManager.ResetEvents();
            Input.Reset();
            Physics2D.Reset();
        }
    }

    /// <summary>The stand-in's own API: the host (the example, a test) runs the engine with it.</summary>
    public static class Host
    {
        /// <summary>Runs one frame of 1/60 s unscaled time.</summary>
        public static void Frame() => Engine.Frame();

        /// <summary>Runs frames until that much unscaled time has passed.</summary>
        public static void Run(float seconds)
        {
            double end = Engine.unscaledTime + seconds - 1e-6;
            while (Engine.unscaledTime < end) Engine.Frame();
        }

        /// <summary>Empties the world: objects, time, input, active scene and the quit flag.</summary>
        public static void Reset() => Engine.Reset();

        public static bool QuitRequested => Engine.quit;
    }
}
