// Stand-in of the Unity player: the user's eyes and mouse on the Flash interface (the display tree as text, controls found by path).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Flash;
using Flash.Controls;
using UnityEngine;

namespace Player
{
	/// <summary>
	/// Names the shown Flash objects by their path from the movie: the names joined by '/', a
	/// nameless object by its class, the second and later of one name among siblings with '#2', '#3'.
	/// </summary>
	public static class FlashDisplay
	{
		/// <summary>One line a visible object: path, class, text, frame, disabled.</summary>
		public static List<string> Lines()
		{
			List<string> lines = new List<string>();
			Stage stage = UniFlashPlayer.MainStage;
			if (stage != null)
			{
				foreach (KeyValuePair<string, DisplayObject> child in Named(stage))
				{
					AddLines(child.Value, child.Key, lines);
				}
			}
			return lines;
		}

		/// <summary>The object at the path, or null.</summary>
		public static DisplayObject Find(string path)
		{
			DisplayObject current = UniFlashPlayer.MainStage;
			foreach (string part in path.Split('/'))
			{
				DisplayObjectContainer container = current as DisplayObjectContainer;
				if (container == null)
				{
					return null;
				}
				current = null;
				foreach (KeyValuePair<string, DisplayObject> child in Named(container))
				{
					if (child.Key == part)
					{
						current = child.Value;
						break;
					}
				}
				if (current == null)
				{
					return null;
				}
			}
			return current;
		}

		/// <summary>The size the host gives a pointed control that has no art.</summary>
		private const float ArtSize = 10f;

		/// <summary>
		/// The screen point to put the pointer at for the control. Without art every control lies at
		/// its parent's corner, so the host stands in for the art: a control without a size gets one,
		/// and until the returned action runs nothing above it takes the pointer from the control, its
		/// parents and its children, as if it lay apart from the rest.
		/// </summary>
		public static Vector3 PointAt(DisplayObject target, out Action restore)
		{
			List<Action> undo = new List<Action>();
			if (target.Width <= 0f || target.Height <= 0f)
			{
				undo.Add(KeepSize(target));
				target.Width = Math.Max(target.Width, ArtSize);
				target.Height = Math.Max(target.Height, ArtSize);
			}
			HashSet<DisplayObject> path = new HashSet<DisplayObject>();
			for (DisplayObject o = target; o != null; o = o.Parent)
			{
				path.Add(o);
			}
			SetAside(UniFlashPlayer.MainStage, target, path, undo);
			restore = delegate { foreach (Action a in undo) a(); };
			return ScreenCentre(target);
		}

		/// <summary>What gives the object back the size it has now, set or taken from its bounds.</summary>
		private static Action KeepSize(DisplayObject target)
		{
			List<Action> undo = new List<Action>();
			foreach (string name in new[] { "_width", "_widthSet", "_height", "_heightSet" })
			{
				System.Reflection.FieldInfo field = typeof(DisplayObject).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
				object value = field.GetValue(target);
				undo.Add(delegate { field.SetValue(target, value); });
			}
			return delegate { foreach (Action a in undo) a(); target.UpdateLocalBounds(false); };
		}

		private static void SetAside(DisplayObject o, DisplayObject target, HashSet<DisplayObject> path, List<Action> undo)
		{
			if (o == target)
			{
				return;
			}
			DisplayObjectContainer container = o as DisplayObjectContainer;
			if (!path.Contains(o))
			{
				InteractiveObject interactive = o as InteractiveObject;
				if (interactive != null && interactive.MouseEnabled)
				{
					interactive.MouseEnabled = false;
					undo.Add(delegate { interactive.MouseEnabled = true; });
				}
				if (container != null && container.MouseChildren)
				{
					container.MouseChildren = false;
					undo.Add(delegate { container.MouseChildren = true; });
				}
				return;
			}
			// What lies under the control's line stays: it never takes the pointer from the control,
			// and takes it where the control moves away from the pointer, as under a user's.
			for (int i = container == null ? -1 : container.NumChildren - 1; i >= 0; i--)
			{
				DisplayObject child = container.GetChildAt(i);
				SetAside(child, target, path, undo);
				if (path.Contains(child))
				{
					break;
				}
			}
		}

		/// <summary>
		/// Gives the text field the focus for typing; a field the code leaves dynamic is an input
		/// field in the art the host stands in for.
		/// </summary>
		public static void Focus(TextField field)
		{
			if (field.TextFieldType == TextFieldType.Dynamic)
			{
				field.TextFieldType = TextFieldType.Input;
			}
			UniFlashPlayer.MainStage.Focus = field;
		}

		/// <summary>The centre of the object's bounds on the screen, y from the bottom as the engine's mouse has it.</summary>
		public static Vector3 ScreenCentre(DisplayObject target)
		{
			BoundingBox box = target.LocalBounds;
			Vector2 leftTop = target.LocalToGlobal(box.LeftTop);
			Vector2 rightBottom = target.LocalToGlobal(box.RightBottom);
			return new Vector3((leftTop.x + rightBottom.x) / 2f, Screen.height - (leftTop.y + rightBottom.y) / 2f, 0f);
		}

		private static void AddLines(DisplayObject target, string path, List<string> lines)
		{
			if (!target.Visible)
			{
				return;
			}
			string type = target.GetType().Name;
			StringBuilder line = new StringBuilder(path + " " + (type.Contains("`") ? type.Substring(0, type.IndexOf('`')) : type));
			TextField field = target as TextField;
			if (field != null)
			{
				line.Append(" \"" + field.Text.Replace("\n", "\\n") + "\"");
			}
			MovieClip clip = target as MovieClip;
			if (clip != null && clip.TotalFrames > 1)
			{
				line.Append(string.Format(CultureInfo.InvariantCulture, " frame {0}/{1}", clip.CurrentFrame, clip.TotalFrames));
			}
			Control control = target as Control;
			if (control != null && !control.Enabled)
			{
				line.Append(" disabled");
			}
			lines.Add(line.ToString());
			DisplayObjectContainer container = target as DisplayObjectContainer;
			if (container == null)
			{
				return;
			}
			foreach (KeyValuePair<string, DisplayObject> child in Named(container))
			{
				AddLines(child.Value, path + "/" + child.Key, lines);
			}
		}

		private static List<KeyValuePair<string, DisplayObject>> Named(DisplayObjectContainer container)
		{
			List<KeyValuePair<string, DisplayObject>> result = new List<KeyValuePair<string, DisplayObject>>();
			Dictionary<string, int> seen = new Dictionary<string, int>();
			for (int i = 0; i < container.NumChildren; i++)
			{
				DisplayObject child = container.GetChildAt(i);
				string name = string.IsNullOrEmpty(child.Name) ? child.GetType().Name : child.Name;
				int count;
				seen.TryGetValue(name, out count);
				seen[name] = count + 1;
				result.Add(new KeyValuePair<string, DisplayObject>(count == 0 ? name : name + "#" + (count + 1), child));
			}
			return result;
		}
	}
}
