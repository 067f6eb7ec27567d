/*
 * Builds a tree of ControlNode objects by reflection, starting from the root node's type. For each
 * type it gathers instance fields up the inheritance chain, stopping before MovieClip. Each field
 * whose type derives from InteractiveObject and carries a BindAttribute becomes a child node named
 * by that attribute. The child is then expanded the same way from the field's type. A failure
 * while adding a node is logged, and that node's subtree is skipped while its siblings carry on.
 */
using System.Reflection;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Flash
{
	public class ControlsTree
	{
		private bool _writeToXml;
		private ControlNode _root;

		public ControlsTree(ControlNode root, bool writeToXml)
		{
			_root = root;
			_root.SetAsRoot();
			_writeToXml = writeToXml;
			CreateFieldControlNode(root.Type, root);
		}

		public ControlNode Root
		{
			get { return _root; }
		}

		private static void CreateFieldControlNode(Type type, ControlNode parent)
		{
		    Type currentType = type;
		    var fields = new List<FieldInfo>();
		    
            // The first pass includes public fields, which already cover inherited public ones, so
            // later passes only need non-public fields to reach private fields declared in base
            // classes.
            BindingFlags bindingFlags = BindingFlags.Public | BindingFlags.NonPublic |
                                  BindingFlags.Instance;
            // MovieClip's own fields are never scanned; for a type outside MovieClip's hierarchy,
            // BaseType eventually becomes null and ends the loop.
            while (currentType != typeof (MovieClip))
            {
		        var typeFields = currentType.GetFields(bindingFlags);

		        foreach (FieldInfo typeField in typeFields)
		        {
		            // Fields are deduplicated by name, so the most-derived declaration wins and a
		            // base field with the same name is dropped.
		            if (!fields.Exists(item => item.Name == typeField.Name))
		            {
		                fields.Add(typeField);
		            }
		        }

                bindingFlags = BindingFlags.Instance | BindingFlags.NonPublic;
                currentType = currentType.BaseType;

		        if (currentType == null)
		            break;
		    }

			foreach (FieldInfo fieldInfo in fields)
			{
				if (fieldInfo.FieldType.IsSubclassOf(typeof (InteractiveObject)))
				{
					BindAttribute[] bindAttributes = fieldInfo.GetCustomAttributes(typeof (BindAttribute), false) as BindAttribute[];

					FramesCountConstraintAttribute[] countAttributes = fieldInfo.GetCustomAttributes(typeof (FramesCountConstraintAttribute), true) as FramesCountConstraintAttribute[];
					FramesCountConstraintAttribute[] typeCountAttributes = fieldInfo.FieldType.GetCustomAttributes(typeof (FramesCountConstraintAttribute), false) as FramesCountConstraintAttribute[];

					if (bindAttributes != null && bindAttributes.Length > 0)
					{
						// A frame count on the field overrides one on the field's type; with
						// neither, -1 is passed. For example, type 4 and field 2 gives 2.
						int count = -1;
						if(typeCountAttributes != null && typeCountAttributes.Length > 0)
						{
							count = typeCountAttributes[0].FramesCount;
						}
						if (countAttributes != null && countAttributes.Length > 0)
						{
							count = countAttributes[0].FramesCount;
						}

						var item = new ControlNode(bindAttributes[0].TargenControl, parent, fieldInfo.FieldType, fieldInfo, count);

						// Only this node and its subtree are lost on an exception; the loop goes
						// on with the remaining fields.
						try
						{
							parent.AddNode(item);
							CreateFieldControlNode(fieldInfo.FieldType, item);
						}
						catch (Exception e)
						{
							Debug.LogError(e.Message);
						}
					}
				}
			}
		}
	}
}
