using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using CastleTypes.Utils;
using Lobby.Serialize;

namespace ModelData.BasicTypes
{
    /// <summary>
    /// A part of the player's model as the server sends it: each public field is read from the
    /// JSON member of the same name, and an update that changes a value raises
    /// OnPropertiesChangeEvent once.
    /// </summary>
    public class ModelDataObject
    {
        private Dictionary<string, ModelDataObject> _children;

        public event Action<ModelDataObject> OnPropertiesChangeEvent;

        public ModelDataObject()
        {
        }

        public ModelDataObject(ModelDataObject owner)
            : this(owner, null)
        {
        }

        /// <summary>
        /// A named part registers in its owner, where GetObjectByName finds it.
        /// </summary>
        public ModelDataObject(ModelDataObject owner, string name)
        {
            if (owner != null && name != null)
            {
                if (owner._children == null)
                {
                    owner._children = new Dictionary<string, ModelDataObject>();
                }
                owner._children[name] = this;
            }
        }

        /// <summary>
        /// The named part of this object, or null.
        /// </summary>
        public ModelDataObject GetObjectByName(string name)
        {
            ModelDataObject child = null;
            if (_children != null)
            {
                _children.TryGetValue(name, out child);
            }
            return child;
        }

        /// <summary>
        /// Applies the members the node holds; fields it does not name keep their values. Parts
        /// that are model objects themselves are updated in place and raise their own events.
        /// </summary>
        public virtual void Update(JSONNode node)
        {
            if (ReadFields(this, node))
            {
                CallPropertiesChange();
            }
        }

        /// <summary>
        /// Reads the target's public fields from the members of the node that name them; true when
        /// a value changed. Parts that are model objects are updated in place.
        /// </summary>
        internal static bool ReadFields(object target, JSONNode node)
        {
            JSONObject members = node as JSONObject;
            if (members == null)
            {
                return false;
            }

            bool changed = false;
            foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                JSONNode member = members.GetNode(field.Name);
                if (member == null)
                {
                    continue;
                }

                if (typeof(ModelDataObject).IsAssignableFrom(field.FieldType))
                {
                    ModelDataObject part = (ModelDataObject)field.GetValue(target);
                    // A part sent as null is dropped.
                    JSONValue empty = member as JSONValue;
                    if (empty != null && empty.Text == null)
                    {
                        if (part != null)
                        {
                            field.SetValue(target, null);
                            changed = true;
                        }
                        continue;
                    }
                    if (part == null)
                    {
                        part = (ModelDataObject)Activator.CreateInstance(field.FieldType);
                        field.SetValue(target, part);
                        changed = true;
                    }
                    part.Update(member);
                    continue;
                }

                object value = ReadValue(field.FieldType, member);
                if (!IsSame(field.GetValue(target), value))
                {
                    field.SetValue(target, value);
                    changed = true;
                }
            }
            return changed;
        }

        protected void CallPropertiesChange()
        {
            if (OnPropertiesChangeEvent != null)
            {
                OnPropertiesChangeEvent(this);
            }
        }

        /// <summary>
        /// A scalar, a list (from an array) or a dictionary with string keys (from an object).
        /// </summary>
        private static object ReadValue(Type type, JSONNode node)
        {
            JSONValue value = node as JSONValue;
            if (value != null)
            {
                if (value.Text == null)
                {
                    return null;
                }
                return StaticDataReader.ToScalar(type, value.Text);
            }

            Type[] arguments = type.GetGenericArguments();
            JSONArray array = node as JSONArray;
            if (array != null)
            {
                IList list = (IList)Activator.CreateInstance(type);
                for (int i = 0; i < array.Count; i++)
                {
                    list.Add(ReadItem(arguments[0], array[i]));
                }
                return list;
            }

            JSONObject members = (JSONObject)node;
            IDictionary dictionary = (IDictionary)Activator.CreateInstance(type);
            foreach (string name in members.Names)
            {
                dictionary[name] = ReadItem(arguments[1], members.GetNode(name));
            }
            return dictionary;
        }

        private static object ReadItem(Type type, JSONNode node)
        {
            if (typeof(ModelDataObject).IsAssignableFrom(type))
            {
                ModelDataObject item = (ModelDataObject)Activator.CreateInstance(type);
                item.Update(node);
                return item;
            }
            return ReadValue(type, node);
        }

        /// <summary>
        /// Lists and dictionaries are read anew each time, so they count as changed.
        /// </summary>
        private static bool IsSame(object oldValue, object newValue)
        {
            if (newValue is ICollection)
            {
                return false;
            }
            return Equals(oldValue, newValue);
        }
    }
}
