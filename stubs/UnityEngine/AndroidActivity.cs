// Stand-in of the game's Android activity (the Java side that the scripts call for ads, the
// purchase and exit). It shows no ad and takes no payment: each call prints one line and is kept
// in Calls. The purchase always answers unpaid, so it never calls GameLevel.Buy.
using System;
using System.Collections.Generic;

public static class AndroidActivity
{
    public static readonly List<string> Calls = new List<string>();

    static readonly Dictionary<string, string> answers = new Dictionary<string, string>
    {
        { "ChaPing", "interstitial ad asked; no ad is shown here" },
        { "NeiGouu", "purchase of all levels asked; unpaid" },
        { "TuiChu", "exit asked" },
    };

    internal static void Call(string methodName)
    {
        if (!answers.ContainsKey(methodName))
        {
            throw new InvalidOperationException("The activity has no method " + methodName);
        }
        Calls.Add(methodName);
        Console.WriteLine("[activity] " + methodName + ": " + answers[methodName]);
    }
}
