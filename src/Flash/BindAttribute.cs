/*
 * Marks a field with the name of the control it binds to, which ControlsTree reads when it builds
 * nodes.
 */
using System;

namespace Flash
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class BindAttribute : Attribute
	{
		private readonly string _targenControl = string.Empty;

		public BindAttribute(string name)
		{
			_targenControl = name;
		}

		public string TargenControl
		{
			get { return _targenControl;}
		}
	}
}
