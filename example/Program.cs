// The start: does Unity's part. It loads "menu", then reads one command a line from standard
// input (see the README) and runs frames; the game's output is printed as it happens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reads commands until standard input ends, which is when ReadLine returns null. Each line is
/// echoed with a "&gt; " prefix before its result, so the transcript shows every command next to
/// what it printed.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            string said = Commands.Run(line);
            if (said.Length > 0) Console.WriteLine(said);
        }
    }
}

public static class Commands
{
    /// <summary>
    /// All types of the assembly that holds MenuHandler; Call looks a type up here by its short or
    /// its full name and takes the first match.
    /// </summary>
    static readonly Type[] Types = typeof(MenuHandler).Assembly.GetTypes();

    /// <summary>Runs one typed command; gives what it has to say, or an empty string.</summary>
    public static string Run(string line)
    {
        line = line.Trim();
        // Blank lines and lines starting with # give an empty string and run no frame.
        if (line.Length == 0 || line.StartsWith("#")) return "";
        // Splits into at most two parts, so the value keeps its inner spaces: "Foo.Bar hello
        // world" gives the command "Foo.Bar" and the value "hello world".
        string[] parts = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string value = parts.Length > 1 ? parts[1].Trim() : null;
        try
        {
            switch (parts[0])
            {
                case "wait":
                    // A bare "wait" passes null to float.Parse, which throws an ArgumentException
                    // and is reported as unreadable.
                    EngineLoop.Run(float.Parse(value, CultureInfo.InvariantCulture));
                    return "";
                case "goto":
                    return GoTo(value);
                case "show":
                    return Show();
            }
            string result = Call(parts[0], value);
            // One frame runs after every reflected call, even one that only reads a value or
            // reports an unknown name.
            EngineLoop.Frame();
            return result;
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is InvalidCastException || e is OverflowException)
        {
            return "cannot read: " + line;
        }
        catch (TargetInvocationException e)
        {
            return "[exception] " + e.InnerException;
        }
        catch (Exception e)
        {
            return "[exception] " + e;
        }
    }

    /// <summary>
    /// Puts the player 1.6 units from the target on the flat side it already stood on, keeping its
    /// own height. Example: player at (0,0,0), target at (0,0,10): away is (0,0,-1), so the player
    /// moves to (0,y,8.4).
    /// </summary>
    static string GoTo(string name)
    {
        GameObject target = GameObject.Find(name ?? "");
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (target == null || player == null) return "no object to go to: " + name;
        Vector3 away = player.transform.position - target.transform.position;
        away.y = 0;
        // When the two share x and z the difference has no direction to normalize, so the player
        // is placed on the target's negative z side.
        away = away.magnitude > 0 ? away.normalized : -Vector3.forward;
        player.transform.position = new Vector3(target.transform.position.x, player.transform.position.y, target.transform.position.z) + away * 1.6f;
        player.transform.LookAt(target.transform);
        // LookAt tilts the player when the heights differ; zeroing x and z keeps only the turn
        // about y.
        player.transform.eulerAngles = new Vector3(0, player.transform.eulerAngles.y, 0);
        EngineLoop.Frame();
        return "";
    }

    static string Show()
    {
        var text = new StringBuilder();
        // Prints each root object from EngineLoop.Live, then its children indented two spaces per
        // level.
        foreach (GameObject root in EngineLoop.Live().Where(g => g.transform.parent == null)) Print(root, 0, text);
        return text.ToString().TrimEnd();
    }

    static void Print(GameObject go, int depth, StringBuilder text)
    {
        // Skipping an inactive object also skips its whole subtree, because the recursion below
        // never reaches it.
        if (!go.activeSelf) return;
        text.Append(new string(' ', depth * 2)).Append(go.name);
        // A UI Text is preferred over a TextMesh; newlines are escaped so each object stays on one
        // output line.
        string label = go.GetComponent<Text>()?.text ?? go.GetComponent<TextMesh>()?.text;
        if (!string.IsNullOrEmpty(label)) text.Append(": \"").Append(label.Replace("\n", "\\n")).Append('"');
        if (go.GetComponent<Button>() is Button b && !b.interactable) text.Append(" (disabled)");
        text.AppendLine();
        for (int i = 0; i < go.transform.childCount; i++) Print(go.transform.GetChild(i).gameObject, depth + 1, text);
    }

    /// <summary>Type.Member [value]: on the first active component of Type, else a static member.</summary>
    static string Call(string command, string value)
    {
        // Splitting at the last dot lets namespace-qualified types work: "A.B.M" gives the type
        // "A.B" and the member "M". A missing or leading dot is rejected.
        int dot = command.LastIndexOf('.');
        if (dot < 1) return "unknown command: " + command;
        string typeName = command.Substring(0, dot), memberName = command.Substring(dot + 1);
        Type type = Types.FirstOrDefault(t => t.Name == typeName || t.FullName == typeName);
        if (type == null) return "unknown type: " + typeName;
        // For a component type the target is the first matching component on an object active in
        // the hierarchy. Other types get null, so only their statics can be reached.
        object target = typeof(Component).IsAssignableFrom(type)
            ? EngineLoop.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Component>()).FirstOrDefault(type.IsInstanceOfType)
            : null;
        // Instance members are searched only when a target was found.
        BindingFlags flags = BindingFlags.Public | BindingFlags.Static | (target != null ? BindingFlags.Instance : 0);
        // Overloads are told apart only by count: no parameters without a value, exactly one with
        // a value. The first match wins.
        MethodInfo method = type.GetMethods(flags).FirstOrDefault(m => m.Name == memberName && m.GetParameters().Length == (value == null ? 0 : 1));
        if (method != null)
        {
            object result = method.Invoke(method.IsStatic ? null : target, value == null ? null : new[] { Convert(value, method.GetParameters()[0].ParameterType) });
            // Void results and returned IEnumerator values print nothing; anything else prints as
            // "= " followed by the result.
            return method.ReturnType == typeof(void) || result is System.Collections.IEnumerator ? "" : "= " + result;
        }
        MemberInfo member = type.GetMember(memberName, MemberTypes.Field | MemberTypes.Property, flags).FirstOrDefault();
        // Static members use a null owner; instance members use the target found above.
        object owner = member is FieldInfo f && f.IsStatic || member is PropertyInfo p && p.GetMethod.IsStatic ? null : target;
        if (member is FieldInfo field)
        {
            if (value == null) return "= " + field.GetValue(owner);
            field.SetValue(owner, Convert(value, field.FieldType));
            return "";
        }
        if (member is PropertyInfo property)
        {
            if (value == null) return "= " + property.GetValue(owner);
            property.SetValue(owner, Convert(value, property.PropertyType));
            return "";
        }
        // A component type whose only failure is that none is active says so rather than naming
        // the member unknown.
        return target == null && typeof(Component).IsAssignableFrom(type) ? "no active " + typeName : "unknown member: " + command;
    }

    /// <summary>
    /// Enums are parsed by name and strings pass through unchanged. Everything else goes through
    /// ChangeType with the invariant culture, so "1.5" becomes 1.5 whatever the machine's locale.
    /// </summary>
    static object Convert(string value, Type type)
    {
        if (type.IsEnum) return Enum.Parse(type, value);
        if (type == typeof(string)) return value;
        return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }
}
