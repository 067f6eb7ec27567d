using System;
using System.Collections.Generic;
using UnityEngine;

namespace Flash
{
	/// <summary>
	/// Builds movies from their classes, there being no movie files: the bound fields become the
	/// named children of their owners, frame counts come from the constraints, and Init runs on
	/// each bound object once all are bound, children before their owner.
	/// </summary>
	internal static class MovieBuilder
	{
		/// <summary>
		/// Makes the movie, binds it and puts it on top of the stage, then runs Init.
		/// </summary>
		public static T Build<T>(string name, Stage stage) where T : DisplayObject
		{
			ControlNode root = new ControlNode(name, null, typeof(T), null, TypeFramesCount(typeof(T)));
			new ControlsTree(root, false);
			T movie = (T)Create(typeof(T));
			movie.Name = name;
			Bind(movie, root, TypeConstraints(typeof(T)));
			stage.AddChild(movie);
			InitTree(movie, root);
			return movie;
		}

		/// <summary>
		/// A new object of the template's class, bound like it, with the bound objects' state
		/// copied from the template's; it joins the template's parent before Init runs.
		/// </summary>
		public static DisplayObject Clone(DisplayObject template)
		{
			IBindable bindable = template;
			ControlNode node = bindable.ControlNode;
			if (node == null)
			{
				node = new ControlNode(template.Name, null, template.GetType(), null, TypeFramesCount(template.GetType()));
				new ControlsTree(node, false);
			}
			DisplayObject clone = Create(template.GetType());
			clone.Name = template.Name;
			Bind(clone, node, bindable.Constraints);
			CopyState(template, clone, node);
			if (template.Parent != null)
			{
				template.Parent.AddChild(clone);
			}
			InitTree(clone, node);
			return clone;
		}

		private static void Bind(DisplayObject target, ControlNode node, ConstraintAttribute[] constraints)
		{
			IBindable bindable = target;
			bindable.ControlNode = node;
			bindable.Constraints = constraints;
			MovieClip clip = target as MovieClip;
			if (clip != null)
			{
				if (node.FramesCount >= 0)
				{
					clip.TotalFrames = node.FramesCount;
				}
				foreach (ConstraintAttribute constraint in constraints)
				{
					if (!constraint.Validate(clip))
					{
						Debug.LogError(constraint.LastValidationError);
					}
				}
			}

			DisplayObjectContainer container = target as DisplayObjectContainer;
			foreach (ControlNode child in node.Nodes)
			{
				DisplayObject value = (DisplayObject)child.FieldInfo.GetValue(target);
				if (value == null)
				{
					try
					{
						value = Create(child.Type);
					}
					catch (Exception e)
					{
						Debug.LogError("Can't create '" + child.Name + "': " + e.Message);
						continue;
					}
					child.FieldInfo.SetValue(target, value);
				}
				value.Name = child.Name;
				((IBindable)value).IsTakenFromParent = true;
				if (container != null)
				{
					container.AddChild(value);
				}
				Bind(value, child, FieldConstraints(child));
			}
		}

		private static void InitTree(DisplayObject target, ControlNode node)
		{
			foreach (ControlNode child in node.Nodes)
			{
				DisplayObject value = child.FieldInfo.GetValue(target) as DisplayObject;
				if (value != null)
				{
					InitTree(value, child);
				}
			}
			target.RunInit();
			target.UpdateLocalBounds();
		}

		private static void CopyState(DisplayObject source, DisplayObject target, ControlNode node)
		{
			target.CopyStateFrom(source);
			foreach (ControlNode child in node.Nodes)
			{
				DisplayObject from = child.FieldInfo.GetValue(source) as DisplayObject;
				DisplayObject to = child.FieldInfo.GetValue(target) as DisplayObject;
				if (from != null && to != null)
				{
					CopyState(from, to, child);
				}
			}
		}

		private static DisplayObject Create(Type type)
		{
			return (DisplayObject)Activator.CreateInstance(type, true);
		}

		private static int TypeFramesCount(Type type)
		{
			object[] attributes = type.GetCustomAttributes(typeof(FramesCountConstraintAttribute), false);
			return attributes.Length > 0 ? ((FramesCountConstraintAttribute)attributes[0]).FramesCount : -1;
		}

		private static ConstraintAttribute[] TypeConstraints(Type type)
		{
			return (ConstraintAttribute[])type.GetCustomAttributes(typeof(ConstraintAttribute), false);
		}

		/// <summary>
		/// The field's constraints, then those of its class that the field does not restate.
		/// </summary>
		private static ConstraintAttribute[] FieldConstraints(ControlNode node)
		{
			List<ConstraintAttribute> result = new List<ConstraintAttribute>((ConstraintAttribute[])node.FieldInfo.GetCustomAttributes(typeof(ConstraintAttribute), true));
			foreach (ConstraintAttribute constraint in TypeConstraints(node.Type))
			{
				if (!result.Exists(c => c.GetType() == constraint.GetType()))
				{
					result.Add(constraint);
				}
			}
			return result.ToArray();
		}
	}
}
