// Stand-in of the castle data daemon, the outside program the client runs in the background:
// it does nothing but run until its input says "stop" or closes.
using System;

namespace CastleDataDaemon
{
	internal static class Program
	{
		public static void Main()
		{
			string line;
			while ((line = Console.ReadLine()) != null && line != "stop")
			{
			}
		}
	}
}
