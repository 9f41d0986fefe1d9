/// <summary>
/// One case of a weighted test: a name, an id, a value and an optional weight, all fixed after
/// construction. MultivariativeTest counts a missing weight as 100. The private parameterless
/// constructor keeps anyone from creating a case without these values.
/// </summary>
public class VariativeCase<T>
{
	private VariativeCase()
	{
		return;
	} // VariativeCase()

	public VariativeCase(string name, int id, T value, uint? weighted_chance = null)
	{
		this.Name = name;
		this.ID = id;
		this.Value = value;
		this.WeightedChance = weighted_chance;

		return;
	} // VariativeCase()

	public string Name
	{
		private set;
		get;
	} // Name

	public int ID
	{
		private set;
		get;
	} // ID

	public T Value
	{
		private set;
		get;
	} // Value

	public uint? WeightedChance
	{
		private set;
		get;
	} // WeightedChance
} // public class VariativeCase
