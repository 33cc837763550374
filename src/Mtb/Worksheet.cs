namespace Mtb
{
    /// <summary>
    /// The worksheet type that IProject.ActiveWorksheet hands out; nothing here calls its members.
    /// </summary>
    public interface Worksheet
    {
    }
}
