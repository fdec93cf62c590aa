// Stand-in for the Unity engine's scene manager, events and UI and for its TextMeshPro and
// Cinemachine packages, written for this project from what its scripts call (not their code).
// No scene is part of the project: a load only records the scene asked for.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        internal static Scene active = new Scene { buildIndex = -1, name = "" };

        public static void LoadScene(int sceneBuildIndex) => active = new Scene { buildIndex = sceneBuildIndex, name = "" };
        public static void LoadScene(string sceneName) => active = new Scene { buildIndex = -1, name = sceneName };
        public static Scene GetActiveScene() => active;
    }
}

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();

        public void AddListener(Action call) => listeners.Add(call);
        public void Invoke() => listeners.ForEach(call => call());
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public float fillAmount = 1;
        public Color color = new Color(1, 1, 1);
        public Sprite sprite;
    }
}

namespace TMPro
{
    public class TMP_Text : Component
    {
        public string text = "";
        public Color color = new Color(1, 1, 1);
        public void SetText(string sourceText) => text = sourceText;
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_Dropdown : Component
    {
        public int value;
    }
}

namespace Cinemachine
{
    public class CinemachineVirtualCamera : Component
    {
        public int Priority;
    }
}
