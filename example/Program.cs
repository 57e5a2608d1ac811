// The engine's host part (shared/engine.md): builds the scenes of shared/level.md in code, as the
// engine would load them, then runs frames from typed input lines.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds a two-scene game in code and drives it from console lines. The static fields create the
/// events, dialogues, player variable and scrap requirement once, so every reload of the level
/// reuses the same instances. The static constructor registers Menu at build index 0 and Nivel at
/// 1. Main calls Start, which queues scene 0 and builds it at once, then passes each line to Line,
/// which parses it, sets Input and runs the frames. Nivel uses the helpers below to wire the robot,
/// zones, scrap, parts, the roach, a goal trigger and a Juego object whose listeners turn events
/// into dialogue or game over.
/// </summary>
public static class Program
{
    // Assets outlive scenes.
    static readonly GameEvent inicio = Asset<GameEvent>("Inicio"), cabezaRecogida = Asset<GameEvent>("CabezaRecogida"),
        bocaRecogida = Asset<GameEvent>("BocaRecogida"), meta = Asset<GameEvent>("Meta"), fin = Asset<GameEvent>("Fin");
    /// <summary>
    /// Dialog runs its inner call first, so Intro2 exists when Intro1 is made and links to it
    /// through siguiente; final carries fin, which Nivel ties to manager.GameOver.
    /// </summary>
    static readonly Dialogo intro = Dialog("Intro1", 2, true, Dialog("Intro2", 2)), cabezaDialogo = Dialog("Cabeza", 2),
        bocaDialogo = Dialog("Boca", 2), final = Dialog("Final", 1, evento: fin);
    static readonly GameObjectVariable jugadorVariable = Asset<GameObjectVariable>("Jugador");
    static readonly VarInt reqChatarra = Asset<VarInt>("ReqChatarra");

    static Program()
    {
        // Set once here rather than in Nivel, so every load of the level shares this one asset and
        // its value.
        reqChatarra.valor = 2;
        // The order of Add is the build index (Menu 0, Nivel 1), and Start's LoadScene(0) relies
        // on Menu coming first.
        SceneManager.scenes.Add(("Menu", Menu));
        SceneManager.scenes.Add(("Nivel", Nivel));
    }

    public static void Main()
    {
        Start();
        // quitting is checked before each read, so once Application.Quit runs no further line is
        // read; end of input (null) also ends the loop.
        for (string line; !Application.quitting && (line = Console.ReadLine()) != null;)
            Console.WriteLine(Line(line));
    }

    public static void Start()
    {
        Application.quitting = false;
        SceneManager.LoadScene(0);
        // LoadScene only queues the index; loading here builds the menu before the first input
        // line instead of at the end of its first frame.
        Engine.LoadPendingScene();
    }

