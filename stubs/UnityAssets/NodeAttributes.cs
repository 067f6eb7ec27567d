// Stand-in of the uScript runtime: the attributes that describe nodes and sockets to its editor.
using System;

/// <summary>
/// Name shown for a node, socket, property or event, with an optional description.
/// </summary>
[AttributeUsage(AttributeTargets.All)]
public class FriendlyNameAttribute : Attribute
{
	public readonly string Name;
	public readonly string Description;

	public FriendlyNameAttribute(string name)
		: this(name, "")
	{
	}

	public FriendlyNameAttribute(string name, string description)
	{
		Name = name;
		Description = description;
	}
}

/// <summary>
/// Place of the node in the editor's node tree, e.g. "Actions/Animation".
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class NodePathAttribute : Attribute
{
	public readonly string Path;

	public NodePathAttribute(string path)
	{
		Path = path;
	}
}

/// <summary>
/// Copyright line of a node.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class NodeCopyrightAttribute : Attribute
{
	public readonly string Copyright;

	public NodeCopyrightAttribute(string copyright)
	{
		Copyright = copyright;
	}
}

/// <summary>
/// Help page address of a node.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class NodeHelpAttribute : Attribute
{
	public readonly string Url;

	public NodeHelpAttribute(string url)
	{
		Url = url;
	}
}

/// <summary>
/// One-line tool tip of a node.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class NodeToolTipAttribute : Attribute
{
	public readonly string ToolTip;

	public NodeToolTipAttribute(string toolTip)
	{
		ToolTip = toolTip;
	}
}

/// <summary>
/// Author of a node and the author's web address.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class NodeAuthorAttribute : Attribute
{
	public readonly string Author;
	public readonly string Url;

	public NodeAuthorAttribute(string author, string url)
	{
		Author = author;
		Url = url;
	}
}

/// <summary>
/// Longer description of a node and its sockets.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class NodeDescriptionAttribute : Attribute
{
	public readonly string Description;

	public NodeDescriptionAttribute(string description)
	{
		Description = description;
	}
}

/// <summary>
/// Whether a socket is shown on the node and whether it is locked.
/// </summary>
[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property)]
public class SocketStateAttribute : Attribute
{
	public readonly bool Visible;
	public readonly bool Locked;

	public SocketStateAttribute(bool visible, bool locked)
	{
		Visible = visible;
		Locked = locked;
	}
}

/// <summary>
/// Marks the per-frame method of a node or graph that reports whether it still needs driving.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public class DrivenAttribute : Attribute
{
}

/// <summary>
/// Component type an event node is attached next to.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class NodeComponentTypeAttribute : Attribute
{
	public readonly Type ComponentType;

	public NodeComponentTypeAttribute(Type componentType)
	{
		ComponentType = componentType;
	}
}

/// <summary>
/// Whether the editor binds an event node to the master object by itself.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class NodeAutoAssignMasterInstanceAttribute : Attribute
{
	public readonly bool Value;

	public NodeAutoAssignMasterInstanceAttribute(bool value)
	{
		Value = value;
	}
}

/// <summary>
/// Value a socket starts with in the editor.
/// </summary>
[AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property)]
public class DefaultValueAttribute : Attribute
{
	public readonly object Value;

	public DefaultValueAttribute(object value)
	{
		Value = value;
	}
}
