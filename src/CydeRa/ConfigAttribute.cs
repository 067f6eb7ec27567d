using System;

namespace CydeRa
{
    /// <summary>
    /// Names a static field as a settings value of a scope, or a method as a console command.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method, AllowMultiple = false)]
    public class ConfigAttribute : Attribute
    {
        public ConfigAttribute(string name) : this(name, Scope.DEFAULT)
        {
        }

        public ConfigAttribute(string name, Scope scope)
        {
            Name = name;
            Scope = scope;
        }

        public string Name { get; private set; }

        public Scope Scope { get; private set; }
    }
}
