/*
 * Stand-in for UnityEngine.UI and UnityEngine.SceneManagement: UI components keep their text,
 * sprite, fill, colour and interactable state so the start can print them; scenes load through
 * the builders registered with Engine.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>The calls a scene file wires to a button's click: target, method name and argument.</summary>
        public class ButtonClickedEvent
        {
            public readonly List<KeyValuePair<Object, string>> calls = new List<KeyValuePair<Object, string>>();
            public readonly List<object> arguments = new List<object>();

            /// <summary>
            /// Unity's AddListener takes a delegate, but here it takes a target, a method name and
            /// an optional argument. Invoke later finds the method by reflection and reports any
            /// exception it throws through Engine.Report.
            /// </summary>
            public void AddListener(Object target, string methodName, object argument = null)
            {
                calls.Add(new KeyValuePair<Object, string>(target, methodName));
                arguments.Add(argument);
            }

            public void Invoke()
            {
                for (int i = 0; i < calls.Count; i++)
                {
                    object[] args = arguments[i] == null ? new object[0] : new[] { arguments[i] };
                    MethodInfo m = calls[i].Key.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .First(x => x.Name == calls[i].Value && x.GetParameters().Length == args.Length);
                    try { m.Invoke(calls[i].Key, args); }
                    catch (TargetInvocationException e) { Engine.Report(e.InnerException); }
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
    }
}
