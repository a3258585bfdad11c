namespace FreeDVDVideoBurner
{
	internal static class Program
	{
		internal static int Main(string[] args)
		{
			EmbeddedAssemblyResolver.Initialize();
			return Program.Run(args);
		}

		// Kept apart from Main, so NMSDVDNet is first needed after the resolver's handler is attached.
		private static int Run(string[] args)
		{
			if (0 == args.Length)
			{
				System.Console.Error.WriteLine("Usage: FreeDVDVideoBurner <DVD-Video folder> [/eject] [/verify]");
				return 1;
			}

			// Choosing a drive and building the image belong to burning code this program does not hold.
			TaskDef task = new TaskDef(null, null, new NuMediaSoft.NMSDVDNet.DVDEngine(), null, System.Array.IndexOf(args, "/eject", 1) > 0, System.Array.IndexOf(args, "/verify", 1) > 0, args[0], System.Globalization.CultureInfo.CurrentUICulture.Name);
			System.Reflection.AssemblyName engine = task.DvdEngine.GetType().Assembly.GetName();
			System.Console.WriteLine("Folder: {0}, eject: {1}, verify: {2}, culture: {3}, engine: {4} {5}", task.DVDVideoFolderBurning, task.Eject, task.Verify, task.Culture, engine.Name, engine.Version);
			return 0;
		}
	}
}
