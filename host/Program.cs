// The start: plays Unity's part. It builds the boot scene's objects from the game's own components, runs the
// player loop and reads commands from standard input (see Help below). Rendering is not done: `screen` prints
// the active windows and objects with their texts and buttons.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Pelsara.Framework.TweakPanel;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Host
{
    public static class Program
    {
        const float FrameTime = 1f / 30f;

        const string Help = @"commands:
  frames N          advance N frames (1/30 s each)
  seconds S         advance S seconds
  tap PATH          tap the object at hierarchy path PATH (root/child/child; Name#2: the second child of that name)
  drag PATH DX DY   drag the object at PATH by DX, DY screen pixels
  screen            print the active windows and objects with their texts and buttons
  tweak             open and print the tweak panel of a development build (host started with: dev): its categories,
                    objects, fields and actions; tweak close puts it away
  tweak ACTION [T]  run the panel's action ACTION, on the object titled T when several have it (tweak Fill Tamagotchi Hunger)
" + ARScene.Help + @"
  quit";

        public static int Main(string[] args)
        {
            Debug.isDebugBuild = args.Contains("dev");
            ARScene.Register();
            if (args.Contains("ar"))
                ARScene.Boot();
            else
                Boot.Load();
            Console.WriteLine("host: boot scene loaded; type 'help' for commands");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                    continue;
                try
                {
                    if (!Run(words))
                        break;
                }
                catch (Exception e)
                {
                    Console.WriteLine("host: " + e.Message);
                }
            }
            // Leaving the game, as the player closes it: the game saves what it keeps on quit.
            Application.Quit();
            return 0;
        }

        /// <summary>Runs one command, given as its words; false for quit.</summary>
        public static bool Run(string[] words)
        {
            switch (words[0])
            {
                case "frames":
                    for (int i = int.Parse(words[1]); i > 0; i--)
                        EngineLoop.Step(FrameTime);
                    break;
                case "seconds":
                    EngineLoop.Run(float.Parse(words[1], CultureInfo.InvariantCulture), FrameTime);
                    break;
                case "tap":
                    PointerInput.Tap(Find(words[1]));
                    EngineLoop.Step(FrameTime);
                    break;
                case "drag":
                    GameObject target = Find(words[1]);
                    Vector2 from = Camera.main != null ? (Vector2)Camera.main.WorldToScreenPoint(target.transform.position) : Vector2.zero;
                    Vector2 delta = new Vector2(float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture));
                    // The finger moves over frames, as a drag takes its time.
                    PointerInput.Press(target, from);
                    for (int i = 1; i <= 10; i++)
                    {
                        PointerInput.Move(from + delta * (i / 10f));
                        EngineLoop.Step(FrameTime);
                    }
                    PointerInput.Release();
                    EngineLoop.Step(FrameTime);
                    break;
                case "ar":
                    ARScene.Command(words);
                    EngineLoop.Step(FrameTime);
                    break;
                case "screen":
                    Console.Write(Screen());
                    break;
                case "tweak":
                    if (!TweakPanel.BuildHasTweakPanel)
                    {
                        Console.WriteLine("host: this build has no tweak panel (a development build has: start the host with 'dev')");
                        break;
                    }
                    if (words.Length == 1)
                        TweakPanel.Open();
                    else if (words[1] == "close")
                        TweakPanel.Close();
                    else
                        TweakPanel.RunAction(words[1], string.Join(" ", words.Skip(2)));
                    EngineLoop.Step(FrameTime);
                    Console.Write(TweakPanel.IsOpen ? TweakPanel.Describe() : "tweak panel closed\n");
                    break;
                case "quit":
                    return false;
                default:
                    Console.WriteLine(Help);
                    break;
            }
            return true;
        }

        /// <summary>
        /// Finds an object by its hierarchy path from a root object. "Name#N" is the N-th child of that name
        /// (from 1), as the screen prints same-named siblings (item copies).
        /// </summary>
        public static GameObject Find(string path)
        {
            string[] names = path.Split('/');
            foreach (GameObject root in EngineLoop.AllRootObjects().Where(o => o.name == names[0]))
            {
                Transform found = root.transform;
                foreach (string name in names.Skip(1))
                {
                    int hash = name.LastIndexOf('#');
                    int n = 1;
                    string childName = hash > 0 && int.TryParse(name.Substring(hash + 1), out n) ? name.Substring(0, hash) : name;
                    found = found?.Cast<Transform>().Where(c => c.name == childName).Skip(Math.Max(n, 1) - 1).FirstOrDefault();
                }
                if (found != null)
                    return found.gameObject;
            }
            throw new ArgumentException("no object at " + path);
        }

        /// <summary>The child's name in a path: "Name#N" when an earlier sibling has the same name.</summary>
        static string PathName(Transform child)
        {
            int n = 1;
            for (int i = 0; i < child.GetSiblingIndex(); i++)
                if (child.parent.GetChild(i).name == child.name)
                    n++;
            return n > 1 ? child.name + "#" + n : child.name;
        }

        /// <summary>The active windows and objects, indented by depth, with their texts and buttons.</summary>
        public static string Screen()
        {
            StringBuilder text = new StringBuilder();
            // Where the game's camera stands, and the colour behind what it shows.
            if (Pelsara.MTF.Camera.CameraController.Instance?.CurrentCamera is Camera camera)
            {
                Vector3 at = camera.transform.position;
                text.AppendFormat(CultureInfo.InvariantCulture, "camera at ({0:0.0}, {1:0.0}, {2:0.0}) {3}\n", at.x, at.y, at.z, Hex(camera.backgroundColor));
            }
            foreach (GameObject root in EngineLoop.AllRootObjects().Where(o => o.activeSelf))
                Print(root.transform, root.name, 0, false, text);
            return text.ToString();
        }

        static void Print(Transform item, string path, int depth, bool inWindow, StringBuilder text)
        {
            GameObject go = item.gameObject;
            MonoBehaviour[] behaviours = go.GetComponents<MonoBehaviour>();
            string window = behaviours.Any(c => c != null && IsWindow(c.GetType())) ? " [window]" : "";
            string button = go.GetComponent<UnityEngine.UI.Button>() != null ? " [button]" : "";
            string label = go.GetComponent<UnityEngine.UI.Text>() is UnityEngine.UI.Text t && !string.IsNullOrEmpty(t.text) ? " \"" + t.text + "\""
                : go.GetComponent<TMPro.TMP_Text>() is TMPro.TMP_Text tmp && !string.IsNullOrEmpty(tmp.text) ? " \"" + tmp.text + "\""
                : go.GetComponent<TextMesh>() is TextMesh mesh && !string.IsNullOrEmpty(mesh.text) ? " \"" + mesh.text + "\"" : "";
            // What takes a tap or drag without a button (a pet, a gem, a tile), and where a world object that
            // takes taps, touches others (a planet, a pickup) or is a model (a mesh) stands.
            bool taps = button.Length == 0 && PointerInput.Hittable(go) && behaviours.Any(c => c is IPointerClickHandler || c is IPointerDownHandler || c is IBeginDragHandler);
            bool world = !inWindow && window.Length == 0 && !(item is RectTransform);
            bool stands = go.GetComponent<Collider>() != null || go.GetComponent<Collider2D>() != null || go.GetComponent<MeshRenderer>() != null;
            string tap = (taps ? " [tap]" : "") + (world && (taps || stands)
                ? string.Format(CultureInfo.InvariantCulture, " at ({0:0.0}, {1:0.0})", item.position.x, item.position.y) : "");
            UnityEngine.UI.Image image = go.GetComponent<UnityEngine.UI.Image>();
            // A shown sprite by its name, and its tint; a UI picture (an image's sprite, a raw image's texture) by its name.
            string sprite = go.GetComponent<SpriteRenderer>() is SpriteRenderer s && s.enabled && s.sprite != null && !string.IsNullOrEmpty(s.sprite.name)
                ? " <" + s.sprite.name + (s.color == Color.white ? "" : " " + Hex(s.color)) + ">"
                : image != null && image.enabled && image.sprite != null && !string.IsNullOrEmpty(image.sprite.name) ? " <" + image.sprite.name + ">"
                : go.GetComponent<UnityEngine.UI.RawImage>() is UnityEngine.UI.RawImage picture && picture.texture != null && !string.IsNullOrEmpty(picture.texture.name) ? " <" + picture.texture.name + ">" : "";
            // A part-filled image (a timer, a meter) and how far it is filled.
            string fill = image != null && image.fillAmount < 1f ? string.Format(CultureInfo.InvariantCulture, " [fill {0:0}%]", image.fillAmount * 100f) : "";
            if (window.Length > 0 || button.Length > 0 || label.Length > 0 || tap.Length > 0 || sprite.Length > 0 || fill.Length > 0)
                text.Append(new string(' ', depth * 2)).Append(path).Append(window).Append(button).Append(label).Append(tap).Append(sprite).Append(fill).Append('\n');
            for (int i = 0; i < item.childCount; i++)
            {
                Transform child = item.GetChild(i);
                // What is scaled to nothing is not shown (a bubble shrunk away); what is flat in one direction (a ground) is.
                if (child.gameObject.activeSelf && child.localScale != Vector3.zero)
                    Print(child, path + "/" + PathName(child), depth + 1, inWindow || window.Length > 0, text);
            }
        }

        /// <summary>A colour as #RRGGBB.</summary>
        static string Hex(Color color) => string.Format("#{0:X2}{1:X2}{2:X2}", (int)(color.r * 255), (int)(color.g * 255), (int)(color.b * 255));

        static bool IsWindow(Type type)
        {
            for (; type != null; type = type.BaseType)
                if (type.FullName == "Pelsara.Framework.UserInterface.Window")
                    return true;
            return false;
        }
    }
}
