using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PoRoBaEditor;

// Reaches the editor form's private controls and handlers, as the designer code wires them, and
// answers the modal dialogs that they open.
static class EditorFormAccess
{
	public const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

	public static T Get<T>(object owner, string name)
	{
		for (Type type = owner.GetType(); type != null; type = type.BaseType)
			if (type.GetField(name, Private) != null)
				return (T)type.GetField(name, Private).GetValue(owner);
		return default(T);
	}

	public static object Call(EditorForm form, string name, params object[] args)
	{
		return typeof(EditorForm).GetMethod(name, Private).Invoke(form, args);
	}

	// Answers the dialog the form has open, as a user would: a file dialog gets the path typed in
	// and is confirmed, any other dialog or message is closed. Runs until the timer is stopped.
	public static Timer AnswerDialogs(string file)
	{
		Timer answerer = new Timer();
		answerer.Interval = 50;
		answerer.Tick += (s, e) =>
		{
			foreach (Form dialog in Application.OpenForms.Cast<Form>().ToArray())
			{
				object owner = Get<object>(dialog, "owner");
				if (dialog.Visible && owner is FileDialog)
				{
					Get<ComboBox>(owner, "fileNameComboBox").Text = file;
					Get<Button>(owner, "openSaveButton").PerformClick();
				}
				else if (dialog.Visible && !(dialog is EditorForm))
					dialog.Close();
			}
		};
		answerer.Start();
		return answerer;
	}
}
