// The host's part of the game: what Unity does around the scripts (assets, scenes, frames, input).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static class Game
    {
        public static void Boot(string saveFolder)
        {
            Host.Reset();
            Application.dataPath = AppContext.BaseDirectory;
            Application.streamingAssetsPath = System.IO.Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
            Application.persistentDataPath = saveFolder;
            Scenes.Register();
            Application.LoadLevelAdditive("Main");
            Host.Step();
        }

        // Runs one input command; false when the program should end.
        public static bool Run(string line)
        {
            string[] w = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) { return true; }
            string arg = w.Length > 1 ? w[1] : "";
            switch (w[0])
            {
                case "look": Console.Write(Look()); break;
                case "click":
                    if (w.Length > 2) { arg += " " + w[2]; }
                    GameObject go = Host.Find(arg);
                    if (go != null ? !Host.Click(go) : !Host.ClickGUI(arg)) { Console.WriteLine("nothing to click: " + arg); }
                    break;
                case "set":
                    go = Host.Find(arg);
                    Slider slider = go != null ? go.GetComponent<Slider>() : null;
                    float value;
                    if (slider == null || !slider.interactable) { Console.WriteLine("nothing to set: " + arg); }
                    else if (Number(w.Length > 2 ? w[2] : "", out value)) { slider.value = value; }
                    break;
                case "key":
                    KeyCode key;
                    if (Enum.TryParse(arg, true, out key)) { Host.KeyUp(key); } else { Console.WriteLine("no such key: " + arg); }
                    break;
                case "touch":
                case "untouch":
                    go = Host.Find(arg);
                    if (go == null) { Console.WriteLine("nothing to " + w[0] + ": " + arg); }
                    else if (w[0] == "touch") { Host.TriggerEnter(go); }
                    else { Host.TriggerExit(go); }
                    break;
                case "notify":
                    NativeNotificationAgent.NotificationClicked(new Dictionary<string, string> { { "action", arg }, { "actioninfo", w.Length > 2 ? w[2] : "" } });
                    break;
                case "wait":
                    float seconds;
                    if (Number(arg, out seconds)) { Host.Wait(seconds); return !Host.QuitRequested; }
                    break;
                case "quit": return false;
                default: Console.WriteLine("unknown command: " + w[0]); break;
            }
            Host.Step();
            return !Host.QuitRequested;
        }

        static bool Number(string s, out float f)
        {
            if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) { return true; }
            Console.WriteLine("not a number: " + s);
            return false;
        }

        // The active objects with their texts, buttons and bars.
        public static string Look()
        {
            var sb = new StringBuilder();
            foreach (GameObject root in Host.Roots.ToList()) { Look(root.transform, 0, sb); }
            return sb.ToString();
        }

        static void Look(Transform t, int depth, StringBuilder sb)
        {
            CanvasGroup group = t.GetComponent<CanvasGroup>();
            if (!t.gameObject.activeSelf || (group != null && group.alpha == 0)) { return; }
            var parts = new List<string>();
            Button b = t.GetComponent<Button>();
            Text text = t.GetComponent<Text>();
            if (b != null && !b.enabled) { b = null; }
            if (b != null) { parts.Add(b.interactable ? "[button]" : "[button, disabled]"); }
            if (text != null && text.enabled) { parts.Add("\"" + text.text + "\""); }
            Image image = t.GetComponent<Image>();
            if (image != null && t.name.EndsWith("Bar")) { parts.Add("bar " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture)); }
            Slider slider = t.GetComponent<Slider>();
            if (slider != null) { parts.Add("slider " + slider.value.ToString("0.##", CultureInfo.InvariantCulture) + (slider.interactable ? "" : ", disabled")); }
            Toggle toggle = t.GetComponent<Toggle>();
            if (toggle != null) { parts.Add(toggle.isOn ? "[toggle, on]" : "[toggle, off]"); }
            bool caption = b != null && t.childCount > 0 && t.GetChild(0).GetComponent<Text>() != null;
            if (caption) { parts.Add("\"" + t.GetChild(0).GetComponent<Text>().text + "\""); }
            if (image != null && image.enabled && image.sprite != null) { parts.Add("sprite " + image.sprite.name); }
            Color c = image != null && image.enabled ? image.color : new Color(1f, 1f, 1f, 1f);
            if (c.r + c.g + c.b < 3f) { parts.Add(string.Format("colour {0:X2}{1:X2}{2:X2}", (int)Math.Round(c.r * 255), (int)Math.Round(c.g * 255), (int)Math.Round(c.b * 255))); }
            if (parts.Count > 0 || depth == 0) { sb.Append(new string(' ', depth * 2)).Append(t.name).Append(parts.Count > 0 ? ": " : "").AppendLine(string.Join(" ", parts)); }
            for (int i = caption ? 1 : 0; i < t.childCount; i++) { Look(t.GetChild(i), depth + 1, sb); }
        }
    }
}
