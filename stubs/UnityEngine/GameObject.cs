// Stands in for the Unity engine: game objects, components and scripts, only as far as src/ and the start use them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class GameObject
    {
        // The objects of the loaded scenes, in the order they were made.
        internal static List<GameObject> all = new List<GameObject>();
        internal Scene scene;
        internal List<Component> components = new List<Component>();

        public string name;
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            scene = SceneManager.loading;
            all.Add(this);
            transform = AddComponent<Transform>();
        }

        /// <summary>
        /// No OnEnable or OnDisable message is sent here, unlike Unity, which sends them when
        /// SetActive changes an object's state.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) => all.FirstOrDefault(o => o.activeSelf && o.name == name);

        public static T[] FindObjectsOfType<T>() where T : Component =>
            all.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Sprite
    {
        public string name;
    }
}
