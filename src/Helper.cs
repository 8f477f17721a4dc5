/*
 * Setup steps for the installer classes: folders, ini entries and 16-bit library registration.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using IniParser;
using IniParser.Model;

namespace Branevik.Install
{
	/// <summary>
	/// Static helpers for the setup steps: paths are derived from the assembly location or the
	/// windir variable, ini entries are read, changed and written back whole in the Windows folder,
	/// and a registration tool given by the caller is run and waited on, with a non-zero exit
	/// raised as BranevikInstallException.
	/// </summary>
	public class Helper
	{
		public static string RemoveTrailingSlash(string path)
		{
			// Removes every trailing separator of either kind, so "C:\App\\" gives "C:\App" and a
			// lone "\" gives an empty string.
			return path.TrimEnd('\\', '/');
		}

		public static string GetAppDir()
		{
			return Path.GetDirectoryName(typeof(Helper).Assembly.Location);
		}

		public static string GetSystem16Dir()
		{
			return Path.Combine(Environment.GetEnvironmentVariable("windir"), "SYSTEM");
		}

		public static void WriteIniEntryWrapper(string iniFile, string section, string key, string value)
		{
			string path = Path.Combine(Environment.GetEnvironmentVariable("windir"), iniFile);
			FileIniDataParser parser = new FileIniDataParser();
			// As Windows does: names match in any case, entries are key=value.
			parser.Parser.Configuration.CaseInsensitive = true;
			parser.Parser.Configuration.AssigmentSpacer = "";
			// A missing file starts as empty data, so the write below creates it.
			IniData data = File.Exists(path) ? parser.ReadFile(path, Encoding.Default) : new IniData();
			// Makes sure the section exists before the key is set in it.
			data.Sections.AddSection(section);
			data[section][key] = value;
			parser.WriteFile(path, data, Encoding.Default);
		}

		public static void RegisterLegacyDll(string dllPath, string regsvrPath)
		{
			// The callers build Windows paths.
			dllPath = dllPath.Replace('\\', Path.DirectorySeparatorChar);
			ProcessStartInfo info = new ProcessStartInfo(regsvrPath.Replace('\\', Path.DirectorySeparatorChar), "\"" + dllPath + "\"");
			info.UseShellExecute = false;
			Process tool = Process.Start(info);
			// Waiting is needed before ExitCode can be read.
			tool.WaitForExit();
			if (tool.ExitCode != 0)
				throw new BranevikInstallException("Could not register " + dllPath + ".");
		}
	}
}
