/*
 * Runs on ChangeMiniGameSignal to point the shared repositories at one mini-game option. It finds
 * the mini-game by its injected name and builds a new option context from that game's options. It
 * then looks up the injected option and builds a new item context from that option's items,
 * swapping each context into the cross-context repositories. Finally it maps every current item's
 * ImageID to its atlas and sprite name in a new image-ID context.
 */
namespace WelbeVel.Modules.Database.Controllers {
	using strange.extensions.command.impl;
	using System;
	using WelbeVel.Data.Common;
	using Entities = WelbeVel.Data.Entities;
	using Images = WelbeVel.Data.Images;
	using Config;
	using System.Collections.Generic;
	using WelbeVel.Data.Entities;
	using WelbeVel.Modules.MiniGames.Config;

	public class ChangeContextCommand : Command {
		
		[Inject]
		public MiniGameName _miniGameName  { get; set; }

		[Inject]
		public OptionType _optionName { get; set; }

		[Inject]
		public IMiniGameRepository _miniGameRepository { get; set; }

		[Inject]
		public IMiniGameOptionRepository _miniGameOptionRepository { get; set; }

		[Inject]
		public IItemRepository _itemRepository { get; set; }

		[Inject]
		public Images.IImageIDRepository _imageIDRepository { get; set; }

		[Inject]
		public IMiniGameOptionFactory _miniGameOptionFactory { get; set; }

		[Inject]
		public IItemFactory _itemFactory { get; set; }

		private IContext _miniGameOptionContext;
		private IContext _itemsContext;
		private IContext _imageIDContext;

		/// <summary>
		/// SetUpImages must run second because it reads items through _itemRepository after
		/// ChangeMiniGame has replaced its context.
		/// </summary>
		public override void Execute() {
			ChangeMiniGame(_miniGameName.ToString(), _optionName.ToString());
			SetUpImages();
		}

		/// <summary>
		/// Enum values become lookup keys through ToString, e.g. an enum member named Foo is looked
		/// up as "Foo".
		/// </summary>
		private void ChangeMiniGame(string miniGameID, string optionID) {
			MiniGame miniGame = _miniGameRepository.Get(miniGameID);

			List<MiniGameOption> miniGameOptions = ConvertToList(miniGame.MiniGameOptions);
			if(miniGameOptions == null) {
				throw new NullReferenceException("options");
			}
			_miniGameOptionContext = new MiniGameOptionContext(miniGameOptions, _miniGameOptionFactory);
			// SetContext replaces the data inside the shared singleton rather than rebinding it,
			// so every holder of the repository sees the new options.
			_miniGameOptionRepository.SetContext(_miniGameOptionContext);

			MiniGameOption option = _miniGameOptionRepository.Get(optionID);
			if(option == null) {
				throw new NullReferenceException("option");
			}

			List<Item> items = ConvertToList(option.Items);
			if (items == null) {
				throw new NullReferenceException("items");
			}

			_itemsContext = new ItemContext(items, _itemFactory);
			_itemRepository.SetContext(_itemsContext);
		}

		private void SetUpImages() {
			_imageIDContext = new Images.ImageIDContext();

			Item[] items = _itemRepository.GetAll();
			List<Images.ISpriteLocation> locations = new List<Images.ISpriteLocation>();
			// Each item gets its own SpriteLocation, built from the item's AtlasName and
			// SpriteName and keyed by its ImageID.
			foreach (Entities.Item item in items) {
				Images.SpriteLocation location = new Images.SpriteLocation();
				location.SetAtlasName(item.AtlasName);
				location.SetSpriteName(item.SpriteName);
				_imageIDContext.Add(item.ImageID, location);
			}

			_imageIDRepository.SetContext(_imageIDContext);
		}

		private List<TEntity> ConvertToList<TEntity>(TEntity[] array) where TEntity : class {
			List<TEntity> entities = new List<TEntity>();
			if (array == null) {
				throw new ArgumentNullException("array");
			}
			foreach (TEntity entity in array) {
				entities.Add(entity);
			}
			return entities;
		}
	}
}
