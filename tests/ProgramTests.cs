/*
 * Checks that the resolver supplies the engine with no file on disk while unknown names still
 * fail, and that Main reports the parsed job or returns 1 without arguments.
 */
namespace FreeDVDVideoBurner.Tests
{
	public class ProgramTests
	{
		[Xunit.Fact]
		public void ResolverLoadsEngineFromResourcesAndAnswersNullForOthers()
		{
			EmbeddedAssemblyResolver.Initialize();

			System.Type engine = System.Type.GetType("NuMediaSoft.NMSDVDNet.DVDEngine, NMSDVDNet", true);
			Xunit.Assert.Equal("NMSDVDNet", engine.Assembly.GetName().Name);
			// No NMSDVDNet.dll sits beside the tests, so the engine came through the resolver.
			Xunit.Assert.False(System.IO.File.Exists(System.IO.Path.Combine(System.AppContext.BaseDirectory, "NMSDVDNet.dll")));
			// The resolver must let unknown names fail as usual.
			Xunit.Assert.Throws<System.IO.FileNotFoundException>(() => System.Reflection.Assembly.Load("NoSuchAssembly"));
		}

		[Xunit.Fact]
		public void MainSetsUpJobFromCommandLine()
		{
			System.IO.TextWriter console = System.Console.Out;
			System.IO.StringWriter output = new System.IO.StringWriter();
			System.Console.SetOut(output);
			try
			{
				Xunit.Assert.Equal(0, Program.Main(new string[] { "/media/DVD/VIDEO_TS", "/verify" }));
				// Usage goes to standard error, so only the first run's line is captured.
				Xunit.Assert.Equal(1, Program.Main(new string[0]));
			}
			finally
			{
				System.Console.SetOut(console);
			}

			string line = output.ToString();
			Xunit.Assert.Contains("/media/DVD/VIDEO_TS", line);
			Xunit.Assert.Contains("eject: False, verify: True", line);
			Xunit.Assert.Contains("NMSDVDNet", line);
		}
	}
}
