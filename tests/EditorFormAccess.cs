using System.Reflection;
using PoRoBaEditor;

// Reaches the editor form's private controls and handlers, as the designer code wires them.
static class EditorFormAccess
{
	public const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

	public static T Get<T>(EditorForm form, string name)
	{
		return (T)typeof(EditorForm).GetField(name, Private).GetValue(form);
	}

	public static object Call(EditorForm form, string name, params object[] args)
	{
		return typeof(EditorForm).GetMethod(name, Private).Invoke(form, args);
	}
}
