/*
 * Sprite locations keyed by image ID. Adding an ID again replaces its location; an unknown ID gives
 * null, as there is no placeholder location.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelbeVel.Data.Common;

namespace WelbeVel.Data.Images
{
    public class ImageIDContext : Context
    {
        private readonly Dictionary<string, ISpriteLocation> _locations;

        public ImageIDContext()
        {
            _locations = new Dictionary<string, ISpriteLocation>();
        }

        public override void Add(string imageID, object location)
        {
            base.Add(location);

            var spriteLocation = location as ISpriteLocation;
            if (spriteLocation == null)
            {
                throw new NullReferenceException("location");
            }

            _locations[imageID] = spriteLocation;
        }

        public override void DeleteAll()
        {
            _locations.Clear();
        }

        public override object Get(string name)
        {
            ISpriteLocation location;
            _locations.TryGetValue(name, out location);
            return location;
        }

        public override object[] GetAll()
        {
            return _locations.Values.ToArray();
        }
    }
}
