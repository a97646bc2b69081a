/// <summary>
/// A contract for anything that carries a read-write float Chance weight.
/// </summary>
public interface WeightedInterface 
{
	float Chance { get; set; }
}
