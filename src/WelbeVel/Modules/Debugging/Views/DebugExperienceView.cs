/*
 * Inspector tool for experience. Add grants _amount XP and refreshes the hidden public snapshot
 * fields. Init subscribes to the level-up and XP-changed events, which only log. The snapshot
 * refreshes only in Init and Add, not when those events fire.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using WelbeVel.Modules.PersistantData.Config;

namespace WelbeVel.Modules.Debugging.Views{
	public class DebugExperienceView : View {

		private IExperience _experience;

		[Header("Amount to add")]
		[SerializeField]
		private int _amount;

		[HideInInspector]
		public int _xpLastLevel;

		[HideInInspector]
		public int _xpNextLevel;

		[HideInInspector]
		public int _currentExp;

		[HideInInspector]
		public int _currentLevel;
		
		[HideInInspector]
		public string _name = string.Empty;
		
		public void Init(){

			SetInformation();
			// Subscriptions made here must be undone by CleanUp, which DebugExperienceMediator
			// calls on removal.
			_experience.OnLevelUp += onLevelUp;
			_experience.OnXpChanged += onXpChanged;
		}

		public void CleanUp(){
			_experience.OnLevelUp -= onLevelUp;
			_experience.OnXpChanged -= onXpChanged;
		}

		public void Add(){
			_experience.Add (_amount);
			SetInformation ();
		}

		public void SetExperience(IExperience experience){
			_experience = experience;
		}

		public void SetInformation(){
           _name = _experience.Name;
           _xpLastLevel = _experience.GetXPForLastLevel();
           _xpNextLevel = _experience.GetXPForNextLevel();
           _currentExp = _experience.EXP;
           _currentLevel = _experience.Level;
		}


		#region MyVariables

		private void onLevelUp(){
			Debug.Log ("LEVEL UP : " + _experience.Level);
		}

		private void onXpChanged(int exp){
			Debug.Log ("CURRENT EXP : " + exp);
		}

		#endregion
	}

}
