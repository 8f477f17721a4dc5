/*
 * Runs during setup as an installer class. Install lets the base installer run, requires a
 * non-empty installdir parameter, writes two win.ini entries, then registers three libraries from
 * the 16-bit system folder using the regsvr16.exe in the install folder.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;

namespace DordaRo
{
	[RunInstaller(true)]
	public class DordaRo : System.Configuration.Install.Installer
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public override void Uninstall(IDictionary savedState) 
		{
			base.Uninstall (savedState);
		}

		public override void Rollback(IDictionary savedState) 
		{
			base.Rollback(savedState);
		}
		
		public override void Install(IDictionary stateSaver)
		{
			base.Install (stateSaver);

			// A missing parameter gives null, so null and empty both abort the install before
			// anything is written.
			string instDir = Context.Parameters["installdir"];
			if (instDir == null || instDir.Length == 0)
			{
				throw new Branevik.Install.BranevikInstallException("Invalid installation directory.");                
			}
			// RegisterDlls adds its own backslash to this path when it builds the tool's path.
			instDir = Branevik.Install.Helper.RemoveTrailingSlash(instDir);

			WriteWinIniEntries();
			RegisterDlls(instDir);
		}

		private void WriteWinIniEntries()
		{
			string appDir = Branevik.Install.Helper.GetAppDir();

			// Only the /t switch varies: an application folder of C:\App gives
			// /t:C:\App\btrieve.trn.
			string btrieveOptions = String.Format("/m:64 /p:4096 /b:16 /f:20 /l:40 /n:12 /t:{0}\\btrieve.trn", appDir);
			Branevik.Install.Helper.WriteIniEntryWrapper("win.ini", "Btrieve", "Options", btrieveOptions);
			Branevik.Install.Helper.WriteIniEntryWrapper("win.ini", "Btrieve", "Tasks", "255");
		}

		private void RegisterDlls(string installDir)
		{
			string regsvrPath = installDir + @"\regsvr16.exe";
			// The trailing backslash lets each file name below be appended directly.
			string win16System = Branevik.Install.Helper.GetSystem16Dir() + @"\";
			
			string [] regDlls = {
									win16System + @"OC25.DLL",
									win16System + @"COMDLG16.OCX",
									win16System + @"DAO2516.DLL"
								};
		
			// The libraries are registered in the listed order, all with the same tool.
			foreach (string dllPath in regDlls)
				Branevik.Install.Helper.RegisterLegacyDll(dllPath, regsvrPath);
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
