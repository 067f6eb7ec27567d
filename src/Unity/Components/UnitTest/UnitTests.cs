/*
 * Runs the tests a fresh manager collects from this object, then shows the manager's compact log
 * in a results window.
 */
using UnityEngine;
using Unity.Components.UnitTest;


namespace Unity.Components.UnitTest
{
    public class UnitTests
    {
        UnitTestsManager _collector;

        public UnitTests()
        {
        }

		public void RunTests()
        {
			// A new manager on each run keeps earlier results out of the log.
			this._collector = new UnitTestsManager();

			this._collector.CollectTests(this);          
            this._collector.RunAllTests();

            UnitTestUIWindow window = new UnitTestUIWindow(this._collector.CompactLog);
        }
    }
}
