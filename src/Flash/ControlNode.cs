using System;
using System.Collections.Generic;
using System.Reflection;

namespace Flash
{
	/// <summary>
	/// One bound field of a movie's class tree: the element's name, the field and its type, and
	/// the frame count its constraint asks for (-1 for none).
	/// </summary>
	public class ControlNode
	{
		private readonly string _name;
		private readonly ControlNode _parent;
		private readonly Type _type;
		private readonly FieldInfo _fieldInfo;
		private readonly int _framesCount;
		private readonly List<ControlNode> _nodes = new List<ControlNode>();
		private readonly Dictionary<string, ControlNode> _nodesByName = new Dictionary<string, ControlNode>();
		private bool _isRoot;

		public ControlNode(string name, ControlNode parent, Type type, FieldInfo fieldInfo, int framesCount)
		{
			_name = name;
			_parent = parent;
			_type = type;
			_fieldInfo = fieldInfo;
			_framesCount = framesCount;
		}

		public string Name
		{
			get { return _name; }
		}

		public ControlNode Parent
		{
			get { return _parent; }
		}

		public Type Type
		{
			get { return _type; }
		}

		/// <summary>
		/// The field of the parent's class the element is bound to; null for the root.
		/// </summary>
		public FieldInfo FieldInfo
		{
			get { return _fieldInfo; }
		}

		public int FramesCount
		{
			get { return _framesCount; }
		}

		public bool IsRoot
		{
			get { return _isRoot; }
		}

		public IList<ControlNode> Nodes
		{
			get { return _nodes.AsReadOnly(); }
		}

		public void SetAsRoot()
		{
			_isRoot = true;
		}

		/// <summary>
		/// Adds a child node; a second node of the same name throws.
		/// </summary>
		public void AddNode(ControlNode node)
		{
			_nodesByName.Add(node.Name, node);
			_nodes.Add(node);
		}
	}
}
