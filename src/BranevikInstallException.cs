/*
 * The exception of a failed setup step.
 */
using System.Configuration.Install;

namespace Branevik.Install
{
	public class BranevikInstallException : InstallException
	{
		public BranevikInstallException(string message) : base(message)
		{
		}
	}
}
