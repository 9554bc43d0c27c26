// The start: builds the scene, then plays the lines typed on standard input (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Assets.Scripts;
using Assets.Scripts.Player;
using Example;
using UnityEngine.InputSystem;

// Only these six names count as keys on a frame line, and the lookup is case-sensitive, so "W" is
// unknown.
var keys = new Dictionary<string, Key>
{
    ["w"] = Key.W, ["a"] = Key.A, ["s"] = Key.S, ["d"] = Key.D, ["space"] = Key.Space, ["shift"] = Key.LeftShift,
};
var scene = new Scene();
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    if (words is ["element", var name])
    {
        // Enum.IsDefined rejects numeric text such as "7", which TryParse accepts even when no
        // member has that value.
        if (Enum.TryParse(name, true, out Element element) && Enum.IsDefined(element))
            scene.SetElement(element);
        else
            Console.WriteLine($"unknown element: {name}");
    }
    else if (words is ["set", var fieldName, var text])
    {
        // GetField with only a name finds public fields alone; a private one reports unknown.
        var field = typeof(PlayerMovementStats).GetField(fieldName);
        if (field == null)
            Console.WriteLine($"unknown field: {fieldName}");
        else
            try
            {
                // The invariant culture makes "0.5" parse the same everywhere; the value changes
                // only the current element's stats.
                field.SetValue(scene.Stats, Convert.ChangeType(text, field.FieldType, CultureInfo.InvariantCulture));
            }
            catch (Exception e) when (e is FormatException or InvalidCastException or OverflowException)
            {
                Console.WriteLine($"can't set {fieldName} to {text}");
            }
    }
    else if (int.TryParse(words[0], out int frames) && frames >= 0)
    {
        // Every key is checked before any frame plays, so one bad key means the line plays no
        // frames.
        var unknown = words.Skip(1).FirstOrDefault(key => !keys.ContainsKey(key));
        if (unknown != null)
        {
            Console.WriteLine($"unknown key: {unknown}");
            continue;
        }
        // "30 d space" holds D and Space for 30 frames; "0" plays none but still prints the state.
        scene.Hold(frames, words.Skip(1).Select(key => keys[key]).ToArray());
        var (position, velocity) = (scene.Position, scene.Body.linearVelocity);
        Console.WriteLine(FormattableString.Invariant(
            $"frame {scene.Frame} position ({position.x:F2}, {position.y:F2}) velocity ({velocity.x:F2}, {velocity.y:F2}) gravity {scene.Body.gravityScale:F2} facing {(scene.Player.IsFacingRight ? "right" : "left")} element {scene.Player.PlayerElement} damping {scene.Composer.Damping.y:F2}"));
    }
    else
        Console.WriteLine($"can't read: {line}");
}
