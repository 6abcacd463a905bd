/*
 * Maps a scene name and a chosen option to a color identifier. SetOptionType stores the option.
 * GetColorID switches on the exact, case-sensitive scene name and hands off to one helper per
 * scene, which switches on that option. An unknown scene or option yields ffffff, the white hex
 * value, instead of an identifier. For example, after SetOptionType(Option2), GetColorID with Face
 * returns Face2, while GetColorID with face returns ffffff.
 */
using UnityEngine;
using WelbeVel.Modules.Database.Config;

namespace WelbeVel.Data.Entities
{
    public class ColorIDFactory : IColorIDFactory
    {
        private const string FACE = "Face";
        private const string HANDS = "Hands";
        private const string FEET = "Feet";

        private const string HEX_VALUE_WHITE = "ffffff";
        private const string HEX_VALUE_BLACK = "000000";

        /// <summary>
        /// Holds the enum's default value until SetOptionType is called, so call it before
        /// GetColorID.
        /// </summary>
        private OptionType _optionType;

        public void SetOptionType(OptionType optionType)
        {
            _optionType = optionType;
        }

        public string GetColorID (string sceneID)
        {
            // Fallback when sceneID matches none of the three cases.
            string result = HEX_VALUE_WHITE;
            switch (sceneID)
            {
                case (FACE):
                    result = GetFaceID();
                    break;
                case (HANDS):
                    result = GetHandsID();
                    break;
                case (FEET):
                    result = GetFeetID();
                    break;
            }
            return result;
        }

        private string GetFaceID ()
        {
            // Fallback for an option outside Option1 to Option4.
            string result = HEX_VALUE_WHITE;
            switch (_optionType)
            {
                case (OptionType.Option1):
                    result = "Face1";
                    break;
                case (OptionType.Option2):
                    result = "Face2";
                    break;
                case (OptionType.Option3):
                    result = "Face3";
                    break;
                case (OptionType.Option4):
                    result = "Face4";
                    break;
            }
            return result;
        }

        private string GetHandsID ()
        {
            string result = HEX_VALUE_WHITE;
            // Every option gives the same string here, so for Hands the option has no effect on
            // the result.
            switch (_optionType)
            {
                case (OptionType.Option1):
                    result = "SOME ID HERE";
                    break;
                case (OptionType.Option2):
                    result = "SOME ID HERE";
                    break;
                case (OptionType.Option3):
                    result = "SOME ID HERE";
                    break;
                case (OptionType.Option4):
                    result = "SOME ID HERE";
                    break;
            }
            return result;
        }

        private string GetFeetID()
        {
            // Feet behaves the same way: all four options return one string.
            string result = HEX_VALUE_WHITE;
            switch (_optionType)
            {
                case (OptionType.Option1):
                    result = "SOME ID HERE";
                    break;
                case (OptionType.Option2):
                    result = "SOME ID HERE";
                    break;
                case (OptionType.Option3):
                    result = "SOME ID HERE";
                    break;
                case (OptionType.Option4):
                    result = "SOME ID HERE";
                    break;
            }
            return result;
        }
    }
}
