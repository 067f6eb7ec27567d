using System.Collections.Generic;
using System.Reflection;
using CydeRa;

namespace Unity.Components.UnitTest
{
	/// <summary>
	/// Runs the test methods of an object: those without parameters whose name starts with "Test".
	/// A test passes when it returns and fails when it throws.
	/// </summary>
	public class UnitTestsManager
	{
		private object _target;
		private readonly List<MethodInfo> _tests = new List<MethodInfo>();
		private readonly Dictionary<string, bool> _compactLog = new Dictionary<string, bool>();

		/// <summary>
		/// Test name to passed, in running order, closed by a summary line that is true when all
		/// passed.
		/// </summary>
		public Dictionary<string, bool> CompactLog
		{
			get { return _compactLog; }
		}

		public void CollectTests(object target)
		{
			_target = target;
			_tests.Clear();
			foreach (MethodInfo method in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (method.Name.StartsWith("Test") && method.GetParameters().Length == 0)
				{
					_tests.Add(method);
				}
			}
		}

		/// <summary>
		/// Runs every collected test; a failure is logged in full and marked false in CompactLog.
		/// </summary>
		public void RunAllTests()
		{
			_compactLog.Clear();
			int passed = 0;
			foreach (MethodInfo test in _tests)
			{
				bool ok = true;
				try
				{
					test.Invoke(_target, null);
				}
				catch (TargetInvocationException e)
				{
					ok = false;
					CLI.Error("Unit test {0} failed: {1}", test.Name, e.InnerException);
				}
				_compactLog[test.Name] = ok;
				if (ok)
				{
					passed++;
				}
			}
			_compactLog[string.Format("Passed {0} of {1}", passed, _tests.Count)] = passed == _tests.Count;
		}
	}
}
