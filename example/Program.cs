// Plays Unity's part for the example level: reads one frame a line from standard input (the
// KeyCode names held, with an optional last word xN that repeats the line N times), runs the
// frame loop, and prints one line of state after each input line.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Level.Build();
        var spawned = new List<Enemy>();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
            int times = 1;
            if (words.Count > 0 && words[^1].StartsWith("x") && int.TryParse(words[^1].Substring(1), out times))
                words.RemoveAt(words.Count - 1);
            var keys = words.Select(w => Enum.Parse<KeyCode>(w, true)).ToList();
            for (int i = 0; i < times; i++)
                Engine.Frame(keys);
            spawned.AddRange(Engine.objects.SelectMany(o => o.components.OfType<Enemy>()).Where(e => e != Level.zombie && !spawned.Contains(e)));

            var p = Level.player;
            var sign = Level.sign.textGameObject.activeSelf ? Level.sign.textSprite.sprite.name : "hidden";
            Console.WriteLine($"frame {Engine.frame} | player x={p.transform.position.x:0.00} v=({p.rb.velocity.x:0.##},{p.rb.velocity.y:0.##}) hp={p.currentHealth} portrait={p.portrait.sprite?.name}"
                + $" | grounded={p.isGrounded} left={p.isLeft} right={p.isRight} | sign={sign}"
                + $" | zombie {Body(Level.zombie)} | boss {Body(Level.boss)}" + string.Concat(spawned.Select(e => $" | spawned {Body(e)}"))
                + $" | scene={string.Join(",", SceneManager.loaded)} | clock={Level.clock.transform.rotation.eulerAngles.z:0.#} light={Level.sun.intensity},{Level.sun2.intensity}");
        }
    }

    static string Body(Component c) =>
        Engine.objects.Contains(c.gameObject)
            ? $"x={c.transform.position.x:0.00} scale={c.transform.localScale.x} vx={c.GetComponent<Rigidbody2D>().velocity.x:0.##}"
            : "gone";
}
