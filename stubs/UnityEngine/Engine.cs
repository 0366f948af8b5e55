// Stand-in for the engine's player loop: the world of objects, the lifecycle messages called by
// name, coroutines, invokes, fixed steps, destruction at the end of the frame and scene loads.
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
        internal static readonly List<Invocation> invokes = new List<Invocation>();

        internal static bool inFrame, inFixed, quit;
        internal static double time, unscaledTime, fixedTime;
        internal static float deltaTime, fixedDeltaTime = 0.02f, timeScale = 1f;
        internal static int frameCount;
        static double fixedAccumulator;
        internal static string sceneToLoad;
        internal static LoadSceneMode loadMode;
        internal static Scene activeScene;
        internal const float FrameTime = 1f / 60f;

        internal sealed class Invocation
        {
            internal readonly MonoBehaviour owner;
            internal readonly string method;
            internal double at;
            internal readonly float repeat;
            internal Invocation(MonoBehaviour owner, string method, double at, float repeat)
            {
                this.owner = owner; this.method = method; this.at = at; this.repeat = repeat;
            }
        }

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
            object result = Invoke(mb, m, arg);
            if (result is IEnumerator routine) StartCoroutine(mb, routine, null);
            return true;
        }

        internal static object Invoke(MonoBehaviour target, string name, object arg, bool hasArg)
        {
            MethodInfo[] methods = Methods(target.GetType(), name);
            if (methods.Length == 0) { Debug.LogError($"Trying to Invoke method: {target.GetType().Name}.{name} couldn't be called."); return null; }
            return Invoke(target, methods.FirstOrDefault(x => x.GetParameters().Length == (hasArg ? 1 : 0)) ?? methods[0], arg);
        }

        static object Invoke(MonoBehaviour target, MethodInfo m, object arg)
        {
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        // ---- lifecycle ----
        internal static void Register(Component c, bool wakeNow)
        {
            if (!(c is Behaviour b)) return;
            behaviours.Add(b);
            if (wakeNow && b.owner.activeInHierarchy) Activate(b);
            else pending.Add(b);
        }

        internal static void Activate(Behaviour b)
        {
            if (b.destroyed) return;
            if (!b.awakened)
            {
                b.awakened = true;
                pending.Remove(b);
                Call(b, "Awake");
            }
            Enable(b);
        }

        internal static void Enable(Behaviour b)
        {
            if (b.destroyed || !b.enabledFlag || b.enableCalled || !b.owner.activeInHierarchy) return;
            b.enableCalled = true;
            Call(b, "OnEnable");
        }

        internal static void Disable(Behaviour b)
        {
            if (!b.enableCalled) return;
            b.enableCalled = false;
            Call(b, "OnDisable");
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
                else if (was[i] && !now)
                {
                    Disable(subtree[i]);
                    StopCoroutines(subtree[i]);
                }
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
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (!owner.owner.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{owner.name}' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            while (!co.done)
            {
                if (co.stack.Count == 0) { Finish(co); return; }
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Finish(co); return; }
                if (co.done) return;
                if (!more) { co.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.waitingOn = y;
                co.yieldFrame = frameCount;
                if (y is WaitForSeconds w) co.resumeAt = (float)time + w.seconds;
                return;
            }
        }

        static void Finish(Coroutine co)
        {
            co.Stop();
            foreach (var waiting in coroutines.ToArray())
                if (!waiting.done && waiting.waitingOn == co) Step(waiting);
        }

        internal static void StopCoroutines(Behaviour owner)
        {
            foreach (var c in coroutines) if (c.owner == (object)owner) c.Stop();
        }

        static void Resume(Func<Coroutine, bool> ready)
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.owner.activeInHierarchy) { co.Stop(); continue; }
                if (ready(co)) Step(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        static bool ReadyAfterUpdate(Coroutine co)
        {
            switch (co.waitingOn)
            {
                case WaitForFixedUpdate _:
                case WaitForEndOfFrame _: return false;
                case WaitForSeconds _: return frameCount > co.yieldFrame && time >= co.resumeAt - 1e-5;
                case Coroutine other: return other.done;
                default: return frameCount > co.yieldFrame;
            }
        }

        static void RunInvokes()
        {
            foreach (var inv in invokes.ToArray())
            {
                if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
                if (time < inv.at - 1e-5) continue;
                if (inv.repeat > 0) inv.at += inv.repeat; else invokes.Remove(inv);
                if (inv.owner.owner.activeInHierarchy) Invoke(inv.owner, inv.method, null, false);
            }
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
            else if (obj is Transform) Debug.LogError("Can't destroy Transform component.");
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
                Disable(b);
                if (b.awakened) Call(b, "OnDestroy");
                StopCoroutines(b);
                invokes.RemoveAll(i => i.owner == (object)b);
                behaviours.Remove(b);
                pending.Remove(b);
            }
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
                Resume(co => co.waitingOn is WaitForFixedUpdate);
                inFixed = false;
            }

            Send("Update");
            Resume(ReadyAfterUpdate);
            RunInvokes();
            Send("LateUpdate");
            Resume(co => co.waitingOn is WaitForEndOfFrame);
            ProcessDestroys();
            inFrame = false;
            if (sceneToLoad != null) LoadScene();
        }

        static void LoadScene()
        {
            string name = sceneToLoad;
            sceneToLoad = null;
            if (loadMode == LoadSceneMode.Single)
            {
                foreach (var go in objects.ToArray())
                    if (go.transform.parent == null && !go.keptOnLoad) DestroyNow(go);
                activeScene = new Scene(name);
            }
            SceneManager.OnLoaded(new Scene(name), loadMode);
        }

        internal static void Reset()
        {
            foreach (var go in objects.ToArray())
            {
                foreach (var c in go.components) c.destroyed = true;
                go.destroyed = true;
            }
            objects.Clear(); behaviours.Clear(); pending.Clear(); destroyQueue.Clear(); delayedDestroys.Clear();
            coroutines.Clear(); invokes.Clear();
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
