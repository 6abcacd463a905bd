/*
 * Four option slots, numbered from zero in declaration order.
 */
namespace WelbeVel.Modules.Database.Config {
	public enum OptionType {
		Option1 = 0,
		Option2,
		Option3,
		Option4
	}
}
