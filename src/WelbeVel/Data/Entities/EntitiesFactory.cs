/*
 * Builds placeholder entities whose ID and image fields hold fixed default strings; the context
 * classes call it when a lookup by ID finds nothing. Every call creates new objects, and the
 * getters assemble a complete chain (a mini-game holding one option holding one item), so
 * placeholder arrays are never null or empty. Fields not set here keep their type defaults: null
 * display name, zero cost and restriction level zero.
 */
using UnityEngine;

namespace WelbeVel.Data.Entities
{
    public class EntitiesFactory : IFactory, IMiniGameFactory, IMiniGameOptionFactory, IItemFactory, IColorCodeFactory
    {
        #region Fields (7) 

        /// <summary>
        /// Fixed values stamped on every placeholder; the same strings appear on each call, but the
        /// objects carrying them are new every time, so no two callers share one.
        /// </summary>
        private const string DEFAULT_MINIGAME = "DEFAULT_MINIGAME";
        private const string DEFAULT_MINIGAMEOPTION = "DEFAULT_OPTION";

        private const string DEFAULT_ITEM = "DEFAULT_ITEM_NAME";
        private const string DEFAULT_COLORCODE = "DEFAULT_COLOR_CODE";
        private const string DEFAULT_ITEM_ATLAST_NAME = "DEFAULT_ITEM_ATLAST_NAME";
        private const string DEFUALT_ITEM_SPRITE_NAME = "DEFUALT_ITEM_SPRITE_NAME";
        private const string DEFUALT_ITEM_IMAGE_ID = "DEFUALT_ITEM_IMAGE_ID";

        #endregion Fields 

        #region Constructors (1) 

        public EntitiesFactory()
        {
           
        }

        #endregion Constructors 

        #region Methods (7) 

        // Public Methods (4) 

        public MiniGameOption GetMiniGameOption()
        {
            // The option comes with a one-element Items array holding a default item, never a null
            // or empty array.
            var option = ReturnNewOption();
            var item = ReturnNewItem();

            option.Items = new Item[1];

            option.Items[0] = item;

            return option;
        }
        public MiniGame GetMiniGame()
        {
            // Same shape as GetMiniGameOption, wrapped once more in a one-element MiniGameOptions
            // array.
            var miniGame = ReturnNewMiniGame();
            var option = ReturnNewOption();
            var item = ReturnNewItem();

            option.Items = new Item[1];
            option.Items[0] = item;

            miniGame.MiniGameOptions = new MiniGameOption[1];
            miniGame.MiniGameOptions[0] = option;

            return miniGame;
        }
        public Item GetItem()
        {
            return ReturnNewItem();
        }
        /// <summary>
        /// Only ColorID is set; any other ColorCode fields keep their defaults.
        /// </summary>
        public ColorCode GetColorCode()
        {
            return new ColorCode()
            {
                ColorID = EntitiesFactory.DEFAULT_COLORCODE
            };
        }
       

        // Private Methods (3) 

        private MiniGame ReturnNewMiniGame()
        {
            return new MiniGame() { ID = EntitiesFactory.DEFAULT_MINIGAME };
        }
        private MiniGameOption ReturnNewOption()
        {
            return new MiniGameOption() { ID = EntitiesFactory.DEFAULT_MINIGAMEOPTION };
        }
        private Item ReturnNewItem()
        {
            return new Item()
   {
       UniqueID = EntitiesFactory.DEFAULT_ITEM,
       ImageID = EntitiesFactory.DEFUALT_ITEM_IMAGE_ID,
       SpriteName = EntitiesFactory.DEFUALT_ITEM_SPRITE_NAME,
       AtlasName = EntitiesFactory.DEFAULT_ITEM_ATLAST_NAME

   };
        }

        #endregion Methods 
    }
}
