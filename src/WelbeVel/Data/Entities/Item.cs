/*
 * Serializable record of an item with an ID, display name, cost, restriction level and the image,
 * atlas and sprite names used to locate its picture. RestrictionLevel is the value
 * RestrictionLevelInfo groups and counts items by.
 */
using System;
using System.Text;
using UnityEngine;


namespace WelbeVel.Data.Entities
{
   [Serializable]
    public class Item
    { 
        #region Fields (7) 

        public string UniqueID;
        public string DisplayName;
        public int Cost;
        public int RestrictionLevel;

        public string ImageID;
        public string AtlasName;
        public string SpriteName;

        #endregion Fields 

        #region Constructors (1) 

        public Item()
        {
          
        }

        #endregion Constructors 


        /// <summary>
        /// Joins all seven fields with '-' in declaration order; null strings append nothing, so a
        /// new Item() gives "--0-0---". Fields that themselves contain '-' make the result
        /// impossible to split back apart.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append(UniqueID);
            builder.Append("-");
            builder.Append(DisplayName);
            builder.Append("-");
            builder.Append(Cost);
            builder.Append("-");
            builder.Append(RestrictionLevel);
            builder.Append("-");
            builder.Append(ImageID);
            builder.Append("-");
            builder.Append(AtlasName);
            builder.Append("-");
            builder.Append(SpriteName);

            return builder.ToString();
        }
    }
}
