// The host's part of the game (what Unity does): builds the first scene, runs frames, and is the
// screen and touch: describes the visible UI and the world objects that take touches, and taps,
// drags and holds, types, toggles and picks by path, through the engine's event path.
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
    /// One block per visible panel: its texts, then its buttons, toggles, input fields, dropdowns
    /// (options and value) and other objects that take touches, each with the path that click,
    /// drag, type, toggle and pick take ("Panel/Child/..."); then [World]: the objects outside the
    /// panels that take touches, by their path in the scene.</summary>
    public static string Describe()
    {
        StringBuilder sb = new StringBuilder();
        foreach (GameObject panel in VisiblePanels())
        {
            string name = PanelName(panel);
            sb.AppendLine("[" + name + "]");
            DescribeNode(panel.transform, name, sb);
        }
        List<string> world = new List<string>();
        foreach (KeyValuePair<string, GameObject> w in WorldObjects())
        {
            world.Add("  touch  " + w.Key + Texts(w.Value.transform));
        }
        if (world.Count > 0)
        {
            sb.AppendLine("[World]");
            world.ForEach(line => sb.AppendLine(line));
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
        Toggle toggle = node.GetComponent<Toggle>();
        InputField input = node.GetComponent<InputField>();
        Dropdown dropdown = node.GetComponent<Dropdown>();
        if (button != null)
        {
            sb.AppendLine("  button " + path + (button.IsActive() && button.IsInteractable() ? "" : " (disabled)"));
        }
        if (toggle != null)
        {
            sb.AppendLine("  toggle " + path + (toggle.isOn ? " [on]" : " [off]"));
        }
        if (input != null)
        {
            sb.AppendLine("  input  " + path + " = \"" + input.text + "\"");
        }
        if (dropdown != null)
        {
            List<string> options = dropdown.options.ConvertAll(o => o.text);
            sb.AppendLine("  dropdown " + path + " = " + dropdown.value + " (" + string.Join(" | ", options) + ")");
        }
        if (button == null && toggle == null && input == null && dropdown == null && TakesTouch(node.gameObject))
        {
            sb.AppendLine("  touch  " + path);
        }
        for (int i = 0; i < node.childCount; i++)
        {
            Transform child = node.GetChild(i);
            DescribeNode(child, path + "/" + child.name, sb);
        }
    }

    static string Texts(Transform t)
    {
        List<string> texts = new List<string>();
        foreach (Text text in t.GetComponentsInChildren<Text>())
        {
            if (!string.IsNullOrEmpty(text.text))
            {
                texts.Add(text.text);
            }
        }
        return texts.Count > 0 ? ": " + string.Join(" ", texts) : "";
    }

    static bool TakesTouch(GameObject go)
    {
        return ExecuteEvents.GetEventHandler<IPointerDownHandler>(go) == go || ExecuteEvents.GetEventHandler<IPointerClickHandler>(go) == go
            || ExecuteEvents.GetEventHandler<IDragHandler>(go) == go;
    }

    /// <summary>
    /// The active objects outside the canvases that take touches, by scene path; a path shared by
    /// several gets "#2", "#3", ... from the second on.</summary>
    public static List<KeyValuePair<string, GameObject>> WorldObjects()
    {
        List<KeyValuePair<string, GameObject>> list = new List<KeyValuePair<string, GameObject>>();
        Dictionary<string, int> seen = new Dictionary<string, int>();
        foreach (MonoBehaviour mb in Object.FindObjectsOfType<MonoBehaviour>())
        {
            GameObject go = mb.gameObject;
            if (!(mb is IEventSystemHandler) || go.GetComponentInParent<Canvas>() != null || list.Exists(p => p.Value == go))
            {
                continue;
            }
            string path = go.name;
            for (Transform t = go.transform.parent; t != null; t = t.parent)
            {
                path = t.name + "/" + path;
            }
            seen[path] = seen.TryGetValue(path, out int n) ? n + 1 : 1;
            list.Add(new KeyValuePair<string, GameObject>(seen[path] > 1 ? path + "#" + seen[path] : path, go));
        }
        list.Sort((a, b) => string.CompareOrdinal(a.Key, b.Key));
        return list;
    }

    /// <summary>
    /// The visible object at "Panel/Child/...", or the world object at its scene path, or null.</summary>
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
        foreach (KeyValuePair<string, GameObject> w in WorldObjects())
        {
            if (w.Key == path)
            {
                return w.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// A finger's tap on the object: pointer down, a frame, pointer up and click, a frame; null
    /// when done, else what went wrong.</summary>
    public static string Click(string path)
    {
        return Drag(path, 0, 0, 0);
    }

    /// <summary>
    /// A finger pressed at the object, moved by dx, dy pixels over a few frames, held there for
    /// hold frames and lifted, with the events and touches the engine would raise: pointer down;
    /// begin-drag, drag (on a handler of drag) once it moves; pointer up, end-drag, and the click
    /// when it never left a pressed handler that takes clicks.</summary>
    public static string Drag(string path, float dx, float dy, int hold)
    {
        GameObject go = Find(path);
        if (go == null || !TakesTouchAbove(go))
        {
            return "nothing to touch at " + path;
        }
        const int moveFrames = 3;
        Vector2 start = go.transform.position;
        PointerEventData e = new PointerEventData(EventSystem.current) { pointerId = 0, position = start, pressPosition = start, eligibleForClick = true };
        Touch(start, TouchPhase.Began);
        GameObject press = ExecuteEvents.ExecuteHierarchy(go, e, ExecuteEvents.pointerDownHandler) ?? ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
        GameObject drag = ExecuteEvents.GetEventHandler<IDragHandler>(go);
        Frames(1);
        for (int i = 1; i <= moveFrames && (dx != 0 || dy != 0); i++)
        {
            Vector2 at = start + new Vector2(dx, dy) * i / moveFrames;
            e.delta = at - e.position;
            e.position = at;
            Touch(at, TouchPhase.Moved);
            // The engine's drag threshold: 10 pixels from the press.
            if (!e.dragging && drag != null && (at - start).sqrMagnitude >= 100f)
            {
                ExecuteEvents.Execute(drag, e, ExecuteEvents.beginDragHandler);
                e.dragging = true;
            }
            if (e.dragging)
            {
                if (press != drag)
                {
                    ExecuteEvents.Execute(press, e, ExecuteEvents.pointerUpHandler);
                    e.eligibleForClick = false;
                    press = null;
                }
                ExecuteEvents.Execute(drag, e, ExecuteEvents.dragHandler);
            }
            Frames(1);
        }
        e.delta = Vector2.zero;
        for (int i = 0; i < hold; i++)
        {
            Touch(e.position, TouchPhase.Stationary);
            Frames(1);
        }
        Touch(e.position, TouchPhase.Ended);
        ExecuteEvents.Execute(press, e, ExecuteEvents.pointerUpHandler);
        if (press != null && press == ExecuteEvents.GetEventHandler<IPointerClickHandler>(go) && e.eligibleForClick)
        {
            ExecuteEvents.Execute(press, e, ExecuteEvents.pointerClickHandler);
        }
        if (e.dragging)
        {
            ExecuteEvents.Execute(drag, e, ExecuteEvents.endDragHandler);
        }
        Frames(1);
        Input.SetTouches(Input.touchSupported);
        return null;
    }

    static void Touch(Vector2 position, TouchPhase phase)
    {
        Input.SetTouches(Input.touchSupported, new Touch { fingerId = 0, position = position, phase = phase });
    }

    static bool TakesTouchAbove(GameObject go)
    {
        return ExecuteEvents.GetEventHandler<IPointerDownHandler>(go) != null || ExecuteEvents.GetEventHandler<IPointerClickHandler>(go) != null
            || ExecuteEvents.GetEventHandler<IDragHandler>(go) != null;
    }

    public static string Toggle(string path)
    {
        if (Get<Toggle>(path) == null)
        {
            return "no toggle at " + path;
        }
        return Click(path);
    }

    /// <summary>
    /// Text typed into the field, as the keyboard does: focus, the text, and the end of the edit.</summary>
    public static string Type(string path, string text)
    {
        InputField input = Get<InputField>(path);
        if (input == null)
        {
            return "no input field at " + path;
        }
        ExecuteEvents.Execute<InputField>(input.gameObject, new BaseEventData(EventSystem.current), (field, e) =>
        {
            field.ActivateInputField();
            field.text = text;
            field.DeactivateInputField();
        });
        return null;
    }

    /// <summary>
    /// Option index of the dropdown chosen from its list (the list itself is not drawn).</summary>
    public static string Pick(string path, int index)
    {
        Dropdown dropdown = Get<Dropdown>(path);
        if (dropdown == null)
        {
            return "no dropdown at " + path;
        }
        if (index < 0 || index >= dropdown.options.Count)
        {
            return "no option " + index + " (" + dropdown.options.Count + " options)";
        }
        Click(path);
        ExecuteEvents.Execute<Dropdown>(dropdown.gameObject, new BaseEventData(EventSystem.current), (d, e) => d.value = index);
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
