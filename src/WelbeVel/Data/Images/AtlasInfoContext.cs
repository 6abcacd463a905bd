/*
 * Atlases looked up by AtlasName. With duplicate names the last one wins; an unknown name logs a
 * warning and returns the factory's placeholder.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using WelbeVel.Data.Common;

namespace WelbeVel.Data.Images
{
    public class AtlasInfoContext : Context
    {
        /// <summary>
        /// Kept in insertion order; duplicate names are allowed and stay in the list.
        /// </summary>
        private readonly List<IAtlasInfo> _atlasInfos;
        private readonly IAtlasInfoFactory _factory;

        public AtlasInfoContext(IAtlasInfoFactory factory)
        {
            _atlasInfos = new List<IAtlasInfo>();
            _factory = factory;
        }

        public override void Add(object objectToAdd)
        {
            // The base rejects null with ArgumentNullException before the type check, so a null
            // object and an object of the wrong type throw different exceptions.
            base.Add(objectToAdd);

            var atlasInfo = objectToAdd as IAtlasInfo;
            if (atlasInfo == null)
            {
                throw new NullReferenceException("atlasInfo");
            }

            _atlasInfos.Add(atlasInfo);
        }

        public override void DeleteAll()
        {
            _atlasInfos.Clear();
        }

        public override object Get(string name)
        {
            IAtlasInfo found = null;
            // Scans the whole list on every call, so lookup cost grows with the number of atlases.
            foreach (var atlasInfo in _atlasInfos)
            {
                if (atlasInfo.AtlasName == name)
                {
                    found = atlasInfo;
                }
            }

            if (found == null)
            {
                Debug.LogWarning("The AtlasInfo is null, so I return a empty one.");
                // A fresh placeholder is requested from the factory on each miss.
                found = _factory.GetAtlasInfo();
            }
            return found;
        }

        public override object[] GetAll()
        {
            // Returns a new array, so changes to the array do not affect the context's list.
            return _atlasInfos.ToArray();
        }
    }
}
