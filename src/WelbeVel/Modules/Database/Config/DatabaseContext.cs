/*
 * Builds every data repository and factory at startup from a DatabaseContainer asset loaded from
 * Resources, then publishes them to other StrangeIoC contexts. The database must already be cached
 * in the container, or setup stops with an exception. Mini-games, colour codes and atlases are
 * seeded from that data. The option, item and image-ID repositories start with contexts built
 * without entity lists. Later, ChangeContextCommand swaps new contexts into those same shared
 * repository instances whenever ChangeMiniGameSignal fires.
 */
namespace WelbeVel.Modules.Database.Config {
	using System;
	using System.Collections.Generic;
	using Common.Config;
	using Controllers;
	using strange.extensions.context.api;
	using UnityEngine;
	using WelbeVel.Data.Common;
	using WelbeVel.Data.Entities;
	using WelbeVel.Data.Images;
	using IContext = WelbeVel.Data.Common.IContext;
	using Views;
	public class DatabaseContext : SignalContext {
		private IContext _atlasContext;
		private IContext _imageIDContext;
		private IContext _miniGameContext;
		private IContext _miniGameOptionContext;
		private IContext _itemContext;
		private IContext _colorCodeContext;

		private IImageIDRepository _imageIDRepository;
		private IAtlasInfoRepository _atlasRepository;
		private WelbeVel.Data.Entities.Database _database;
		private DatabaseContainer _databaseContainer;

		private IMiniGameRepository _miniGameRepository;
		private IMiniGameOptionRepository _miniGameOptionRepository;
		private IColorCodeRepository _colorCodeRepository;
		private IItemRepository _itemRepository;

		private IColorIDFactory _colorIDFactory;
		private IFactory _factory;
		private IColorCodeFactory _colorCodeFactory;
		private IItemFactory _itemFactory;
		private IMiniGameFactory _miniGameFactory;
		private IMiniGameOptionFactory _miniGameOptionFactory;
		private IAtlasInfoFactory _atlasFactory;
		private ISpriteInfoFactory _spriteInfoFactory;

		private IRestrictionLevelInfo _restrictionLevelInfo;

		public DatabaseContext(MonoBehaviour view)
			: base(view) {
		}

		public DatabaseContext(MonoBehaviour view, ContextStartupFlags flags)
			: base(view, flags) {
		}

		/// <summary>
		/// StrangeIoC's binding hook. Instantiation runs first because ToValue binds whatever
		/// object each field holds at that moment, so a field left unassigned would be bound as
		/// null.
		/// </summary>
		protected override void mapBindings() {
			Instantiation();

			// CrossContext shares one instance with every other context. Commands and mediators
			// elsewhere therefore see the same repository objects that ChangeContextCommand later
			// re-points with SetContext.
			injectionBinder.Bind<IAtlasInfoRepository>().ToValue(_atlasRepository).ToSingleton().CrossContext();
			injectionBinder.Bind<IImageIDRepository>().ToValue(_imageIDRepository).ToSingleton().CrossContext();


			injectionBinder.Bind<IMiniGameRepository>().ToValue(_miniGameRepository).ToSingleton().CrossContext();
			injectionBinder.Bind<IMiniGameOptionRepository>().ToValue(_miniGameOptionRepository).ToSingleton().CrossContext();
			injectionBinder.Bind<IColorCodeRepository>().ToValue(_colorCodeRepository).ToSingleton().CrossContext();
			injectionBinder.Bind<IItemRepository>().ToValue(_itemRepository).ToSingleton().CrossContext();

			injectionBinder.Bind<IColorCodeFactory>().ToValue(_colorCodeFactory).ToSingleton().CrossContext();
			injectionBinder.Bind<IItemFactory>().ToValue(_itemFactory).ToSingleton().CrossContext();
			injectionBinder.Bind<IMiniGameFactory>().ToValue(_miniGameFactory).ToSingleton().CrossContext();
			injectionBinder.Bind<IMiniGameOptionFactory>().ToValue(_miniGameOptionFactory).ToSingleton().CrossContext();

			injectionBinder.Bind<IColorIDFactory>().ToValue(_colorIDFactory).ToSingleton().CrossContext();
			injectionBinder.Bind<ISpriteInfoFactory>().ToValue(_spriteInfoFactory).ToSingleton().CrossContext();

			injectionBinder.Bind<IRestrictionLevelInfo>().ToValue(_restrictionLevelInfo).ToSingleton().CrossContext();

			// These signals are bound as cross-context singletons, so a dispatch from any module
			// reaches the command and mediators bound in this context.
			injectionBinder.Bind<ChangeMiniGameSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<PassMiniGameNameSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<PassOptionTypeSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<ShowBoutiqueSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<HideBoutiqueSignal>().ToSingleton().CrossContext();

			// Once removes this binding after the first StartSignal. Pooled reuses
			// ChangeContextCommand instances, so its fields are overwritten on each run.
			commandBinder.Bind<StartSignal>().To<StartDatabaseCommand>().Once();
			commandBinder.Bind<ChangeMiniGameSignal>().To<ChangeContextCommand>().Pooled();

			mediationBinder.Bind<ChangeOptionView>().To<ChangeOptionMediator>();
			mediationBinder.Bind<ColorCodeView>().To<ColorCodeMediator>();
			mediationBinder.Bind<ItemStoreView>().To<ItemStoreMediator>();
			mediationBinder.Bind<HideBoutiqueView>().To<HideBoutiqueMediator>();
		}

