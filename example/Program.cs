// The example does Unity's part: it builds the scenes and feeds the input (see README.md).
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // Level index picks the scene builder: 0 menu, 1 game, 2 help; any other index throws from
        // the array lookup.
        Application.build = level => new Action[] { Menu, Game, Help }[level]();
        Application.quit = false;
        Application.LoadLevel(0);
        // Reads until input ends or a handler calls Application.Quit, and writes one report after
        // every input line, whether it ran frames or sent a message.
        for (string line; !Application.quit && (line = Console.ReadLine()) != null; Console.WriteLine(Report()))
        {
            var v = line.Split(' ').Select(word => float.TryParse(word, out var f) ? f : float.NaN).ToArray();
            // Only a line of exactly four numbers drives the game; any other line, such as
            // onClickNewGame, is broadcast as a method name, with the scene copied first so a
            // handler that reloads the level doesn't change the list being walked.
            if (v.Length != 4 || v.Any(float.IsNaN))
            {
                GameObject.scene.ToList().ForEach(o => o.SendMessage(line));
                continue;
            }
            (Input.axes["Horizontal"], Input.axes["Vertical"], Input.axes["Fire1"]) = (v[0], v[1], v[2]);
            // The fourth number is the frame count, so 2.5 runs three frames and 0 none; the axes
            // keep their values until the next numeric line.
            for (int i = 0; i < v[3]; i++)
            {
                GameObject.Frame();
            }
        }
    }

    static string Report()
    {
        // Tank, camera and bullet parts appear only while a CameraController exists, so only in
        // the game scene; bullets counts active BulletBehaviours alone.
        var components = GameObject.scene.SelectMany(o => o.components).ToList();
        var bullets = components.OfType<BulletBehaviour>().Count(b => b.gameObject.activeInHierarchy);
        var texts = components.OfType<Text>().Select(t => t.text).Where(t => t is not (null or "")).Prepend("scene " + Application.loadedLevel);
        return string.Join(" | ", texts.Concat(components.OfType<CameraController>().Select(c => $"tank {c.player.transform.position} | camera {c.transform.position} | bullets {bullets}")));
    }

    static void Menu()
    {
        var menu = new GameObject().AddComponent<SceneController>();
        menu.newGameButton = Hud().gameObject.AddComponent<Button>();
        menu.quitGameButton = Hud().gameObject.AddComponent<Button>();
    }

    static void Help() => new GameObject().AddComponent<SceneControllerHelp>();

    static void Game()
    {
        var controller = Body("Player").AddComponent<Controller>();
        (controller.speed, controller.rotSpeed, controller.bulletSpeed) = (5, 90, 20);
        controller.bulletPrefab = Body(null);
        controller.bulletPrefab.AddComponent<BulletBehaviour>();
        // Taken out of the scene so the template never updates or collides itself, while
        // Instantiate can still copy its components.
        GameObject.Destroy(controller.bulletPrefab);
        (controller.healthText, controller.goldText, controller.winText, controller.lostText) = (Hud(), Hud(), Hud(), Hud());
        Place(null, new(0, 5, -8)).AddComponent<CameraController>().player = controller.gameObject;
        for (int z = 3; z <= 22; z++)
        {
            var gold = Place("Gold", new(0, 0, z));
            gold.AddComponent<Collider>().isTrigger = true;
            gold.AddComponent<Rotator>();
        }
        // Parent of the three enemies at x = -10, 0 and 10, z = -20; deactivating it hides them
        // all through activeInHierarchy.
        controller.enemies = new GameObject();
        for (int x = -10; x <= 10; x += 10)
        {
            var enemy = Body("Enemy", new(x, 0, -20));
            enemy.transform.parent = controller.enemies.transform;
            enemy.AddComponent<EnemyBehaviour>().speed = 2;
            enemy.AddComponent<EnemyRotator>();
        }
    }

    static Text Hud() => new GameObject().AddComponent<Text>();

    static GameObject Place(string tag, Vector3 position = default)
    {
        var place = new GameObject { tag = tag };
        place.transform.position = position;
        return place;
    }

    /// <summary>
    /// A Rigidbody plus a non-trigger Collider, so contacts between two bodies arrive as
    /// OnCollisionEnter.
    /// </summary>
    static GameObject Body(string tag, Vector3 position = default) => Place(tag, position).AddComponent<Rigidbody>().gameObject.AddComponent<Collider>().gameObject;
}
