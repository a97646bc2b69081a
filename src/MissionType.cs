// What a mission counts.
public enum MissionType {
	UseHelmet,
	PurchaseAnItem,
	CollectCoinsWithGlider
}