		/// <summary>
		/// The order matters. _database is needed by SetupRepositories, and _databaseContainer by
		/// SetupAtlasRepository, so GetDatabase must come before both.
		/// </summary>
		private void Instantiation() {
			_colorIDFactory = new ColorIDFactory();
			_restrictionLevelInfo = new RestrictionLevelInfo();
			GetDatabase();
			SetupRepositories();
			SetupImageRepositories();
		}

		private void GetDatabase() {
			// The cast accepts a null result from Resources.Load, so a missing asset is reported
			// by the explicit check that follows.
			_databaseContainer = (DatabaseContainer)Resources.Load("DatabaseContainer");

			if (_databaseContainer == null) {
				throw new NullReferenceException("database container");
			}

			// An uncached database is only logged here. _database stays null, and SetupMiniGames
			// then throws the "database" exception.
			if (!_databaseContainer.IsDatabaseCached()) {
				Debug.Log("The Database is not cached");
			}

			if (_databaseContainer.IsDatabaseCached()) {
				_database = _databaseContainer.GetCachedDatabase();
			}
		}

		private void SetupRepositories() {
			_factory = new EntitiesFactory();
			SetupMiniGames();
			SetupColorCodes();
			SetupMiniGameOptions();
			SetupItems();
		}

		private void SetupMiniGames() {
			if (_database == null) {
				throw new NullReferenceException("database");
			}

			// One EntitiesFactory object is shared by all four entity factory fields, each reached
			// through its own interface.
			_miniGameFactory = _factory as IMiniGameFactory;
			List<MiniGame> miniGames = ConvertToList(_database.MiniGames);
			if (miniGames == null) {
				throw new NullReferenceException("miniGames");
			}
			_miniGameContext = new MiniGameContext(miniGames, _miniGameFactory);
			_miniGameRepository = new MiniGameRepository(_miniGameContext);
		}

		private void SetupColorCodes() {
			_colorCodeFactory = _factory as IColorCodeFactory;

			List<ColorCode> colorCodes = ConvertToList(_database.ColorCodes);
			if (colorCodes == null) {
				throw new NullReferenceException("colorCodes");
			}
			_colorCodeContext = new ColorCodeContext(colorCodes, _colorCodeFactory);
			_colorCodeRepository = new ColorCodeRepository(_colorCodeContext);
			// GetAll returns an array, so this logs how many colour codes were loaded from the
			// database.
			Debug.Log("All the colorcodes : " + _colorCodeRepository.GetAll().Length);
		}

		private void SetupMiniGameOptions() {
			_miniGameOptionFactory = _factory as IMiniGameOptionFactory;
			// This context is built from the factory alone. The real option list arrives when
			// ChangeContextCommand picks a mini-game and option.
			_miniGameOptionContext = new MiniGameOptionContext(_miniGameOptionFactory);
			_miniGameOptionRepository = new MiniGameOptionRepository(_miniGameOptionContext);
		}

		private void SetupItems() {
			_itemFactory = _factory as IItemFactory;

			_itemContext = new ItemContext(_itemFactory);
			_itemRepository = new ItemRepository(_itemContext);
		}


		private void SetupImageRepositories() {
			SetupAtlasRepository();
			SetupImageRepository();
		}

		private void SetupAtlasRepository() {
			_spriteInfoFactory = new SpriteInfoFactory();
			_atlasFactory = new AtlasInfoFactory();
			_atlasContext = new AtlasInfoContext(_atlasFactory);

			if (_databaseContainer == null) {
				throw new NullReferenceException("database container");
			}

			// Each atlas from the container is copied into the context in array order before the
			// repository wraps it.
			IAtlasInfo[] atlasen = _databaseContainer.GetAtlassen();
			foreach (IAtlasInfo atlasInfo in atlasen) {
				_atlasContext.Add(atlasInfo);
			}

			_atlasRepository = new AtlasInfoRepository(_atlasContext);
		}

		private void SetupImageRepository() {
			// The image-ID context starts with no entries. ChangeContextCommand replaces it with
			// sprite locations for the current items.
			_imageIDContext = new ImageIDContext();
			_imageIDRepository = new ImageIDRepository(_imageIDContext);
		}

		/// <summary>
		/// Copies the array into a new list in the same order. A null array throws
		/// ArgumentNullException, and an empty array gives an empty list.
		/// </summary>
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
