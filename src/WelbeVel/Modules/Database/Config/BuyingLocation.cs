/*
 * The two places a purchase can happen: a mini-game or the store.
 */
namespace WelbeVel.Modules.Database.Config {
	public enum BuyingLocation {
		MiniGame,
		Store
	}
}
