/*
 * Loads a sprite for a SpriteView when the mediator registers. It takes the view's image ID,
 * resolves it through IImageIDRepository to an atlas name and a sprite name, finds the atlas and
 * then the sprite inside it, and hands the Sprite to the view. Every lookup that comes back empty
 * throws, so a bad ID or a missing asset stops registration. PreRegister must run first so _view
 * is set before Register reads it.
 */
using UnityEngine;
using WelbeVel.Modules.Core.Views;
using WelbeVel.Data.Common;
using WelbeVel.Data.Images;

namespace WelbeVel.Modules.Database.Views{
	public class SpriteMediator : BaseMediator {

        private SpriteView _view;

		[Inject]
		public IAtlasInfoRepository _spritePackerAtlasRepository{ get; set; }

		[Inject]
		public IImageIDRepository _imageIDRepository{ get; set; }

		[Inject]
		public ISpriteInfoFactory _spriteInfoFactory{ get; set; }

		private IContext _imageContext = null;
		 
		private ISpriteInfoRepository _spriteInfoRepository = null;

		public override void PreRegister(){
			// The SpriteView is taken from the same GameObject as this mediator.
			SetView (GetComponent<SpriteView>());
		}
        protected override void SetView(BaseView view)
        {
            base.SetView(view);
            // The cast gives null if the view is not a SpriteView, and Register would then fail on
            // _view.
            _view = view as SpriteView;
        }

		protected override void Register (){
			// Base registration runs first, then the sprite is resolved and applied immediately.
			base.Register ();
			string imageID = _view.GetImageID ();
			ISpriteLocation spriteLocation = _imageIDRepository.Get (imageID);
			if (spriteLocation == null) {
				throw new System.NullReferenceException ("spriteLocation");
			}
			string atlasName = spriteLocation.AtlasName;
			string spriteName = spriteLocation.SpriteName;
			Load (atlasName, spriteName);
		}

        protected override void Remove()
        {
            base.Remove();
        }

		private void Load(string atlasName, string spriteName){
			IAtlasInfo atlasInfo = GetAtlas (atlasName);
			if (atlasInfo == null) {
				throw new System.NullReferenceException ("spInstance");
			}
			
			ISpriteInfo spriteInfo = GetImage (atlasInfo, spriteName);
			if (spriteInfo == null) {
				throw new System.NullReferenceException ("spriteinfo");
			}
				
			
			SetSprite (spriteInfo.TargetSprite);
		}

		private IAtlasInfo GetAtlas(string atlasName){
			if (atlasName == null) {
				throw new System.ArgumentNullException ("atlasname");
			}

			if (_spritePackerAtlasRepository == null) {
				throw new System.NullReferenceException ("spritePackerAtlasRepository");
			}



			IAtlasInfo atlasInfo = _spritePackerAtlasRepository.Get (atlasName);
			if (atlasInfo == null) {
				throw new System.NullReferenceException ("atlasInfo");
			}
			return atlasInfo;
		}

		private ISpriteInfo GetImage(IAtlasInfo atlasInfo, string spriteName){
			if (atlasInfo == null) {
				throw new System.ArgumentNullException ("spInstance");
			}

			if (spriteName == null) {
				throw new System.ArgumentNullException ("spriteName");
			}

			// A new context and repository over the atlas's sprite infos are built per lookup, so
			// the sprite name is searched only in that atlas.
			_imageContext = new SpriteInfoContext (_spriteInfoFactory, atlasInfo.SpriteInfos);		
			_spriteInfoRepository = new SpriteInfoRepository (_imageContext);	
			ISpriteInfo spriteInfo = _spriteInfoRepository.Get (spriteName);
			if (spriteInfo == null) {
				throw new System.NullReferenceException ("spriteinfo");
			}

			return spriteInfo;
		}

		private void SetSprite(Sprite sprite){
            _view.SetSprite(sprite);
		}

	}

}
