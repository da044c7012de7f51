/*
 * Parameterless delegate types for control index, press and scroll notifications.
 */
namespace JaltaTro.gapiControls
{
    public delegate void IndexChangedHandler();
    public delegate void PressedChangedHandler();
    public delegate void ScrolledHandler();
    public delegate void ScrollingFinishedHandler();
}
