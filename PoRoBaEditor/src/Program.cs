/*
 * Runs the editor's main form in a Windows Forms message loop.
 */
using System;
using System.Windows.Forms;

namespace PoRoBaEditor
{
	public class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new EditorForm());
		}
	}
}
