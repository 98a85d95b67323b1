/// <summary>
/// An element a Carrot database keeps, found by its key.
/// </summary>
public interface ICarrotDatabaseElement
{
	string Key { get; }
}
