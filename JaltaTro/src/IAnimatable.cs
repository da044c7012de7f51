namespace JaltaTro
{
    /// <summary>
    /// that interface is used as exact restricted set of methods for any thread that should not be granted all the control
    /// </summary>
    public interface IAnimatable
    {
        void update();
    }

}
