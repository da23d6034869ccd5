// Stand-in for SignCode.exe, the ActiveX SDK's Authenticode signing tool: "SignCode [options]
// file" signs the file in place. The signing is handed on to Debian's osslsigncode
// ("osslsigncode sign"), whose signed copy then replaces the file. Options mapped:
// -spc <certificate file> -> -spc, -v <private key file (.pvk)> -> -key, -n <name> -> -n,
// -i <url> -> -i, -t <timestamp server url> -> -t, -a <md5|sha1> -> -h, -jp <level> -> -jp,
// -$ commercial -> -comm (individual is the default). SignCode's key container, certificate
// store and provider options have no counterpart and are refused. Exit code: 0 when signed,
// else osslsigncode's, or 1 for arguments that cannot be handed on (among them no file).
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace SignCode
{
	class Program
	{
		static readonly string[] options = { "-spc", "-spc", "-v", "-key", "-n", "-n", "-i", "-i",
			"-t", "-t", "-a", "-h", "-jp", "-jp", "-$", "-comm" };

		static int Main(string[] args)
		{
			StringBuilder sign = new StringBuilder("sign");
			string file = null;
			for (int i = 0; i < args.Length; i++)
			{
				int o = Array.IndexOf(options, args[i]);
				if (o < 0 || o % 2 != 0 || i + 1 == args.Length)
				{
					if (args[i].StartsWith("-") || file != null)
						return Fail("cannot hand on the argument " + args[i]);
					file = args[i];
				}
				else if (args[i] == "-$")
					sign.Append(args[++i].Equals("commercial", StringComparison.OrdinalIgnoreCase) ? " -comm" : "");
				else
					sign.Append(" " + options[o + 1] + " " + Quote(args[++i]));
			}
			if (file == null)
				return Fail("no file to sign");
			string signedCopy = file + ".signed";
			sign.Append(" -in " + Quote(file) + " -out " + Quote(signedCopy));
			ProcessStartInfo psi = new ProcessStartInfo("osslsigncode", sign.ToString());
			psi.UseShellExecute = false;
			Process p = Process.Start(psi);
			p.WaitForExit();
			if (p.ExitCode != 0)
			{
				File.Delete(signedCopy);
				return p.ExitCode;
			}
			File.Copy(signedCopy, file, true);
			File.Delete(signedCopy);
			return 0;
		}

		static string Quote(string s)
		{
			return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
		}

		static int Fail(string message)
		{
			Console.Error.WriteLine("SignCode: " + message);
			return 1;
		}
	}
}
