/*
 * Connects a BaseAudioSettingsView to an IAudioModel. View events change the model, the model's
 * clamped volume is pushed back to the view, and volume changes go to Save, which subclasses
 * override to persist them. The required order is OnRegister to fetch the view, then SetAudioModel
 * to set the model bounds from the view and Init it, and only then Load.
 */
using UnityEngine;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;

namespace WelbeVel.Modules.Settings.Audio.Views {
	public class BaseAudioSettingsMediator : Mediator {

        #region Data
        private BaseAudioSettingsView _view;
		private WelbeVel.Modules.Settings.Audio.Models.IAudioModel _model;
        
		#endregion
  
        #region Methods
        public override void OnRegister() {
          
			// GetComponent with the base type also finds derived views such as MasterSettingsView
			// on the same object.
			_view = GetComponent<BaseAudioSettingsView>();
           
			_view.OnVolumeUp += onVolumeUp;
            _view.OnVolumeDown += onVolumeDown;
            _view.OnMute += onMute;
            _view.OnVolumeChanged += onVolumeChanged;
        }

        public override void OnRemove() {
            
			_view.OnVolumeUp -= onVolumeUp;
            _view.OnVolumeDown -= onVolumeDown;
            _view.OnMute -= onMute;
            _view.OnVolumeChanged -= onVolumeChanged;

            _view.CleanUp();
        }
        #endregion

        #region Callbacks
        private void onVolumeUp(float steps) {

            _model.AddVolume(steps);
            _view.VolumeChanged(_model.Volume);

            Save(_model.Volume);
        }

        private void onVolumeDown(float steps) {

            _model.SubstractVolume(steps);
            _view.VolumeChanged(_model.Volume);

            Save(_model.Volume);
        }

        /// <summary>
        /// Slider values are stored and saved unclamped. Mute changes are only put in the model and
        /// are never saved.
        /// </summary>
        private void onVolumeChanged(float volume) {
            _model.SetVolume(volume);
          
          	Save(volume);
        }

        private void onMute(bool mute) {

            _model.SetMute(mute);
        }
		#endregion
        
        protected void Load() {
            _view.VolumeChanged(_model.Volume);
            _view.MuteChanged(_model.Mute);
        }

		protected virtual void Save(float volume) {
			
		}
        
        public void SetAudioModel(WelbeVel.Modules.Settings.Audio.Models.IAudioModel model) {
            _model = model;
            _model.SetMinMaxValues(_view.GetVolumeMinValue(), _view.GetVolumeMaxValue());
            _view.Init();
        }
    }
}
