/// <summary>
/// Rider ids, matching CharacterData.CharacterId.
/// </summary>
public class BMXCharacterBikeIds
{
	public enum Characters
	{
		Johnny_Bravo = 0,
		Basketball_Boy = 1,
		Surfer_Boy = 2,
		Skater_Girl = 3,
		Bomber_Girl = 4,
		Skater_Girl2 = 5
	}
}
