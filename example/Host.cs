// The host's part of the game: what Unity and a player's device would do. It starts the game
// server stand-in and points the game at it, loads Scene_Home, runs the frames, and turns typed
// commands into the taps and button presses a player makes. It reads the screen back for `show`.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace TPuzzleExample
{
    public static class Host
    {
        /// <summary>
        /// These count the entries of `Engine.Errors`, `Engine.Sounds` and `Engine.OpenedUrls`
        /// already reported to the player. `NewErrors` and `Show` advance them, so each entry is
        /// reported once.
        /// </summary>
        static int errorsShown, soundsShown, urlsShown;

        /// <summary>Starts the game server stand-in on a free loopback port, points the game at it and lets the device trust its certificate.</summary>
        public static GameServer.Server StartServer()
        {
            var server = new GameServer.Server();
            HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + server.Port);
            Engine.TrustedCertificates.Add(server.Certificate);
            return server;
        }

        /// <summary>A launch: a fresh engine on Scene_Home, PlayerPrefs as they are.</summary>
        public static void Launch()
        {
            Engine.Reset();
            // The counters restart with the launch, so the first `show` reports from the start of
            // the engine's lists.
            errorsShown = soundsShown = urlsShown = 0;
            // Builders must be in `Engine.Scenes` before `LoadScene` asks for `Scene_Home` by
            // name.
            Scenes.Register();
            Engine.LoadScene("Scene_Home");
            // One frame runs right after the load, so the first command meets a scene whose
            // scripts have already run once.
            Engine.Frame();
        }

        /// <summary>
        /// Splits on spaces, except inside double quotes, and drops the quote characters. `type
        /// NameText "a  b"` gives `type`, `NameText`, `a  b`. Runs of spaces give no empty words,
        /// but `""` gives one empty word because `any` is set. An unclosed quote keeps the rest of
        /// the line as one word.
        /// </summary>
        static List<string> Words(string line)
        {
            var words = new List<string>();
            var word = new StringBuilder();
            bool quoted = false, any = false;
            foreach (char ch in line)
            {
                if (ch == '"') { quoted = !quoted; any = true; }
                else if (ch == ' ' && !quoted) { if (any) words.Add(word.ToString()); word.Clear(); any = false; }
                else { word.Append(ch); any = true; }
            }
            if (any) words.Add(word.ToString());
            return words;
        }

        /// <summary>Runs one command line and returns what the player is told.</summary>
        public static string Execute(string line)
        {
            // A `FormatException` comes from the `Parse` calls. An `ArgumentOutOfRangeException`
            // comes from reading a word the line does not have, such as `tap 2`. Both answer with
            // the command list, and any other exception propagates.
            try { return Command(Words(line)); }
            catch (Exception e) when (e is FormatException || e is ArgumentOutOfRangeException) { return Command(new List<string> { "help" }); }
        }

        /// <summary>
        /// Dispatches on the first word. `show` and unknown words return at once; the rest fall
        /// through so errors the command raised are appended.
        /// </summary>
        static string Command(List<string> w)
        {
            // An empty line answers nothing and leaves pending errors for the next command.
            if (w.Count == 0) return "";
            string said;
            switch (w[0])
            {
                case "click": said = Click(w[1], w[2], w.Count > 3 ? w[3] : null); break;
                case "tap": said = Tap(int.Parse(w[1]), int.Parse(w[2])); break;
                case "type":
                    // The field is found by its object name, and the text goes straight into its
                    // `Text` component. The remaining words are rejoined with single spaces, so
                    // keep extra spaces inside quotes.
                    var field = GameObject.Find(w[1]);
                    if (field == null) return "no visible field " + w[1];
                    field.GetComponent<Text>().text = string.Join(" ", w.Skip(2));
                    Engine.Frame();
                    said = "";
                    break;
                case "drag": said = Drag(w[1], float.Parse(w[2], CultureInfo.InvariantCulture)); break;
                case "key":
                    // Always presses Escape, whatever word follows `key`.
                    Engine.PressKey(KeyCode.Escape);
                    Engine.Frame();
                    said = "";
                    break;
                case "tilt":
                    // Only the device reading changes; scripts see it at the next frame that
                    // `wait` or another command runs.
                    Input.acceleration = new Vector3(F(w[1]), F(w[2]), F(w[3]));
                    said = "";
                    break;
                case "net":
                    // Any word other than `off` makes the network reachable.
                    Application.internetReachability = w[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
                    said = "";
                    break;
                case "wait": Engine.Run(F(w[1])); said = ""; break;
                case "show": return Show();
                // Reached by `help`, by unknown words and by `Execute` after a parse or
                // missing-word failure.
                default: return "commands: click <object> <method> [argument], tap <row> <col>, type <object> <text>, drag <carousel> <dx>, key escape, tilt <x> <y> <z>, net on|off, wait <seconds>, show, quit";
            }
            // Each new error starts with a newline, which `Program` trims when nothing precedes
            // it.
            return said + NewErrors();
        }

        /// <summary>
        /// Invariant culture makes `0.5` parse the same on every locale.
        /// </summary>
        static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        /// <summary>
        /// Reports the errors logged since the last report and moves `errorsShown` past them.
        /// </summary>
        static string NewErrors()
        {
            var sb = new StringBuilder();
            for (; errorsShown < Engine.Errors.Count; errorsShown++) sb.Append("\nerror: " + Engine.Errors[errorsShown]);
            return sb.ToString();
        }

        /// <summary>
        /// Falls back to every engine object, so a handler argument may name an object that
        /// `GameObject.Find` does not return.
        /// </summary>
        static GameObject FindAny(string name) => GameObject.Find(name) ?? Engine.Objects.FirstOrDefault(o => o.name == name);

        /// <summary>A UI button: calls the handler a scene's button names on the named, visible object.</summary>
        static string Click(string objectName, string method, string argument)
        {
            // Only handlers that `Scenes.Buttons` lists for this object name can be called,
            // whatever public methods its scripts have.
            if (!Scenes.Buttons.TryGetValue(objectName, out var handlers) || !handlers.Contains(method))
                return "no button calls " + method + " on " + objectName;
            var go = GameObject.Find(objectName);
            if (go == null) return "no visible object " + objectName;
            foreach (var script in go.GetComponents<MonoBehaviour>())
            {
                // Matches by name and arity: no argument means a parameterless method, one
                // argument a one-parameter method. The first component that has such a method is
                // the one called.
                var m = script.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (argument == null ? 0 : 1));
                if (m == null) continue;
                object[] args = null;
                if (argument != null)
                {
                    // The argument is converted by parameter type: `int`, `bool`, `GameObject`,
                    // `Text`, otherwise the raw string. A bad `int` or `bool` ends in the help
                    // text. An unknown object name passes null.
                    Type t = m.GetParameters()[0].ParameterType;
                    args = new[] {
                        t == typeof(int) ? int.Parse(argument) :
                        t == typeof(bool) ? bool.Parse(argument) :
                        t == typeof(GameObject) ? FindAny(argument) :
                        t == typeof(Text) ? FindAny(argument)?.GetComponent<Text>() : (object)argument };
                }
                Engine.Guard(() => m.Invoke(script, args));
                // A frame after the handler lets scripts react before the result is returned.
                Engine.Frame();
                return "";
            }
            // Reached when the button list allows the method but no component has it with the
            // given arity.
            return "no method " + method + " on " + objectName;
        }

        /// <summary>A swipe on a carousel: its panel moves by dx between StartDrag and EndDrag.</summary>
        static string Drag(string objectName, float dx)
        {
            // A carousel is any script on the object with a public field named `panel`.
            var go = GameObject.Find(objectName);
            var script = go?.GetComponents<MonoBehaviour>().FirstOrDefault(s => s.GetType().GetField("panel") != null);
            if (script == null) return "no carousel " + objectName;
            var panel = (RectTransform)script.GetType().GetField("panel").GetValue(script);
            // The drag goes in order: `StartDrag`, the panel moved by dx, one frame, then
            // `EndDrag`. For a carousel with buttons 500 apart, `drag ScrollControl -500` shifts
            // the panel by one button.
            script.GetType().GetMethod("StartDrag").Invoke(script, null);
            panel.anchoredPosition = new Vector2(panel.anchoredPosition.x + dx, panel.anchoredPosition.y);
            Engine.Frame();
            script.GetType().GetMethod("EndDrag").Invoke(script, null);
            // 1.5 seconds of frames pass before the command returns, so the motion after `EndDrag`
            // plays out first.
            Engine.Run(1.5f);
            return "";
        }

        /// <summary>
        /// Keyed by board size n: x is the half-width of the tile centres, and top and bottom are
        /// the centre heights of the first and last row. Only n of 4, 5 and 6 have entries.
        /// </summary>
        static readonly Dictionary<int, (float x, float top, float bottom)> cells = new Dictionary<int, (float, float, float)>
        {
            [4] = (2.0884f, 2.061f, -2.121f), [5] = (2.226f, 2.185f, -2.263f), [6] = (2.325f, 2.295f, -2.355f),
        };

        static (int row, int col) Cell(Vector3 p, int n)
        {
            var c = cells[n];
            // Row is (top − y) divided by the row step, and col is (x + half-width) divided by the
            // column step, both rounded. For n = 4 the row step is (2.061 + 2.121) / 3 ≈ 1.394. A
            // tile at y = −2.121 gives row 3, and at x = −2.0884 gives col 0. Rounding snaps a
            // tile that is slightly off its cell.
            return ((int)Math.Round((c.top - p.y) / ((c.top - c.bottom) / (n - 1))), (int)Math.Round((p.x + c.x) / (2 * c.x / (n - 1))));
        }

        /// <summary>
        /// Yields the active children of `Board` in child order; inactive ones are skipped.
        /// </summary>
        static IEnumerable<GameObject> Tiles()
        {
            var board = GameObject.Find("Board");
            if (board == null) yield break;
            for (int i = 0; i < board.transform.childCount; i++)
                if (board.transform.GetChild(i).gameObject.activeSelf) yield return board.transform.GetChild(i).gameObject;
        }

        /// <summary>The board as the screen shows it: tile numbers by cell, 0 for the empty cell.</summary>
        public static int[,] Board()
        {
            var board = GameObject.Find("Board");
            if (board == null || board.transform.childCount == 0) return null;
            // The size comes from the child count, inactive children included: 16 gives 4, 25
            // gives 5, 36 gives 6.
            int n = (int)Math.Round(Math.Sqrt(board.transform.childCount));
            var grid = new int[n, n];
            foreach (var tile in Tiles())
            {
                var (r, c) = Cell(tile.transform.position, n);
                // The number is read after the underscore of the sprite name, so `Pic3_7` gives 7.
                // A tile with no sprite reads as 0, and cells with no active tile also stay 0.
                string sprite = tile.GetComponent<SpriteRenderer>().sprite?.name ?? "_0";
                grid[r, c] = int.Parse(sprite.Substring(sprite.IndexOf('_') + 1));
            }
            return grid;
        }

        /// <summary>The cell the tutorial's pointer is on.</summary>
        public static (int row, int col) Pointer()
            => Cell(GameObject.Find("hand").transform.position, (int)Math.Round(Math.Sqrt(GameObject.Find("Board").transform.childCount)));

        /// <summary>A touch on the tile in that cell, while its collider is enabled.</summary>
        static string Tap(int row, int col)
        {
            var board = GameObject.Find("Board");
            if (board == null) return "no board";
            int n = (int)Math.Round(Math.Sqrt(board.transform.childCount));
            // The tap goes to the first active tile whose position rounds to the cell.
            var tile = Tiles().FirstOrDefault(t => Cell(t.transform.position, n) == (row, col));
            // A disabled collider refuses the tap, just as an untouchable tile would.
            if (tile == null || !tile.GetComponent<BoxCollider2D>().enabled) return "nothing to tap there";
            // The touch is delivered as the `OnMouseUp` message, then one frame runs.
            Engine.SendMessage(tile, "OnMouseUp");
            Engine.Frame();
            return "";
        }

        /// <summary>An object's text and picture; a plain leaf, such as a button, by its name.</summary>
        static void Describe(Transform t, StringBuilder sb)
        {
            var text = t.GetComponent<Text>();
            var image = t.GetComponent<Image>();
            bool shown = false;
            // Text is printed as `name="text"` with newlines escaped, so each panel stays on one
            // line.
            if (text != null && text.text != "") { sb.Append(" " + t.name + "=\"" + text.text.Replace("\n", "\\n") + "\""); shown = true; }
            // An image is printed as `name[sprite]`, only when it is enabled and has a sprite.
            if (image != null && image.sprite != null && image.enabled) { sb.Append(" " + t.name + "[" + image.sprite.name + "]"); shown = true; }
            var children = Enumerable.Range(0, t.childCount).Select(t.GetChild).Where(c => c.gameObject.activeSelf).ToList();
            // An object is printed by bare name only as a leaf with neither `Text` nor `Image`. A
            // `Text` whose text is empty prints nothing.
            if (!shown && children.Count == 0 && text == null && image == null) sb.Append(" " + t.name);
            // The walk descends only into active children.
            foreach (var child in children) Describe(child, sb);
        }

        /// <summary>What the screen shows, with the sounds, addresses and errors since the last look.</summary>
        static string Show()
        {
            var sb = new StringBuilder();
            sb.AppendLine("scene: " + Application.loadedLevelName);
            // A missing title or coin label leaves the line blank after the colon.
            sb.AppendLine("title: " + GameObject.Find("Title")?.GetComponent<Text>().text);
            sb.AppendLine("coins: " + GameObject.Find("CoinText")?.GetComponent<Text>().text);
            var canvas = GameObject.Find("Canvas");
            if (canvas != null)
                foreach (var panel in Enumerable.Range(0, canvas.transform.childCount).Select(canvas.transform.GetChild))
                {
                    // `Title` and `Coin` are skipped here because the title and coin lines above
                    // already report them.
                    if (!panel.gameObject.activeSelf || panel.name == "Title" || panel.name == "Coin") continue;
                    var line = new StringBuilder();
                    Describe(panel, line);
                    sb.AppendLine(panel.name + ":" + line);
                }
            // A carousel is reported as any script with both public `level` and `panel` fields on
            // an object active in the hierarchy.
            foreach (var go in Engine.Objects.Where(o => o.activeInHierarchy))
                foreach (var s in go.GetComponents<MonoBehaviour>())
                    if (s.GetType().GetField("level") is FieldInfo level && s.GetType().GetField("panel") != null)
                        sb.AppendLine("carousel " + go.name + ": " + level.GetValue(s));
            var grid = Board();
            if (grid != null)
            {
                var hand = GameObject.Find("hand");
                // The pointer line appears only while `hand` is found; `Pointer` itself needs both
                // `hand` and `Board`.
                sb.AppendLine("board:" + (hand != null ? " (pointer at " + Pointer().row + " " + Pointer().col + ")" : ""));
                for (int r = 0; r < grid.GetLength(0); r++)
                {
                    for (int c = 0; c < grid.GetLength(1); c++)
                        sb.Append(grid[r, c] == 0 ? "  ." : grid[r, c].ToString().PadLeft(3));
                    sb.AppendLine();
                }
            }
            // Only sounds since the last `show` are listed, then the count moves to the end;
            // opened addresses work the same way.
            sb.AppendLine("sounds: " + string.Join(", ", Engine.Sounds.Skip(soundsShown)));
            soundsShown = Engine.Sounds.Count;
            sb.AppendLine("opened: " + string.Join(", ", Engine.OpenedUrls.Skip(urlsShown)));
            urlsShown = Engine.OpenedUrls.Count;
            // The error count is taken before `NewErrors` advances `errorsShown`.
            sb.Append("errors: " + (Engine.Errors.Count - errorsShown) + NewErrors());
            return sb.ToString();
        }
    }
}
