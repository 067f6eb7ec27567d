/*
 * Builds an on-screen button panel for any object. Create makes a new GameObject with this
 * component, and Initialiaze scans the object's public methods for UIAttribute, recording each
 * method name with its button label. OnGUI draws one button per recorded method and invokes that
 * method by reflection with no arguments when clicked. A final button destroys the panel's
 * GameObject.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Unity.Components.InvokeUI
{
    /// <summary>
    /// Помощник в методах запуска.
	/// <para>Пример использования:</para><para>----</para><para>InvokeUI.Create(display);</para>
    /// </summary>     
    public class InvokeUI : MonoBehaviour
    {
        /// <summary>
        /// Target object whose marked methods are invoked; set only by Initialiaze.
        /// </summary>
        private object _container;
        /// <summary>
        /// Maps method name to button label; the name is used again at click time to look the
        /// method up.
        /// </summary>
        private Dictionary<string, string> _methods = new Dictionary<string, string>();

        /// <summary>
        /// Создает помошника для указанного объект
        /// </summary>
        public static InvokeUI Create(object container)
        {
            if (container == null)
            {
                // A null container creates no GameObject, so callers must handle a null result.
                return null;
            }

            var go = new GameObject(string.Format("##Invoke UI for {0}", container.GetType().Name));
            var panel = go.AddComponent<InvokeUI>();
            panel.Initialiaze(container);
            return panel;
        }

        /// <summary>
        /// Инициализирует указанным объектом
        /// </summary>
        public void Initialiaze(object container)
        {
            _container = container;
            Type targetType = _container.GetType();

            MethodInfo[] methods = targetType.GetMethods();
            foreach (MethodInfo methodInfo in methods)
            {
                foreach (object attribute in methodInfo.GetCustomAttributes(typeof(UIAttribute), false))
                {
                    var uiAttribute = attribute as UIAttribute;
                    if (uiAttribute != null)
                    {
                        // Dictionary.Add throws if two marked methods share a name, for example
                        // overloads.
                        _methods.Add(methodInfo.Name, uiAttribute.ShortName);
                    }
                }
            }
        }

        private void OnGUI()
        {
            foreach (var pair in _methods)
            {
                if (GUILayout.Button(pair.Value))
                {
                    Type targetType = _container.GetType();
                    MethodInfo methodInfo = targetType.GetMethod(pair.Key);
                    // Arguments are passed as null, so a marked method must take no parameters.
                    methodInfo.Invoke(_container, null);
                }
            }

            if (GUILayout.Button("[Delete]"))
            {
                // Destroying the GameObject removes this panel; the container object is
                // unaffected.
                Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// Помечает метод, для того что бы помощник нашел его.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class UIAttribute : Attribute
    {
        private string _shortName;

        public UIAttribute(string shortName)
        {
            _shortName = shortName;
        }

        public string ShortName
        {
            get { return _shortName; }
        }
    }
}
