// Host: the engine's stand-in part. It builds the scene (Scene.cs), steps the player loop of the
// Unity stand-in and reads a player's commands from standard input, one a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Host
{
    public static class Program
    {
        const string Help = "commands: click <name> [n] | tap <x> <y> | drag <dy> | key <KeyCode> | wait <seconds> | show | quit";

        public static int Main(string[] args)
        {
            string save = Environment.GetEnvironmentVariable("GAME_SAVE_DIR") ?? "save";
            string rank = "http://127.0.0.1:9001/ranktest";
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--save") save = args[i + 1];
                else if (args[i] == "--rank") rank = args[i + 1];
                else if (args[i] == "--seed") UnityEngine.Random.InitState(int.Parse(args[i + 1]));
            }
            Boot(save, rank);
            Console.WriteLine("== ready == " + Help);
            Show();

            string line;
            while (!Application.quitRequested && (line = Console.ReadLine()) != null)
            {
                Console.WriteLine("> " + line);
                if (!Run(line))
                {
                    break;
                }
            }
            Console.WriteLine("== quit ==");
            return 0;
        }

        /// <summary>
        /// Builds the scene with its saves in the given folder and steps until the main menu has
        /// started.
        /// </summary>
        public static void Boot(string save, string rank)
        {
            Directory.CreateDirectory(save);
            Application.persistentDataPath = Path.GetFullPath(save);
            Scene.Build(FindRoot(), rank);
            for (int i = 0; i < 500 && GameFace.instance_ == null; i++)
            {
                Engine.Step();
            }
            Engine.Step();
        }

        /// <summary>
        /// The repository folder, which holds StreamingAssets and Resources.
        /// </summary>
        static string FindRoot()
        {
            DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "StreamingAssets")))
            {
                dir = dir.Parent;
            }
            return dir == null ? Directory.GetCurrentDirectory() : dir.FullName;
        }

        /// <summary>
        /// Runs one typed command; false for quit.
        /// </summary>
        public static bool Run(string line)
        {
            string[] cmd = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (cmd.Length == 0)
            {
                return true;
            }
            switch (cmd[0])
            {
                case "click":
                    GameObject go = Find(cmd[1], cmd.Length > 2 ? int.Parse(cmd[2]) : 1);
                    if (go == null)
                        Console.WriteLine("no visible object named " + cmd[1]);
                    else if (Covered(go))
                        Console.WriteLine(cmd[1] + " is covered");
                    else if (!UICamera.Click(go))
                        Console.WriteLine(cmd[1] + " is disabled");
                    Engine.Step();
                    break;
                case "tap":
                    Tap(float.Parse(cmd[1]), float.Parse(cmd[2]));
                    break;
                case "drag":
                    Drag(float.Parse(cmd[1]));
                    break;
                case "key":
                    KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), cmd[1]);
                    Input.Press(key);
                    Engine.Step();
                    Input.Release(key);
                    Engine.Step();
                    break;
                case "wait":
                    Engine.Run(float.Parse(cmd[1]));
                    break;
                case "show":
                    Show();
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
        /// A touch at a screen point: the UI collider under it takes the click, as NGUI's camera
        /// would send it.
        /// </summary>
        static void Tap(float x, float y)
        {
            Vector3 point = new Vector3(x, y, 0);
            Input.SetTouches(new Touch { position = point });
            Engine.Step();
            RaycastHit hit;
            if (Physics.Raycast(UICamera.currentCamera.ScreenPointToRay(point), out hit, 100, 1 << Scene.UILayer))
            {
                UICamera.Click(hit.collider.gameObject);
            }
            Input.SetTouches();
            Engine.Step();
        }

        /// <summary>
        /// A finger on the left of the screen moved by dy px, 20 px a frame.
        /// </summary>
        static void Drag(float dy)
        {
            int frames = Math.Max(1, (int)Math.Ceiling(Math.Abs(dy) / 20));
            for (int i = 0; i < frames; i++)
            {
                Input.SetTouches(new Touch { position = new Vector2(100, 320), deltaPosition = new Vector2(0, dy / frames) });
                Engine.Step();
            }
            Input.SetTouches();
            Engine.Step();
        }

        static bool OnScreen(GameObject go)
        {
            Vector3 p = UICamera.currentCamera.WorldToScreenPoint(go.transform.position);
            return p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
        }

        /// <summary>
        /// True when a UI collider nearer the camera lies over the object, as the menu's backdrop
        /// over the play area.
        /// </summary>
        static bool Covered(GameObject go)
        {
            Ray ray = UICamera.currentCamera.ScreenPointToRay(UICamera.currentCamera.WorldToScreenPoint(go.transform.position));
            RaycastHit hit;
            return Physics.Raycast(ray, out hit, 100, 1 << Scene.UILayer) && hit.collider.transform.position.z < go.transform.position.z;
        }

        static IEnumerable<GameObject> Visible()
        {
            return Engine.Objects.Where(go => go.activeInHierarchy && OnScreen(go));
        }

        public static GameObject Find(string name, int n = 1)
        {
            return Visible().Where(go => go.name == name).Skip(n - 1).FirstOrDefault();
        }

        /// <summary>
        /// Prints the texts of the labels now visible, window by window, and what can be clicked.
        /// </summary>
        public static void Show()
        {
            foreach (IGrouping<string, GameObject> window in Visible().Where(go => !Covered(go)).GroupBy(go => go.transform.root.name))
            {
                List<string> parts = new List<string>();
                foreach (GameObject go in window)
                {
                    UILabel label = go.GetComponent<UILabel>();
                    UIToggle toggle = go.GetComponent<UIToggle>();
                    if (label != null && label.enabled && label.text != "")
                        parts.Add(go.name + "=" + label.text);
                    else if (toggle != null)
                        parts.Add("[" + go.name + (toggle.value ? " on]" : " off]"));
                    else if (go.GetComponent<UIButton>() != null || go.GetComponent<GoodControl>() != null || go.GetComponent<CoinsControl>() != null)
                        parts.Add("[" + go.name + "]");
                }
                if (parts.Count > 0)
                {
                    Console.WriteLine(window.Key + ": " + string.Join("  ", parts));
                }
            }
        }
    }
}
