/*
 * Wraps the example host so tests can boot, reach the main menu, click by name, call a view's
 * non-public method and fetch a scene's context. Boot without a folder creates a new temp save
 * folder, so tests only share saved data when they pass back the folder Boot returned.
 */
using System;
using System.IO;
using System.Reflection;
using strange.extensions.context.impl;
using UnityEngine;
using Example;

namespace WelbeVel.Tests
{
    // Starts the program as the example does, with a fresh save folder.
    public static class TestGame
    {
        public static string Boot(string save = null)
        {
            save = save ?? Path.Combine(Path.GetTempPath(), "welbevel-" + Guid.NewGuid().ToString("N"));
            Game.Boot(save);
            return save;
        }

        public static void ToMainMenu()
        {
            // Six seconds covers the loading time before StartButton appears, and the half-second
            // wait lets the main menu come up.
            Host.Wait(6);
            Click("StartButton");
            Host.Wait(0.5f);
        }

        public static void Click(string name)
        {
            GameObject go = Host.Find(name);
            // Throws when the object is missing or the click is refused, then steps the host once
            // so the click's effects are in place before the next assert.
            if (go == null || !Host.Click(go)) { throw new InvalidOperationException("cannot click " + name); }
            Host.Step();
        }

        // Calls a view's internal method, as its mediator would.
        public static void Invoke(object target, string method, params object[] args)
        {
            // Only non-public instance methods are looked up; an unknown name makes GetMethod
            // return null and the call throw.
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        public static Context ContextOf(string scene)
        {
            GameObject root = Host.Find(scene);
            // Returns null while the scene root is absent, which tests use to check a module has
            // not started yet.
            return root == null ? null : root.GetComponent<ContextView>().context;
        }
    }
}
