// The host's part of the game (what Unity does): builds the first scene, runs frames, and is the
// screen and touch: describes the visible UI and clicks, types and toggles by path.
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using SoltaDor;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
    /// <summary>
    /// Real time slept after each frame, so frames keep the game's pace (1/30 s).</summary>
    public static int FrameSleepMs = 33;

    /// <summary>
    /// The first scene: "Main" (Main, with the intro movie on the top canvas), the UI root with
    /// one canvas per panel layer ("Canvas" + layer name, as PanelManager looks them up), the
    /// event system and the main camera. Main starts the game on the first frame.
    /// </summary>
    public static Main BuildFirstScene()
    {
        GameObject main = new GameObject("Main");
        // Inactive while its fields are bound, so Main wakes up with them as in a loaded scene.
        main.SetActive(false);

        GameObject uiRoot = new GameObject("UIRoot");
        uiRoot.transform.SetParent(main.transform, false);
        // The canvases draw through the UI camera (screen space - camera).
        GameObject uiCamera = new GameObject("UICamera");
        uiCamera.transform.SetParent(uiRoot.transform, false);
        Camera uiCam = uiCamera.AddComponent<Camera>();
        Transform top = null;
        foreach (string layer in Enum.GetNames(typeof(PanelLayer)))
        {
            GameObject canvas = new GameObject("Canvas" + layer);
            canvas.AddComponent<Canvas>().worldCamera = uiCam;
            canvas.transform.SetParent(uiRoot.transform, false);
            top = canvas.transform;
        }

        GameObject movie = new GameObject("imgMovie");
        movie.transform.SetParent(top, false);
        RawImage imgMovie = movie.AddComponent<RawImage>();
        movie.AddComponent<Button>();
        movie.SetActive(false);

        GameObject eventSystem = new GameObject("EventSystem");
        eventSystem.transform.SetParent(main.transform, false);
        eventSystem.AddComponent<EventSystem>();

        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.transform.SetParent(main.transform, false);
        camera.AddComponent<Camera>();

        Main mainComp = main.AddComponent<Main>();
        mainComp.imgMovie = imgMovie;
        main.SetActive(true);
        return mainComp;
    }

    public static void Frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            EngineLoop.RunFrame();
            if (FrameSleepMs > 0)
            {
                Thread.Sleep(FrameSleepMs);
            }
        }
    }

    /// <summary>
    /// Runs frames until the condition holds or maxFrames have run; true when it holds.</summary>
    public static bool FramesUntil(Func<bool> condition, int maxFrames)
    {
        for (int i = 0; i < maxFrames; i++)
        {
            if (condition())
            {
                return true;
            }
            Frames(1);
        }
        return condition();
    }

    /// <summary>
    /// What the player sees: the intro movie, the loading screen and the shown panels.</summary>
    public static List<GameObject> VisiblePanels()
    {
        List<GameObject> list = new List<GameObject>();
        if (Main.Instance != null && Main.Instance.imgMovie != null && Main.Instance.imgMovie.gameObject.activeInHierarchy)
        {
            list.Add(Main.Instance.imgMovie.gameObject);
        }
        if (SceneLoading.Instance != null && SceneLoading.Instance.gameObject.activeInHierarchy)
        {
            list.Add(SceneLoading.Instance.gameObject);
        }
        List<BasePanel> panels = new List<BasePanel>(Object.FindObjectsOfType<BasePanel>());
        panels.Sort((a, b) => a.Layer != b.Layer ? a.Layer.CompareTo(b.Layer) : string.CompareOrdinal(a.name, b.name));
        foreach (BasePanel panel in panels)
        {
            if (panel.Visible && panel.gameObject.activeInHierarchy && AnyChildActive(panel.transform))
            {
                list.Add(panel.gameObject);
            }
        }
        return list;
    }

    public static string PanelName(GameObject go)
    {
        return go.name.Replace("(Clone)", "");
    }

    /// <summary>
    /// One block per visible panel: its texts, then its buttons, toggles and input fields, each
    /// with the path that click, type and toggle take ("Panel/Child/...").</summary>
    public static string Describe()
    {
        StringBuilder sb = new StringBuilder();
        foreach (GameObject panel in VisiblePanels())
        {
            string name = PanelName(panel);
            sb.AppendLine("[" + name + "]");
            DescribeNode(panel.transform, name, sb);
        }
        return sb.ToString();
    }

    static void DescribeNode(Transform node, string path, StringBuilder sb)
    {
        if (!node.gameObject.activeInHierarchy)
        {
            return;
        }
        Text text = node.GetComponent<Text>();
        if (text != null && !string.IsNullOrEmpty(text.text))
        {
            sb.AppendLine("  text   " + path + ": " + text.text);
        }
        Button button = node.GetComponent<Button>();
        if (button != null)
        {
            sb.AppendLine("  button " + path + (button.IsActive() && button.IsInteractable() ? "" : " (disabled)"));
        }
        Toggle toggle = node.GetComponent<Toggle>();
        if (toggle != null)
        {
            sb.AppendLine("  toggle " + path + (toggle.isOn ? " [on]" : " [off]"));
        }
        InputField input = node.GetComponent<InputField>();
        if (input != null)
        {
            sb.AppendLine("  input  " + path + " = \"" + input.text + "\"");
        }
        for (int i = 0; i < node.childCount; i++)
        {
            Transform child = node.GetChild(i);
            DescribeNode(child, path + "/" + child.name, sb);
        }
    }

    /// <summary>
    /// The visible object at "Panel/Child/...", or null.</summary>
    public static GameObject Find(string path)
    {
        int slash = path.IndexOf('/');
        string panelName = slash < 0 ? path : path.Substring(0, slash);
        foreach (GameObject panel in VisiblePanels())
        {
            if (PanelName(panel) != panelName)
            {
                continue;
            }
            if (slash < 0)
            {
                return panel;
            }
            Transform t = panel.transform.Find(path.Substring(slash + 1));
            if (t != null && t.gameObject.activeInHierarchy)
            {
                return t.gameObject;
            }
        }
        return null;
    }

    /// <summary>
    /// A tap on the button; null when done, else what went wrong.</summary>
    public static string Click(string path)
    {
        Button button = Get<Button>(path);
        if (button == null)
        {
            return "no button at " + path;
        }
        button.OnPointerClick(new PointerEventData(EventSystem.current));
        return null;
    }

    public static string Toggle(string path)
    {
        Toggle toggle = Get<Toggle>(path);
        if (toggle == null)
        {
            return "no toggle at " + path;
        }
        toggle.OnPointerClick(new PointerEventData(EventSystem.current));
        return null;
    }

    public static string Type(string path, string text)
    {
        InputField input = Get<InputField>(path);
        if (input == null)
        {
            return "no input field at " + path;
        }
        input.ActivateInputField();
        input.text = text;
        input.DeactivateInputField();
        return null;
    }

    static T Get<T>(string path) where T : Component
    {
        GameObject go = Find(path);
        return go != null ? go.GetComponent<T>() : null;
    }

    static bool AnyChildActive(Transform t)
    {
        for (int i = 0; i < t.childCount; i++)
        {
            if (t.GetChild(i).gameObject.activeSelf)
            {
                return true;
            }
        }
        return t.childCount == 0;
    }
}
