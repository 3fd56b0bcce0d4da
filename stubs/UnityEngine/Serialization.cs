// Plain stand-in for what Unity deserializes from the project's assets: the host registers each scene and prefab
// under its name, as code that lays it out.
using System;
using System.Collections.Generic;

namespace UnityEngine.Serialization
{
    public static class Assets
    {
        public static Dictionary<string, Action> scenes = new();
        public static Dictionary<string, Func<GameObject>> prefabs = new();

        /// <summary>
        /// Unity finishes a scene load next frame; here, at once.
        /// </summary>
        public static void LoadScene(string name)
        {
            foreach (var g in GameObject.all.ToArray()) g.Kill();
            GameObject.loading = true;
            scenes[name]();
            GameObject.loading = false;
            foreach (var g in GameObject.all.ToArray()) g.Wake();
        }

        // Laid out and named as Unity names a copy, but not yet awake: the caller places it, then calls SetActive(true).
        public static GameObject Instantiate(string name)
        {
            GameObject.loading = true;
            var copy = prefabs[name]();
            GameObject.loading = false;
            copy.name = name + "(Clone)";
            return copy;
        }
    }
}
