// Stand-in for Unity's engine: the host's side, what the Unity player does around the scripts. Only the start (play/)
// and the tests call the public members here: run a frame, press and release keys and the mouse button, move the pointer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>
    /// The host runs the world one fixed step per Frame. It calls the scripts' methods by name
    /// through reflection, resumes coroutines by frame counts and destroys objects from a deferred
    /// list. Unlike Unity, it never calls Awake, OnEnable or LateUpdate.
    /// </summary>
    public static class Host
    {
        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int due;
            public bool atEndOfFrame, stopped;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static int frame;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(Object obj, int due)> doomed = new List<(Object, int)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // The audio sources that started a clip since the host last emptied this list.
        public static readonly List<AudioSource> played = new List<AudioSource>();

        // A new, empty world at time 0, with nothing held and nothing saved but what the preferences file holds.
        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            doomed.Clear();
            played.Clear();
            frame = 0;
            Input.Reset();
            Physics.Reset();
            PlayerPrefs.Load();
        }

        public static void Press(KeyCode key)
        {
            if (Input.held.Add(key))
                Input.pressed.Add(key);
        }

        public static void Release(KeyCode key)
        {
            if (Input.held.Remove(key))
                Input.released.Add(key);
        }

        public static void Point(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); }

        // The objects in play, parents before their children.
        public static List<GameObject> InPlay()
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject g in objects)
                if (g.transform.parent == null)
                    Collect(g, found);
            return found;
        }

        static void Collect(GameObject g, List<GameObject> found)
        {
            if (!g.active || g.destroyed)
                return;
            found.Add(g);
            foreach (Transform child in g.transform.children)
                Collect(child.gameObject, found);
        }

        // One frame of one fixed step: Start, FixedUpdate, physics, Update, coroutines, end-of-frame coroutines, destruction.
        public static void Frame()
        {
            frame++;
            Input.NextFrame();
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject g in InPlay())
                foreach (Component c in g.components)
                    if (c is MonoBehaviour b)
                        behaviours.Add(b);
            foreach (MonoBehaviour b in behaviours)
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    Send(b, "Start", null);
                }
            Call(behaviours, "FixedUpdate");
            Physics.Step();
            Call(behaviours, "Update");
            Resume(false);
            Resume(true);
            Sweep();
        }

        static bool Runs(MonoBehaviour b) { return b.enabled && !b.destroyed && b.gameObject.inPlay; }

        static void Call(List<MonoBehaviour> behaviours, string message)
        {
            foreach (MonoBehaviour b in behaviours)
                if (b.started && Runs(b))
                    Send(b, message, null);
        }

        // Messages are the scripts' own methods, found by name, taking the argument or nothing.
        internal static void Send(MonoBehaviour b, string message, object argument)
        {
            if (!methods.TryGetValue((b.GetType(), message), out MethodInfo method))
            {
                method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(b.GetType(), message)] = method;
            }
            if (method == null)
                return;
            try
            {
                method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                // The script's own exception leaves Frame and stops the rest of the frame, whereas
                // Unity logs such an exception and carries on with the other scripts.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static void Send(GameObject g, string message, object argument)
        {
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour b && !b.destroyed)
                    Send(b, message, argument);
        }

        // Runs the coroutine to its first yield at once.
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            if (Advance(r))
                routines.Add(r);
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Routine r in routines)
                if (r.owner == owner)
                    r.stopped = true;
            routines.RemoveAll(r => r.stopped);
        }

        static bool Advance(Routine r)
        {
            if (!r.body.MoveNext() || r.stopped)
                return false;
            object wait = r.body.Current;
            r.atEndOfFrame = wait is WaitForEndOfFrame;
            if (wait is WaitForSeconds w)
                r.due = frame + Math.Max(1, (int)Math.Ceiling(w.seconds / Time.fixedDeltaTime - 1e-3));
            else
                r.due = r.atEndOfFrame ? frame : frame + 1;
            return true;
        }

        static void Resume(bool atEndOfFrame)
        {
            // Here only destroying the owner ends a routine early; Unity also stops an object's
            // coroutines when that object is deactivated.
            foreach (Routine r in routines.ToArray())
                if (r.atEndOfFrame == atEndOfFrame && r.due <= frame && !r.stopped)
                    if (r.owner.destroyed || !Advance(r))
                    {
                        r.stopped = true;
                        routines.Remove(r);
                    }
        }

        internal static void Doom(Object obj, float t)
        {
            doomed.Add((obj, frame + (t <= 0 ? 0 : (int)Math.Ceiling(t / Time.fixedDeltaTime - 1e-3))));
        }

        // Destroys what is due: a whole object leaves play with its children before any of their OnDestroy runs.
        static void Sweep()
        {
            for (List<(Object obj, int due)> due; (due = doomed.FindAll(d => d.due <= frame)).Count > 0;)
            {
                doomed.RemoveAll(d => d.due <= frame);
                List<MonoBehaviour> gone = new List<MonoBehaviour>();
                foreach (var (obj, _) in due)
                {
                    if (obj.destroyed)
                        continue;
                    if (obj is Component component)
                    {
                        component.destroyed = true;
                        component.gameObject.components.Remove(component);
                        continue;
                    }
                    GameObject g = (GameObject)obj;
                    bool wasInPlay = g.inPlay;
                    List<GameObject> tree = new List<GameObject>();
                    Collect(g, tree);
                    foreach (GameObject part in tree)
                    {
                        part.destroyed = true;
                        foreach (Component c in part.components)
                        {
                            c.destroyed = true;
                            if (wasInPlay && c is MonoBehaviour b)
                                gone.Add(b);
                        }
                    }
                    if (g.transform.parent != null)
                        g.transform.parent.children.Remove(g.transform);
                    g.destroyed = true;
                }
                foreach (MonoBehaviour b in gone)
                    Send(b, "OnDestroy", null);
            }
            objects.RemoveAll(g => g.destroyed);
        }

        // Instantiate: copies the object, its children and their components; fields that pointed into the copied
        // hierarchy point at the copy, and each copied renderer gets its own material.
        internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, null, map);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Object o in map.Values)
                if (o is MonoBehaviour)
                    Remap(o, map);
            foreach (Object o in map.Values)
                if (o is AudioSource source && source.playOnAwake && source.clip != null && source.gameObject.inPlay)
                    source.Play();
            return copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag, layer = original.layer, active = original.active };
            Transform from = original.transform, to = copy.transform;
            map[original] = copy;
            map[from] = to;
            to.parent = parent;
            to.localPosition = from.localPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
            foreach (Component c in original.components)
                if (!(c is Transform) && !c.destroyed)
                {
                    // Every field is copied, private ones too, whereas Unity's Instantiate copies
                    // serialized fields only and leaves the rest at their initial values.
                    Component d = (Component)c.Clone();
                    d.gameObject = copy;
                    d.Cloned();
                    copy.components.Add(d);
                    map[c] = d;
                }
            foreach (Transform child in from.children)
                CopyTree(child.gameObject, to, map);
            return copy;
        }

        static void Remap(Object o, Dictionary<Object, Object> map)
        {
            // Only script fields holding one object or an array of objects are redirected into the
            // copy; Unity also redirects such references held in lists.
            for (Type t = o.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(o);
                    if (value is Object single && map.TryGetValue(single, out Object mapped))
                        f.SetValue(o, mapped);
                    else if (value is Object[] many && Array.Exists(many, e => e != null && map.ContainsKey(e)))
                    {
                        Array copy = Array.CreateInstance(f.FieldType.GetElementType(), many.Length);
                        for (int i = 0; i < many.Length; i++)
                            copy.SetValue(many[i] != null && map.TryGetValue(many[i], out Object m) ? m : many[i], i);
                        f.SetValue(o, copy);
                    }
                }
        }
    }
}
