// Stand-in for the Unity engine's object model (Unity is not rebuilt): objects, components, scripts
// and their messages, as far as the game's scripts rely on them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object FindObjectOfType(Type type)
        {
            return Live(type).FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Live(typeof(T)).Cast<T>().ToArray();
        }

        static IEnumerable<Object> Live(Type type)
        {
            return GameObject.all.Where(g => g.live && g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType);
        }

        /// <summary>
        /// Copies the whole hierarchy; references inside it point to the copies. The copy is woken
        /// at once.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // Only public instance fields are copied, and a list or an array not of Object stays
            // shared with the original. Unity copies serialized fields, private ones marked
            // SerializeField included, gives the copy its own lists and arrays, and adds "(Clone)"
            // to the copy's name, which this stub leaves unchanged.
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copies = new Dictionary<Object, Object>();
            GameObject copy = source.Clone(copies);
            foreach (var pair in copies.Where(p => p.Key is Component).ToList())
            {
                for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    {
                        field.SetValue(pair.Value, CopyOf(field.GetValue(pair.Key), copies));
                    }
                }
            }
            copy.Wake();
            return (T)copies[original];
        }

        static object CopyOf(object value, Dictionary<Object, Object> copies)
        {
            if (value is Object o && copies.TryGetValue(o, out Object copy))
            {
                return copy;
            }
            if (value is Object[] array)
            {
                var mapped = (Object[])array.Clone();
                for (int i = 0; i < array.Length; i++)
                {
                    mapped[i] = (Object)CopyOf(array[i], copies);
                }
                return mapped;
            }
            return value;
        }

        /// <summary>
        /// Unlike Unity, which destroys at the end of the frame and also sends OnDestroy, this stub
        /// tears the object and its children down at once: OnDisable runs, they leave the scene and
        /// compare equal to null straight away, and no OnDestroy is sent. A Component argument
        /// fails the cast to GameObject here, where Unity would remove only that component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            ((GameObject)obj).DestroyTree();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            // A child here marks its root as kept; Unity accepts only root objects and their
            // components, and for a child it logs a warning and keeps nothing.
            go.transform.root.gameObject.keep = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        bool active = true;
        public string tag = "Untagged";

        /// <summary>
        /// Host only: a prefab asset, which is never live in a scene; only its copies are.
        /// </summary>
        public bool isPrefab;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            foreach (Type type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
            {
                AddComponent(type);
            }
            all.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool live => !destroyed && !transform.root.gameObject.isPrefab;

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that was never defined gives null in this stub, unlike Unity, which throws an
            // exception.
            return all.FirstOrDefault(g => g.live && g.activeInHierarchy && g.tag == tag);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// The host adds components while it builds a scene; the scene wakes them once it is built.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            // No Awake or OnEnable runs here until the object is woken, for example when a scene
            // finishes building; Unity sends both at once when a script is added to an active
            // object.
            return (T)AddComponent(typeof(T));
        }

        Component AddComponent(Type type)
        {
            return Attach((Component)Activator.CreateInstance(type, true));
        }

        Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public void SetActive(bool value)
        {
            active = value;
            if (!live || SceneManagement.SceneManager.building)
            {
                return;
            }
            if (activeInHierarchy)
            {
                Wake();
            }
            else
            {
                Sleep();
            }
        }

        /// <summary>
        /// Awake on first activation, then OnEnable, for every active object of the hierarchy.
        /// </summary>
        internal void Wake()
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                if (destroyed || !activeInHierarchy)
                {
                    return;
                }
                if (!script.awoken)
                {
                    script.awoken = true;
                    script.Send("Awake");
                }
                if (script.enabled && !script.onEnabled && !destroyed && activeInHierarchy)
                {
                    script.onEnabled = true;
                    script.Send("OnEnable");
                }
            }
            foreach (Transform child in transform.children.ToList())
            {
                child.gameObject.Wake();
            }
        }

        /// <summary>
        /// OnDisable for every enabled script of the hierarchy; its coroutines stop.
        /// </summary>
        void Sleep()
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().Where(s => s.onEnabled).ToList())
            {
                script.onEnabled = false;
                PlayerLoop.Stop(script, null);
                script.Send("OnDisable");
            }
            foreach (Transform child in transform.children.ToList())
            {
                child.gameObject.Sleep();
            }
        }

        internal void DestroyTree()
        {
            Sleep();
            foreach (Transform child in transform.children.ToList())
            {
                child.gameObject.DestroyTree();
            }
            transform.SetParent(null);
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            all.Remove(this);
        }

        internal void SendToAll(string message, object argument)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                script.Send(message, argument);
            }
        }

        internal GameObject Clone(Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(name, transform.GetType()) { tag = tag, active = active };
            copies[this] = copy;
            copies[transform] = copy.transform;
            foreach (Component component in components.Where(c => c != transform))
            {
                copies[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType(), true));
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Clone(copies).transform.SetParent(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, onEnabled, started;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// Calls the method by name after time seconds, even if the object was hidden meanwhile.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            PlayerLoop.Start(this, After(methodName, time), null, true);
        }

        IEnumerator After(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Send(methodName);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return StartCoroutine(routine, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            return StartCoroutine((IEnumerator)Send(methodName, value), methodName);
        }

        Coroutine StartCoroutine(IEnumerator routine, string name)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + gameObject.name + "' is inactive!");
                return null;
            }
            PlayerLoop.Start(this, routine, name, false);
            return new Coroutine();
        }

        public void StopCoroutine(string methodName)
        {
            PlayerLoop.Stop(this, methodName);
        }

        /// <summary>
        /// Calls a method of this script by name, private or public, if it has one.
        /// </summary>
        internal object Send(string message, params object[] arguments)
        {
            if (destroyed)
            {
                return null;
            }
            Type type = GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo method))
            {
                method = methods[(type, message)] = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            return method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        // Each object turns on its own; a parent carries its children's positions only.
        public Quaternion rotation = Quaternion.Euler(Vector3.zero);

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        /// <summary>
        /// A new parent keeps the object where it stands in the world.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                SetParent(value);
                position = world;
            }
        }

        public Transform root => parentTransform == null ? this : parentTransform.root;

        internal void SetParent(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }

        /// <summary>
        /// Moves along the object's own axes.
        /// </summary>
        public void Translate(Vector3 translation)
        {
            position = position + rotation * translation;
        }
    }

    public class RectTransform : Transform
    {
    }

    public class Coroutine
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
