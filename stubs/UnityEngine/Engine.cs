// Stands in for the Unity engine: the player loop that the start drives, a fixed step each 0.02 s and one update a frame.
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal const float fixedStep = 0.02f;
        static float unsteppedTime;

        // (start) Forgets every scene, object, key and collision setting, as a new run of the game would.
        public static void Reset()
        {
            GameObject.all.Clear();
            SceneManager.Reset();
            Input.Reset();
            Physics2D.Reset();
            unsteppedTime = 0;
            Random.InitState(0);
            Screen.SetResolution(1024, 768, false);
        }

        // (start) One frame of frameTime seconds: Start, FixedUpdate and the physics step for each whole fixed step
        // of time passed, Update, then the end of the frame.
        public static void Frame(float frameTime = fixedStep)
        {
            foreach (var script in Scripts().Where(s => !s.started))
            {
                script.started = script.gameObject.activeSelf;
                Send(script, "Start");
            }
            Time.deltaTime = fixedStep;
            for (unsteppedTime += frameTime; unsteppedTime >= fixedStep; unsteppedTime -= fixedStep)
            {
                foreach (var script in Scripts()) Send(script, "FixedUpdate");
                Physics2D.Step();
            }
            Time.deltaTime = frameTime;
            foreach (var script in Scripts()) Send(script, "Update");
            Input.EndFrame();
            SceneManager.EndFrame();
        }

        static MonoBehaviour[] Scripts() => GameObject.FindObjectsOfType<MonoBehaviour>();

        // Calls a message method by name, private or public, on every script of the object, as Unity does.
        internal static void Send(GameObject target, string message, params object[] args)
        {
            foreach (var script in target.components.OfType<MonoBehaviour>().ToList()) Send(script, message, args);
        }

        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            if (!script.gameObject.activeSelf) return;
            var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
