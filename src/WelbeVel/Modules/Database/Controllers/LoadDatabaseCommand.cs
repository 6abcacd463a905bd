/*
 * Loads the scene named "Database" additively, keeping the scenes already open.
 */
namespace WelbeVel.Modules.Database.Controllers {
	using strange.extensions.command.impl;
	using UnityEngine;

	public class LoadDatabaseCommand : Command
	{
		public LoadDatabaseCommand() :base(){ }

		public override void Execute() {
			Application.LoadLevelAdditive("Database");
		}
	}
}