    // One input line: [N] [Axis=value ...] [Key ...] [click:NAME]; returns the status line.
    public static string Line(string line)
    {
        // Example: "165 Horizontal=1" runs 165 frames with axis Horizontal at 1, "Space" holds
        // Space for one frame, and an empty line runs one frame with nothing held.
        int frames = 1;
        string click = null;
        var axes = new Dictionary<string, float>();
        var keys = new HashSet<KeyCode>();
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // A later number overrides an earlier one; any other word that is neither click: nor
            // name=value must name a KeyCode, or Enum.Parse throws.
            if (int.TryParse(word, out var n)) frames = n;
            else if (word.StartsWith("click:")) click = word.Substring(6);
            else if (word.Contains('=')) axes[word.Split('=')[0]] = float.Parse(word.Split('=')[1]);
            else keys.Add(Enum.Parse<KeyCode>(word));
        }
        // The same key set is passed every frame, so from the second frame on Input sees it as
        // held before too: GetKeyDown is true only on the first frame of a line.
        for (int i = 0; i < frames && !Application.quitting; i++)
        {
            Input.Set(axes, keys);
            // The click comes before that frame runs; Find sees only active objects, so a hidden
            // menu's button or an unknown name does nothing.
            if (i == 0 && click != null) GameObject.Find(click)?.GetComponent<Button>()?.onClick.Invoke();
            Engine.Frame();
        }
        var robot = GameObject.Find("Robot");
        return $"frame {Engine.frame} {SceneManager.GetActiveScene().name}"
            + (robot ? $" robot {robot.transform.position} camara {Camera.main.transform.position}" : "");
    }

    static void Menu()
    {
        // These buttons get no parent, so they stay active while the menu exists and click:Jugar
        // can find them.
        var control = new GameObject("ControlEscenas").AddComponent<ControlEscenas>();
        AddButton(null, "Jugar", control.siguienteEscena);
        AddButton(null, "Salir", control.Salir);
    }

    static void Nivel()
    {
        Place("Camara", 0, 10, -8).AddComponent<Camera>();

        var robot = Place("Robot", 0);
        var jugador = robot.AddComponent<Jugador>();
        // Names must match Jugador's private instance fields exactly; an unknown name makes
        // GetField return null and SetValue throw.
        SetPrivate(jugador, "maxVelocidad", 5f);
        SetPrivate(jugador, "aceleracion", 50f);
        SetPrivate(jugador, "maxEnergia", 3);
        jugador.reqChatarra = reqChatarra;
        jugador.text = Hud<Text>("Chatarra");
        jugador.barraEnergia = Hud<Slider>("Energia");
        jugador.SpritesCabeza = Sprites("cabeza", 4);
        jugador.CabezaUI = Hud<Image>("Cabeza");
        jugador.eventoInicial = inicio;
        SetPrivate(jugador, "cuerpo", robot.AddComponent<Rigidbody>());
        SetPrivate(jugador, "myCollider", AddCollider(robot));
        robot.AddComponent<Light>();
        robot.AddComponent<ParticleSystem>();
        robot.AddComponent<AudioSource>().clip = new AudioClip { name = "voz" };
        // Registers into the jugadorVariable asset that Roboroach is also given below.
        robot.AddComponent<RegistroGameObject>().registro = jugadorVariable;

        var zonaA = Zona("ZonaA", 1);
        var respawn = Place("Respawn", 2.5f).AddComponent<Respawn>();
        respawn.escenario = zonaA;
        AddCollider(respawn.gameObject, true);
        AddChatarra(Place("Chatarra", 4), 2);
        AddChatarra(Place("Chatarra", 5.5f), 1);

        var cabeza = Place("PiezaCabeza", 7).AddComponent<Cabeza>();
        cabeza.numMaxUsos = 3;
        cabeza.alcanceRasho = 3;
        // A layer mask with only bit 8 set, the layer the roach gets below; Physics.SphereCast
        // keeps only colliders whose layer bit is in the mask it is given.
        cabeza.capas = 1 << 8;
        cabeza.SpritesTornillo = Sprites("tornillo", 3);
        cabeza.TornilloUI = Hud<Image>("Tornillo");
        cabeza.evento = cabezaRecogida;
        AddCollider(cabeza.gameObject);
        var boca = Place("Boca", 9).AddComponent<Boca>();
        boca.evento = bocaRecogida;
        AddCollider(boca.gameObject);
        var ojos = Place("Ojos", 11).AddComponent<Ojos>();
        ojos.incrementoRadioVision = 4;
        AddCollider(ojos.gameObject);
        AddCollider(Place("Oidos", 13).AddComponent<Oidos>().gameObject);
        Zona("ZonaB", 15);

        var cucaracha = Place("Cucaracha", 20);
        cucaracha.layer = 8;
        var roboroach = cucaracha.AddComponent<Roboroach>();
        roboroach.vidas = 1;
        roboroach.radioAtaqueCucaracha = 4;
        roboroach.jugadorVariable = jugadorVariable;
        // Kept inactive, so it is not found, never gets Awake and touches nothing; Instantiate
        // copies its components into a new, active object.
        var prefab = new GameObject("ChatarraCucaracha");
        prefab.SetActive(false);
        roboroach.dropChatarra = AddChatarra(prefab, 3);
        // Speed 2 moves the roach at most 2 × 0.02 = 0.04 per frame at the host's fixed step.
        cucaracha.AddComponent<NavMeshAgent>().speed = 2;
        roboroach.particulas = cucaracha.AddComponent<ParticleSystem>();
        AddCollider(cucaracha, true);

        var activador = Place("Meta", 26).AddComponent<ActivadorEvento>();
        activador.evento = meta;
        AddCollider(activador.gameObject, true);

        var juego = new GameObject("Juego");
        var manager = juego.AddComponent<Manager>();
        juego.AddComponent<SoundManager>();
        var control = juego.AddComponent<ControlEscenas>();
        var soliloquio = juego.AddComponent<Soliloquio>();
        soliloquio.componenteTexto = Hud<Text>("Dialogo");
        soliloquio.imagenFondo = new GameObject("Fondo");
        var progreso = juego.AddComponent<ProgresoCabeza>();
        progreso.jugador = jugador;
        progreso.SpritesCabeza = Sprites("progreso", 5);
        progreso.CabezaUI = Hud<Image>("Progreso");
        var desgaste = juego.AddComponent<Desgaste>();
        desgaste.cabeza = cabeza;
        desgaste.SpritesTornillo = Sprites("desgaste", 4);
        desgaste.TornilloUI = Hud<Image>("Desgaste");
        Listen(juego, inicio, () => soliloquio.flujoDialogo(intro));
        Listen(juego, cabezaRecogida, () => soliloquio.flujoDialogo(cabezaDialogo));
        Listen(juego, bocaRecogida, () => soliloquio.flujoDialogo(bocaDialogo));
        Listen(juego, meta, () => soliloquio.flujoDialogo(final));
        Listen(juego, fin, manager.GameOver);

        // The menus start hidden, and their buttons are parented to them, so Find cannot reach
        // those buttons until a menu is shown.
        manager.menuPausa = new GameObject("MenuPausa");
        manager.menuPausa.SetActive(false);
        AddButton(manager.menuPausa, "Continuar", manager.desactivarPausa);
        AddButton(manager.menuPausa, "Reiniciar", control.reiniciarEscenaActual);
        AddButton(manager.menuPausa, "Menu", () => control.menuPrincipal("Menu"));
        AddButton(manager.menuPausa, "Salir", control.Salir);
        manager.menuFinJuego = new GameObject("MenuFin");
        manager.menuFinJuego.SetActive(false);
        AddButton(manager.menuFinJuego, "Reiniciar", control.reiniciarEscenaActual);
        AddButton(manager.menuFinJuego, "Menu", () => control.menuPrincipal("Menu"));
    }

    static T Asset<T>(string name) where T : ScriptableObject, new()
    {
        var asset = ScriptableObject.CreateInstance<T>();
        asset.name = name;
        return asset;
    }

    static Dialogo Dialog(string texto, float duracion, bool italica = false, Dialogo siguiente = null, GameEvent evento = null)
    {
        var dialogo = Asset<Dialogo>(texto);
        dialogo.texto = texto;
        dialogo.duracion = duracion;
        dialogo.italica = italica;
        dialogo.siguiente = siguiente;
        dialogo.evento = evento;
        return dialogo;
    }

    /// <summary>
    /// Example: Sprites("tornillo", 3) gives tornillo0 to tornillo2, the names that appear in the
    /// printed sprite changes.
    /// </summary>
    static Sprite[] Sprites(string name, int count) => Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();

    // The editor sets private [SerializeField] fields; here reflection does.
    static void SetPrivate(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);

    static GameObject Place(string name, float x, float y = 1, float z = 0)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, z);
        return gameObject;
    }

    static T Hud<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// With the default radius, two colliders touch once their centres are within 1.0.
    /// </summary>
    static CapsuleCollider AddCollider(GameObject gameObject, bool isTrigger = false, float radius = 0.5f)
    {
        var collider = gameObject.AddComponent<CapsuleCollider>();
        collider.isTrigger = isTrigger;
        collider.radius = radius;
        return collider;
    }

    static Chatarra AddChatarra(GameObject gameObject, int valor)
    {
        var chatarra = gameObject.AddComponent<Chatarra>();
        chatarra.valor = valor;
        AddCollider(gameObject);
        return chatarra;
    }

    static MoverCamara Zona(string name, float x)
    {
        var zona = Place(name, x).AddComponent<MoverCamara>();
        // From ZonaA at (1, 1, 0), this offset gives (1, 10, -8), the camera position a respawn
        // test expects.
        zona.offset = new Vector3(0, 9, -8);
        AddCollider(zona.gameObject, true, 1);
        return zona;
    }

    static void Listen(GameObject gameObject, GameEvent evento, UnityAction response)
    {
        var listener = gameObject.AddComponent<GameEventListener>();
        listener.Event = evento;
        listener.response = new UnityEvent();
        listener.response.AddListener(response);
    }

    static void AddButton(GameObject menu, string name, UnityAction onClick)
    {
        var button = Hud<Button>(name);
        button.transform.SetParent(menu?.transform);
        button.onClick.AddListener(onClick);
    }
}
