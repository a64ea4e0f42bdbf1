/*
 * Main is an empty entry point, so running the program does nothing.
 */
namespace RenbeVia.XULCompiler.CompilerClass
{
	public class Startup
	{
		public static void Main()
		{
		}
	}
}
