/*
 * Holds the Inspector-set scene ID that ColorCodeMediator turns into a colour, and the Image that
 * receives it. ChangeImageColor throws when no image is assigned.
 */
using System;
using WelbeVel.Modules.Core.Views;
using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel.Modules.Database.Views
{
    public class ColorCodeView : BaseView
    {
        [Header("Scene ID")]
        [SerializeField]
        private string _sceneID;
        
        [SerializeField]
        [Header("Image to change")]
        private Image _image;

        internal void ChangeImageColor(Color color)
        {
            if (_image == null)
            {
                throw new NullReferenceException("image");
            }

            _image.color = color;
        }

        internal string GetSceneID()
        {
            return _sceneID;
        }
    }
}
