/*
 * Sort orders for cached store items; by level is the only one.
 */
namespace WelbeVel.Modules.Database.Config {
	public enum SortType {
		ByLevel
	}
}
