// Part of the Unity engine stand-in, but not engine API: the host's part that the start and the
// tests use. It holds the scene, wakes it (Awake and OnEnable on each active behaviour, Start
// before its first Update), steps frames at 60 a second (FixedUpdate, Update, due Invoke calls and
// coroutines on scaled time), takes key presses and sends physics messages. An exception thrown in
// a message is printed and the loop goes on, as in the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public float due, repeat;
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float due;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Timer> s_Timers = new List<Timer>();
        static readonly List<Routine> s_Routines = new List<Routine>();
        static readonly List<(float due, Action action)> s_Realtime = new List<(float, Action)>();
        static readonly HashSet<KeyCode> s_Pending = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static bool s_Awake;
        static int s_Frame;
        internal static float time, realtime;

        // Unloads the scene (OnDisable on what is live) and starts a new run: clean time and
        // PlayerPrefs read again from their file.
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                Destroy(go);
            objects.Clear();
            s_Timers.Clear();
            s_Routines.Clear();
            s_Realtime.Clear();
            s_Pending.Clear();
            s_Awake = false;
            time = realtime = 0;
            Time.timeScale = 1;
            PlayerPrefs.Unload();
        }

        // Takes an object out of the scene, as a prefab asset: never woken, never found.
        public static void Prefab(GameObject go)
        {
            objects.Remove(go);
            foreach (Transform child in go.transform.children)
                Prefab(child.gameObject);
        }

        public static void Wake()
        {
            s_Awake = true;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null)
                    Enable(go);
        }

        public static void Press(KeyCode key)
        {
            s_Pending.Add(key);
        }

        public static void Wait(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 60); i++)
                Frame();
        }

        public static void Frame()
        {
            s_Frame++;
            time += Time.deltaTime;
            // Real time grows by exactly 1/60 s each frame, unlike Unity, where the length of a
            // frame varies with the device and load.
            realtime += 1 / 60f;
            keysDown.UnionWith(s_Pending);
            s_Pending.Clear();

            MonoBehaviour[] live = objects.Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(b => b.live).ToArray();
            foreach (MonoBehaviour b in live.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            // Each frame calls FixedUpdate exactly once before Update, unlike Unity, which runs
            // FixedUpdate on its own fixed timestep and may call it zero or several times in a
            // frame.
            foreach (string message in new[] { "FixedUpdate", "Update" })
                foreach (MonoBehaviour b in live.Where(b => b.live && !b.destroyed))
                    Call(b, message);

            foreach (Timer timer in s_Timers.Where(t => t.due <= time).ToArray())
            {
                if (timer.repeat < 0)
                    s_Timers.Remove(timer);
                else
                    timer.due += timer.repeat;
                Call(timer.owner, timer.method);
            }
            foreach (Routine routine in s_Routines.Where(r => r.frame < s_Frame && r.due <= time).ToArray())
                Step(routine);
            foreach (var entry in s_Realtime.Where(r => r.due <= realtime).ToArray())
            {
                s_Realtime.Remove(entry);
                entry.action();
            }
            keysDown.Clear();
        }

        // A physics message to target about other: OnCollision* get a Collision2D, OnTrigger* the
        // other's Collider2D.
        public static void Hit(GameObject target, string message, GameObject other)
        {
            object arg = message.StartsWith("OnCollision") ? new Collision2D(other) : (object)other.GetComponent<Collider2D>();
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().Where(b => b.live).ToArray())
                Call(b, message, arg);
        }

        internal static void AfterRealtime(float seconds, Action action)
        {
            s_Realtime.Add((realtime + seconds, action));
        }

        internal static void Enable(GameObject go)
        {
            if (!s_Awake || !go.activeInHierarchy)
                return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
                if (b.enabled && !b.live && !b.destroyed && go.activeInHierarchy)
                {
                    b.live = true;
                    Call(b, "OnEnable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
                Enable(child.gameObject);
        }

        // Coroutines stop with their object; Invoke calls go on until cancelled or destroyed.
        internal static void Disable(GameObject go)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().Where(b => b.live).ToArray())
            {
                b.live = false;
                s_Routines.RemoveAll(r => r.owner == b);
                Call(b, "OnDisable");
            }
            foreach (Transform child in go.transform.children.ToArray())
                Disable(child.gameObject);
        }

        internal static void Destroy(GameObject go)
        {
            if (go.destroyed)
                return;
            Disable(go);
            foreach (Transform child in go.transform.children.ToArray())
                Destroy(child.gameObject);
            go.transform.parent = null;
            go.destroyed = true;
            foreach (Component c in go.components)
                c.destroyed = true;
            s_Timers.RemoveAll(t => t.owner.gameObject == go);
            objects.Remove(go);
        }

        // A copy of the object and its children; references inside the copied tree point at the copies.
        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(original, map);
            copy.name = original.name + "(Clone)";
            // Fields are copied member by member, so a list or array field is shared by original
            // and copy and the objects inside it are not remapped, unlike Unity, whose Instantiate
            // gives the copy its own serialized collections with their references into the copied
            // tree remapped.
            foreach (Object item in map.Values)
                for (Type type = item.GetType(); type != typeof(Object); type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(item) is Object value && map.TryGetValue(value, out Object mapped))
                            field.SetValue(item, mapped);
            return copy;
        }

        static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = (GameObject)MemberwiseCopy(original);
            map[original] = copy;
            copy.components = original.components.Select(c =>
            {
                var k = (Component)MemberwiseCopy(c);
                map[c] = k;
                if (k is MonoBehaviour b)
                    b.awoken = b.live = b.started = false;
                return k;
            }).ToList();
            copy.transform.children = new List<Transform>();
            objects.Add(copy);
            foreach (Transform child in original.transform.children)
                copy.transform.children.Add(CloneTree(child.gameObject, map).transform);
            return copy;
        }

        static object MemberwiseCopy(object o)
        {
            return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null);
        }

        internal static void Schedule(MonoBehaviour owner, string method, float delay, float repeat)
        {
            s_Timers.Add(new Timer { owner = owner, method = method, due = time + delay, repeat = repeat });
        }

        internal static void Cancel(MonoBehaviour owner, string method)
        {
            s_Timers.RemoveAll(t => t.owner == owner && (method == null || t.method == method));
        }

        // Runs to the first yield at once, as the engine does.
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            s_Routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            bool more = false;
            try
            {
                more = routine.body.MoveNext();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
            if (!more)
            {
                s_Routines.Remove(routine);
                return;
            }
            routine.frame = s_Frame;
            // Only a yielded WaitForSeconds delays the routine; any other yielded value, a nested
            // IEnumerator included, resumes it on the next frame, unlike Unity, which waits for a
            // yielded nested coroutine to finish.
            routine.due = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }

        // Calls a method of the behaviour by name, whatever its access, as the engine's messages do.
        internal static bool Call(object target, string method, params object[] args)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo info = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == method);
                if (info == null)
                    continue;
                ParameterInfo[] parameters = info.GetParameters();
                try
                {
                    info.Invoke(target, parameters.Select((p, i) => i >= args.Length ? p.DefaultValue : p.ParameterType.IsInstanceOfType(args[i]) ? args[i] : Convert.ChangeType(args[i], p.ParameterType)).ToArray());
                }
                catch (TargetInvocationException e)
                {
                    Console.WriteLine(e.InnerException);
                }
                return true;
            }
            return false;
        }
    }
}
