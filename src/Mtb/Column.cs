namespace Mtb
{
    /// <summary>
    /// The column type that IColumns hands out; its members are those of IColumn.
    /// </summary>
    public interface Column : IColumn
    {
    }
}
