/*
 * Returns the assembly that contains this class, loaded again through Assembly.Load by its full
 * name.
 */
using System.Reflection;

public class UnityAssemblyHook
{
	public static Assembly GetExecutingAssembly()
	{
		var asm = Assembly.GetExecutingAssembly();
		return Assembly.Load(asm.FullName);
	}
}
