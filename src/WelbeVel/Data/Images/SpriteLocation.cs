/*
 * Where an image sits: the atlas and the sprite in it.
 */
namespace WelbeVel.Data.Images
{
    public interface ISpriteLocation
    {
        string AtlasName { get; }
        string SpriteName { get; }
    }

    /// <summary>
    /// Mutable: both names start null and are set afterwards through the setters. The interface
    /// exposes only getters, so code holding an ISpriteLocation cannot change it.
    /// </summary>
    public class SpriteLocation : ISpriteLocation
    {
        private string _atlasName;
        private string _spriteName;

        public string AtlasName
        {
            get
            {
                return _atlasName;
            }
        }

        public string SpriteName
        {
            get
            {
                return _spriteName;
            }
        }

        /// <summary>
        /// No validation: null or empty names are stored as given.
        /// </summary>
        public void SetAtlasName(string atlasName)
        {
            _atlasName = atlasName;
        }

        public void SetSpriteName(string spriteName)
        {
            _spriteName = spriteName;
        }
    }
}
