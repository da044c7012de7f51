/*
 * Entry point that opens the PoRoBa window, passing the first command-line argument to its
 * constructor when one is given and using the parameterless constructor otherwise; further
 * arguments are ignored.
 */
using System;
using System.Windows.Forms;

using JaltaTro;

namespace JaltaTro
{
	static class Program
	{
		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			if(args.Length > 0) {
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				Application.Run(new PoRoBa(args[0]));
			}
			else {
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				Application.Run(new PoRoBa());
			}
		}
	}
}
