// The engine's part for the scripts in src/: builds the scene that the editor would load, fills the
// inspector fields, puts each button's tap handler in place, calls Start, turns a tap on a button
// into its handler's call and tells what the screen shows. Program.cs and the tests both use it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
    // The panels in drawing order, the front one first, with what each holds.
    static readonly (string panel, string[] parts)[] Panels =
    {
        ("title_panel", new[] { "title_i", "title_text", "title_b" }),
        ("casino_panel", new[] { "casino_i", "cm_text", "cs1_text", "cs2_text", "cs3_text", "casino_gold", "casino_b", "modoru_b" }),
        ("battle_panel", new[] { "battle_i", "boss_i", "bm_text", "bs_text", "battle_b" }),
        ("main_panel", new[] { "siro_i", "mm_text", "ms_text", "main_b", "go_battle_b", "go_casino_b", "go_sonota_b" }),
    };

    // Each button's OnClick entry: the handler it holds, the handler's method and the object's tag.
    static readonly Dictionary<string, (Func<GameObject, MonoBehaviour> add, string method, string tag)> Handlers = new()
    {
        ["go_battle_b"] = (o => o.AddComponent<btap>(), "tapon", "battle"),
        ["go_casino_b"] = (o => o.AddComponent<btap>(), "tapon", "casino"),
        ["go_sonota_b"] = (o => o.AddComponent<btap>(), "tapon", "siro"),
        ["modoru_b"] = (o => o.AddComponent<btap>(), "tapon", "modoru"),
        ["battle_b"] = (o => o.AddComponent<battletap>(), "baton", "bb"),
        ["main_b"] = (o => o.AddComponent<battletap>(), "baton", "mb"),
        ["title_b"] = (o => o.AddComponent<titletap>(), "titleon", null),
        ["casino_b"] = (o => o.AddComponent<casinotap>(), "casinoon", null),
    };

    readonly Dictionary<string, GameObject> objects = new();
    public readonly GameMaster master;

    public Scene()
    {
        master = Obj("GameMaster").AddComponent<GameMaster>();
        var om = Obj("OM");
        om.AddComponent<AudioSource>();
        Fill(om.AddComponent<soundmg>());
        Fill(master);
    }

    GameObject Obj(string name)
    {
        if (!objects.TryGetValue(name, out var o)) objects[name] = o = new GameObject(name);
        return o;
    }

    // Sets every public field of a script, as the inspector does: placeholders for the art and sound.
    void Fill(MonoBehaviour script)
    {
        foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            var name = field.Name;
            var panel = name.Replace("_p", "_panel");
            object value = field.FieldType.Name switch
            {
                nameof(Sprite) => new Sprite { name = name },
                nameof(AudioClip) => new AudioClip { name = name },
                nameof(GameObject) => Obj(name),
                // main_p, battle_p, title_p and casino_p move the panels of those names
                nameof(Transform) => Obj(Panels.Any(p => p.panel == panel) ? panel : name).transform,
                nameof(Text) => Obj(name).AddComponent<Text>(),
                nameof(Image) => Obj(name).AddComponent<Image>(),
                nameof(Button) => AddButton(Obj(name)),
                _ => null,
            };
            if (value != null) field.SetValue(script, value);
        }
    }

    Button AddButton(GameObject button)
    {
        button.AddComponent<Image>();
        var (add, _, tag) = Handlers[button.name];
        button.tag = tag;
        var handler = add(button);
        handler.GetType().GetField("GGM").SetValue(handler, master.gameObject);
        return button.AddComponent<Button>();
    }

    public void Start()
    {
        foreach (var o in objects.Values.Where(o => o.GetComponent<MonoBehaviour>() != null).ToList())
            o.SendMessage("Start");
    }

    static bool AtOrigin(Vector3 v) => v.x == 0 && v.y == 0 && v.z == 0;

    static bool OnScreen(Vector3 v) => Math.Abs(v.x) <= 1000 && Math.Abs(v.y) <= 1000;

    (string panel, string[] parts) ShownPanel => Panels.FirstOrDefault(p => AtOrigin(Obj(p.panel).transform.localPosition));

    public string Shown => ShownPanel.panel;

    // The buttons of the panel shown whose place is on screen: the code hides a button by moving it away.
    IEnumerable<string> ButtonsOnScreen(string[] parts) =>
        (parts ?? Array.Empty<string>()).Where(p => Handlers.ContainsKey(p) && OnScreen(Obj(p).transform.localPosition));

    // Taps a button by its GameMaster field name; false, and nothing tapped, when it is not on the screen.
    public bool Tap(string button)
    {
        if (!ButtonsOnScreen(ShownPanel.parts).Contains(button)) return false;
        Obj(button).SendMessage(Handlers[button].method);
        return true;
    }

    public string Screen()
    {
        var shown = ShownPanel;
        if (shown.panel == null) return "(no panel on the screen)";
        var lines = new List<string> { $"== {shown.panel} ==" };
        foreach (var part in shown.parts.Where(p => !Handlers.ContainsKey(p)))
        {
            var o = Obj(part);
            if (o.GetComponent<Text>() is Text text) lines.Add($"{part}: {text.text?.Replace("\n", " / ")}");
            else lines.Add($"{part}: {o.GetComponent<Image>().sprite?.name}");
        }
        lines.Add("buttons: " + string.Join(" ", ButtonsOnScreen(shown.parts)));
        return string.Join("\n", lines);
    }
}
