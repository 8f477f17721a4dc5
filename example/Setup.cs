/*
 * Does InstallUtil's part for the DordaRo installer class: hands it the /installdir parameter,
 * calls Install, or Uninstall for /u, and rolls back when that fails.
 */
using System;
using System.Collections;
using System.Configuration.Install;

class Setup
{
	static int Main(string[] args)
	{
		DordaRo.DordaRo installer = new DordaRo.DordaRo();
		installer.Context = new InstallContext();
		foreach (string arg in args)
		{
			if (arg.StartsWith("/installdir="))
				installer.Context.Parameters["installdir"] = arg.Substring("/installdir=".Length);
		}
		Hashtable state = new Hashtable();
		try
		{
			if (Array.IndexOf(args, "/u") >= 0)
				installer.Uninstall(state);
			else
				installer.Install(state);
		}
		catch (Exception e)
		{
			Console.Error.WriteLine(e.Message);
			installer.Rollback(state);
			return 1;
		}
		return 0;
	}
}
