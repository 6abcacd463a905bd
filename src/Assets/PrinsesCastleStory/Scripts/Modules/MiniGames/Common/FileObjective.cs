/*
 * Fades a sprite's alpha from incoming Progress values and emits particles only while that value
 * changes between calls; emission is switched off in Awake and again on completion.
 */
using UnityEngine;
using WelbeVel.Modules.Objectives.Config;
using System;

namespace Assets.PrinsesCastleStory.Scripts.Modules.MiniGames.Common
{
	public class FileObjective : BaseModifySprite 
	{
		public bool FromZeroToOne;
		public ParticleSystem particle;
		private float lastProgress;

		protected override void Awake ()
		{
			base.Awake ();

			particle.enableEmission = false;
		}

		protected override void onCompleted ()
		{
			base.onCompleted ();
			onCompletedModifying();

			particle.enableEmission = false;
		}

		protected override void onAct (object parameter)
		{
			if(parameter == null){
				return;
			}
			Progress p = (Progress) parameter;

			// A repeated value, such as 0.4 twice in a row, turns emission off; any change turns
			// it on.
			if(p.ProgressValue == lastProgress)
			{
				particle.enableEmission = false;
			}
			else
			{
				particle.enableEmission = true;
			}

			lastProgress = p.ProgressValue;
			// With FromZeroToOne false, a value of 0.25 gives alpha 0.75; the RGB channels of
			// _imageColor are kept.
			ModifyColor(_imageColor.r, _imageColor.g, _imageColor.b, FromZeroToOne ? p.ProgressValue : 1f - (p.ProgressValue));
		}
	}
}
