// What an achievement counts.
public enum AchievementType {
	BuyConsumable,
	UpgradePowerup
}
